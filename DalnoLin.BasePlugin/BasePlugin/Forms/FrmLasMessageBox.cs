/*
 * Each of the three buttons records its choice in LasDialogResult and closes the form, so callers
 * read that property once the form has closed.
 */
using System;
using System.Windows.Forms;

namespace DalnoLin.BasePlugin.Forms
{
	public partial class FrmLasMessageBox : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Remains None when the form closes without a button press.
		/// </summary>
		public LasMessageBoxDialogResult LasDialogResult { get; set; } = LasMessageBoxDialogResult.None;

		public FrmLasMessageBox(string message)
		{
			InitializeComponent();
			// Replaces the designer's sample text with the caller's message.
			this.lblMessage.Text = message;
		}

		private void btnloadAll_Click(object sender, EventArgs e)
		{
			this.LasDialogResult = LasMessageBoxDialogResult.DirectlyLoad;
			this.Close();
		}

		private void btnRepross_Click(object sender, EventArgs e)
		{
			this.LasDialogResult = LasMessageBoxDialogResult.Reprocess;
			this.Close();
		}

		private void btnCustom_Click(object sender, EventArgs e)
		{
			this.LasDialogResult = LasMessageBoxDialogResult.Custom;
			this.Close();
		}
	}
}
