// Program D's EPSG input window of the projection panel (Control_CoordinatePrjInfo), missing from DalnoLin.BasePlugin: written from its
// caller (ShowDialog, then the public field epsg, -1 when nothing was entered); program G's twin is in GarneVex.PluginCommon.
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls.FormBase;

namespace DalnoLin.BasePlugin.UserControl
{
    /// <summary>
    /// Asks for an EPSG code ("4547" or "EPSG:4547"); OK closes with the code in <see cref="epsg"/> (-1 for other text).
    /// </summary>
    public class FrmInputEpsg : XtraFormBase
    {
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

        /// <summary>
        /// The code in the text, with or without the "EPSG:" prefix; -1 when it is not a positive whole number.
        /// </summary>
        public static int ParseEpsg(string text)
        {
            text = (text ?? "").Trim();
            if (text.StartsWith("EPSG:", StringComparison.OrdinalIgnoreCase))
                text = text.Substring(5).Trim();
            return int.TryParse(text, out int code) && code > 0 ? code : -1;
        }

        private void simpleButtonOk_Click(object sender, EventArgs e)
        {
            // Text that is not a code leaves -1, which the caller takes as nothing entered.
            epsg = ParseEpsg(textEditEpsg.Text);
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
            this.labelEpsg.Location = new System.Drawing.Point(16, 22);
            this.labelEpsg.Name = "labelEpsg";
            this.labelEpsg.Text = "EPSG";
            this.textEditEpsg.Location = new System.Drawing.Point(80, 18);
            this.textEditEpsg.Name = "textEditEpsg";
            this.textEditEpsg.Size = new System.Drawing.Size(206, 22);
            this.simpleButtonOk.Location = new System.Drawing.Point(110, 58);
            this.simpleButtonOk.Name = "simpleButtonOk";
            this.simpleButtonOk.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonOk.Text = "确定";
            this.simpleButtonOk.Click += new System.EventHandler(this.simpleButtonOk_Click);
            this.simpleButtonCancel.Location = new System.Drawing.Point(201, 58);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.simpleButtonCancel.Size = new System.Drawing.Size(85, 26);
            this.simpleButtonCancel.Text = "取消";
            this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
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
            this.Text = "EPSG";
            this.ResumeLayout(false);
        }
    }
}
