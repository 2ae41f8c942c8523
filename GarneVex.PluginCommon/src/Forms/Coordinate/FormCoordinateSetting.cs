using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.UserControl.CoordinateControl;

namespace GarneVex.PluginCommon.Forms.Coordinate
{
    /// <summary>
    /// 坐标系设置: the window that the import, feature and analysis forms open to choose a projected
    /// coordinate system and its datum conversion parameters. It shows Control_CoordinateSystemInfo;
    /// OK closes with DialogResult.OK and the chosen system in CurrentCoordinateInfo, Cancel or the
    /// close box with DialogResult.Cancel. A callback given to the constructor receives the chosen
    /// system on OK and null otherwise, once, when the window closes.
    /// </summary>
    public class FormCoordinateSetting : XtraFormBase
    {
        private readonly Control_CoordinateSystemInfo controlInfo;
        private readonly Action<CoordinateInfo> closeCallback;
        private CoordinateInfo startCoordinateInfo;
        private bool applied;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;
        private PanelControl panelButtons;

        public FormCoordinateSetting()
        {
            InitializeComponent();

            controlInfo = new Control_CoordinateSystemInfo();
            controlInfo.Dock = DockStyle.Fill;
            controlInfo.AfterParamConvertTypeChanged += ControlInfo_AfterParamConvertTypeChanged;
            // Runs after the control's own Load handler, which resets the conversion panel, so the
            // system given before showing is not overwritten.
            controlInfo.Load += ControlInfo_Load;
            Controls.Add(controlInfo);
            controlInfo.BringToFront();

            FormClosed += FormCoordinateSetting_FormClosed;
        }

        /// <param name="closeCallback">Called when the window closes: the chosen system on OK, null otherwise.</param>
        public FormCoordinateSetting(Action<CoordinateInfo> closeCallback) : this()
        {
            this.closeCallback = closeCallback;
        }

        /// <summary>
        /// Hides the button that takes the work space's coordinate system when true.
        /// </summary>
        public bool HideUserCoordBtn { get; set; } = false;

        /// <summary>
        /// The system shown: set it before showing to start from it; read it after OK.
        /// </summary>
        public CoordinateInfo CurrentCoordinateInfo
        {
            get
            {
                // Before the panel has loaded it still holds nothing, so the given system is
                // returned as it was set.
                if (!applied && startCoordinateInfo != null)
                    return startCoordinateInfo;
                return controlInfo.CurrentCoordinateInfo;
            }
            set
            {
                startCoordinateInfo = value;
                applied = false;
                if (controlInfo.Created)
                    ApplyStartCoordinateInfo();
            }
        }

        private void ControlInfo_Load(object sender, EventArgs e)
        {
            ApplyStartCoordinateInfo();
        }

        private void ApplyStartCoordinateInfo()
        {
            applied = true;
            if (startCoordinateInfo != null)
                controlInfo.InitControls(startCoordinateInfo, HideUserCoordBtn);
            else if (HideUserCoordBtn)
                controlInfo.InitControls((CoordinateSQLData)null, true);
        }

        private void ControlInfo_AfterParamConvertTypeChanged(object sender, AfterParamConvertTypeChangedEventArgs e)
        {
            // The panel grows or shrinks by the height difference of the two parameter groups; the
            // window follows so the buttons stay below it.
            Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            var info = controlInfo.CurrentCoordinateInfo;
            if (string.IsNullOrWhiteSpace(info?.Project?.Proj4?.Projection))
            {
                XtraMessageBox.Show(this, "请先设置投影！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            closeCallback?.Invoke(DialogResult == DialogResult.OK ? CurrentCoordinateInfo : null);
        }

        private void InitializeComponent()
        {
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelButtons
            // 
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.simpleButtonOk);
            this.panelButtons.Controls.Add(this.simpleButtonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(523, 44);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonOk.Location = new System.Drawing.Point(333, 10);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonCancel.Location = new System.Drawing.Point(426, 10);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // FormCoordinateSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(523, 461);
            this.Controls.Add(this.panelButtons);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCoordinateSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "坐标系设置";
            this.panelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
