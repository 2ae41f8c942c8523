// Program D's update window, missing from DalnoLin.Frame.Start (StartUp.CompareVision shows it): written from its caller and from the
// hand-over between DownLoadFile (DalnoLin.DownLoadFile, which downloads the package and its UpdatePage.txt into ConfigPath.UpdateDirPath)
// and UpdateFile (DalnoLin.UpdateFile, which copies an unpacked package folder over the program and starts ../nordelia.exe again).
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Core.Entity;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 版本更新窗体：列出新版本的更新内容。"立即更新" unpacks the downloaded package into
    /// UpdatePackage/&lt;package name&gt; beside BIN, starts BIN/packages/DalnoLin.UpdateFile.exe on that folder and
    /// answers No, so that the program does not start while its files are replaced. "稍后更新" answers Cancel and the
    /// program starts. A package that cannot be applied over this version (CanJump false) can only be postponed.
    /// </summary>
    public class FrmUpdateFile : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Name of the program UpdateFile starts again (its args[1]).
        /// </summary>
        private const string ProgramName = "nordelia";

        private readonly UpdatePackage package;
        private readonly Button btnUpdate;
        private readonly Button btnLater;
        private readonly Label lblState;

        public FrmUpdateFile(UpdatePackage package, string currentVersion, string newVersion)
        {
            this.package = package;
            Text = "版本更新";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(460, 320);

            var lblVersion = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(436, 20),
                Text = "当前版本：" + currentVersion + "    最新版本：" + newVersion
            };
            var txtDescribe = new TextBox
            {
                Location = new Point(12, 40),
                Size = new Size(436, 200),
                Multiline = true,
                ReadOnly = true,
                ScrollBars = ScrollBars.Vertical,
                Text = string.Join(Environment.NewLine, (package.Describe ?? new System.Collections.Generic.List<UpdateInfo>())
                    .Select(o => o.IsTitle ? o.Info : o.No + ". " + o.Info))
            };
            lblState = new Label { Location = new Point(12, 248), Size = new Size(436, 20) };
            if (!package.CanJump)
                lblState.Text = "当前版本过低，无法使用此更新包更新。";
            btnUpdate = new Button { Text = "立即更新", Location = new Point(262, 280), Size = new Size(90, 28), Enabled = package.CanJump };
            btnLater = new Button { Text = "稍后更新", Location = new Point(358, 280), Size = new Size(90, 28), DialogResult = DialogResult.Cancel };
            btnUpdate.Click += BtnUpdate_Click;
            Controls.AddRange(new Control[] { lblVersion, txtDescribe, lblState, btnUpdate, btnLater });
            CancelButton = btnLater;
        }

        private void BtnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                string folder = UnpackPackage();
                StartUpdater(folder);
                // The program must not start while UpdateFile replaces its files.
                DialogResult = DialogResult.No;
                Close();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error("更新包解压失败", ex);
                lblState.Text = "更新失败：" + ex.Message;
            }
        }

        /// <summary>
        /// Unpacks the downloaded package (ConfigPath.UpdateDirPath/FileName, a zip archive whose top folder is the
        /// package name) into UpdatePackage in the folder that holds BIN, replacing an earlier unpacked copy.
        /// </summary>
        private string UnpackPackage()
        {
            string archive = Path.Combine(ConfigPath.UpdateDirPath, package.FileName);
            string programDir = Path.GetDirectoryName(Application.StartupPath);
            string target = Path.Combine(programDir, "UpdatePackage", Path.GetFileNameWithoutExtension(package.FileName));
            if (Directory.Exists(target))
                Directory.Delete(target, true);
            Directory.CreateDirectory(target);
            string root = Path.GetFullPath(Path.GetDirectoryName(target)).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                foreach (ZipArchiveEntry entry in zip.Entries)
                {
                    string dest = Path.GetFullPath(Path.Combine(root, entry.FullName.Replace('\\', '/')));
                    // Entries that would land outside UpdatePackage are not unpacked.
                    if (!dest.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (entry.FullName.EndsWith("/") || entry.FullName.EndsWith("\\"))
                    {
                        Directory.CreateDirectory(dest);
                        continue;
                    }
                    Directory.CreateDirectory(Path.GetDirectoryName(dest));
                    entry.ExtractToFile(dest, true);
                }
            }
            return target;
        }

        /// <summary>
        /// Starts UpdateFile with its three arguments: the package folder, the program's name and the package's page.
        /// </summary>
        private void StartUpdater(string folder)
        {
            string exe = Path.Combine(Application.StartupPath, "packages", "DalnoLin.UpdateFile.exe");
            if (!File.Exists(exe))
                throw new FileNotFoundException("更新程序不存在", exe);
            ProcessStartInfo info = new ProcessStartInfo(exe)
            {
                WorkingDirectory = Path.GetDirectoryName(exe),
                Arguments = "\"" + folder + "\" " + ProgramName + " \"" + (package.LogUrl ?? "") + "\"",
                UseShellExecute = false
            };
            Process.Start(info);
        }
    }
}
