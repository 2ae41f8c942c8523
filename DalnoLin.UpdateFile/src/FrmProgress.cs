using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DalnoLin.UpdateFile
{
    /// <summary>
    /// Progress window of the updater: copies every file of the update package folder (args[0]) over the program's
    /// folder, keeping the package's relative paths, and shows how far it has got. The program's folder is the one
    /// two levels above this helper (BIN/packages/ → the folder holding BIN and UpdatePackage), as Program's search of
    /// "../../UpdatePackage" assumes. args[1] is the program's name (the window title); args[2] is the product page
    /// address, which the window does not open. The window closes itself when the copy ends.
    /// </summary>
    public class FrmProgress : Form
    {
        private readonly string packageDir;
        private readonly string targetDir;
        private readonly ProgressBar progressBar;
        private readonly Label lblFile;
        private readonly BackgroundWorker worker;

        public FrmProgress(string[] args)
        {
            packageDir = args[0];
            targetDir = Path.GetFullPath(Path.Combine(Application.StartupPath, "..", ".."));

            Text = args[1];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 80);
            lblFile = new Label { Location = new Point(12, 12), Size = new Size(396, 20), AutoEllipsis = true };
            progressBar = new ProgressBar { Location = new Point(12, 40), Size = new Size(396, 23), Minimum = 0, Maximum = 100 };
            Controls.Add(lblFile);
            Controls.Add(progressBar);

            worker = new BackgroundWorker { WorkerReportsProgress = true };
            worker.DoWork += (s, e) => CopyPackage();
            worker.ProgressChanged += (s, e) =>
            {
                progressBar.Value = e.ProgressPercentage;
                lblFile.Text = (string)e.UserState;
            };
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                {
                    MessageBox.Show(e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    DialogResult = DialogResult.Abort;
                }
                else
                {
                    DialogResult = DialogResult.OK;
                }
                Close();
            };
            Shown += (s, e) => worker.RunWorkerAsync();
        }

        private void CopyPackage()
        {
            string[] files = Directory.GetFiles(packageDir, "*", SearchOption.AllDirectories);
            string root = Path.GetFullPath(packageDir).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            for (int i = 0; i < files.Length; i++)
            {
                string relative = Path.GetFullPath(files[i]).Substring(root.Length);
                string dest = Path.Combine(targetDir, relative);
                Directory.CreateDirectory(Path.GetDirectoryName(dest));
                File.Copy(files[i], dest, true);
                worker.ReportProgress(100 * (i + 1) / files.Length, relative);
            }
        }
    }
}
