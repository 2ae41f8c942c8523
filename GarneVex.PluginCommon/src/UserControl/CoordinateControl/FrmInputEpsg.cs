using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.Controls.FormBase;

namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    /// <summary>
    /// 输入EPSG代码: asks for one EPSG code. OK with a whole positive number closes with DialogResult.OK
    /// and the code in epsg; epsg stays -1 until then.
    /// </summary>
    public class FrmInputEpsg : XtraFormBase
    {
        /// <summary>
        /// The code entered, or -1 when none was accepted.
        /// </summary>
        public int epsg = -1;

        private LabelControl labelEpsg;
        private TextEdit textEditEpsg;
        private SimpleButton simpleButtonOk;
        private SimpleButton simpleButtonCancel;

        public FrmInputEpsg()
        {
            InitializeComponent();
            ControlRibbonTreeEnable = false;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            string text = (textEditEpsg.Text ?? "").Trim();
            // "EPSG:4547" and "4547" are both accepted.
            if (text.StartsWith("EPSG:", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(5).Trim();
            if (!int.TryParse(text, out int code) || code <= 0)
            {
                XtraMessageBox.Show(this, "请输入正确的EPSG代码！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            epsg = code;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            this.labelEpsg = new DevExpress.XtraEditors.LabelControl();
            this.textEditEpsg = new DevExpress.XtraEditors.TextEdit();
            this.simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // labelEpsg
            // 
            this.labelEpsg.Location = new System.Drawing.Point(16, 22);
            this.labelEpsg.Name = "labelEpsg";
            this.labelEpsg.Text = "EPSG代码：";
            // 
            // textEditEpsg
            // 
            this.textEditEpsg.Location = new System.Drawing.Point(96, 18);
            this.textEditEpsg.Name = "textEditEpsg";
            this.textEditEpsg.Size = new System.Drawing.Size(190, 22);
            // 
            // simpleButtonOk
            // 
            this.simpleButtonOk.Location = new System.Drawing.Point(110, 58);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.Location = new System.Drawing.Point(201, 58);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
            // 
            // FrmInputEpsg
            // 
            this.AcceptButton = this.simpleButtonOk;
            this.CancelButton = this.simpleButtonCancel;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(304, 98);
            this.Controls.Add(this.labelEpsg);
            this.Controls.Add(this.textEditEpsg);
            this.Controls.Add(this.simpleButtonOk);
            this.Controls.Add(this.simpleButtonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmInputEpsg";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "输入EPSG代码";
            this.ResumeLayout(false);
        }
    }
}
