// Program D's PDF export dialog of the presentation plug-in, missing from DalnoLin.Edit3DPPT: written from its caller
// (OnExportToPDFCtrlAction): asks where the PDF goes, then runs the page-by-page export.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.Edit3DPPT.WinForm
{
    /// <summary>
    /// Shows the PDF path (the project's name beside the project file by default), lets the user pick another
    /// one, and on OK runs FormExportPdfProgerss, which shoots every page and writes the PDF.
    /// </summary>
    public class FormExportImgAsPdf : Form
    {
        private readonly TextBox txtPath = new TextBox { ReadOnly = true };
        private readonly Button btnBrowse = new Button { Text = "...", Width = 32 };
        private readonly Button btnOK = new Button { Text = "导出", DialogResult = DialogResult.None };
        private readonly Button btnCancel = new Button { Text = "取消", DialogResult = DialogResult.Cancel };

        public FormExportImgAsPdf(string savePath)
        {
            Text = "导出PDF";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 84);
            txtPath.Text = savePath;
            txtPath.SetBounds(12, 14, 350, 22);
            btnBrowse.SetBounds(370, 13, 38, 24);
            btnOK.SetBounds(250, 48, 75, 26);
            btnCancel.SetBounds(333, 48, 75, 26);
            btnBrowse.Click += BtnBrowse_Click;
            btnOK.Click += BtnOK_Click;
            Controls.AddRange(new Control[] { txtPath, btnBrowse, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// The path the PDF is written to.
        /// </summary>
        public string SavePath => txtPath.Text;

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            using (var dialog = new SaveFileDialog { Filter = "PDF文件(*.pdf)|*.pdf", FileName = Path.GetFileName(SavePath) })
            {
                string dir = Path.GetDirectoryName(SavePath);
                if (Directory.Exists(dir)) dialog.InitialDirectory = dir;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtPath.Text = dialog.FileName;
                }
            }
        }

        private void BtnOK_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(SavePath))
            {
                MessageBox.Show(this, "请选择PDF保存路径", "提示");
                return;
            }
            using (var progress = new FormExportPdfProgerss(SavePath))
            {
                progress.StartPosition = FormStartPosition.CenterScreen;
                DialogResult = progress.ShowDialog(this) == DialogResult.OK ? DialogResult.OK : DialogResult.Cancel;
            }
            Close();
        }
    }
}
