/*
 * Builds a packed project file from the current globe scene and shows its progress. When the form
 * loads, EstimatePackageFilesSize collects the layer datasets, terrain datasets, KML layers and
 * side files such as the project file, flight data and slide resources, and adds up their sizes. A
 * background task then adds the dataset sizes, and vertifyPackageSize shows the total and checks
 * it against the licence limit. The OK button starts a worker task that creates the output data
 * source, prepares the KML copies and their zipped resource folders, and asks the user about
 * oversize or missing files before it runs the builder. Progress events from the builder write to
 * shared fields, which a polling task and the progress bar's display handler read; success, error,
 * cancel and FormClosing then release the data source and delete temporary output.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using GeoScene.Builder;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Microsoft.WindowsAPICodePack.Dialogs;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Frame;
using DalnoLin.OutputWorkSpaceDB.Classes;
using LayerFolder = DalnoLin.Core.WorkSpace.LayerFolder;

namespace DalnoLin.FuncTools.WinForms
{
    /// <summary>
    /// 项目打包窗体
    /// </summary>
    public partial class FrmOutputWorkSpaceDB : XtraFormBase
    {
        /// <summary>
        /// 地球控件
        /// </summary>
        private GSOGlobeControl globeconrol;
        /// <summary>
        /// 数据管理对象
        /// </summary>
        private GSODataManager dataManager = new GSODataManager();
        /// <summary>
        /// 生成器对象
        /// </summary>
        private GSOLDBDataSourceBuilder builder;
        /// <summary>
        /// 图层数据列表
        /// </summary>
        private List<GSODataset> layerDatasets;
        /// <summary>
        /// 地形数据列表
        /// </summary>
        private List<GSODataset> terrainDatasets;
        /// <summary>
        /// 附属资源列表
        /// </summary>
        private List<GSOCustomResource> customResources;
        /// <summary>
        /// 输出数据包的路径
        /// </summary>
        private string packagePath = "";

        /// <summary>
        /// KML and KMZ layers whose files exist; they are measured and packed apart from the
        /// ordinary layer datasets.
        /// </summary>
        private List<GSOLayer> kmlLayers;

        /// <summary>
        /// Model layers of type Terrain_Model25D whose "info" folder beside the layer file is
        /// counted in the estimated size.
        /// </summary>
        private List<GSOLayer> PendingLayersResources;
        /// <summary>
        /// Estimated package size in bytes. EstimatePackageFilesSize fills it in on the UI thread,
        /// and its background task then adds the dataset sizes to it.
        /// </summary>
        private long packageSize = 0;
        /// <summary>
        /// Scratch folder named by clock ticks, created once beside the project file and deleted
        /// recursively in FormClosing.
        /// </summary>
        private string tempDirPath = "";
        /// <summary>
        /// Extra text for the failure message; success sets it when disk space runs out, and error
        /// appends the builder errors to it.
        /// </summary>
        private string errorMsg = "";
        private List<GSOLayer> tempFeatureLayer = new List<GSOLayer>();
        /// <summary>
        /// Background task that adds the dataset sizes; the OK handler awaits it before sending
        /// usage data, so packageSize is final by then.
        /// </summary>
        private Task calculatePackTask = null;
        /// <summary>
        /// Names of KML layers whose zipped resource folder is larger than singleFileLimitSizes;
        /// they lead to a continue-or-cancel prompt.
        /// </summary>
        private List<string> oversizeFiles = new List<string>();
        /// <summary>
        /// File names of layers and terrains whose source file was not found during estimation;
        /// they lead to a skip-or-cancel prompt before packing.
        /// </summary>
        private List<string> noExistFiles = new List<string>();
        private long singleFileLimitSizes = 0;
        /// <summary>
        /// Set by the Cancel button; the packing worker checks it between steps and returns early,
        /// so later steps never run.
        /// </summary>
        private bool IsCancellationRequested = false;
        private CancellationTokenSource tokenSource = new CancellationTokenSource();
        /// <summary>
        /// Unit suffixes for BytesToReadableValue, one per power of 1024 from bytes up to
        /// petabytes.
        /// </summary>
        private readonly string[] suffixes = { " B", " KB", " MB", " GB", " TB", " PB" };
        /// <summary>
        /// Guard that makes AddBuriedInfo send its record once per form.
        /// </summary>
        private bool isAddBuriedInfo = false;
        /// <summary>
        /// Item count shown as the right side of "(index/total)" in the progress bar text.
        /// </summary>
        private int totalDatasetCount = 0;
        /// <summary>
        /// Progress of the current item, 0 to 100. Builder sub-progress events and the KML steps
        /// write it; the polling task copies it into the progress bar.
        /// </summary>
        private double subProgress = 0;
        /// <summary>
        /// Text for the current item; the progress bar's display handler takes a file name from it.
        /// </summary>
        private string subMsg = "";
        /// <summary>
        /// Progress of the whole build, 0 to 100, written by the builder's main progress event.
        /// </summary>
        private double totalProgress = 0;
        /// <summary>
        /// Message from the builder's main progress event; the display handler parses it as the
        /// index of the current item.
        /// </summary>
        private string totalMsg = "";
        private string fileName = "";

        public FrmOutputWorkSpaceDB(GSOGlobeControl globeconrol)
        {
            InitializeComponent();
            this.globeconrol = globeconrol;
            // 2 * 1024 * 1024 * 1024 = 2,147,483,648 bytes. The L suffixes make the multiplication
            // run in long; in int arithmetic the product would overflow.
            singleFileLimitSizes = 2 * 1024L * 1024L * 1024L; //用于打包的单文件限制，附属文件目前限定为2g
        }

        private void FrmOutputWorkSpaceDB_Load(object sender, EventArgs e)
        {
            // The OK button stays disabled until vertifyPackageSize has checked the estimated
            // size, unless the licence skips the size check.
            if (!AuthorityHelper.SkipSizeValidation())
            {
                simpleButtonOK.Enabled = false;
            }
            progressBarControl1.Visible = false;
            // The handler is attached before the text is set, so setting the project name below
            // also fills in the default output folder.
            textBoxProjectName.TextChanged += TextBoxProjectName_TextChanged;
            textBoxProjectName.Text = GarneVex.Instance.MainForm.WorkSpaceMgr.ProjectSettingConfig.ProjectName;
            this.Shown += FrmOutputHighPic_Shown;
            // Calling the handlers directly brings the password box and the purchase panel in line
            // with the current state before the user does anything.
            checkEditEncrypt_CheckedChanged(null, null);
            MainForm_AfterLoginOrRegisterLicEvent(null, null);
            // Starts the size estimate; its return value is not used, and the result arrives later
            // in packageSize through vertifyPackageSize.
            EstimatePackageFilesSize();
            // Kept subscribed while the form is open, so a login or licence change can hide the
            // purchase panel; FormClosing unsubscribes it.
            GarneVex.Instance.MainForm.Authority.LoginStateChanged += MainForm_AfterLoginOrRegisterLicEvent;
            // Set when any layer or terrain name ends with ".tif" or ".tiff"; the search stops at
            // the first match and skips terrains if a layer already matched.
            bool isNeedTiffTip = false;
            var layers = ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Layers;
            if (layers != null)
            {
                for (int i = 0; i < layers.Count; i++)
                {
                    var datasetName = layers[i].Name;
                    if (string.IsNullOrWhiteSpace(datasetName)) continue;
                    // The comparison is case-sensitive, so a name such as "A.TIF" does not count
                    // as a match.
                    if (!".tif".Equals(Path.GetExtension(datasetName)) && !".tiff".Equals(Path.GetExtension(datasetName))) continue;
                    isNeedTiffTip = true;
                    break;
                }
            }

            var terrains = ((GSOGlobeControl)GarneVex.Instance.MainForm.GlobeControl).Globe.Terrains;
            if (terrains != null && !isNeedTiffTip)
            {
                for (int i = 0; i < terrains.Count; i++)
                {
                    var datasetName = terrains[i].Name;
                    if (string.IsNullOrWhiteSpace(datasetName)) continue;
                    if (!".tif".Equals(Path.GetExtension(datasetName)) && !".tiff".Equals(Path.GetExtension(datasetName))) continue;
                    isNeedTiffTip = true;
                    break;
                }
            }

            // Only warns; packing is still allowed.
            if (isNeedTiffTip)
                GarneVex.Instance.MainForm.AlertMessage.AlertShow(GarneVex.Instance.MainForm.GlobeControl as Control, "当前场景存在tif数据，打包速度受到影响较大。\n建议转换之后，再进行项目打包！", InfoType.Warning);
        }

        /// <summary>
        /// Formats a byte count with two decimals and the largest unit it reaches. For 1536: at e =
        /// 0, 1536 / 1024 = 1.5 is not below 1, so max becomes 1024; at e = 1, 1536 / 1048576 is
        /// below 1, giving 1536 / 1024 = "1.50 KB". For 500 the first step gives "500.00 B". Values
        /// of 1024^6 bytes or more fall through and come back as plain digits.
        /// </summary>
        public string BytesToReadableValue(long number)
        {
            double max = 1;
            for (int e = 0; e < suffixes.Length; e++)
            {
                double i = Math.Pow(1024, e + 1);
                // number is divided by a double here, so the division is not truncated to an
                // integer.
                double div = number / i;

                if (div < 1)
                {
                    return $"{number / max:n2}{suffixes[e]}";
                }
                max = i;
            }

            return number.ToString();
        }

        /// <summary>
        /// Rebuilds the output folder path as the project name plus "项目包". The parent is the work
        /// path's folder when the box is empty, and otherwise the parent of the current folder, so
        /// renaming replaces only the last part of the path.
        /// </summary>
        private void TextBoxProjectName_TextChanged(object sender, EventArgs e)
        {
            string path = textEditOutputFolder.Text;
            if (string.IsNullOrWhiteSpace(path))
            {
                string defaultWorkPath = Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath);

                path = Path.Combine(defaultWorkPath, textBoxProjectName.Text + "项目包");
            }
            else
                path = Path.Combine(Path.GetDirectoryName(path), textBoxProjectName.Text + "项目包");

            // If that folder already exists, the current local time in yyyyMMddHHmmss form (14
            // digits) is appended so the earlier package is not overwritten.
            if (Directory.Exists(path))
            {
                path += DateTime.Now.ToString("yyyyMMddHHmmss");
            }

            textEditOutputFolder.Text = path;
            ScrollToCaret();
        }

        /// <summary>
        /// Moves the caret to the end of the read-only folder box so the project-specific end of a
        /// long path is visible.
        /// </summary>
        private void ScrollToCaret()
        {
            this.textEditOutputFolder.SelectionStart = this.textEditOutputFolder.Text.Length;
            this.textEditOutputFolder.SelectionLength = 0;
            this.textEditOutputFolder.ScrollToCaret();
        }

        /// <summary>
        /// 当新注册信息或登录成功时，更新相关显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_AfterLoginOrRegisterLicEvent(object sender, EventArgs e)
        {
            // Without a watermark the purchase panel is hidden, and the form's height shrinks by
            // the panel's height (42 in the designer) so no blank strip is left.
            if (!AuthorityHelper.HaveWatermark())
            {
                panelControlVip.Visible = false;
                this.Size = new System.Drawing.Size(this.Size.Width, this.Size.Height - panelControlVip.Height);
            }
        }

        private void FrmOutputHighPic_Shown(object sender, EventArgs e)
        {
            // The caret is set again once the form is shown; before that point the box may not
            // scroll to it.
            ScrollToCaret();
        }

        /// <summary>
        /// 选择文件夹路径点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonImagePath_Click(object sender, EventArgs e)
        {
            var dialog = new CommonOpenFileDialog();
            dialog.IsFolderPicker = true;
            string defaultPath = textEditOutputFolder.Text;
            // The dialog opens at the parent of the current output folder, because that folder may
            // not exist yet.
            dialog.InitialDirectory = Path.GetDirectoryName(defaultPath);
            var result = dialog.ShowDialog();
            if (result == CommonFileDialogResult.Ok)
            {
                // The project-folder name is added below the folder the user chose, following the
                // same naming and timestamp rule as TextBoxProjectName_TextChanged.
                string path = Path.Combine(dialog.FileName, textBoxProjectName.Text + "项目包");

                if (Directory.Exists(path))
                {
                    path += DateTime.Now.ToString("yyyyMMddHHmmss");
                }

                textEditOutputFolder.Text = path;
                ScrollToCaret();
            }
        }

        /// <summary>
        /// Fills the packing lists and the packageSize field. Existing KML/KMZ layers go to
        /// kmlLayers, other existing layers to layerDatasets, and missing files to noExistFiles.
        /// The project file, flight data, pit KML and slide media are added as custom resources and
        /// their sizes are summed. Dataset sizes are added on a background task that then calls
        /// vertifyPackageSize. Errors are only logged, and the return value is always 0.
        /// </summary>
        private long EstimatePackageFilesSize()
        {
            try
            {
                var sw = Stopwatch.StartNew();
                packageSize = 0;
                // The lists are recreated on every call, so an earlier estimate does not leave
                // entries behind.
                layerDatasets = new List<GSODataset>();
                PendingLayersResources = new List<GSOLayer>();
                kmlLayers = new List<GSOLayer>(); //可能有多个kml图层
                customResources = new List<GSOCustomResource>();
                for (int i = 0; i < globeconrol.Globe.Layers.Count; i++)
                {
                    var item = globeconrol.Globe.Layers[i];
                    if (item == null) continue;
                    // The extension is lower-cased, so ".KML" and ".Kmz" count the same as
                    // lowercase names.
                    var layerType = Path.GetExtension(item.Name).ToLower();
                    if (layerType.Equals(".kml") || layerType.Equals(".kmz"))
                    {
                        // Temporary KML layers, and any layer under the temporary layer folder,
                        // are left out of the package.
                        if (Path.GetFileName(item.Name).EndsWith("leadTemp.kml") || Path.GetFileName(item.Name).Contains("flattenTempLayer.kml") || item.Name.StartsWith(ConfigPath.TempLayerDirPath)) continue;

                        if (!File.Exists(item.Name))
                        {
                            noExistFiles.Add(Path.GetFileName(item.Name));
                        }
                        else
                            kmlLayers.Add(item);
                    }
                    else
                    {
                        if (!File.Exists(item.Name))
                        {
                            noExistFiles.Add(Path.GetFileName(item.Name));
                        }
                        else
                        {
                            // The dataset of every layer with an existing file is packed, and its
                            // size is added later on the background task.
                            layerDatasets.Add(item.Dataset);
                            if (item.Type == EnumLayerType.Terrain_Model25D)
                            {
                                PendingLayersResources.Add(item);
                                // Model layers keep extra files in an "info" folder beside the
                                // layer file; its full size is counted only when it holds files
                                // directly.
                                string href = Path.Combine(Path.GetDirectoryName(item.Name), "info");
                                var layerHandle = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(item, null)
                                        .LayerHandle;
                                if (Directory.Exists(href) &&
                                    Directory.GetFiles(href).Length > 0)
                                {
                                    var infoDir = new DirectoryInfo(href);
                                    packageSize += ReadDirectorySize(infoDir);
                                }
                            }
                        }
                    }
                }

                // The workspace is saved before the project file's length is read below, so the
                // measured size matches what will be packed.
                GarneVex.Instance.MainForm.WorkSpaceMgr.Save();//保存当前场景视角位置
                terrainDatasets = new List<GSODataset>();
                for (int i = 0; i < globeconrol.Globe.Terrains.Count; i++)
                {
                    var item = globeconrol.Globe.Terrains[i];
                    if (!File.Exists(item.Name))
                    {
                        noExistFiles.Add(Path.GetFileName(item.Name));
                    }
                    else
                        terrainDatasets.Add(item.Dataset);
                }
                //工程文件
                var projectPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                // Side files live in a folder named after the project file without its extension,
                // beside that file; for "D:\p\demo.tpz" this is "D:\p\demo".
                var dirPath = Path.Combine(Path.GetDirectoryName(projectPath), Path.GetFileNameWithoutExtension(projectPath));

                if (File.Exists(projectPath))
                {
                    packageSize += new FileInfo(projectPath).Length;
                    // Each custom resource is a key, a file path and a description; the builder
                    // receives the three as parallel lists.
                    customResources.Add(new GSOCustomResource("tpzFile", projectPath, "工程文件"));
                }

                //定画任务
                var flyAniInfosPath = Path.Combine(dirPath, "FlyAniInfos.json");
                if (File.Exists(flyAniInfosPath))
                {
                    packageSize += new FileInfo(flyAniInfosPath).Length;
                    customResources.Add(new GSOCustomResource("flyFile", flyAniInfosPath, "飞行漫游"));
                }

                //挖坑kml
                var pitPath = Path.Combine(dirPath, "terrainCasePit.kml");
                if (File.Exists(pitPath))
                {
                    packageSize += new FileInfo(pitPath).Length;
                    customResources.Add(new GSOCustomResource("pitFile", pitPath, "挖坑"));
                }

                if (string.IsNullOrWhiteSpace(tempDirPath))
                {
                    // The scratch folder is created once per form, named by the current tick
                    // count, and sits next to the project file.
                    tempDirPath = Path.Combine(Path.GetDirectoryName(projectPath), DateTime.Now.Ticks.ToString());

                    Directory.CreateDirectory(tempDirPath);
                }
                // The slide media files are added as custom resources and their byte lengths are
                // summed.
                packageSize += GetPPTMP4FilesPackageInfo();

                var pagesColPath = Path.Combine(dirPath, "PagesCol.js");
                // The slide folders are counted only when PagesCol.js exists. Only their sizes are
                // added here; no resources are created.
                if (File.Exists(pagesColPath))
                {
                    packageSize += new FileInfo(pagesColPath).Length;
                    var thumbnailsImgDir = Path.Combine(dirPath, "thumbnailsImg");
                    var baseImgDir = Path.Combine(dirPath, "baseImg");
                    var pptDir = Path.Combine(dirPath, "ppt");
                    if (Directory.Exists(thumbnailsImgDir))
                    {
                        packageSize += ReadDirectorySize(new DirectoryInfo(thumbnailsImgDir));
                    }

                    if (Directory.Exists(baseImgDir))
                    {
                        packageSize += ReadDirectorySize(new DirectoryInfo(baseImgDir));
                    }

                    if (Directory.Exists(pptDir))
                    {
                        var pptDirInfo = new DirectoryInfo(pptDir);
                        foreach (var fileInfo in pptDirInfo.GetFiles())
                        {
                            packageSize += fileInfo.Length;
                        }

                        foreach (var directoryInfo in pptDirInfo.GetDirectories())
                        {
                            // Sub-folders of the ppt folder whose name contains "mp4" are left out
                            // of this sum.
                            if (directoryInfo.Name.Contains("mp4")) continue;
                            packageSize += ReadDirectorySize(directoryInfo);
                        }
                    }
                }


                foreach (GSOLayer layerInfo in kmlLayers)
                {
                    var layerType = Path.GetExtension(layerInfo.Name).ToLower();
                    if (layerType.Equals(".kml"))
                    {
                        var descriptionFileSize = CalculateFeaturesDescriptionFilesSize(layerInfo as GSOFeatureLayer,
                            layerInfo.GetAllFeatures());
                        // For a .kml layer, the KML file and the description files of its features
                        // are counted; for a .kmz only the archive itself.
                        packageSize += new FileInfo(layerInfo.Name).Length; //kml文件大小加到总大小
                        packageSize += descriptionFileSize; //kml附属文件大小加到总大小
                    }
                    else if (layerType.Equals(".kmz"))
                    {
                        packageSize += new FileInfo(layerInfo.Name).Length;
                    }
                }

                // Dataset sizes can take time to compute, so they are added off the UI thread.
                // vertifyPackageSize is then handed to the main form's BeginInvoleTask to update
                // the form.
                calculatePackTask = Task.Run(() =>
                {
                    for (int i = 0; i < layerDatasets.Count; i++)
                    {
                        packageSize += layerDatasets[i].CalcDatasetTotalSize();
                    }

                    for (int i = 0; i < terrainDatasets.Count; i++)
                    {
                        packageSize += terrainDatasets[i].CalcDatasetTotalSize();
                    }

                    GarneVex.Instance.MainForm.BeginInvoleTask(vertifyPackageSize);
                });
            }
            catch (Exception e)
            {
                GarneVex.Instance.LogManager.Logger.Error("数据打包-计算文件大小错误" + e);
            }

            return 0;
        }

        /// <summary>
        /// Recursive total of all file lengths under a folder, sub-folders included; an empty
        /// folder gives 0.
        /// </summary>
        private long ReadDirectorySize(DirectoryInfo directory)
        {
            var filesInfo = directory.GetFiles().ToList();
            var directoriesInfo = directory.GetDirectories().ToList();
            long length = 0;
            //计算文件
            foreach (var fileInfo in filesInfo)
            {
                length += fileInfo.Length;
            }

            //计算子文件夹
            foreach (var directoryInfo in directoriesInfo)
            {
                length += ReadDirectorySize(directoryInfo);
            }

            return length;
        }


        /// <summary>
        /// Asks the slide module, found by action name, for its page files using the scratch
        /// folder, and adds each key→path pair as a custom resource with an empty description.
        /// Returns early when the action gives null.
        /// </summary>
        private void GetPPTFilesPackageInfo()
        {
            var res = GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnGetPPTFilesInfoCtrlAction",
                tempDirPath);
            if (res == null) return;
            var filesDic = res as Dictionary<string, string>;
            foreach (KeyValuePair<string, string> pair in filesDic)
            {
                customResources.Add(new GSOCustomResource(pair.Key, pair.Value, ""));
            }
        }

        /// <summary>
        /// 将ppt资源移到压缩路径进行压缩
        /// </summary>
        private void ClearPPTPageFiles()
        {
            GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnClearPPTPageFilesCtrlAction",
                tempDirPath);
        }

        /// <summary>
        /// Asks the slide module for its video files and adds each key→path pair as a custom
        /// resource. Returns the sum of those files' lengths, or 0 when the action gives null.
        /// </summary>
        private long GetPPTMP4FilesPackageInfo()
        {
            long packagePPTResSize = 0;
            var res = GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnGetPPTMP4FilesInfoCtrlAction",
                null);
            if (res == null) return 0;
            var filesDic = res as Dictionary<string, string>;
            foreach (KeyValuePair<string, string> pair in filesDic)
            {
                customResources.Add(new GSOCustomResource(pair.Key, pair.Value, ""));
                packagePPTResSize += new FileInfo(pair.Value).Length;
            }

            return packagePPTResSize;
        }

        /// <summary>
        /// Rebuilds the archive of each KML layer whose custom resource has the layer's path as its
        /// key. The dataset is saved to that resource path and unzipped into a tick-named scratch
        /// folder. The archive is then zipped again from the "files" folder and doc.kml, and the
        /// scratch folder is deleted when zipping finishes. A null dataset ends the whole loop at
        /// once.
        /// </summary>
        private void packageKmz(List<GSOLayer> kmlLayers)
        {
            var dataMgr = new GSODataManager();
            Dictionary<string, string> addRootDic = new Dictionary<string, string>();
            for (int i = 0; i < kmlLayers.Count; i++)
            {
                var filePath = kmlLayers[i].Name;
                var kmzPath = filePath;
                var extension = Path.GetExtension(filePath).ToLower();

                // The archive path is the file name of the custom resource whose key is the
                // layer's source path.
                kmzPath = customResources.Where(a => a.key == filePath)?.First()?.fileName;
                var fileDataset = dataMgr.AddFileDataset(kmzPath) as GSOFeatureDataset;
                if (fileDataset == null) return;

                GSOFeatures features = fileDataset.GetAllFeatures();
                if (features != null && features.Length > 0)
                {//kml文件单独打包

                    var filesDirPath = Path.Combine(Path.GetDirectoryName(kmzPath),
                        DateTime.Now.Ticks.ToString(), "files");
                    Directory.CreateDirectory(filesDirPath);

                    //替换kml中的气泡标签
                    updateBallon(features, kmzPath, filePath, filesDirPath, extension);
                    fileDataset.SaveAs(kmzPath);
                    //先将kmz解压，然后重新打包
                    ZipHelper2.UnZip(kmzPath, Path.GetDirectoryName(filesDirPath));

                    var myZip = new ZipHelper();
                    myZip.ZipFinish += (sender, e) =>
                    {
                        Directory.Delete(Path.GetDirectoryName(filesDirPath), true);
                    };
                    var infosInfo = new List<_FileInfo>();
                    infosInfo.Add(new _FileInfo(null)
                    {
                        FullPath = filesDirPath,
                        FileType = FileType.Dir
                    });
                    infosInfo.Add(new _FileInfo(null)
                    {
                        FullPath = Path.Combine(Path.GetDirectoryName(filesDirPath), "doc.kml"),
                        WritePath = "doc.kml",
                        FileType = FileType.File
                    });

                    // Wait blocks until the archive is written, so the next layer does not start
                    // while this one is still being zipped.
                    myZip.ZipFile(infosInfo, kmzPath, "").Wait();

                }

                // Spreads the layers over 10 to 100 percent using integer arithmetic: with 3
                // layers, i = 1 gives 10 + 90 / 3 = 40.
                subProgress = 10 + i * 90 / kmlLayers.Count;
            }

            // Releases every dataset opened through this local manager once all layers are done.
            dataMgr.RemoveAllDataSources();
        }


        /// <summary>
        /// 显示并校验打包文件大小
        /// </summary>
        private void vertifyPackageSize()
        {
            // Runs on the UI thread once the background size task ends. It hides the spinner,
            // shows the total, and compares bytes with the limit in GB: a limit of 2 allows up to
            // 2 × 1024³ bytes.
            progressPanel.Visible = false;
            string strsize = BytesToReadableValue(packageSize);
            labelControlFileSize.Text = strsize;
            int limit = AuthorityHelper.GetPackagesLimitSize();
            if (this.packageSize > limit * 1024L * 1024L * 1024L)
            {
                // Above the limit, the licence's invalid action runs and the form closes, unless
                // the licence skips the size check.
                if (!AuthorityHelper.SkipSizeValidation())
                {
                    AuthorityHelper.RunInvalidAction();
                    Close();
                    return;
                }
            }

            // The OK button is enabled only when no packing run is showing its progress bar.
            if (!progressBarControl1.Visible)
            {
                simpleButtonOK.Enabled = true;
            }
        }

        /// <summary>
        /// 项目打包数据埋点
        /// </summary>
        private void AddBuriedInfo()
        {
            // The flag is set before sending, so a second call returns at once even if the first
            // one fails.
            if (isAddBuriedInfo) return;
            isAddBuriedInfo = true;
            if (GarneVex.Instance.BuriedMgr != null)
            {
                Dictionary<string, string> dict = new Dictionary<string, string>();
                dict.Add("macAddress", GarneVex.Instance.BuriedMgr?.MacAddress);
                dict.Add("projectName", GarneVex.Instance.MainForm.WorkSpaceMgr.CurrentProjectInfo.Title);
                dict.Add("packageSize", BytesToReadableValue(packageSize));
                // The layer count covers the whole folder tree of the workspace's layer
                // configuration, not only the layers on the globe.
                dict.Add("layersCount",
                    CaculateLayersCount(GarneVex.Instance.MainForm.WorkSpaceMgr.GlobeLayersConfig.LayerFolder)
                        .ToString());
                dict.Add("pptPagesCount",
                    GarneVex.Instance.RunAction(null, "DalnoLin.Edit3DPPT.CtrlAction.OnGetPPTPagesCountCtrlAction", null)?.ToString());
                dict.Add("usePassWord", checkEditEncrypt.Checked.ToString());

                // The record is sent through CatchBuriedException with a fixed event code and the
                // values collected above.
                GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
                {
                    GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5038, true,
                        dict);
                });
            }
        }

        /// <summary>
        /// Adds the layers and terrains of a folder to those of all its sub-folders, at any depth.
        /// A root with 2 layers and 1 terrain plus one sub-folder with 3 layers gives 6.
        /// </summary>
        private int CaculateLayersCount(LayerFolder globeLayer)
        {
            int count = 0;
            count += globeLayer.Layers.Count;
            count += globeLayer.Terrains.Count;
            for (int i = 0; i < globeLayer.LayerFolders.Count; i++)
            {
                var subFolder = globeLayer.LayerFolders[i];
                count += CaculateLayersCount(subFolder);
            }

            return count;
        }

        /// <summary>
        /// 确定按钮处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            // The flag is cleared first so that a cancelled earlier run does not stop this run at
            // once.
            IsCancellationRequested = false;
            Cursor = Cursors.WaitCursor;
            // Sending usage data waits for the size task so the record carries the final package
            // size; it runs off the UI thread and does not delay packing.
            Task.Run(async () =>
            {
                await calculatePackTask;
                AddBuriedInfo();

            });

            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5028, true, null);
            });
            // Checks that the project name and output folder are not empty, and resets the cursor
            // before each message so the UI does not stay busy.
            var projectName = textBoxProjectName.Text;
            if (string.IsNullOrWhiteSpace(projectName))
            {
                Cursor = Cursors.Default;
                XtraMessageBox.Show("项目名称不能为空，请输入项目名称!");
                return;
            }
            var filePath = textEditOutputFolder.Text;

            if (string.IsNullOrWhiteSpace(filePath))
            {
                Cursor = Cursors.Default;
                XtraMessageBox.Show("请选择输出文件夹!");
                return;
            }

            var password = "";
            if (checkEditEncrypt.Checked)
            {
                password = textEditPassword.Text;
                // The password must be exactly 4 characters and must not equal the placeholder
                // text; the editor's mask allows only digits and Latin letters.
                if (string.IsNullOrWhiteSpace(password) || password.Length != 4 ||password== textEditPassword.Properties.NullText)
                {
                    Cursor = Cursors.Default;
                    XtraMessageBox.Show("请输入4位密码!");
                    return;
                }
            }

            {
                try
                {
                    // Inputs are disabled while packing; RestorePackControls enables them again
                    // when packing fails before the builder starts.
                    this.Cursor = Cursors.WaitCursor;
                    progressBarControl1.Visible = true;
                    simpleButtonOK.Enabled = false;
                    textBoxProjectName.Enabled = false;
                    checkEditEncrypt.Enabled = false;
                    textEditPassword.Enabled = false;
                    button1.Enabled = false;
                    //数据目录
                    Task task = new Task(() =>
                    {
                        progressBarControl1.BeginInvoke(new Action(() =>
                        {
                            progressBarControl1.Visible = true;
                            progressBarControl1.EditValue = "数据准备中...";
                        }));

                        ProcessingResourcesFile();
                        bool cancel = false;

                        try
                        {
                            if (!Directory.Exists(filePath))
                            {
                                Directory.CreateDirectory(filePath);
                            }

                            // The package is named after the project with a .tsd extension, and an
                            // older file with that name is deleted first.
                            packagePath = Path.Combine(filePath, textBoxProjectName.Text + ".tsd");
                            if (File.Exists(packagePath))
                            {
                                File.Delete(packagePath);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Invoke waits until the message is closed and the controls are
                            // restored; only then does the task return.
                            Invoke(new Action(() =>
                            {
                                XtraMessageBox.Show(this, "打包文件创建失败!\r\n" + ex.Message);
                                RestorePackControls();
                            }));
                            return;
                        }

                        // The package is created as a data source at packagePath; an empty
                        // password leaves it unencrypted.
                        GSODataSourceCnn pDataSourceCnn = new GSODataSourceCnn
                        {
                            Type = EnumDataSourceType.GSO7Comm,
                            Database = packagePath,
                            Password = password
                        };
                        int nError = 0;
                        GSODataSource pDataSource = dataManager.CreateDataSource(pDataSourceCnn, out nError);
                        // A null source or any error code above 0 counts as failure, and
                        // GetDataSourceErrorReason gives the text shown.
                        if (pDataSource == null || nError > 0)
                        {
                            string errorMsg = GSODataManager.GetDataSourceErrorReason(nError);
                            Invoke(new Action(() =>
                            {
                                XtraMessageBox.Show(this, errorMsg);
                                RestorePackControls();
                            }));
                            return;
                        }

                        if (!pDataSource.Open())
                        {
                            Invoke(new Action(() =>
                            {
                                XtraMessageBox.Show(this, "打包文件打开失败!");
                                RestorePackControls();
                            }));
                            return;
                        }
                        if (IsCancellationRequested) return;
                        totalDatasetCount = 0;
                        // The initial count covers layer datasets, terrain datasets and custom
                        // resources, and feeds the "(index/total)" part of the progress text.
                        totalDatasetCount = totalDatasetCount + layerDatasets.Count;
                        totalDatasetCount = totalDatasetCount + terrainDatasets.Count;
                        totalDatasetCount = totalDatasetCount + customResources.Count;
                        if (IsCancellationRequested) return;
                        builder = new GSOLDBDataSourceBuilder();
                        // The handlers are removed before being added, so they are never attached
                        // twice.
                        builder.BIDGetProgressInfoEvent -= Builder_BIDGetProgressInfoEvent;
                        builder.BIDGetSubProgressInfoEvent -= Builder_BIDGetSubProgressInfoEvent;
                        builder.BIDGetProgressInfoEvent += Builder_BIDGetProgressInfoEvent;
                        builder.BIDGetSubProgressInfoEvent += Builder_BIDGetSubProgressInfoEvent;
                        builder.SetDataSource(pDataSource);
                        builder.SetLayerDatasets(layerDatasets);
                        builder.SetTerrainDatasets(terrainDatasets);
                        // The resources are passed now and passed again later, after KML
                        // preparation has added or removed entries.
                        builder.SetCustomResource(customResources.ConvertAll(item => item.key),
                            customResources.ConvertAll(item => item.fileName),
                            customResources.ConvertAll(item => item.description));
                        if (IsCancellationRequested) return;
                        // Two string keys, the title and the product type, are written into the
                        // package; the product type falls back to 8 when no config or product info
                        // is found.
                        List<string> _keys = new List<string>();
                        _keys.AddRange(new List<string>() { "tpzTitle", "productType" });
                        List<string> _values = new List<string>();
                        var frameElement = GarneVex.Instance.MainForm.ConfigHandle?.AnalysisConfig() as FrameElement;
                        var elementType = frameElement?.ProductInfo?.ProductType ?? 8;
                        _values.AddRange(new List<string>() { projectName, elementType.ToString() });
                        builder.SetString(_keys, _values);
                        if (IsCancellationRequested) return;
                        subProgress = 1;
                        subMsg = "kml预处理";
                        // During KML preparation the text shows "(1/1)".
                        totalDatasetCount = 1;
                        // Resources described as "全景照片" are removed from the package. The loop
                        // runs backwards so RemoveAt does not move an entry that has not been
                        // checked yet.
                        for (int i = customResources.Count - 1; i >= 0; i--)
                        {
                            if (IsCancellationRequested) return;
                            if ("全景照片".Equals(customResources[i].description))
                            {
                                customResources.RemoveAt(i);
                            }
                        }

                        // For each .kml layer, the resource whose key is the layer's path gives
                        // the target path. The layer is saved there, and the "_Resc" folder next
                        // to that path is zipped. A zip over the size limit drops the layer's
                        // resource and is reported; otherwise the zip is added as its own
                        // resource. KMZ layers get no extra work here.
                        foreach (GSOLayer item in kmlLayers)
                        {
                            if (IsCancellationRequested) return;
                            var path = item.Name;
                            GarneVex.Instance.LogManager.Logger.Error($"项目导出-{item.Name}图层预处理中");
                            var extension = Path.GetExtension(item.Name).ToLower();
                            if (extension.Equals(".kml"))
                            {
                                subMsg = "kml预处理--" + Path.GetFileNameWithoutExtension(item.Name);
                                var tempHrefLayerPath = customResources.Where(a => a.key == item.Name);

                                // A KML layer with no matching resource is skipped.
                                if (tempHrefLayerPath == null || tempHrefLayerPath.Count() == 0)
                                {
                                    continue;
                                }
                                path = tempHrefLayerPath?.First()?.fileName;

                                GarneVex.Instance.LogManager.Logger.Error($"项目导出-{item.Name} 图层对应 {path}");

                                // A separate data manager opens the source file for saving and is
                                // disposed afterwards, so the form's own manager stays separate.
                                using (var dataMgr = new GSODataManager())
                                {
                                    GSODataset fileDataset = dataMgr.AddFileDataset(item.Name);
                                    LayerMethEx.SaveAs(fileDataset as GSOFeatureDataset, path, null, true, null, null, false);
                                    
                                }

                                if (File.Exists(path))
                                {
                                    //压缩附属文件
                                    var resourceDirPath = Path.Combine(Path.GetDirectoryName(path),
                                        Path.GetFileNameWithoutExtension(path) + "_Resc");
                                    if (Directory.Exists(resourceDirPath))
                                    {
                                        ZipHelper myZip = new ZipHelper();
                                        var infosInfo = new List<_FileInfo>();
                                        infosInfo.Add(new _FileInfo(null)
                                        {
                                            FullPath = resourceDirPath,
                                            FileType = FileType.Dir,
                                            IsHoldDirectory = false
                                        });
                                        // Wait blocks until the zip file exists, so its size can
                                        // be checked on the next line.
                                        myZip.ZipFile(infosInfo, resourceDirPath + ".zip", "").Wait();
                                      
                                        if (File.Exists(resourceDirPath + ".zip") &&
                                            new FileInfo(resourceDirPath + ".zip").Length > singleFileLimitSizes)
                                        {
                                            // The message uses the layer's file name; both the
                                            // copied KML resource and the zip are left out of the
                                            // package.
                                            oversizeFiles.Add(Path.GetFileName(item.Name) + " 附属文件过大");
                                            if (tempHrefLayerPath != null)
                                            {
                                                customResources.Remove(tempHrefLayerPath.First());
                                            }
                                        }
                                        else
                                            customResources.Add(new GSOCustomResource(
                                                Path.GetFileNameWithoutExtension(path) + "_Resc", resourceDirPath + ".zip",
                                                ".zip")); //附属资源数据
                                    }
                                }
                                else
                                {
                                    // When saving made no file, the layer's resource is removed so
                                    // the builder is not given a path that does not exist.
                                    if (tempHrefLayerPath != null)
                                    {
                                        customResources.Remove(tempHrefLayerPath.First());
                                    }
                                    GarneVex.Instance.LogManager.Logger.Error($"项目导出-{item.Name}图层预处理失败");
                                }
                            }                            
                        }
                        cancel = false;
                        if (IsCancellationRequested) return;
                        if (oversizeFiles.Count > 0)
                        {
                            StringBuilder errorMsg = new StringBuilder();
                            if (oversizeFiles.Count == 1)
                            {
                                errorMsg.AppendLine(oversizeFiles[0] + "，无法打包");
                            }
                            else
                            {
                                for (int i = 0; i < oversizeFiles.Count; i++)
                                {
                                    errorMsg.AppendLine((i + 1) + ". " + oversizeFiles[i] + "，无法打包");
                                }
                            }

                            // Invoke runs the prompt synchronously on the UI thread, so cancel is
                            // set before the check that follows. Cancel stops the builder and
                            // closes the form; Continue packs without the oversize files.
                            Invoke(new Action(() =>
                            {
                                var yc = DalnoLin.Controls.MessageArgs.GetYesCancel(this, "提示", errorMsg.ToString(),
                                     System.Windows.Forms.MessageBoxIcon.None, "继续 ", "取消");
                                DialogResult result = DevExpress.XtraEditors.XtraMessageBox.Show(yc);
                                if (result == DialogResult.Cancel)
                                {
                                    if (this.builder != null)//取消
                                    {
                                        this.builder.Escape = true;
                                        Thread.Sleep(100);
                                        this.builder = null;
                                    }

                                    cancel = true;
                                    this.Close();
                                }
                            }));
                        }

                        if (cancel)
                        {
                            return;
                        }

                        if (IsCancellationRequested) return;
                        // Same prompt pattern for files that were missing during estimation; those
                        // items were never added to the lists, so continuing leaves them out.
                        if (noExistFiles.Count > 0)
                        {
                            StringBuilder errorMsg = new StringBuilder();
                            errorMsg.AppendLine("以下图层文件不存在，是否跳过继续打包？");
                            if (noExistFiles.Count == 1)
                            {
                                errorMsg.AppendLine(noExistFiles[0] + " 文件不存在");
                            }
                            else
                            {
                                for (int i = 0; i < noExistFiles.Count; i++)
                                {
                                    errorMsg.AppendLine((i + 1) + ". " + noExistFiles[i] + " 文件不存在");
                                }
                            }

                            Invoke(new Action(() =>
                            {
                                var noargs = DalnoLin.Controls.MessageArgs.GetYesCancel(this, "提示", errorMsg.ToString(),
                                    System.Windows.Forms.MessageBoxIcon.None, "继续 ", "取消");
                                DialogResult result = XtraMessageBox.Show(noargs);
                                if (result == DialogResult.Cancel)
                                {
                                    if (this.builder != null)//取消
                                    {
                                        this.builder.Escape = true;
                                        Thread.Sleep(100);
                                        this.builder = null;
                                    }

                                    cancel = true;
                                    this.Close();
                                }
                            }));
                        }

                        if (cancel)
                        {
                            return;
                        }
                        if (IsCancellationRequested) return;
                        // The resources are passed again because the KML step changed the list.
                        builder.SetCustomResource(customResources.ConvertAll(item => item.key),
                            customResources.ConvertAll(item => item.fileName),
                            customResources.ConvertAll(item => item.description));
                        subProgress = 10;
                        if (IsCancellationRequested) return;
                        // The count is worked out again after the KML step so the progress text
                        // matches what the builder will process.
                        totalDatasetCount = 0;
                        totalDatasetCount = totalDatasetCount + layerDatasets.Count;
                        totalDatasetCount = totalDatasetCount + terrainDatasets.Count;
                        totalDatasetCount = totalDatasetCount + customResources.Count;
                        if (IsCancellationRequested) return;
                        if (builder != null)
                        {
                            if (IsCancellationRequested) return;
                            // StartPack returns true on success. success is posted only while the
                            // progress bar is visible; a cancel hides it first, so a cancelled run
                            // gets no success message.
                            if (builder.StartPack())
                            {
                                if (progressBarControl1.Visible)//不是取消
                                    GarneVex.Instance.MainForm.BeginInvoleTask(success);
                            }
                            else
                            {
                                GarneVex.Instance.MainForm.BeginInvoleTask(error);
                            }
                        }

                        if (IsCancellationRequested) return;
                        if (InvokeRequired)
                        {
                            BeginInvoke(new Action(() =>
                            {
                                Cursor = Cursors.Default;
                            }));
                        }
                    });
                    task.Start();
                    // Copies subProgress into the bar every 100 ms while the bar is visible, so
                    // the loop ends once success, error, RestorePackControls or the Cancel button
                    // hides the bar.
                    Task getProgressTask = new Task(() =>
                    {
                        while (progressBarControl1.Visible)
                        {
                            GarneVex.Instance.MainForm.BeginInvoleTask(() =>
                            {
                                progressBarControl1.EditValue = subProgress;
                            });
                            Thread.Sleep(100);
                        }

                    });
                    getProgressTask.Start();
                }
                catch (Exception ex)
                {
                    XtraMessageBox.Show(ex.Message, "提示");
                }
            }
        }

        /// <summary>
        /// Returns the controls to their state before packing started.
        /// </summary>
        private void RestorePackControls()
        {
            progressBarControl1.Visible = false;
            simpleButtonOK.Enabled = true;
            textBoxProjectName.Enabled = true;
            checkEditEncrypt.Enabled = true;
            // The password box is enabled again only when encryption is checked, matching
            // checkEditEncrypt_CheckedChanged.
            textEditPassword.Enabled = checkEditEncrypt.Checked;
            button1.Enabled = true;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// 打包成功
        /// </summary>
        public void success()
        {
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5029, true, null);
            });

            // Closes the data sources so the finished package file is released before the files
            // next to it are handled.
            dataManager.RemoveAllDataSources();
            string destPath = Path.Combine(ConfigPathOutput.DllResourceDirPath, "图新三维浏览器.exe");
            if (File.Exists(destPath))
            {
                // The viewer executable from the resource folder is copied next to the package
                // with the same base name, so "D:\out\A项目包\A.tsd" gets "D:\out\A项目包\A.exe". When
                // there is not enough free space the run is reported as an error.
                if (CheckDriverFreeSpace(packagePath, destPath))
                {
                    File.Copy(destPath, Path.ChangeExtension(packagePath, ".exe"));
                }
                else
                {
                    errorMsg = "\r\n磁盘空间不足！";
                    error();
                    return;
                }
            }

            // After success the item index text is set to the full count, so the bar reads
            // "(n/n)".
            totalMsg = totalDatasetCount.ToString();
            progressBarControl1.EditValue = 100;
            var caption = GarneVex.Instance.MainForm.ApplicationCaption;
            var text = "项目打包成功！";
            var args = DalnoLin.Controls.MessageArgs.GetYesCancel(this, caption, text,
                  System.Windows.Forms.MessageBoxIcon.None, " 打开文件夹 ", "确定");
            var answer = XtraMessageBox.Show(args);
            // The Yes button opens Explorer with the package file selected; a failure to start
            // Explorer is ignored.
            if (answer == DialogResult.Yes)
            {
                try
                {
                    System.Diagnostics.Process.Start("explorer.exe", "/select,\"" + packagePath.Replace("/", "\\").Replace("\\", "\\"));
                }
                catch (Exception)
                {
                }
            }


            simpleButtonOK.Enabled = true;
            progressBarControl1.Visible = false;
            this.Cursor = Cursors.Default;
            // DialogResult OK tells FormClosing to keep the output folder; on any other result
            // that folder's files are deleted.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// 打包失败
        /// </summary>
        public void error()
        {
            // With no message set yet, a free-space check is made with a file size of 0; it fails
            // only when the drive reports no free space or the check throws.
            if (string.IsNullOrEmpty(errorMsg))
            {
                FileInfo info = new FileInfo(packagePath);
                if (!CheckDriverFreeSpace(packagePath, ""))
                {
                    errorMsg = "\r\n磁盘空间不足！";
                }
            }

            List<string> errors = new List<string>();
            // Builder errors are logged as lines joined with "\n" and added to the message, each
            // on its own line; a null builder leaves the list empty.
            builder?.GetErrors(out errors);
            string logStr = "";
            for (int i = 0; i < errors.Count; i++)
            {
                if (i == errors.Count - 1)
                {
                    logStr += errors.ElementAt(i);
                }
                else
                {
                    logStr += errors.ElementAt(i) + "\n";
                }

                errorMsg += "\r\n" + errors.ElementAt(i);
            }

            GarneVex.Instance.LogManager.Logger.Error("项目打包失败原因：" + logStr);
            dataManager.RemoveAllDataSources();
            var caption = GarneVex.Instance.MainForm.ApplicationCaption;
            // When neither a disk nor a builder error is known, a general retry message is shown.
            if (string.IsNullOrEmpty(errorMsg))
            {
                errorMsg = "\r\n发生未知原因，请重试或联系示例科技技术支持。";
            }

            var text = "项目打包失败！" + errorMsg;
            var okd = DalnoLin.Controls.MessageArgs.GetMessageBox(this, caption, text,
                 System.Windows.Forms.MessageBoxIcon.None,
                   new DalnoLin.Controls.MessageButton
                   {
                       Caption = "确定",
                       DialogResult = System.Windows.Forms.DialogResult.OK,
                       Width = 80
                   }
                  );
            var ret = XtraMessageBox.Show(okd);
            simpleButtonOK.Enabled = true;
            progressBarControl1.Visible = false;

            Cursor = Cursors.Default;

            //直接关闭
            this.Close();
        }

        /// <summary>
        /// 发布生成器-图层子进度读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Builder_BIDGetSubProgressInfoEvent(object sender, BIDGetSubProgressInfoEventArgs e)
        {
            // The builder gives a fraction, so 0.37 becomes 37; the polling task shows it and
            // subMsg names the current item.
            subProgress = e.ProgressRadio * 100;
            subMsg = e.MsgInfo;
        }

        /// <summary>
        /// 发布生成器-进度读取
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Builder_BIDGetProgressInfoEvent(object sender, BIDGetProgressInfoEventArgs e)
        {
            // The message is expected to hold the index of the current item; the display handler
            // parses it and adds 1.
            totalProgress = e.ProgressRadio * 100;
            totalMsg = e.MsgInfo;
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // While packing is running the user must confirm. "取消" (Yes) stops the run, and
                // "继续" returns and keeps packing; when nothing is running the form just closes.
                if (progressBarControl1.Visible)
                {
                    var caption = GarneVex.Instance.MainForm.ApplicationCaption;
                    var text = "当前项目包正在生成中，是否取消？";
                    var args = DalnoLin.Controls.MessageArgs.GetYesCancel(this, caption, text,
                         System.Windows.Forms.MessageBoxIcon.None, "取消", "继续");
                    var answer = XtraMessageBox.Show(args);
                    if (answer == DialogResult.Yes)
                    {
                        // Hiding the bar stops the polling task and keeps the worker from posting
                        // success; the flag makes the worker return at its next check.
                        simpleButtonOK.Enabled = true;
                        progressBarControl1.Visible = false;
                        IsCancellationRequested = true;
                        this.Cursor = Cursors.Default;

                        if (this.builder != null)//取消
                        {
                            // Escape asks the builder to stop; after a short pause the reference
                            // is dropped so later code sees no builder.
                            this.builder.Escape = true;
                            Thread.Sleep(100);
                            this.builder = null;
                        }
                    }
                    else
                    {
                        return;
                    }
                }
            }
            catch (Exception exception)
            {
                GarneVex.Instance.LogManager.Logger.Info("打包取消失败" + exception.ToString());
            }

            this.Close();
        }

        private void btnPurchaseMembership_Click(object sender, EventArgs e)
        {
            try
            {
                AuthorityHelper.JumptoBuyingUrl();
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        private void FrmOutputHighPic_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Deletes the scratch folder created during estimation, including any files in it.
                if (!string.IsNullOrWhiteSpace(tempDirPath) && Directory.Exists(tempDirPath))
                {
                    Directory.Delete(tempDirPath, true);
                }

                Thread.Sleep(100);
                // When the form closes without a successful pack, the data sources are closed and
                // the files in the package's folder are deleted.
                if (DialogResult != DialogResult.OK)
                {
                    dataManager.RemoveAllDataSources();
                    if (!string.IsNullOrEmpty(packagePath))
                    {
                        var dirToDelete = Path.GetDirectoryName(packagePath);
                        if (Directory.Exists(dirToDelete))
                            FileHelper.DeleteFiles(dirToDelete);
                    }                       
                }
                FileHelper.DeleteFiles(ConfigPathOutput.TempZipDirPath);
                // Each layer in tempFeatureLayer is removed from the globe and its file is
                // deleted.
                foreach (GSOLayer layer in tempFeatureLayer)
                {
                    this.globeconrol.Globe.Layers.RemoveLayerByID(layer.ID);
                    if (File.Exists(layer.Name))
                    {
                        File.Delete(layer.Name);
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }

            // Unsubscribes the handler added in Load so the form is not kept alive by the global
            // authority object.
            GarneVex.Instance.MainForm.Authority.LoginStateChanged -= MainForm_AfterLoginOrRegisterLicEvent;
        }

        private void checkEditEncrypt_CheckedChanged(object sender, EventArgs e)
        {
            textEditPassword.Enabled = checkEditEncrypt.Checked;
        }

        /// <summary>
        /// Builds the progress text as "name  pct%  (index/total)". A non-numeric value such as
        /// "数据准备中..." leaves the default text. A KMZ path in subMsg is mapped back to its resource
        /// key to find the name. A base name longer than 10 characters is cut:
        /// "verylongfilename.kml" shows as "verylongfi....kml".
        /// </summary>
        private void progressBarControl1_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (double.TryParse(e.Value.ToString(), out double num))
            {
                string filePath = subMsg;
                var ext = Path.GetExtension(filePath);
                if (ext.Equals(".kmz"))
                {
                    filePath = customResources.Where(a => a.fileName == filePath)?.First()?.key;
                }

                fileName = Path.GetFileNameWithoutExtension(filePath);
                if (fileName.Length > 10)
                {
                    fileName = fileName.Substring(0, 10) + "..." + Path.GetExtension(filePath);
                }
                else
                {
                    fileName = Path.GetFileName(filePath);
                }

                int index = 0;
                int.TryParse(totalMsg, out index);
                index++;
                // The index is capped at totalDatasetCount: when totalMsg is "6" and the total is
                // 6, 7 becomes 6.
                if (index > totalDatasetCount) index = totalDatasetCount;

                e.DisplayText = fileName + "  " + num.ToString("f2") + "%  (" + index + "/" + totalDatasetCount + ")";
            }
        }

        private void textEditPassword_EditValueChanged(object sender, EventArgs e)
        {
            // An empty text sets EditValue to null, so the "4位密码" placeholder shows again; the
            // designer allows null input.
            if ((sender as TextEdit).Text == "")
            {
                (sender as TextEdit).EditValue = null;
            }
        }

        /// <summary>
        /// Returns false when the file at filePath is at least as large as the free space on the
        /// target drive; a missing or empty filePath counts as 0 bytes. Any exception is logged and
        /// gives false.
        /// </summary>
        private bool CheckDriverFreeSpace(string distFilePath, string filePath = "")
        {
            try
            {
                bool driverFreeSpace = true;
                var fileSize = (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                    ? 0
                    : new FileInfo(filePath).Length;

                DriveInfo driveInfo;
                if (distFilePath.StartsWith(@"\\"))
                {
                    driveInfo = GetDriveInfoFromNetworkPath(distFilePath);
                }
                else
                {
                    // For a local path the drive name is the part before the first colon, so
                    // "D:\out\A.tsd" gives "D".
                    driveInfo = new DriveInfo(distFilePath.Split(':')[0]);
                }

                // When driveInfo is null the lifted comparison is false, so the method reports
                // enough space.
                if (fileSize >= driveInfo?.TotalFreeSpace)
                {
                    driverFreeSpace = false;
                }

                return driverFreeSpace;
            }
            catch (Exception e)
            {
                GarneVex.Instance.LogManager.Logger.Error(e);
                return false;
            }
        }

        /// <summary>
        /// Uses the UNC root of the path, for example "\\server\share", as the drive name. Returns
        /// null if the path has no root or DriveInfo throws; the error is written to the console.
        /// </summary>
        public DriveInfo GetDriveInfoFromNetworkPath(string networkPath)
        {
            var rootPath = Path.GetPathRoot(networkPath);
            if (rootPath != null)
            {
                try
                {
                    DriveInfo driveInfo = new DriveInfo(rootPath);
                    return driveInfo;
                }
                catch (Exception ex)
                {
                    Console.WriteLine($"Error retrieving drive info: {ex.Message}");
                }
            }

            return null;
        }
    }
}
