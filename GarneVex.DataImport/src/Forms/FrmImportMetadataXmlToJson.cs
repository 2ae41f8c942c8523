/*
 * Builds a layer config file at a derived JSON path from a selected metadata XML and then adds
 * that file to the globe under the tree node given to the constructor. RefreshControl derives the
 * output path and layer name from the XML path and reads the metadata. It shows the detected
 * coordinate system or a fallback text in memoEdit1 and stores any CoordinateInfo in
 * memoEdit1.Tag; the coordinate dialog can replace that value. buttonOk_Click validates the
 * inputs, then starts a PribevikTask that builds an optional ProjectionInfo and calls
 * GeneratePhotogrammetryConfigFile, posting progress, layer adding and closing back to the form
 * through BeginInvoke. The fields metaData, centerPosition, screenPostion and coordinateInfo carry
 * state between these steps.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DalnoLin.Controls;
using GarneVex.CommonTools;
using GarneVex.Controls;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.PluginCommon.UserControl.CoordinateControl;
using DalnoLin.Utility;

namespace GarneVex.DataImport.Forms
{
    public partial class FrmImportMetadataXmlToJson : XtraFormBase
    {
        /// <summary>
        /// Created in the Load handler, not in the constructor, so RefreshControl and the click
        /// handlers depend on Load having run first; FormClosing calls Escape on it.
        /// </summary>
        private GarneVex.DataProcessingBuilder.DataProcessing dataProcessing = null;
        /// <summary>
        /// Read from the application's main form on every access rather than stored in this form.
        /// </summary>
        private GarneVex.Core.Scene.TxSceneControl globeControl
        {
            get { return GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl; }
        }

        //高效加载
        private bool isMerging = false;
        /// <summary>
        /// Folder part of the derived JSON path, set by RefreshControl; txtLfpName_TextChanged
        /// joins it with the typed layer name, e.g. folder C:\out and name Tile give
        /// C:\out\Tile.json.
        /// </summary>
        private string jsonLayerDir = string.Empty;
        /// <summary>
        /// Filled through the ref argument of ReadMetadata; when it stays null, RefreshControl
        /// reports the center position instead of a coordinate system.
        /// </summary>
        private MetaData metaData = null;
        /// <summary>
        /// Center returned by ReadMetadata; all three coordinates equal to zero is treated
        /// throughout as no position read, which switches the memo to the screen-center fallback
        /// text.
        /// </summary>
        private DalnoLin.Data.Point3d centerPosition = new DalnoLin.Data.Point3d();
        /// <summary>
        /// Globe focal point captured once at Load as longitude, latitude and height;
        /// SetMemoEditText prints it and the build task substitutes it for a zero center.
        /// </summary>
        private DalnoLin.Data.Point3d screenPostion = new DalnoLin.Data.Point3d();
        /// <summary>
        /// Coordinate system used by the build, set from the metadata in RefreshControl, which
        /// first resets it to null, or from the coordinate dialog when it closes with OK.
        /// </summary>
        private CoordinateInfo coordinateInfo = null;
        /// <summary>
        /// Set only when the coordinate dialog closes with OK; while it is null, cancelling the
        /// dialog unticks the projection checkbox.
        /// </summary>
        private CoordinateInfo checkCoordinateInfo = null;
        /// <summary>
        /// A new task is created on each accepted OK click; the worker body polls it for stop
        /// requests and Cancel stops and waits on it.
        /// </summary>
        private PribevikTask buildTask = null;
        /// <summary>
        /// Node under which the converted layer, or a directly chosen JSON file, is added.
        /// </summary>
        private ITxNode parentNode = null;  //上级目录
        private ITxNode layerNode = null;   //最终图层
        /// <summary>
        /// Only stores the inputs and hooks Load and FormClosing; parsing the file is left to Load
        /// so DataProcessing and the focal point exist when RefreshControl runs.
        /// </summary>
        public FrmImportMetadataXmlToJson(string filePath, GarneVex.Core.Interface.Control.TreeView.ITxNode _parentNode)
        {
            InitializeComponent();
            this.parentNode = _parentNode;
            this.progressBarLoadOsgb.Properties.PercentView = true;
            // Set before Load, so the first RefreshControl call processes this path.
            this.textEditXml.Text = filePath;

            this.Load += FrmImportDataJson_Load;
            this.FormClosing += FrmImportMetadataXmlToJson_FormClosing;
        }
        /// <summary>
        /// Order matters: dataProcessing must exist and screenPostion must be captured before
        /// RefreshControl, which uses both.
        /// </summary>
        private void FrmImportDataJson_Load(object sender, EventArgs e)
        {
            this.dataProcessing = new GarneVex.DataProcessingBuilder.DataProcessing();
            this.progressBarLoadOsgb.Visible = false;
            var position = globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            this.screenPostion = new DalnoLin.Data.Point3d(position.Longitude, position.Latitude, position.Height);
            RefreshControl();
        }
        /// <summary>
        /// Rebuilds all derived state from textEditXml and is called at Load and after another XML
        /// is picked. memoEdit1.Tag ends up holding coordinateInfo or null, and buttonOk tests it
        /// with "is CoordinateInfo", so a null Tag counts as no coordinate system configured.
        /// </summary>
        private void RefreshControl()
        {
            // Clearing coordinateInfo stops a system read from a previous file from carrying over;
            // the memo stays disabled until the projection checkbox is ticked.
            coordinateInfo = null; memoEdit1.Enabled = false;
            // An empty result means no output path could be derived; the else branch then shows a
            // parse-failure message and returns before any metadata is read.
            this.textEditJson.Text = dataProcessing.getOsgbJsonPath(this.textEditXml.Text);

            if (!string.IsNullOrWhiteSpace(textEditJson.Text))
            {
                jsonLayerDir = Path.GetDirectoryName(textEditJson.Text);
                txtJsonName.Text = Path.GetFileNameWithoutExtension(textEditJson.Text);
                // The warning flags an existing layer file with this name; buttonOk refuses to
                // continue while that file exists.
                if (File.Exists(textEditJson.Text))
                {
                    labelWarning.Visible = true;
                }
                else
                {
                    labelWarning.Visible = false;
                }
            }
            else
            {
                memoEdit1.Text = "文件解析失败，请检查文件是否符合要求！";
                memoEdit1.Tag = coordinateInfo;
                return;
            }

            this.metaData = null;
            // metaData is nulled first so that a read which fills nothing leaves no metadata from
            // the previous file.
            this.centerPosition = dataProcessing.ReadMetadata(ref this.metaData, this.textEditXml.Text);
            if (this.metaData != null && this.metaData.Project != null)
            {
                // Project.Type selects the source: "EPSG" looks up a projected system by code,
                // "prjfile" decodes a WKT file, "LOCAL" asks the user; any other type leaves
                // coordinateInfo null and does not change the memo text.
                if (this.metaData.Project.Type == "EPSG")
                {
                    // Only entries of projection type whose epsg equals Param converted to long
                    // can match, e.g. Param "4547" matches a projection entry with epsg 4547; no
                    // match leaves coordinateInfo null.
                    this.coordinateInfo = CoordinateHelper.coordinates.FirstOrDefault(item => item.type == (long)CoordinateType.Projection && item.epsg == Convert.ToInt64(this.metaData.Project.Param))?.Clone(false).ToCoordinateInfo();
                    if (coordinateInfo == null)
                    {
                        memoEdit1.Text = "未读取到坐标信息，若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置";
                    }
                    else
                    {
                        memoEdit1.Text = coordinateInfo.ToSimpleString();
                    }
                }
                else if (this.metaData.Project.Type == "prjfile")
                {
                    if (File.Exists(this.metaData.Project.Param))
                    {
                        // The WKT text is read with the system default encoding and passed to
                        // decodeWKTstr; a missing file takes the else branch with the not-found
                        // message.
                        string prjStr = System.IO.File.ReadAllText(this.metaData.Project.Param, Encoding.Default);
                        this.coordinateInfo = CoordinateHelper.decodeWKTstr(prjStr).ToCoordinateInfo();
                        if (this.coordinateInfo != null)
                        {
                            memoEdit1.Text = this.coordinateInfo.ToSimpleString();
                        }
                        else
                        {
                            memoEdit1.Text = "未读取到坐标信息，若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置";
                        }
                    }
                    else
                    {
                        memoEdit1.Text = "未读取到坐标信息，若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置";
                    }
                }
                else if (this.metaData.Project.Type == "LOCAL")
                {
                    // Yes ticks the projection checkbox, whose CheckedChanged handler opens the
                    // coordinate dialog at once; No shows the screen-center fallback text.
                    var args = MessageArgs.GetYesNo(this, "提示", "该数据需要手动配置工程坐标系，是否\r\n开启“工程坐标系转换？",
                          MessageBoxIcon.None, "是", "否");
                    var re = XtraMessageBox.Show(args);
                    if (re == DialogResult.Yes)
                    {
                        this.checkEditUseProject.Checked = true;
                    }
                    else
                    {
                        SetMemoEditText();
                    }
                }
            }
            else
            {
                // Without project information, a zero center leads to the fallback text; otherwise
                // the center read from the file is shown as longitude, latitude and height.
                if (this.centerPosition.X == 0 && this.centerPosition.Y == 0 && this.centerPosition.Z == 0)
                {
                    SetMemoEditText();
                }
                else
                {
                    memoEdit1.Text = $"经度：{this.centerPosition.X}\r\n纬度：{this.centerPosition.Y}\r\n高度：{this.centerPosition.Z}";
                }
            }
            // Assigned last so the Tag reflects whichever branch ran, including null.
            memoEdit1.Tag = coordinateInfo;
        }
        /// <summary>
        /// Each check shows a prompt and returns with the dialog still usable; only when all pass
        /// is the form locked and the build task started. Exceptions in this method are logged
        /// without a prompt.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string metadataXmlPath = this.textEditXml.Text;
                string jsonPath = this.textEditJson.Text;
                if (string.IsNullOrWhiteSpace(metadataXmlPath))
                {
                    XtraMessageBox.Show(this, "Metadata.xml文件路径不能为空！", "提示");
                    return;
                }

                if (string.IsNullOrEmpty(this.txtJsonName.Text))
                {
                    XtraMessageBox.Show("图层名称不能为空！", "提示");
                    return;
                }

                if (string.IsNullOrWhiteSpace(jsonPath))
                {
                    XtraMessageBox.Show(this, "Json文件路径不能为空！", "提示");
                    return;
                }

                // Checked again here because the name may have been edited after the warning label
                // was last updated.
                if (File.Exists(jsonPath))
                {
                    XtraMessageBox.Show(this, "该Json图层文件已存在，请重新修改图层名称！", "提示");
                    return;
                }

                // An empty root means no data directory was found next to the XML, as the message
                // about "Data" or "terra_osgbs" folders states.
                string root = dataProcessing.getRootDir(metadataXmlPath);
                if (string.IsNullOrWhiteSpace(root))
                {
                    XtraMessageBox.Show(this, "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。", "提示");
                    return;
                }

                // With the projection checkbox ticked, a CoordinateInfo must already be in
                // memoEdit1.Tag, placed there by RefreshControl or by the coordinate dialog.
                if (this.checkEditUseProject.Checked && !(this.memoEdit1.Tag is CoordinateInfo))
                {
                    XtraMessageBox.Show("请先设置工程坐标系！", "提示");
                    return;
                }

                string directory = Path.GetDirectoryName(jsonPath);
                // Retry checks the folder again; Close leaves the handler without starting the
                // build.
                while (!FileHelper.CanWriteToFolder(directory))
                {
                    var verifyArgs = MessageArgs.GetYesCancel(this, "提示", "<b>无写入权限</b><br><br>需在同目录生成索引，当前路径无写入\r\n权限；可联系管理员授权！",
                                    MessageBoxIcon.None, "重试", "关闭");
                    if (XtraMessageBox.Show(verifyArgs) == DialogResult.Yes) continue;
                    return;
                }
                // The form stays locked from here; buttonOk is enabled again only on the failure
                // path where no JSON file exists.
                this.Cursor = Cursors.WaitCursor;
                this.buttonOk.Enabled = false;
                this.progressBarLoadOsgb.Visible = true;
                this.progressBarLoadOsgb.Properties.PercentView = true;
                this.progressBarLoadOsgb.Properties.ShowTitle = true;
                this.progressBarLoadOsgb.Position = 0;
                // UI changes inside the body are posted with BeginInvoke, and RequestStop is
                // checked between steps so a Cancel can end the work before the next step.
                this.buildTask = new PribevikTask(() =>
                {
                    try
                    {
                        if (this.buildTask.RequestStop()) return;
                        ProjectionInfo projectionInfo = null;
                        // projectionInfo stays null when the checkbox is not ticked, so the config
                        // is generated without projection data.
                        if (this.checkEditUseProject.Checked)
                        {
                            // A ProjectionInfo is built only when a coordinate system has been
                            // set.
                            if (this.coordinateInfo != null && (this.centerPosition.X != 0 || this.centerPosition.Y != 0 || this.checkEditUseProject.Checked))
                            {
                                projectionInfo = new ProjectionInfo();

                                if (this.metaData != null)
                                {
                                    // The origin comes from the metadata's OriginX, OriginY and
                                    // OriginZ values.
                                    projectionInfo.Origin = new DalnoLin.Data.Point3d(
                                                             this.metaData.OriginX,
                                                             this.metaData.OriginY,
                                                             this.metaData.OriginZ
                                                             );

                                    //转换参数
                                    if (coordinateInfo.EllipsoidTransParam.Enabled == 1)
                                    {
                                        // Datum transform values are copied only when Enabled
                                        // equals 1; the type picks the four- or seven-parameter
                                        // fields, forward and inverse, and any other type copies
                                        // nothing.
                                        switch (this.coordinateInfo.EllipsoidTransParam.Type)
                                        {
                                            case EllipsoidTransParamType.FourParam:
                                                projectionInfo.FourParam = this.coordinateInfo.EllipsoidTransParam?.Param;
                                                projectionInfo.InvertFourParam = this.coordinateInfo.EllipsoidTransParam?.InversParam;
                                                break;
                                            case EllipsoidTransParamType.SevenParam:
                                                projectionInfo.SevenParam = this.coordinateInfo.EllipsoidTransParam?.Param;
                                                projectionInfo.InvertSevenParam = this.coordinateInfo.EllipsoidTransParam?.InversParam;
                                                break;
                                        }
                                    }

                                    // The proj4 string of the chosen system is copied whenever
                                    // metadata is present.
                                    projectionInfo.Prj4 = coordinateInfo.Project.Proj4.Proj4Str.ToString();
                                }
                                else
                                {
                                    // Here metaData is null, so height is always 0 and a zero
                                    // center becomes the screen-center longitude and latitude at
                                    // height 0.
                                    if (this.centerPosition.X == 0 && this.centerPosition.Y == 0 && this.centerPosition.Z == 0)
                                    {
                                        double height = this.metaData == null ? 0 : this.metaData.OriginZ;
                                        this.centerPosition = new DalnoLin.Data.Point3d(this.screenPostion.X, this.screenPostion.Y, height);
                                    }
                                }
                            }
                            if (this.buildTask.RequestStop()) return;
                        }
                        this.BeginInvoke(new Action(() =>
                        {
                            // Progress uses the fixed milestones 20, 90 and 100 rather than
                            // measured progress.
                            this.progressBarLoadOsgb.Position = 20;
                        }));
                        if (this.buildTask.RequestStop()) return;

                        // When merging is enabled this branch only sets isMerging, which
                        // DataProcessing_successEventHandler reads to run
                        // ProcessingMeteDataToLfpWithMetaData.
                        if (this.chkMergeEnable.Checked)
                        {
                            //采用高效合并功能
                            Task.Run(() =>
                            {
                                this.isMerging = true;
                            });
                        }
                        else
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                this.progressBarLoadOsgb.Position = 90;
                            }));
                            if (this.buildTask.RequestStop()) return;
                            // Writes the config to jsonPath from the XML and the optional
                            // projection; stop requests are checked just before and after.
                            DalnoLin.Utility.Toolkit.GeneratePhotogrammetryConfigFile(metadataXmlPath, jsonPath, projectionInfo);
                            if (this.buildTask.RequestStop()) return;
                            this.BeginInvoke(new Action(() =>
                            {
                                this.DialogResult = DialogResult.OK;
                                this.Cursor = Cursors.Default;
                            }));
                            // Cleared before the final posted step, which adds the layer and
                            // closes the form.
                            this.isMerging = false;
                            this.BeginInvoke(new Action(() =>
                            {
                                this.progressBarLoadOsgb.Position = 100;
                                // The form is shown modelessly: it adds the layer under the
                                // caller's parent node itself, then closes.
                                this.layerNode = globeControl.AddData(jsonPath, parentNode);
                                // Location is called only when AddData returns a node.
                                this.layerNode?.Location();
                                this.Close();
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        VelviVio.Instance.LogManager.Logger.Error(ex);
                        // BeginInvoke needs a created window handle, so the failure prompt is
                        // skipped once the form's handle is gone.
                        if (this.IsHandleCreated)
                            this.BeginInvoke(new Action(() =>
                            {
                                // The failure prompt and close happen when the JSON file exists at
                                // this point; otherwise the prompt is shown and the dialog stays
                                // open with OK enabled again.
                                if (System.IO.File.Exists(jsonPath))
                                {
                                    progressBarLoadOsgb.Position = 100;
                                    if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                                    {
                                        this.Close();
                                    }
                                }
                                else
                                {
                                    this.Cursor = Cursors.Default;
                                    this.buttonOk.Enabled = true;
                                    XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK);
                                }
                            }));
                    }
                });
                this.buildTask.Start();
            }
            catch (Exception ex)
            {
                // Exceptions raised while validating or starting the task are only logged.
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 检测文件夹是否规范，主要验证合规的数据
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public bool CheckFileFormat(string metadataXmlPath)
        {
            // Returns true when the XML's folder matches one of three layouts: its own name ends
            // with "terra_osgbs" and its first subfolder's first file ends with .osgb or .lob; it
            // has a "Data" subfolder where some subfolder's first file ends with .osgb; or it has
            // a "Block" or "Model" subfolder and its first subfolder's first file is named
            // Model.osgb or Block.osgb. "First" means first in the order GetDirectories and
            // GetFiles return.
            if (string.IsNullOrEmpty(metadataXmlPath)) return false;

            FileInfo fileInfo = new FileInfo(metadataXmlPath);

            // EndsWith is case-sensitive and also matches a name such as "my_terra_osgbs".
            if (fileInfo.Directory.FullName.EndsWith("terra_osgbs"))
            {
                var folders = Directory.GetDirectories(fileInfo.Directory.FullName).ToList();
                if (folders.Count > 0)
                {
                    List<string> firstLayerFile = Directory.GetFiles(folders[0])?.ToList();
                    if (firstLayerFile.Count > 0)
                    {
                        if (firstLayerFile[0].ToLower().EndsWith(".osgb") || firstLayerFile[0].ToLower().EndsWith(".lob"))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (Directory.Exists(System.IO.Path.Combine(fileInfo.Directory.FullName, "Data")))
            {
                var dataFolders = Directory.GetDirectories(System.IO.Path.Combine(fileInfo.Directory.FullName, "Data")).ToList();
                if (dataFolders.Count > 0)
                {
                    // Subfolders are scanned until one whose first file ends with .osgb is found;
                    // empty folders and folders starting with another file are passed over, e.g. A
                    // empty, B starting with readme.txt, C starting with Tile.osgb returns true at
                    // C.
                    for (int i = 0; i < dataFolders.Count; i++)
                    {
                        List<string> firstLayerFile = Directory.GetFiles(dataFolders[i])?.ToList();
                        if (firstLayerFile.Count == 0)
                        {
                            continue;
                        }
                        else if (firstLayerFile[0].ToLower().EndsWith(".osgb"))
                        {
                            return true;
                        }
                    }
                }
            }
            else if (Directory.Exists(System.IO.Path.Combine(fileInfo.Directory.FullName, "Block")) || Directory.Exists(Path.Combine(fileInfo.Directory.FullName, "Model")))
            {
                var folders = Directory.GetDirectories(fileInfo.Directory.FullName).ToList();
                // The first subfolder of the XML's folder is examined, which need not be the Block
                // or Model folder tested above.
                List<string> firstLayerFile = folders.Count > 0 ? Directory.GetFiles(folders[0])?.ToList() : new List<string>();
                if (firstLayerFile.Count > 0 && (Path.GetFileName(firstLayerFile[0]).Equals("Model.osgb") || Path.GetFileName(firstLayerFile[0]).Equals("Block.osgb")))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// oscg加载数据进度条事件委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            // CurrentSingleStep is written straight to the bar on the UI thread, so it has to lie
            // in the bar's range.
            this.BeginInvoke(new Action(() =>
            {
                this.progressBarLoadOsgb.Position = e.CurrentSingleStep;
            }));
        }
        /// <summary>
        /// oscg加载数据错误事件委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            // The default text is used only for the log; the prompt shows ErrorInfo, or an empty
            // string when it is null.
            string msg = string.IsNullOrEmpty(e.ErrorInfo) ? "数据导入处理失败" : e.ErrorInfo;
            if (e.Exception != null)
                VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else
                VelviVio.Instance.LogManager.Logger.Error(msg);
            this.BeginInvoke(new Action(() =>
            {
                XtraMessageBox.Show(this, e.ErrorInfo ?? "", "提示", MessageBoxButtons.OK);
            }));
        }
        /// <summary>
        /// oscg加载数据成功委托
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            // With isMerging set, the flag is cleared and the second processing step runs with the
            // stored metaData and centerPosition; otherwise the dialog result is set to OK and the
            // bar moves to 100.
            this.BeginInvoke((MethodInvoker)delegate
            {
                if (this.isMerging)
                {
                    this.isMerging = false;

                    string metadataXmlPath = this.textEditXml.Text;
                    string jsonPath = this.textEditJson.Text;

                    this.dataProcessing.ProcessingMeteDataToLfpWithMetaData(this.metaData, this.centerPosition, metadataXmlPath, jsonPath);
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Cursor = Cursors.Default;
                    this.isMerging = false;
                    this.BeginInvoke(new Action(() =>
                    {
                        this.progressBarLoadOsgb.Position = 100;
                    }));
                }
            });
        }

        /// <summary>
        /// Stop and then Wait, so the build task has ended before Close; the UI thread blocks until
        /// then.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.buildTask?.Stop();
            this.buildTask?.Wait();
            this.Close();
        }

        /// <summary>
        /// A picked file with the exact extension ".json" skips conversion and is added under
        /// parentNode before the form closes; any other file, including "a.JSON", becomes the new
        /// XML path and RefreshControl derives everything again.
        /// </summary>
        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "Metadata.xml;*.json|*.xml;*.json";
            dialog.Multiselect = false;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                if (System.IO.Path.GetExtension(dialog.FileName).Equals(".json"))
                {
                    VelviVio.Instance.MainForm.GlobeControl.AddData(dialog.FileName, parentNode)?.Location();
                    this.Close();
                }
                else
                {
                    this.textEditXml.Text = dialog.FileName;
                    RefreshControl();
                }
            }

        }

        private void FrmImportMetadataXmlToJson_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.globeControl != null)
            {
            }
            // Runs on every close path, including the close after a successful build.
            this.dataProcessing?.Escape();
        }
        /// <summary>
        /// 使用用户配置的坐标
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // Setting Checked in code also runs this handler, as RefreshControl and the coordinate
            // dialog's close handler do; ticking opens the dialog at once, and unticking with a
            // zero center restores the fallback text.
            this.simpleButtonCoordinate.Enabled = this.checkEditUseProject.Checked;
            this.memoEdit1.Enabled = this.checkEditUseProject.Checked;
            if (this.checkEditUseProject.Checked)
            {
                simpleButtonCoordinate_Click(null, null);
            }
            else
            {
                if (this.centerPosition.X == 0 && this.centerPosition.Y == 0 && this.centerPosition.Z == 0)
                {
                    SetMemoEditText();
                }
            }
        }

        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            // The form is disabled while the settings dialog is shown modelessly and enabled again
            // in the dialog's FormClosing handler; the current Tag, if it is a CoordinateInfo,
            // pre-fills the dialog.
            this.Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();
            frm.ControlRibbonTreeEnable = false;
            if (this.memoEdit1.Tag is CoordinateInfo)
                frm.CurrentCoordinateInfo = this.memoEdit1.Tag as CoordinateInfo;
            frm.Show(this);
            frm.FormClosing += (object s, FormClosingEventArgs ex) =>
            {
                this.Enabled = true;
                // OK stores the chosen system in the memo text, the Tag, coordinateInfo and
                // checkCoordinateInfo; any other result unticks the checkbox only if no system was
                // ever accepted, which runs CheckedChanged with Checked false.
                if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateInfo.ToSimpleString();
                    memoEdit1.Tag = frm.CurrentCoordinateInfo;
                    this.coordinateInfo = frm.CurrentCoordinateInfo;
                    this.checkCoordinateInfo = frm.CurrentCoordinateInfo;
                }
                else
                {
                    if (this.checkCoordinateInfo == null)
                    {
                        this.checkEditUseProject.Checked = false;
                    }
                    if (this.centerPosition.X == 0 && this.centerPosition.Y == 0 && this.centerPosition.Z == 0)
                    {
                        SetMemoEditText();
                    }
                }
            };
        }

        /// <summary>
        /// Also runs when RefreshControl sets txtJsonName, so textEditJson always follows the name,
        /// e.g. name Tile becomes jsonLayerDir\Tile.json, and the warning tracks whether that file
        /// exists.
        /// </summary>
        private void txtLfpName_TextChanged(object sender, EventArgs e)
        {
            string jsonPath = Path.Combine(jsonLayerDir, this.txtJsonName.Text + ".json");
            if (File.Exists(jsonPath))
            {
                labelWarning.Visible = true;
            }
            else
            {
                labelWarning.Visible = false;
            }
            this.textEditJson.Text = jsonPath;
        }

        /// <summary>
        /// Fallback text showing the screen-center position captured at Load, formatted as degrees
        /// and metres.
        /// </summary>
        private void SetMemoEditText()
        {
            memoEdit1.Text = $"未读取到模型坐标信息\r\n" +
                              $"若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。\r\n" +
                              $"经度：{StringHelper.ToFormatDegree(this.screenPostion.X)}\r\n纬度：{StringHelper.ToFormatDegree(this.screenPostion.Y)}\r\n高度：{StringHelper.ToFormatMetre(this.screenPostion.Z)}";
        }
    }
}
