/*
 * Converts a 3D model dataset described by a Metadata.xml into an .lfp layer file, then offers to
 * load the result into the globe. The constructor stores the globe and hooks its render event.
 * Load creates the DataProcessing worker, and Shown then calls RefreshControl, which works out the
 * output path, reads the metadata and resolves a coordinate entity into coordEntity and
 * memoEdit1.Tag. The OK handler validates the input and settles centerPosition and metaData. It
 * then either merges root nodes on a background task and converts on the success event, or
 * converts directly. The success handler adds the produced layers hidden, and the one-shot
 * fly-over handler makes the layer visible.
 */
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.BasePlugin.Forms.Builder;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Controls.FormBase;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Forms
{
    public class FrmImportMetadataXmlToLfp : XtraFormBase
    {
        /// <summary>
        /// Created in Load rather than the constructor; processing handlers are attached to it on
        /// OK, and Escape is called on it when the form closes.
        /// </summary>
        DataProcessing dataProcessing;
        private GSOGlobeControl globeControl1;

        /// <summary>
        /// Set true on the background merge task; the success handler reads it to tell a finished
        /// merge, which must be followed by conversion, from a finished conversion, which ends the
        /// dialog.
        /// </summary>
        bool isMerging = false;
        /// <summary>
        /// Directory of the derived .lfp path, set by RefreshControl; txtLfpName_TextChanged joins
        /// it with the typed name, so before it is set the path is just the name plus ".lfp".
        /// </summary>
        string lfpLayerDir = string.Empty;
        /// <summary>
        /// Filled through the ref argument of readMetadata and may stay null; the OK handler
        /// creates an empty one when a projected coordinate entity needs somewhere to be written.
        /// </summary>
        MetaData metaData = null;

        /// <summary>
        /// Only stores state and subscribes here; dataProcessing does not exist yet, which is why
        /// RefreshControl is deferred to Shown, raised after Load.
        /// </summary>
        public FrmImportMetadataXmlToLfp(GSOGlobeControl _globeControl1, string filePath)
        {
            InitializeComponent();
            this.globeControl1 = _globeControl1;
            this.progressBarLoadOsgb.Properties.PercentView = true;
            this.textEditXml.Text = filePath;
            this.Shown += FrmImportMetadataXmlToLfp_Shown;
            // Detached again in FormClosing so the globe stops calling into a closed form.
            globeControl1.AfterSceneRenderEvent += GlobeControl1_AfterSceneRenderEvent;
        }

        /// <summary>
        /// Runs once per rendered frame, so screenPostion follows the camera's longitude and
        /// latitude, with the metadata OriginZ as height (0 without metadata). While no centre came
        /// from the data and projected conversion is off, the memo text is redrawn so its fallback
        /// coordinates stay live.
        /// </summary>
        private void GlobeControl1_AfterSceneRenderEvent(object sender, AfterSceneRenderEventArgs e)
        {
            double z = metaData == null ? 0 : metaData.OriginZ;
            screenPostion = new GSOPoint3d(globeControl1.Globe.CameraState.Longitude, globeControl1.Globe.CameraState.Latitude, z);

            if (centerPosition.IsZero() && !checkEditUseProject.Checked)
            {
                SetMemoEditText();
            }
        }

        /// <summary>
        /// Shown fires after Load, so dataProcessing already exists when RefreshControl uses it.
        /// </summary>
        private void FrmImportMetadataXmlToLfp_Shown(object sender, EventArgs e)
        {
            RefreshControl();
        }

        private void FrmImportDataLfp_Load(object sender, EventArgs e)
        {
            dataProcessing = new DataProcessing();
            progressBarLoadOsgb.Visible = false;
            // The first snapshot takes the camera altitude as Z; the render handler later replaces
            // Z with OriginZ.
            screenPostion = new GSOPoint3d(globeControl1.Globe.CameraState.Longitude, globeControl1.Globe.CameraState.Latitude, globeControl1.Globe.CameraState.Altitude);
            // Removing before adding keeps exactly one subscription from this form if Load runs
            // again.
            globeControl1.FlyOverEvent -= GlobeControl1_FlyOverEvent;
            globeControl1.FlyOverEvent += GlobeControl1_FlyOverEvent;
        }

        /// <summary>
        /// Unsubscribes itself first so it acts on one fly-over only; it shows the layer that the
        /// success handler added hidden.
        /// </summary>
        private void GlobeControl1_FlyOverEvent(object sender, FlyOverEventArgs e)
        {
            globeControl1.FlyOverEvent -= GlobeControl1_FlyOverEvent;
            if (lfpLayer != null)
            {
                lfpLayer.Override = true;
                GarneVex.Instance.MainForm.WorkSpaceMgr.SetWorKSpaceStatusEdit();
                lfpLayer.Visible = true;
            }
        }

        /// <summary>
        /// Model origin in longitude/latitude as read from the metadata; the OK handler may replace
        /// it with a converted projected origin or with the screen centre.
        /// </summary>
        private GSOPoint3d centerPosition = GSOPoint3d.Empty;
        private GSOPoint3d screenPostion = GSOPoint3d.Empty;
        GSOLayer lfpLayer = null;
        CoordinateEntity coordEntity = null;
        /// <summary>
        /// Set only when the coordinate dialog is accepted; on a cancelled dialog, a null value
        /// means no system was ever chosen, so the project checkbox is cleared again.
        /// </summary>
        CoordinateEntity checkCoordEntity = null;

        /// <summary>
        /// Rebuilds the form from textEditXml. An empty derived .lfp path stops early with a
        /// failure message and a null Tag. Otherwise the metadata project type picks how
        /// coordEntity is found: by EPSG code, by a .prj file, or by asking the user for LOCAL
        /// data. The final Tag assignment is what the OK handler checks in projected mode.
        /// </summary>
        private void RefreshControl()
        {
            // Cleared first so an entity from a previously chosen file never carries over.
            coordEntity = null;
            memoEdit1.Enabled = false;
            textEditLfp.Text = dataProcessing.getLfpPath(textEditXml.Text);
            if (!string.IsNullOrWhiteSpace(textEditLfp.Text))
            {
                lfpLayerDir = Path.GetDirectoryName(textEditLfp.Text);
                txtLfpName.Text = Path.GetFileNameWithoutExtension(textEditLfp.Text);
                // The warning only informs; the OK handler refuses an existing path outright.
                if (File.Exists(textEditLfp.Text))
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
                memoEdit1.Tag = coordEntity;
                return;
            }

            // Reset before reading so a failed read leaves metaData null instead of the previous
            // file's data.
            metaData = null;
            centerPosition = dataProcessing.readMetadata(ref metaData, textEditXml.Text);
            if (metaData != null && metaData.Project != null)
            {
                if (metaData.Project.Type == "EPSG")
                {
                    // Only entries with type 0 and an epsg equal to Param as an integer match; the
                    // first match is cloned, and no match leaves coordEntity null.
                    coordEntity = CoordinateHelper.coordinates.Where(item => item.type == 0 && item.epsg == Convert.ToInt64(metaData.Project.Param)).FirstOrDefault()?.Clone(false);
                    if (coordEntity == null)
                    {
                        memoEdit1.Text = "未读取到坐标信息，若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置";
                    }
                    else
                    {
                        memoEdit1.Text = coordEntity.ToSimpleString();
                    }
                }
                else if (metaData.Project.Type == "prjfile")
                {
                    if (File.Exists(metaData.Project.Param))
                    {
                        // Param is the path of a projection file whose WKT text is decoded into an
                        // entity; a missing file or a failed decode both give the same hint.
                        string prjStr = File.ReadAllText(metaData.Project.Param, Encoding.Default);
                        coordEntity = CoordinateHelper.decodeWKTstr(prjStr);
                        if (coordEntity != null)
                        {
                            memoEdit1.Text = coordEntity.ToSimpleString();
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
                else if (metaData.Project.Type == "LOCAL")
                {
                    var dr = XtraMessageBox.Show(this, "该数据需要手动配置工程坐标系，是否\r\n开启“工程坐标系转换？", Text, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        // Setting Checked raises CheckedChanged, which opens the coordinate
                        // dialog. The early return leaves Tag unset because accepting the dialog
                        // writes it.
                        checkEditUseProject.Checked = true;
                        return;
                    }
                    else
                    {
                        SetMemoEditText();
                    }
                }
            }
            else
            {
                // Without project information, an empty centre falls back to the screen-centre
                // text; otherwise the centre read from the metadata is shown.
                if (centerPosition.IsEmpty())
                {
                    SetMemoEditText();
                    return;
                }
                memoEdit1.Text = $"经度：{centerPosition.X}\r\n纬度：{centerPosition.Y}\r\n高度：{centerPosition.Z}";
            }
            memoEdit1.Tag = coordEntity;
        }

        private void RefreshMetaData()
        {
            if (coordEntity != null)
            {
            }
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                try
                {
                    string metadataXmlPath = textEditXml.Text;
                    string lfpPath = textEditLfp.Text;
                    #region 基础检查
                    // Format is checked before the empty-path test; CheckFileFormat itself returns
                    // false on an empty path, so that case shows the format message.
                    if (!CheckFileFormat(metadataXmlPath))
                    {
                        XtraMessageBox.Show(this, "请选择OSGB格式的实景三维数据成果进行加载。", "三维平台", MessageBoxButtons.OK);
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(metadataXmlPath))
                    {
                        XtraMessageBox.Show(this, "Metadata.xml文件路径不能为空！", "提示");
                        return;
                    }
                    if (String.IsNullOrEmpty(txtLfpName.Text))
                    {
                        XtraMessageBox.Show("图层名称不能为空！", "提示");
                        return;
                    }
                    if (string.IsNullOrWhiteSpace(lfpPath))
                    {
                        XtraMessageBox.Show(this, "Lfp文件路径不能为空！", "提示");
                        return;
                    }
                    if (File.Exists(lfpPath))
                    {
                        XtraMessageBox.Show(this, "该Lfp图层文件已存在，请重新修改图层名称！", "提示");
                        return;
                    }
                    // An empty root directory means no recognised data folder was found next to
                    // the metadata file.
                    string rootDirPath = dataProcessing.getRootDir(metadataXmlPath);
                    if (string.IsNullOrWhiteSpace(rootDirPath))
                    {
                        XtraMessageBox.Show(this, "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。", "提示");
                        return;
                    }
                    // In projected mode, Tag must hold an entity, placed there either by
                    // RefreshControl or by the accepted coordinate dialog.
                    if (checkEditUseProject.Checked && !(memoEdit1.Tag is CoordinateEntity))
                    {
                        XtraMessageBox.Show("请先设置工程坐标系！", "提示");
                        return;
                    }
                    #endregion 基础检查

                    Cursor = Cursors.WaitCursor;
                    buttonOk.Enabled = false;
                    progressBarLoadOsgb.Visible = true;

                    progressBarLoadOsgb.Properties.PercentView = true;
                    progressBarLoadOsgb.Properties.ShowTitle = true;
                    progressBarLoadOsgb.Position = 0;

                    // Attached before work starts so every event raised by processing, including
                    // those from the background merge, reaches this form.
                    dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                    dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                    dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;

                    // Taken when an entity is known and either the metadata gave a centre or
                    // projected conversion is on. For example, with an EPSG entity and a non-zero
                    // centre, the origin is reprojected; a zero result keeps the earlier centre.
                    if (coordEntity != null && (!centerPosition.IsZero() || checkEditUseProject.Checked))
                    {
                        if (metaData == null)
                        {
                            metaData = new MetaData();
                        }
                        if (metaData.Project?.Type == "prjfile")
                        {
                            // A projection file path is rewritten relative to the output .lfp
                            // directory.
                            metaData.Project.Param = PathWrap.GetRelativePath(Path.GetDirectoryName(lfpPath), metaData.Project.Param);
                        }
                        else
                        {
                            // An entity without transformation parameters is marked Empty so the
                            // switch falls into its default branch.
                            if (string.IsNullOrEmpty(coordEntity.param_value))
                            {
                                coordEntity.param_type = EllipsoidTransParamType.Empty;
                            }
                        }
                        switch (coordEntity.param_type)
                        {
                            case EllipsoidTransParamType.FourParam:
                                metaData.Project.Param4 = coordEntity.param_value;
                                break;

                            case EllipsoidTransParamType.SevenParam:
                                metaData.Project.Param7 = coordEntity.param_value;
                                break;

                            case EllipsoidTransParamType.Empty:
                            default:
                                if (metaData.Project == null)
                                {
                                    metaData.Project = new ProjectInfo();
                                }
                                metaData.Project.Param = coordEntity.toCoordinateInfo().Project.Proj4.Proj4Str.ToString();
                                metaData.Project.Type = "prj4";
                                break;
                        }
                        // Whatever branch ran, the project ends as type "prj4" carrying the
                        // entity's proj4 string.
                        metaData.Project.Type = "prj4";
                        metaData.Project.Param = coordEntity.toCoordinateInfo().Project.Proj4.Proj4Str.ToString();
                        GSOPoint3d temp = GSOPoint3d.Zero;
                        // Converts the metadata origin from the entity's projection into
                        // longitude/latitude.
                        CoordTransformation.Prj2LatLong(coordEntity, new GSOPoint3d(metaData.OriginX, metaData.OriginY, metaData.OriginZ), out temp);
                        if (!temp.IsZero())
                        {
                            centerPosition = temp;
                        }
                    }
                    else
                    {
                        // Without a usable entity, a zero centre is replaced by the current screen
                        // centre, with OriginZ as height (0 when there is no metadata).
                        if (centerPosition.IsZero())
                        {
                            double z = metaData == null ? 0 : metaData.OriginZ;
                            centerPosition = new GSOPoint3d(screenPostion.X, screenPostion.Y, z);
                        }
                    }

                    // Merging runs off the UI thread; conversion is started only from the success
                    // handler once isMerging shows the merge has finished.
                    if (chkMergeEnable.Checked)
                    {
                        Task.Run(() =>
                        {
                            isMerging = true;
                            dataProcessing.MergeOsgbRootNode(rootDirPath, Path.GetDirectoryName(lfpPath), 1024, 1024, 3000, lfpPath);
                        });
                    }
                    else
                    {
                        // Runs the conversion directly; completion, errors and progress arrive
                        // through the handlers attached above.
                        dataProcessing.ProcessingMeteDataToLfpWithMetaData(metaData, centerPosition, metadataXmlPath, lfpPath);
                    }
                }
                catch (Exception ex)
                {
                    // The handlers attached above are removed, so another press of OK attaches them once.
                    dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                    dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                    dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                    Cursor = Cursors.Default;
                    buttonOk.Enabled = true;
                    XtraMessageBox.Show(this, ex.Message, "提示");
                }
            }
            finally
            {
            }
        }

        /// <summary>
        /// Looks at the metadata file's folder. If the folder name ends with "terra_osgbs", it
        /// inspects that folder directly; otherwise it inspects its "Data" subfolder. It returns
        /// true only when the first file of the first subdirectory ends in .osgb or .lob, ignoring
        /// case. Example: X/Data/Tile_1/a.OSGB with Tile_1 listed first gives true.
        /// </summary>
        public bool CheckFileFormat(string metadataXmlPath)
        {
            if (string.IsNullOrEmpty(metadataXmlPath)) return false;
            FileInfo metaDataFile = new FileInfo(metadataXmlPath);

            // A plain suffix test, so any folder name ending in these characters takes this
            // branch.
            if (metaDataFile.Directory.FullName.EndsWith("terra_osgbs"))
            {
                //如果是terra_osgbs文件夹为父目录，则看以下面第一个文件夹的数据类型为osgb或lob
                List<string> levelDirList = Directory.GetDirectories(metaDataFile.Directory.FullName).ToList();
                if (levelDirList.Count > 0)
                {
                    List<string> dataFileList = Directory.GetFiles(levelDirList[0])?.ToList();
                    if (dataFileList.Count > 0 && (dataFileList[0].ToLower().EndsWith(".osgb") || dataFileList[0].ToLower().EndsWith(".lob")))
                    {
                        return true;
                    }
                }
            }
            else
            {
                if (Directory.Exists(Path.Combine(metaDataFile.Directory.FullName, "Data")))
                {
                    //如果存在Data文件夹，则看其下第一个文件夹的数据类型为osgb或lob
                    List<string> levelDirList = Directory.GetDirectories(Path.Combine(metaDataFile.Directory.FullName, "Data")).ToList();
                    if (levelDirList.Count > 0)
                    {
                        List<string> dataFileList = Directory.GetFiles(levelDirList[0])?.ToList();
                        if (dataFileList.Count > 0 && (dataFileList[0].ToLower().EndsWith(".osgb") || dataFileList[0].ToLower().EndsWith(".lob")))
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marshals the progress value onto the UI thread with BeginInvoke; it updates only when
        /// raised off the UI thread.
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
            if (progressBarLoadOsgb.InvokeRequired)
                progressBarLoadOsgb.BeginInvoke(new MethodInvoker(() =>
                {
                    progressBarLoadOsgb.Position = e.CurrentSingleStep;
                }));
        }

        /// <summary>
        /// Posts to the UI thread so the message box is owned by this form; a null ErrorInfo shows
        /// as an empty message.
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                XtraMessageBox.Show(this, e.ErrorInfo ?? "", "提示", MessageBoxButtons.OK);
            }));
        }

        /// <summary>
        /// Runs on the UI thread through BeginInvoke. After a merge it starts the conversion with
        /// the already settled metaData and centre. After a conversion it marks the result OK,
        /// offers to load each produced file and closes the form.
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            this.BeginInvoke(new MethodInvoker(() =>
            {
                if (isMerging)
                {
                    // Cleared before converting so the next success event takes the finishing
                    // branch.
                    isMerging = false;
                    string metadataXmlPath = textEditXml.Text;
                    string lfpPath = textEditLfp.Text;
                    dataProcessing.ProcessingMeteDataToLfpWithMetaData(metaData, centerPosition, metadataXmlPath, lfpPath);
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    Cursor = Cursors.Default;
                    isMerging = false;
                    if (progressBarLoadOsgb.InvokeRequired)
                        progressBarLoadOsgb.BeginInvoke(new MethodInvoker(() =>
                        {
                            progressBarLoadOsgb.Position = 100;
                        }));

                    if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // Already loaded files are only reported; new ones are added hidden and
                        // kept in lfpLayer, so only the last added layer is revealed by the
                        // fly-over handler.
                        for (int i = 0; i < e.FilePath.Count; i++)
                        {
                            if (GarneVex.Instance.MainForm.GlobeControl.IsDataExist(e.FilePath[i]))
                            {
                                XtraMessageBox.Show(this, e.FilePath[i] + "图层已加载", "图层已加载");
                            }
                            else
                            {
                                var handel = GarneVex.Instance.MainForm.GlobeControl.AddData<DefaultDataHandle>(e.FilePath[i]);
                                lfpLayer = handel?.Data as GSOLayer;
                                lfpLayer.Visible = false;
                            }
                        }
                    }

                    this.Close();
                }
            }));
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Choosing an .lfp file loads it directly and closes the form; the extension comparison is
        /// case-sensitive, so ".LFP" goes down the metadata branch instead.
        /// </summary>
        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.OpenFileDialog ofd = new System.Windows.Forms.OpenFileDialog();
            ofd.Filter = "Metadata.xml;*.lfp|*.xml;*.lfp";

            ofd.Multiselect = false;
            if (ofd.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                if (Path.GetExtension(ofd.FileName).Equals(".lfp"))
                {
                    GarneVex.Instance.MainForm.GlobeControl.AddData<DefaultDataHandle>(ofd.FileName);
                    this.Close();
                    return;
                }
                else
                {
                    textEditXml.Text = ofd.FileName;
                    RefreshControl();
                }
            }
        }

        /// <summary>
        /// Detaches the render handler and calls Escape on any running processing, whatever the
        /// reason for closing.
        /// </summary>
        private void FrmImportMetadataXmlToLfp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (globeControl1 != null)
            {
                globeControl1.AfterSceneRenderEvent -= GlobeControl1_AfterSceneRenderEvent;
            }
            dataProcessing?.Escape();
        }

        /// <summary>
        /// Checking the box opens the coordinate dialog straight away; unchecking it with no centre
        /// from the data restores the screen-centre text.
        /// </summary>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            memoEdit1.Enabled = checkEditUseProject.Checked;
            if (checkEditUseProject.Checked)
            {
                simpleButtonCoordinate_Click(null, null);
            }
            else if (centerPosition.IsZero())
            {
                SetMemoEditText();
            }
        }

        /// <summary>
        /// The dialog is modeless, so this form is disabled until the dialog's FormClosing
        /// re-enables it. Accepting stores the entity in Tag, coordEntity and checkCoordEntity.
        /// Cancelling clears the checkbox if no entity was ever accepted, which raises
        /// CheckedChanged again.
        /// </summary>
        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            this.Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();
            if (memoEdit1.Tag is CoordinateEntity) frm.CurrentCoordinateEntity = memoEdit1.Tag as CoordinateEntity;
            frm.Show(this);
            frm.FormClosing += (s, ex) =>
            {
                this.Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateEntity.ToSimpleString();
                    memoEdit1.Tag = frm.CurrentCoordinateEntity;
                    coordEntity = frm.CurrentCoordinateEntity;
                    checkCoordEntity = frm.CurrentCoordinateEntity;
                }
                else
                {
                    if (checkCoordEntity == null)
                    {
                        checkEditUseProject.Checked = false;
                    }
                    if (centerPosition.IsZero())
                    {
                        SetMemoEditText();
                    }
                }
            };
        }

        /// <summary>
        /// Recomputes the output path and the existing-file warning on every keystroke, keeping
        /// textEditLfp in step with the name.
        /// </summary>
        private void txtLfpName_TextChanged(object sender, EventArgs e)
        {
            string lfpPath = Path.Combine(lfpLayerDir, this.txtLfpName.Text + ".lfp");
            if (File.Exists(lfpPath))
            {
                labelWarning.Visible = true;
            }
            else
            {
                labelWarning.Visible = false;
            }
            textEditLfp.Text = lfpPath;
        }

        /// <summary>
        /// Builds the fallback text from screenPostion, the coordinates used for placement when no
        /// coordinate information is available.
        /// </summary>
        private void SetMemoEditText()
        {
            memoEdit1.Text = "未读取到模型坐标信息\r\n" +
                                  "若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n" +
                                  "未勾选，按照当前屏幕中心点经纬度加载模型。\r\n" +
                                  $"经度：{screenPostion.X.ToFormatDegree()}\r\n" +
                                  $"纬度：{screenPostion.Y.ToFormatDegree()}\r\n" +
                                  $"高度：{screenPostion.Z.ToFormatMetre()}";
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires the event handlers that the rest of the class relies on,
        /// including Load, FormClosing and the button clicks.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem1 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip2 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem2 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem2 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip3 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem3 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem3 = new DevExpress.Utils.ToolTipItem();
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonXml = new DevExpress.XtraEditors.SimpleButton();
            this.textEditXml = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditLfp = new DevExpress.XtraEditors.TextEdit();
            this.chkMergeEnable = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLfpName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.simpleButtonCoordinate = new DevExpress.XtraEditors.SimpleButton();
            this.pictureEdit1 = new DevExpress.XtraEditors.PictureEdit();
            this.checkEditUseProject = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeEnable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(14, 351);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(355, 20);
            this.progressBarLoadOsgb.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(452, 349);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(65, 24);
            this.buttonCancel.TabIndex = 57;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonOk.Location = new System.Drawing.Point(377, 349);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 56;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(10, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "源数据路径：";
            // 
            // simpleButtonXml
            // 
            this.simpleButtonXml.Location = new System.Drawing.Point(432, 28);
            this.simpleButtonXml.Margin = new System.Windows.Forms.Padding(4);
            this.simpleButtonXml.Name = "simpleButtonXml";
            this.simpleButtonXml.Size = new System.Drawing.Size(60, 22);
            this.simpleButtonXml.TabIndex = 61;
            this.simpleButtonXml.Text = "选择";
            this.simpleButtonXml.Click += new System.EventHandler(this.simpleButtonXml_Click);
            // 
            // textEditXml
            // 
            this.textEditXml.AllowDrop = true;
            this.textEditXml.Location = new System.Drawing.Point(90, 29);
            this.textEditXml.Margin = new System.Windows.Forms.Padding(4);
            this.textEditXml.Name = "textEditXml";
            this.textEditXml.Properties.ReadOnly = true;
            this.textEditXml.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem1.Text = "数据图层路径";
            toolTipItem1.LeftIndent = 6;
            toolTipItem1.Text = "选择OSGB的Data文件夹";
            superToolTip1.Items.Add(toolTipTitleItem1);
            superToolTip1.Items.Add(toolTipItem1);
            this.textEditXml.SuperTip = superToolTip1;
            this.textEditXml.TabIndex = 60;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(10, 88);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textEditLfp
            // 
            this.textEditLfp.AllowDrop = true;
            this.textEditLfp.Enabled = false;
            this.textEditLfp.Location = new System.Drawing.Point(90, 85);
            this.textEditLfp.Margin = new System.Windows.Forms.Padding(4);
            this.textEditLfp.Name = "textEditLfp";
            this.textEditLfp.Properties.ReadOnly = true;
            this.textEditLfp.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem2.Text = "数据图层路径";
            toolTipItem2.LeftIndent = 6;
            toolTipItem2.Text = "选择OSGB的Data文件夹";
            superToolTip2.Items.Add(toolTipTitleItem2);
            superToolTip2.Items.Add(toolTipItem2);
            this.textEditLfp.SuperTip = superToolTip2;
            this.textEditLfp.TabIndex = 63;
            // 
            // chkMergeEnable
            // 
            this.chkMergeEnable.Location = new System.Drawing.Point(90, 113);
            this.chkMergeEnable.Name = "chkMergeEnable";
            this.chkMergeEnable.Properties.Caption = "启用";
            this.chkMergeEnable.Size = new System.Drawing.Size(75, 20);
            this.chkMergeEnable.TabIndex = 66;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(22, 116);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 67;
            this.labelControl3.Text = "高效加载：";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLfpName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textEditXml);
            this.groupBox3.Controls.Add(this.labelControl3);
            this.groupBox3.Controls.Add(this.simpleButtonXml);
            this.groupBox3.Controls.Add(this.chkMergeEnable);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textEditLfp);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(14, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 150);
            this.groupBox3.TabIndex = 68;
            this.groupBox3.Text = "转换设置";
            // 
            // labelWarning
            // 
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(438, 53);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 24);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLfpName
            // 
            this.txtLfpName.AllowDrop = true;
            this.txtLfpName.Location = new System.Drawing.Point(90, 57);
            this.txtLfpName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLfpName.Name = "txtLfpName";
            this.txtLfpName.Size = new System.Drawing.Size(330, 20);
            toolTipTitleItem3.Text = "数据图层路径";
            toolTipItem3.LeftIndent = 6;
            toolTipItem3.Text = "选择OSGB的Data文件夹";
            superToolTip3.Items.Add(toolTipTitleItem3);
            superToolTip3.Items.Add(toolTipItem3);
            this.txtLfpName.SuperTip = superToolTip3;
            this.txtLfpName.TabIndex = 69;
            this.txtLfpName.TextChanged += new System.EventHandler(this.txtLfpName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(22, 60);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "图层名称：";
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = "若数据采用工程坐标系生成，请勾选“工程坐标系转换”后配置";
            this.memoEdit1.Location = new System.Drawing.Point(14, 203);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.Appearance.BackColor = System.Drawing.Color.White;
            this.memoEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(503, 135);
            this.memoEdit1.TabIndex = 72;
            // 
            // simpleButtonCoordinate
            // 
            this.simpleButtonCoordinate.Enabled = false;
            this.simpleButtonCoordinate.Location = new System.Drawing.Point(179, 173);
            this.simpleButtonCoordinate.Name = "simpleButtonCoordinate";
            this.simpleButtonCoordinate.Size = new System.Drawing.Size(87, 24);
            this.simpleButtonCoordinate.TabIndex = 71;
            this.simpleButtonCoordinate.Text = "坐标系配置";
            this.simpleButtonCoordinate.Click += new System.EventHandler(this.simpleButtonCoordinate_Click);
            // 
            // pictureEdit1
            // 
            this.pictureEdit1.EditValue = global::DalnoLin.BasePlugin.Properties.Resources.help_circle;
            this.pictureEdit1.Location = new System.Drawing.Point(121, 178);
            this.pictureEdit1.Name = "pictureEdit1";
            this.pictureEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pictureEdit1.Properties.Appearance.Options.UseBackColor = true;
            this.pictureEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pictureEdit1.Properties.ShowMenu = false;
            this.pictureEdit1.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Stretch;
            this.pictureEdit1.Size = new System.Drawing.Size(16, 16);
            this.pictureEdit1.TabIndex = 70;
            this.pictureEdit1.ToolTip = "建议按照默认导入，如果数据匹配不上，考虑采用工程坐标系导入";
            // 
            // checkEditUseProject
            // 
            this.checkEditUseProject.Location = new System.Drawing.Point(14, 176);
            this.checkEditUseProject.Name = "checkEditUseProject";
            this.checkEditUseProject.Properties.AutoWidth = true;
            this.checkEditUseProject.Properties.Caption = "工程坐标系转换";
            this.checkEditUseProject.Size = new System.Drawing.Size(107, 20);
            this.checkEditUseProject.TabIndex = 69;
            this.checkEditUseProject.CheckedChanged += new System.EventHandler(this.checkEditUseProject_CheckedChanged);
            // 
            // FrmImportMetadataXmlToLfp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(530, 387);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.simpleButtonCoordinate);
            this.Controls.Add(this.pictureEdit1);
            this.Controls.Add(this.checkEditUseProject);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmImportMetadataXmlToLfp";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "实景三维数据导入";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmImportMetadataXmlToLfp_FormClosing);
            this.Load += new System.EventHandler(this.FrmImportDataLfp_Load);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditXml.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLfp.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMergeEnable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLfpName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditUseProject.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Public, unlike the other controls, so it can be reached from outside the form.
        /// </summary>
        public DevExpress.XtraEditors.ProgressBarControl progressBarLoadOsgb;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonXml;
        private DevExpress.XtraEditors.TextEdit textEditXml;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textEditLfp;
        private DevExpress.XtraEditors.CheckEdit chkMergeEnable;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCoordinate;
        private DevExpress.XtraEditors.PictureEdit pictureEdit1;
        private DevExpress.XtraEditors.CheckEdit checkEditUseProject;
        private DevExpress.XtraEditors.TextEdit txtLfpName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelWarning;
    }
}
