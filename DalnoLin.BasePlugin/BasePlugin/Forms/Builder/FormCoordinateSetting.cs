// Program D's coordinate-system window, missing from DalnoLin.BasePlugin: the import, query and project windows open it to choose a
// projected coordinate system with its datum conversion parameters. Written from its callers after program G's twin
// (GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting), typed on program D's CoordinateEntity.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.BasePlugin.UserControl;
using DalnoLin.Controls.FormBase;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms.Builder
{
    /// <summary>
    /// 坐标系设置: shows Control_CoordinateSystemInfo; OK closes with DialogResult.OK and the chosen system in
    /// CurrentCoordinateEntity, Cancel or the close box with DialogResult.Cancel. A callback given to the constructor
    /// receives the chosen system on OK and null otherwise, once, when the window closes.
    /// </summary>
    public class FormCoordinateSetting : XtraFormBase
    {
        private readonly Control_CoordinateSystemInfo controlInfo;
        private readonly Action<CoordinateEntity> closeCallback;
        private CoordinateEntity startCoordinateEntity;
        private bool applied;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;
        private PanelControl panelButtons;

        public FormCoordinateSetting()
        {
            InitializeComponent();
            controlInfo = new Control_CoordinateSystemInfo();
            controlInfo.Dock = DockStyle.Fill;
            controlInfo.AfterParamConvertTypeChanged += (s, e) => Height += e.isParam4 ? -e.deltaHeight : e.deltaHeight;
            controlInfo.Load += (s, e) => ApplyStartCoordinateEntity();
            Controls.Add(controlInfo);
            controlInfo.BringToFront();
            FormClosed += (s, e) => closeCallback?.Invoke(DialogResult == DialogResult.OK ? CurrentCoordinateEntity : null);
        }

        /// <param name="closeCallback">Called when the window closes: the chosen system on OK, null otherwise.</param>
        public FormCoordinateSetting(Action<CoordinateEntity> closeCallback) : this()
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
        public CoordinateEntity CurrentCoordinateEntity
        {
            get
            {
                // Until the panel has loaded it holds nothing, so the given system is returned as it was set.
                if (!applied && startCoordinateEntity != null)
                    return startCoordinateEntity;
                return controlInfo.CurrentCoordinateEntity;
            }
            set
            {
                startCoordinateEntity = value;
                applied = false;
                if (controlInfo.Created)
                    ApplyStartCoordinateEntity();
            }
        }

        private void ApplyStartCoordinateEntity()
        {
            applied = true;
            if (startCoordinateEntity != null || HideUserCoordBtn)
                controlInfo.InitControls(startCoordinateEntity, HideUserCoordBtn);
        }

        private void InitializeComponent()
        {
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelButtons.SuspendLayout();
            this.SuspendLayout();
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.simpleButtonOk);
            this.panelButtons.Controls.Add(this.simpleButtonCancel);
            this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Size = new System.Drawing.Size(523, 44);
            this.simpleButtonOk.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonOk.Location = new System.Drawing.Point(333, 10);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += (s, e) => { DialogResult = DialogResult.OK; Close(); };
            this.simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.simpleButtonCancel.Location = new System.Drawing.Point(426, 10);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; Close(); };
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
