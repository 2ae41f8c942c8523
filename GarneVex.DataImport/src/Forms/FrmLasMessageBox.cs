/*
 * Shows a message and three choices; each button stores its choice in LasDialogResult and closes
 * the form, so callers read that property after the dialog closes, where None means the form was
 * closed without a button.
 */
using DevExpress.XtraEditors;
using System;

namespace GarneVex.DataImport.Forms
{
    public partial class FrmLasMessageBox : XtraForm
    {
        public LasMessageBoxDialogResult LasDialogResult { get; set; } = LasMessageBoxDialogResult.None;
        public FrmLasMessageBox(string message)
        {
            InitializeComponent();
            // Must follow InitializeComponent, which sets placeholder label text that this
            // replaces.
            lblMessage.Text = message;
        }

        private void btnloadAll_Click(object sender, EventArgs e)
        {
            LasDialogResult = LasMessageBoxDialogResult.DirectlyLoad;
            this.Close();
        }

        private void btnRepross_Click(object sender, EventArgs e)
        {
            LasDialogResult = LasMessageBoxDialogResult.Reprocess;
            this.Close();
        }

        private void btnCustom_Click(object sender, EventArgs e)
        {
            LasDialogResult = LasMessageBoxDialogResult.Custom;
            this.Close();
        }
    }
}
