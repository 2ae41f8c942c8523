/*
 * Lets the user pick an archive folder, confirm the plan in FrmArchiveCheck, and then copy the
 * workspace's layers, project resources and PPT content there on a background task. The three
 * archivers, the size estimate and the stop flag are fields shared between the UI thread and that
 * task. Archiver events and the size callback arrive off the UI thread and are marshalled back
 * with BeginInvoke to drive the progress bar, whose text comes from disPlayText. Closing the form
 * during a run asks for confirmation, stops the archivers and deletes the partly written folder.
 */
using DevExpress.XtraEditors;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.WorkSpace;
using DalnoLin.ProjectArchive.Classes;
using DalnoLin.ProjectArchive.Classes.DataArchive;

namespace DalnoLin.ProjectArchive.Forms
{
    public partial class FrmProjectArchive : XtraFormBase
    {
        /// <summary>
        /// Resolved through GarneVex.Instance on every access, so the form reads the current main
        /// form and its workspace manager each time.
        /// </summary>
        public IFormMain Main { get => GarneVex.Instance.MainForm; }

        public IWorkSpace WorkSpace { get => Main.WorkSpaceMgr; }
        LayerArchive layerArchive;
        ProjectResourceArchive projectResourceArchive;
        PPTArchive pPTArchive;
        /// <summary>
        /// Estimated total bytes to archive. It stays zero until FilesSizeAction runs, and
        /// CardAvailableSpace compares free disk space against it.
        /// </summary>
        long totalFileSize;
        /// <summary>
        /// Human-readable size string, such as 1.5MB, sent with the completion metric.
        /// </summary>
        string archiveFileSize = string.Empty;
        /// <summary>
        /// Text shown on the progress bar. The archive change handlers write it and
        /// progressBarControl1_CustomDisplayText reads it.
        /// </summary>
        string disPlayText = "";
        /// <summary>
        /// Folder created for the current run; the cancel path in FormClosing deletes it.
        /// </summary>
        string archiveDir;
        Task doArchiveTask;
        /// <summary>
        /// Set by the cancel path on a worker thread and polled by the archive task between stages,
        /// so the remaining stages are skipped.
        /// </summary>
        bool isStop=false;
        public FrmProjectArchive()
        {
            InitializeComponent();
        }

