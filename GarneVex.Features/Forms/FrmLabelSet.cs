/*
 * Edits label text in a memo box and pushes every change to the caller's callback as "text:"
 * followed by the content. The text passed to the constructor is loaded without firing the
 * callback. OK and Cancel only set `DialogResult` and close.
 */
using System;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core;
using Path = DalnoLin.Data.Path;

namespace GarneVex.Features.Forms
{
    public partial class FrmLabelSet : GarneVex.Controls.FormBase.XtraFormBase
    {
        #region Field

        /// <summary>
        /// Receives strings prefixed "text:" or "style:".
        /// </summary>
        private System.Action<string> _styleSet;
        private string defaultLabelText = string.Empty;

        #endregion

        public FrmLabelSet(System.Action<string> styleSet, string labelText = "")
        {
            this.ControlRibbonTreeEnable = false;
            InitializeComponent();
            _styleSet = styleSet;
            this.defaultLabelText = labelText;
        }
        private void btnStyle_Click(object sender, EventArgs e)
        {
            if (_styleSet != null)
                _styleSet("style:");
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnSure_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FrmLabelSet_Load(object sender, EventArgs e)
        {
            // The handler is detached while the initial text is loaded, so the callback is not
            // fired for it.
            this.txtLable.EditValueChanged -= this.txtLable_EditValueChanged;

            if (!string.IsNullOrEmpty(this.defaultLabelText))
            {
                this.txtLable.Text = this.defaultLabelText;
            }

            this.txtLable.EditValueChanged += this.txtLable_EditValueChanged;
        }

        private void txtLable_EditValueChanged(object sender, EventArgs e)
        {
            // Turns each bare LF into CRLF and leaves existing CRLF alone; for example, "a\nb"
            // becomes "a\r\nb".
            string pattern = @"(?<!\r)\n";

            string replacement = "\r\n";

            string text = System.Text.RegularExpressions.Regex.Replace(this.txtLable.Text, pattern, replacement);

            this.txtLable.EditValue = text;
            this.txtLable.Refresh();

            // The callback gets the normalized text.
            if (_styleSet != null)
                _styleSet("text:" + this.txtLable.Text);

        }
    }



}
