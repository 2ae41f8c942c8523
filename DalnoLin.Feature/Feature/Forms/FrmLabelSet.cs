/*
 * Shows a dialog for editing label text. Each edit is sent to the caller's callback as "text:"
 * followed by the content, after lone line feeds become CRLF. The caller reads DialogResult to
 * learn whether the text was confirmed or cancelled.
 */
using System;
using DalnoLin.Controls.FormBase;
using System.Text.RegularExpressions;
using DalnoLin.Core;
using DevExpress.XtraEditors;

namespace DalnoLin.Feature.Forms
{
    public partial class FrmLabelSet : XtraFormBase
    {
        /// <summary>
        /// Receives prefixed commands: "text:" plus the label text, or "style:".
        /// </summary>
        private Action<string> _styleSet;
        string defaultLabelText = string.Empty;
        public FrmLabelSet(Action<string> styleSet, string labelText = "")
        {
            ControlRibbonTreeEnable = false;
            InitializeComponent();
            _styleSet = styleSet;
            defaultLabelText = labelText;
        }
        private void btnStyle_Click(object sender, EventArgs e)
        {
            _styleSet?.Invoke("style:");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void FrmLabelSet_Load(object sender, EventArgs e)
        {
            // The handler is detached while the initial text is set, so loading an existing label
            // does not call the callback.
            txtLable.EditValueChanged -= this.txtLable_EditValueChanged;
            if (!string.IsNullOrEmpty(defaultLabelText))
            {
                txtLable.Text = defaultLabelText;
            }
            txtLable.EditValueChanged += this.txtLable_EditValueChanged;
        }

        private void txtLable_EditValueChanged(object sender, EventArgs e)
        {           
            //替换回车符
            string pattern = @"(?<!\r)\n";
            string replacement = "\r\n";
            // The lookbehind matches only a \n not already preceded by \r, so "a\nb\r\nc" becomes
            // "a\r\nb\r\nc".
            string result = Regex.Replace(txtLable.Text, pattern, replacement);
            // The result has no lone \n left, so running the replacement again leaves the text
            // unchanged.
            txtLable.EditValue = result;
            txtLable.Refresh();
            //实时影响到对象样式美化
            _styleSet?.Invoke("text:" + txtLable.Text);
        }
    }
}