        private void FrmProjectArchive_Load(object sender, EventArgs e)
        {
            // The default target sits beside the workspace: the directory of RealWorkPath joined
            // with the application caption plus a fixed suffix.
            string defaultArchiveAddr = Path.Combine(Path.GetDirectoryName(WorkSpace.RealWorkPath), Main.ApplicationDocumentCaption+"文件归档");
            if (Directory.Exists(defaultArchiveAddr))
            {
                // If a folder of that name already exists, a 14-digit timestamp is appended with
                // no separator, so an earlier archive folder is not reused.
                defaultArchiveAddr += DateTime.Now.ToString("yyyyMMddHHmmss");

            }
            txtProjectArchive.Text = defaultArchiveAddr;
            // Subscribed here rather than in the designer; the handler only acts once an archive
            // run has created the archivers.
            this.FormClosing += FrmProjectArchive_FormClosing;
         

        }
        /// <summary>
        /// Flattens a folder tree depth-first: its layers, then its terrains, then each subfolder's
        /// results. Relative DataPath values are rewritten in place to absolute paths against the
        /// workspace directory, so the items of the passed folder are changed.
        /// </summary>
        private List<GlobeLayer> GetGlobeLayers(LayerFolder layerFolder)
        {
            var layers = new List<GlobeLayer>();
            if (layerFolder.Layers != null)
            {
                foreach (Layer item in layerFolder.Layers)
                {
                    if (!Path.IsPathRooted(item.DataPath))
                    {
                        item.DataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(WorkSpace.RealWorkPath), item.DataPath);
                    }
                    layers.Add(item);
                }
            }
            if (layerFolder.Terrains != null)
            {
                foreach (Terrain item in layerFolder.Terrains)
                {
                    if (!Path.IsPathRooted(item.DataPath))
                    {
                        item.DataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(WorkSpace.RealWorkPath), item.DataPath);
                    }
                    layers.Add(item);
                }
            }
            if (layerFolder.LayerFolders != null)
            {
                foreach (var item in layerFolder.LayerFolders)
                {
                    var itemLayers = GetGlobeLayers(item);
                    layers.AddRange(itemLayers);
                }
            }
            return layers;
        }
        private void btnSelect_Click(object sender, EventArgs e)
        {
            CommonOpenFileDialog dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            dialog.Multiselect = false;
            dialog.Title = "选择归档路径";
            if (dialog.ShowDialog(Handle) == CommonFileDialogResult.Ok)
            {
                // Applies the same naming rule as the Load handler, but under the picked folder
                // instead of beside the workspace.
                string defaultArchiveAddr = Path.Combine(dialog.FileName, Main.ApplicationDocumentCaption+"文件归档");
                if (Directory.Exists(defaultArchiveAddr))
                {
                    defaultArchiveAddr += DateTime.Now.ToString("yyyyMMddHHmmss");

                }
                txtProjectArchive.Text = defaultArchiveAddr;
                // Before FilesSizeAction has reported an estimate there is nothing to compare, so
                // the space check waits until then.
                if (totalFileSize > 0)
                    CardAvailableSpace();
            }
        }
        /// <summary>
        /// Compares the estimate with free space on the drive that holds the chosen path. The
        /// archive button is enabled only when free space exceeds the estimate; a network share root,
        /// which DriveInfo cannot measure, skips the check.
        /// </summary>
        private void CardAvailableSpace()
        {
            DriveInfo drive;
            try
            {
                drive = new DriveInfo(Path.GetPathRoot(txtProjectArchive.Text));
            }
            catch (ArgumentException)
            {
                // A network share root cannot be measured here, so the check is skipped.
                lblSpace.Visible = false;
                btnArchive.Enabled = true;
                return;
            }
            var free = drive.AvailableFreeSpace;
            lblSpace.Visible = free < totalFileSize;
            btnArchive.Enabled = free > totalFileSize;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void btnArchive_Click(object sender, EventArgs e)
        {
            // Each click replaces the archivers with new instances and subscribes the progress
            // handlers on them. PPTArchive gets no handlers, so its stage does not move the
            // progress bar.
            layerArchive = null;
            projectResourceArchive = null;
            layerArchive = new LayerArchive();
            layerArchive.DoArchiveStart += LayerArchive_DoArchiveStart;
            layerArchive.DoArchiveChanged += LayerArchive_DoArchiveChanged;
            layerArchive.DoArchiveEnd += LayerArchive_DoArchiveEnd;
            projectResourceArchive = new ProjectResourceArchive();
            projectResourceArchive.DoArchiveStart += ProjectResourceArchive_DoArchiveStart;
            projectResourceArchive.DoArchiveChanged += ProjectResourceArchive_DoArchiveChanged;
            projectResourceArchive.DoArchiveEnd += ProjectResourceArchive_DoArchiveEnd;
            pPTArchive = new PPTArchive();
            // All work is done on the object returned by Clone, not on
            // WorkSpace.GlobeLayersConfig. GetGlobeLayers, and later CreateGlobeLayers, rewrite
            // DataPath on that clone's items.
            var layersConfig = WorkSpace.GlobeLayersConfig.Clone();
            var layers = GetGlobeLayers(layersConfig.LayerFolder);
            // FrmArchiveCheck receives FilesSizeAction as a callback, plus the layers, the target
            // and all three archivers. The archive starts only if that dialog returns OK.
            FrmArchiveCheck frmArchiveCheck = new FrmArchiveCheck(FilesSizeAction, layers, txtProjectArchive.Text, new BaseArchive[] { layerArchive, pPTArchive, projectResourceArchive });
            DialogResult ret = frmArchiveCheck.FrmShowDialog(Main as Form, EnumLocation.Centre);
            if (ret == DialogResult.OK)
            {
                btnArchive.Enabled = false;
                string targetPath = txtProjectArchive.Text;
                // The target is created before the task starts, so archiveDir names an existing
                // folder for the cancel path to delete.
                Directory.CreateDirectory(targetPath);
                archiveDir = targetPath;
                progressBarControl1.Visible = true;
       
                doArchiveTask = Task.Run(() =>
                {
                  try
                  {
                    //清理ppt生成的图片
                    GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnClearPPTPageFilesCtrlAction", null);
                    // Runs on the task and rewrites DataPath on the same item objects that
                    // GetGlobeLayers returned, so afterwards they hold paths under targetPath,
                    // relative to it. The layer, resource and PPT stages all receive this list.
                    var newLayer = CreateGlobeLayers(targetPath, targetPath, layersConfig.LayerFolder);
                    layerArchive.DoArchive(layersConfig, newLayer, targetPath);
                    // Stages run strictly in order: layers, resources, PPT. isStop is checked only
                    // between stages, so a cancel does not interrupt a stage here; it only keeps
                    // the next one from starting.
                    if (isStop)
                    {
                        return;
                    }
                    projectResourceArchive.DoArchive(layersConfig, newLayer, targetPath);
                   
                   
                    if (isStop)
                    {
                        return;
                    }
                    pPTArchive.DoArchive(layersConfig, newLayer, targetPath);
                    // If the window handle is gone, the completion dialog is skipped and the task
                    // just ends.
                    if (this.IsHandleCreated)
                    {
                        this.BeginInvoke(new MethodInvoker(() =>
                        {
                            var dialogArgs = MessageArgs.GetYesCancel(this, "提示", "项目归档已完成！", MessageBoxIcon.None, "打开文件夹", "确定");
                            Dictionary<string, string> dict = new Dictionary<string, string>();
                            // Metric id 5039 is reported with the project title and the estimated
                            // size string. The ?. skips the call when BuriedMgr is null, and
                            // CatchBuriedException wraps the call itself.
                            dict.Add("projectName", GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentProjectInfo.Title);
                            dict.Add("archiveFileSize", this.archiveFileSize);
                            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                            {
                                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5039,true, dict);
                            });
                            dialogArgs.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                            DialogResult dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(dialogArgs);
                            if (dialogResult == DialogResult.Yes)
                            {
                                try
                                {
                                    // The /select switch opens the parent folder in Explorer with
                                    // the archive folder highlighted. A failure to start Explorer
                                    // is ignored.
                                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + targetPath.Replace("/", "\\").Replace("\\", "\\"));
                                }
                                catch (Exception)
                                {

                                }
                            }
                            // Setting OK before Close makes FrmProjectArchive_FormClosing skip its
                            // cancel prompt.
                            this.DialogResult = DialogResult.OK;
                            this.Close();
                        }));
                    }
                  }
                  catch (Exception ex)
                  {
                      GarneVex.Instance.LogManager.Logger.Error(ex);
                      // After a user cancel, exceptions from the stopped archivers or deleted
                      // files are only logged. Otherwise the bar is hidden, the archive button is
                      // re-enabled and the error is shown.
                      if (!isStop && this.IsHandleCreated)
                      {
                          this.BeginInvoke(new MethodInvoker(() =>
                          {
                              progressBarControl1.Visible = false;
                              btnArchive.Enabled = true;
                              XtraMessageBox.Show(this, "项目归档失败：" + ex.Message, "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                          }));
                      }
                  }
                });
            }
        }

        private void LayerArchive_DoArchiveStart(object sender, ArchiveArgs e)
        {

        }

        private void LayerArchive_DoArchiveChanged(object sender, ArchiveArgs e)
        {
            // Updates are applied only when the event is raised off the UI thread, where they are
            // queued with BeginInvoke; a call on the UI thread changes nothing.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The bar counts the files of the current layer, with Maximum set to
                    // TotalFiles cast to int. Example: 3 of 8 files shows 37.5%, followed by
                    // e.Current and e.Total in parentheses.
                    progressBarControl1.Properties.Maximum = (int)e.DataArchive.TotalFiles;
                    progressBarControl1.EditValue = e.DataArchive.CurrentCount;
                    var percent = (double)e.DataArchive.CurrentCount / e.DataArchive.TotalFiles;
                    disPlayText = string.Format("{0} {1}% （{2}/{3}）", e.DataArchive.LayerName, Math.Round(percent * 100, 2), e.Current, e.Total);
                }));
            }
        }

        private void LayerArchive_DoArchiveEnd(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // Fills the bar to its Maximum when the layer stage reports its end.
                    progressBarControl1.EditValue = progressBarControl1.Properties.Maximum;
                }));
            }
        }
        private void ProjectResourceArchive_DoArchiveStart(object sender, ArchiveArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    // The resource stage resets Maximum to e.Total before its change events
                    // arrive, replacing the per-layer file count left by the layer stage.
                    progressBarControl1.Properties.Maximum = (int)e.Total;
                }));
            }
        }
        private void ProjectResourceArchive_DoArchiveChanged(object sender, ArchiveArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarControl1.EditValue = e.Current;
                    // Example: Current 25 of Total 200 gives 12.5%.
                    var percent = (double)e.Current / e.Total;
                    disPlayText = string.Format("项目资源文件归档中...{0}%", Math.Round(percent * 100, 2));
                      
                }));
            }
        }

        private void ProjectResourceArchive_DoArchiveEnd(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarControl1.EditValue = progressBarControl1.Properties.Maximum;
                }));
            }
        }

        private void progressBarControl1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Replaces the bar's own text with disPlayText, which stays empty until the first
            // change event.
            e.DisplayText = disPlayText;

        }
        /// <summary>
        /// Stores the estimate at once on the calling thread. Formatting and the space recheck
        /// happen only when the call comes off the UI thread, through BeginInvoke. Each unit is
        /// divided by 1024 and kept only while it is still above 1024, up to TB. Example: 1,572,864
        /// bytes is 1536 KB, which is over 1024, so it shows as 1.5 MB.
        /// </summary>
        private void FilesSizeAction(long totalSize)
        {
            totalFileSize = totalSize;
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() =>
                {
                    double kb = totalFileSize / 1024.0;
                    if (kb > 1024)
                    {
                        double mb = kb / 1024;
                        if (mb > 1024)
                        {
                            double gb = mb / 1024;
                            if (gb > 1024)
                            {
                                double tb = gb / 1024;
                                lblFileSize.Text = string.Format("预估归档文件大小：{0}TB", Math.Round(tb, 2));
                                archiveFileSize = string.Format("{0} TB", Math.Round(tb, 2));
                            }
                            else
                            {
                                lblFileSize.Text = string.Format("预估归档文件大小：{0}GB", Math.Round(gb, 2));
                                archiveFileSize= string.Format("{0} GB", Math.Round(gb, 2));
                            }
                        }
                        else
                        {
                            lblFileSize.Text = string.Format("预估归档文件大小： {0}MB", Math.Round(mb, 2));
                            archiveFileSize= string.Format("{0}MB", Math.Round(mb, 2));
                        }
                    }
                    else
                    {
                        lblFileSize.Text = string.Format("预估归档文件大小：{0}KB", Math.Round(kb, 2));
                        archiveFileSize = string.Format("{0} KB", Math.Round(kb, 2));
                    }
                    CardAvailableSpace();
                }));
            }

        }

        /// <summary>
        /// 为所有图层创建归档文件夹并把图层路径都更新到该文件夹下
        /// </summary>
        private List<GlobeLayer> CreateGlobeLayers(string targetPath, string rootPath, LayerFolder layerFolder)
        {
            // Each folder's Caption becomes a subfolder of targetPath. Subfolders recurse with
            // this folder as their new target, while rootPath stays fixed, so every DataPath is
            // relative to the archive root.
            string layerFolderPath = Path.Combine(targetPath, layerFolder.Caption);
            if (!Directory.Exists(layerFolderPath))
            {
                Directory.CreateDirectory(layerFolderPath);
            }
            var layers = new List<GlobeLayer>();
            if (layerFolder.Layers != null)
            {
                foreach (Layer item in layerFolder.Layers)
                {
                    // Each layer gets its own directory, named after its caption without
                    // extension, spaces or invalid characters. If that directory already exists,
                    // GetDirName picks a numbered sibling, so two layers with equal captions never
                    // share a directory.
                    string dirName = Path.GetFileNameWithoutExtension(item.LayerHandle.Caption);
                    var dirNameNew = RemoveInvalidFileNameChars(dirName);
                    string dirPath = Path.Combine(layerFolderPath, dirNameNew);
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    else
                    {
                        dirPath = GetDirName(dirPath);
                        Directory.CreateDirectory(dirPath);
                    }
                    // Inside the new directory the file keeps the full original caption, including
                    // its extension.
                    string targetLayerPath = Path.Combine(dirPath, item.LayerHandle.Caption);
                    item.DataPath = PathWrap.GetRelativePath(rootPath, targetLayerPath);
                    layers.Add(item);
                }
            }
            // Terrains follow the same rules as layers in the same folder, so a terrain and a
            // layer with equal names still get separate directories.
            if (layerFolder.Terrains != null)
            {
                foreach (Terrain item in layerFolder.Terrains)
                {
                    string dirName = Path.GetFileNameWithoutExtension(item.LayerHandle.Caption);
                    var dirNameNew = RemoveInvalidFileNameChars(dirName);
                    string dirPath = Path.Combine(layerFolderPath, dirNameNew);
                    if (!Directory.Exists(dirPath))
                    {
                        Directory.CreateDirectory(dirPath);
                    }
                    else
                    {
                        dirPath = GetDirName(dirPath);
                        Directory.CreateDirectory(dirPath);
                    }
                    string targetLayerPath = Path.Combine(dirPath, item.LayerHandle.Caption);
                    item.DataPath = PathWrap.GetRelativePath(rootPath, targetLayerPath);
                    layers.Add(item);
                }
            }
            if (layerFolder.LayerFolders != null)
            {
                foreach (var item in layerFolder.LayerFolders)
                {
                    var itemLayers = CreateGlobeLayers(layerFolderPath, rootPath, item);
                    layers.AddRange(itemLayers);
                }
            }
            return layers;
        }
        /// <summary>
        /// Removes every space, then splits on each character from Path.GetInvalidFileNameChars and
        /// joins the pieces, which drops those characters. Example: a b?c becomes abc.
        /// </summary>
        private string RemoveInvalidFileNameChars(string dirName)
        {
            string s = dirName.Replace(" ", "");
            char[] invalidFileNameChars = Path.GetInvalidFileNameChars();
            string result = string.Join("", s.Split(invalidFileNameChars));

            return result;
        }
        /// <summary>
        /// Finds the first free numbered sibling: for a path ending in Roads it tries Roads_1, then
        /// Roads_2, and so on. Each recursion rebuilds from the original path with a larger index,
        /// so suffixes never stack into Roads_1_2.
        /// </summary>
        private string GetDirName(string layerPath, int index = 1)
        {
            var di = new DirectoryInfo(layerPath);
            string dirName = Path.Combine(di.Parent.FullName, string.Format("{0}_{1}", di.Name, index));
            if (Directory.Exists(dirName))
            {
                index++;
                dirName = GetDirName(layerPath, index);
            }
            return dirName;
        }



        private void FrmProjectArchive_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Acts only after an archive run has created the archivers, and only while one of them
            // reports DoArchiving and the form is not closing after a success.
            if (layerArchive != null && projectResourceArchive != null)
            {
                if (this.DialogResult != DialogResult.OK && (layerArchive.DoArchiving || projectResourceArchive.DoArchiving))
                {
                    var ret = XtraMessageBox.Show(this, "该项目正在进行归档，是否确定取消归档？", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
                    if (ret == DialogResult.OK)
                    {
                       

                        // Cleanup runs off the UI thread so the form can close right away.
                        Task.Run(() =>
                        {
                            try
                            {
                                // isStop is set first, so the archive task skips its remaining
                                // stages and suppresses its failure dialog.
                                this.isStop = true;
                                layerArchive.Stop();
                                projectResourceArchive.Stop();
                                pPTArchive.Stop();
                                if (Directory.Exists(archiveDir))
                                {
                                    // Up to five delete attempts are made. DeleteDir waits 1, 2,
                                    // 3, 4 and then 5 seconds before each attempt, about 15
                                    // seconds at most, and the loop stops at the first success.
                                    for (int i = 0; i < 5; i++)
                                    {
                                        if (DeleteDir(archiveDir, i))
                                        {
                                            return;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                GarneVex.Instance.LogManager.Logger.Error(ex);
                            }


                        });
                    }
                    else
                    {
                        // Declining the prompt keeps the form open and lets the archive continue.
                        e.Cancel = true;
                    }
                }
            }
        }
        /// <summary>
        /// 删除文件夹
        /// </summary>
        /// <param name="dir"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        private bool DeleteDir(string dir, int time)
        {
            // Returns true once the folder is gone, including when it never existed. Any exception
            // yields false, so the caller retries with a longer wait.
            try
            {
                if (Directory.Exists(dir))
                {
                    Thread.Sleep(1000 * (time + 1));//睡眠等待工作线程归档结束
                    Directory.Delete(dir, true);

                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
