/*
 * Converts a photogrammetry model folder, found from its metadata XML, into an .lfp layer file and
 * then adds that layer to the globe. RefreshControl reads the metadata through DataProcessing,
 * works out the output path and a coordinate system, and shows the result in memoEdit1. The user
 * can override it in FormCoordinateSetting. On OK, buttonOk_Click checks the inputs, settles
 * metaData and centerPosition, and starts the conversion. DataProcessing then reports progress,
 * errors and success through three events whose handlers update the form through BeginInvoke. Load
 * must run before RefreshControl, because it creates dataProcessing and captures the screen-centre
 * fallback position.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Controls.FormBase;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.PluginCommon.Forms.Coordinate;
using System.Text;
using System;
using GarneVex.DataImport.Properties;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms
{
    public class FrmImportMetadataXmlToLfp : XtraFormBase
    {
        /// <summary>
        /// Created in the Load handler rather than the constructor, so RefreshControl and
        /// buttonOk_Click can only run after Load; the closing handler uses ?. because of this.
        /// </summary>
        private DataProcessing dataProcessing;

        /// <summary>
        /// Only stores the incoming path; parsing is deferred to Load, which needs dataProcessing
        /// and the globe viewpoint first.
        /// </summary>
        public FrmImportMetadataXmlToLfp(string filePath)
        {
            InitializeComponent();
            progressBarLoadOsgb.Properties.PercentView = true;
            textEditXml.Text = filePath;
        }

        /// <summary>
        /// Read through the application singleton on every access, so it always reflects the main
        /// form's current globe control.
        /// </summary>
        private TxSceneControl globeControl => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Read by the success handler to choose the generic TxTxe3DTilesLayer overload of AddData
        /// instead of the plain one.
        /// </summary>
        private bool isMerging = false;


        /// <summary>
        /// Directory of the derived .lfp path, set in RefreshControl; txtLfpName_TextChanged
        /// combines it with the typed name, so while it is empty the path is just the bare file
        /// name.
        /// </summary>
        private string lfpLayerDir = string.Empty;

        /// <summary>
        /// Reset to null before each ReadMetadata call, which fills it through ref; a null value or
        /// a null Project means the metadata carried no coordinate-system block.
        /// </summary>
        private MetaData metaData = null;

        /// <summary>
        /// Longitude, latitude and height from the metadata; an all-zero value is treated
        /// throughout the form as "no position given" and triggers the screen-centre fallback.
        /// </summary>
        private DalnoLin.Data.Point3d centerPosition = new DalnoLin.Data.Point3d();

        private DalnoLin.Data.Point3d screenPostion = new DalnoLin.Data.Point3d();

        private DalnoLin.Scene.Txe3DTilesLayer lfpLayer = null;

        /// <summary>
        /// The coordinate system used by OK, taken from the metadata in RefreshControl or from the
        /// settings dialog.
        /// </summary>
        private CoordinateInfo coordinateInfo = null;
        /// <summary>
        /// Set only when the settings dialog closes with OK and never cleared, so after one
        /// confirmation a later cancel no longer unchecks the project checkbox.
        /// </summary>
        private CoordinateInfo checkCoordinateInfo = null;

        private void FrmImportDataLfp_Load(object sender, EventArgs e)
        {
            dataProcessing = new DataProcessing();
            progressBarLoadOsgb.Visible = false;

            //计算加载位置
            GeoPoint g = globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            // The focal point is stored as (Longitude, Latitude, Height): SetMemoEditText shows X
            // as longitude and Y as latitude, and centerPosition elsewhere is built longitude
            // first.
            screenPostion = new DalnoLin.Data.Point3d(g.Longitude, g.Latitude, g.Height);

            RefreshControl();
        }

        private void RefreshControl()
        {
            coordinateInfo = null;
            memoEdit1.Enabled = false;
            // An empty result from getLfpPath is the only signal that the XML could not be used;
            // the else branch stops here and leaves Tag null.
            textEditLfp.Text = dataProcessing.getLfpPath(textEditXml.Text);

            if (!string.IsNullOrWhiteSpace(textEditLfp.Text))
            {
                // lfpLayerDir must be assigned before txtLfpName.Text, because setting the name
                // fires txtLfpName_TextChanged, which rebuilds textEditLfp from this directory.
                lfpLayerDir = Path.GetDirectoryName(textEditLfp.Text);
                txtLfpName.Text = Path.GetFileNameWithoutExtension(textEditLfp.Text);
                // The warning only informs; buttonOk_Click separately refuses to overwrite an
                // existing .lfp.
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
                memoEdit1.Tag = coordinateInfo;
                return;
            }

            metaData = null;
            centerPosition = dataProcessing.ReadMetadata(ref metaData, textEditXml.Text);
            if (metaData != null && metaData.Project != null)
            {
                // Project.Type selects the source: an EPSG code looked up in the coordinate
                // catalog, a .prj file read as WKT, or LOCAL, where the user must configure a
                // project system by hand.
                if (metaData.Project.Type == "EPSG")
                {
                    // Matches catalog entries with type 0 and the EPSG code parsed from Param;
                    // Convert.ToInt64 throws on a non-numeric Param, and nothing in this method
                    // catches it.
                    coordinateInfo = CoordinateHelper.coordinates.Where(item => item.type == 0 && item.epsg == Convert.ToInt64(metaData.Project.Param)).FirstOrDefault()?.Clone(false).ToCoordinateInfo();
                    if (coordinateInfo == null)
                    {
                        memoEdit1.Text = "未读取到坐标信息，若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置";
                    }
                    else
                    {
                        memoEdit1.Text = coordinateInfo.ToSimpleString();
                    }
                }
                else if (metaData.Project.Type == "prjfile")
                {
                    if (File.Exists(metaData.Project.Param))
                    {
                        // Encoding.Default is the platform's default encoding, so a .prj saved in
                        // another encoding may fail to decode into a coordinate system.
                        string text = File.ReadAllText(metaData.Project.Param, Encoding.Default);
                        coordinateInfo = CoordinateHelper.decodeWKTstr(text).ToCoordinateInfo();
                        if (coordinateInfo != null)
                        {
                            memoEdit1.Text = coordinateInfo.ToSimpleString();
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
                    // Answering Yes checks the box, and that change opens the coordinate dialog
                    // through CheckedChanged; the return skips the Tag assignment because the
                    // dialog sets Tag itself on OK.
                    DialogResult dialogResult = XtraMessageBox.Show(this, @"该数据需要手动配置工程坐标系，是否
开启“工程坐标系转换？", "提示", MessageBoxButtons.YesNo);
                    if (dialogResult == DialogResult.Yes)
                    {
                        checkEditUseProject.Checked = true;
                        return;
                    }
                    else
                    {
                        // With No, coordinateInfo stays null, so OK later takes the screen-centre
                        // fallback branch.
                        SetMemoEditText();
                    }
                }
            }
            else
            {
                // metadata文件缺少坐标系元数据
                if (centerPosition.X == 0 && centerPosition.Y == 0 && centerPosition.Z == 0)
                {
                    // A metadata file without a coordinate block and with an all-zero origin gets
                    // the screen-centre text instead of a position.
                    SetMemoEditText();
                    return;
                }
                // Raw values are shown here, unlike SetMemoEditText, which formats them as degrees
                // and metres.
                memoEdit1.Text = $"经度：{centerPosition.X}\r\n纬度：{centerPosition.Y}\r\n高度：{centerPosition.Z}";
            }
            memoEdit1.Tag = coordinateInfo;
        }

        private void RefreshMetaData()
        {
            if (coordinateInfo != null)
            {
            }
        }

        /// <summary>
        /// 取消并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string textMetaData = textEditXml.Text;
                string layerPath = textEditLfp.Text;
                if (!CheckFileFormat(textMetaData))
                {
                    XtraMessageBox.Show(this, "请选择OSGB格式的实景三维数据成果进行加载。", "提示", MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }

                if (string.IsNullOrWhiteSpace(textMetaData))
                {
                    XtraMessageBox.Show(this, "Metadata.xml文件路径不能为空！", "提示");
                    return;
                }

                if (string.IsNullOrEmpty(txtLfpName.Text))
                {
                    XtraMessageBox.Show($"图层名称不能为空！", "提示");
                    return;
                }
                if (string.IsNullOrWhiteSpace(layerPath))
                {
                    XtraMessageBox.Show(this, "Lfp文件路径不能为空！", "提示");
                    return;
                }

                if (File.Exists(layerPath))
                {
                    XtraMessageBox.Show(this, "该Lfp图层文件已存在，请重新修改图层名称！", "提示");
                    return;
                }
                // An empty root directory means none of the expected data subfolders was found
                // next to the XML.
                var rootDir = dataProcessing.getRootDir(textMetaData);
                if (string.IsNullOrWhiteSpace(rootDir))
                {
                    XtraMessageBox.Show(this, "未找到相关数据，请检查是否有\"Data\"或者\"terra_osgbs\"等数据目录。", "提示");
                    return;
                }

                // With project conversion on, Tag must hold a confirmed CoordinateInfo, which
                // RefreshControl or the settings dialog stores there.
                if (checkEditUseProject.Checked && !(memoEdit1.Tag is CoordinateInfo))
                {
                    XtraMessageBox.Show($"请先设置工程坐标系！", "提示");
                    return;
                }

                // The busy cursor and disabled OK button are restored either by the catch block or
                // by the success handler.
                Cursor = Cursors.WaitCursor;
                buttonOk.Enabled = false;

                progressBarLoadOsgb.Visible = true;
                progressBarLoadOsgb.Properties.PercentView = true;
                progressBarLoadOsgb.Properties.ShowTitle = true;
                progressBarLoadOsgb.Position = 0;

                // Handlers are added on every OK click, so each retry after a reported error adds
                // another subscription to the same DataProcessing instance.
                dataProcessing.successEventHandler += DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler += DataProcessing_errorEventHandler;
                dataProcessing.processBarEventHandler += DataProcessing_processBarEventHandler;

               

                // The projected branch needs a coordinate system plus either a non-zero metadata
                // longitude or latitude, or explicit project conversion.
                if (coordinateInfo != null && (centerPosition.X != 0 || centerPosition.Y != 0 || checkEditUseProject.Checked))
                {
                    if (metaData == null)
                    {
                        // A new MetaData may still have a null Project, which the default switch
                        // branch creates.
                        metaData = new MetaData();
                    }

                    if (metaData.Project != null && metaData.Project.Type == "prjfile")
                    {
                        // For a .prj source, Param is rewritten relative to the output directory,
                        // so the .lfp refers to the .prj by a relative path.
                        metaData.Project.Param = PathWrap.GetRelativePath(Path.GetDirectoryName(layerPath), metaData.Project.Param);
                    }
                    else
                    {
                        // Missing ellipsoid parameters force Type Empty, so the switch below falls
                        // to the default branch.
                        if (string.IsNullOrEmpty(coordinateInfo.EllipsoidTransParam?.Param))
                        {
                            if (coordinateInfo.EllipsoidTransParam == null)
                            {
                                coordinateInfo.EllipsoidTransParam = new GarneVex.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParam();
                            }
                            coordinateInfo.EllipsoidTransParam.Type = GarneVex.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParamType.Empty;
                        }
                        // After the switch, Type and Param are set to the proj4 string whatever
                        // branch ran; the switch itself only adds Param4 or Param7.
                        switch (coordinateInfo.EllipsoidTransParam.Type)
                        {
                            case GarneVex.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParamType.FourParam:
                                metaData.Project.Param4 = coordinateInfo.EllipsoidTransParam?.Param;
                                break;
                            case GarneVex.DataProcessingBuilder.CoordinateSystem.EllipsoidTransParamType.SevenParam:
                                metaData.Project.Param7 = coordinateInfo.EllipsoidTransParam?.Param;
                                break;
                            default:
                                if (metaData.Project == null)
                                {
                                    metaData.Project = new ProjectInfo();
                                }
                                metaData.Project.Param = coordinateInfo.Project.Proj4.Proj4Str.ToString();
                                metaData.Project.Type = "prj4";
                                break;
                        }
                        metaData.Project.Type = "prj4";
                        metaData.Project.Param = coordinateInfo.Project.Proj4.Proj4Str.ToString();
                        GeoPoint g=new GeoPoint(0,0,0);
                        // Converts the projected origin OriginX/Y/Z into geographic coordinates;
                        // if both longitude and latitude come back 0, centerPosition keeps its
                        // earlier value.
                        CoordinateHelper.Prj2LatLong(coordinateInfo, new DalnoLin.Data.Point3d(metaData.OriginX, metaData.OriginY, metaData.OriginZ), out g);
                        if (g.Longitude != 0 || g.Latitude != 0)
                        {
                            centerPosition = new DalnoLin.Data.Point3d(g.Longitude, g.Latitude, g.Height);
                        }
                    }

                }
                else
                {
                    // Fallback placement: screen longitude and latitude with the metadata height,
                    // e.g. screen (116.4, 39.9, 50) and OriginZ 12 give (116.4, 39.9, 12); the
                    // screen height is dropped.
                    if (centerPosition.X == 0 && centerPosition.Y == 0 && centerPosition.Z == 0)
                    {
                        double originZ = metaData == null ? 0 : metaData.OriginZ;
                        centerPosition = new DalnoLin.Data.Point3d(screenPostion.X, screenPostion.Y, originZ);
                    }
                }
                if (chkMergeEnable.Checked)
                {
                    Task.Run(() =>
                    {
                        isMerging = true;
                    });
                }
                else
                {
                    // Completion is reported only through the three events subscribed above, whose
                    // handlers marshal back with BeginInvoke.
                    dataProcessing.ProcessingMeteDataToLfpWithMetaData(metaData, centerPosition, textMetaData, layerPath);
                }
            }
            catch (Exception ex)
            {
                // The handlers added above are removed, so another press of OK adds them once.
                dataProcessing.successEventHandler -= DataProcessing_successEventHandler;
                dataProcessing.errorEventHandler -= DataProcessing_errorEventHandler;
                dataProcessing.processBarEventHandler -= DataProcessing_processBarEventHandler;
                Cursor = Cursors.Default;
                buttonOk.Enabled = true;
                XtraMessageBox.Show(this, ex.Message, "提示");
            }
            finally
            {

            }
        }
        /// <summary>
        /// 判断是否为原始数据和重建数据
        /// </summary>
        /// <param name="metadataXmlPath"></param>
        /// <returns></returns>
        public bool CheckFileFormat(string metadataXmlPath) {
            // Recognises three layouts beside the XML: a parent folder ending in terra_osgbs whose
            // first subfolder starts with an .osgb or .lob file; a Data folder with any subfolder
            // whose first file is .osgb; or a Block or Model folder where the first subfolder's
            // first file is exactly Model.osgb or Block.osgb. "First" follows
            // Directory.GetDirectories and GetFiles order, which is not guaranteed to be sorted,
            // and the last layout's name test is case-sensitive.
            if (string.IsNullOrEmpty(metadataXmlPath)) return false;
            //判断这是原始数据
            FileInfo fileInfo = new FileInfo(metadataXmlPath);
            if((fileInfo.Directory.FullName).EndsWith("terra_osgbs")) {              
                //获取metadata.xml的父目录的第一级目录
                var firstDirectories = Directory.GetDirectories(fileInfo.Directory.FullName).ToList();
                if (firstDirectories.Count <= 0) return false;
                var firstFils = Directory.GetFiles(firstDirectories[0])?.ToList();
                if (firstFils.Count <= 0) return false;
                if(firstFils[0].ToLower().EndsWith(".osgb")||firstFils[0].ToLower().EndsWith(".lob")) { return true; }
            } else if(Directory.Exists(Path.Combine(fileInfo.Directory.FullName,"Data"))) {
                var firstDirectories = Directory.GetDirectories(Path.Combine(fileInfo.Directory.FullName, "Data")).ToList();
                if (firstDirectories.Count <= 0) return false;
                foreach (var item in firstDirectories) {
                    var firstFils = Directory.GetFiles(item)?.ToList();
                    if (firstFils.Count == 0) continue;
                    if(firstFils[0].ToLower().EndsWith(".osgb")) return true;
                }              
            }
            else if(Directory.Exists(Path.Combine(fileInfo.Directory.FullName, "Block")) || Directory.Exists(Path.Combine(fileInfo.Directory.FullName, "Model"))) {
                var firstDirectories = Directory.GetDirectories(fileInfo.Directory.FullName).ToList();                             
                var firstFils = Directory.GetFiles(firstDirectories[0])?.ToList();
                if (firstFils.Count <= 0) return false;
                if (Path.GetFileName(firstFils[0]).Equals("Model.osgb") || Path.GetFileName(firstFils[0]).Equals("Block.osgb")) { return true; }
            }
            return false;
        }
        /// <summary>
        /// CurrentSingleStep is assigned directly, so it must stay within the bar's range, which is
        /// 0 to 100 by default and matches the 100 the success handler sets.
        /// </summary>
        private void DataProcessing_processBarEventHandler(object sender, DataProcessingBarEventArgs e)
        {
                BeginInvoke(new Action(() => {
                    progressBarLoadOsgb.Position = e.CurrentSingleStep;
                }));           
        }

        /// <summary>
        /// The log gets the fallback text when ErrorInfo is empty, but the message box shows
        /// ErrorInfo itself, which may then be blank.
        /// </summary>
        private void DataProcessing_errorEventHandler(object sender, DataProcessingErrorEventArgs e)
        {
            var msg = string.IsNullOrEmpty(e.ErrorInfo)?"数据导入处理失败":e.ErrorInfo;
            if (e.Exception != null) VelviVio.Instance.LogManager.Logger.Error(msg, e.Exception);
            else VelviVio.Instance.LogManager.Logger.Error(msg);

            BeginInvoke(new MethodInvoker(() =>
            {
                XtraMessageBox.Show(this, e.ErrorInfo??"", "提示", MessageBoxButtons.OK);
            }));
        }

        /// <summary>
        /// Only the first entry of e.FilePath is used; the form closes at the end, and closing then
        /// calls dataProcessing.Escape.
        /// </summary>
        private void DataProcessing_successEventHandler(object sender, DataProcessingSucessEventArgs e)
        {
            BeginInvoke(new MethodInvoker(() =>
            {               
                //添加数据
                progressBarLoadOsgb.Position = 100;              
                Action addAction = () =>
                {                 
                    if (isMerging)
                    {
                        var txe3dTilesLayer = globeControl.AddData<GarneVex.Core.Scene.TxLayer.TxTxe3DTilesLayer>(e.FilePath[0], null);
                    }
                    else
                    {                      
                        // The plain load path adds the layer only if the converted file actually
                        // exists, then calls Location on the returned layer when one is returned.
                        if(File.Exists(e.FilePath[0])) {
                            var txe3dTilesLayer = globeControl.AddData(e.FilePath[0], null);
                            txe3dTilesLayer?.Location();
                        }
                                            
                    }
                    // The new layer is found as a 3D-tiles layer (program G loads an .lfp as one) and
                    // by the file name without extension, so two such layers with the same name
                    // match the first one.
                    var layer = globeControl.LayerManager.Layers.Where(item => item.Type == LayerType.Txe3DTiles && item.Name == Path.GetFileNameWithoutExtension(e.FilePath[0])).FirstOrDefault();
                    if (layer != null)
                    {
                        layer.Show = true;
                        globeControl.GlobeManipulator.FlyTo(layer);
                    }
                    buttonOk.Enabled = true;
                    Cursor = Cursors.Default;
                    Close();
                };
                // The action is invoked immediately, inside the same UI-thread callback.
                addAction();
            }));

        }

        /// <summary>
        /// Metadata.xml按钮点击确定事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();
            of.Filter = "Metadata.xml;*.lfp|*.xml;*.lfp";
            of.Multiselect = false;
            if (of.ShowDialog(this) == DialogResult.OK)
            {
                // An .lfp choice skips conversion: it is loaded straight onto the globe and the
                // form closes; the comparison is case-sensitive, so ".LFP" goes through
                // RefreshControl instead.
                if (Path.GetExtension(of.FileName).Equals(".lfp"))
                {
                    VelviVio.Instance.MainForm.GlobeControl.AddData(of.FileName, null)?.Location();

                    Close();
                    return;
                }
                else
                {
                    textEditXml.Text = of.FileName;
                    RefreshControl();
                }
            }
        }
        /// <summary>
        /// 窗口关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FrmImportMetadataXmlToLfp_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (globeControl != null)
            {
            }
            // Runs on every close, including the one at the end of the success handler.
            dataProcessing?.Escape();

        }
        /// <summary>
        /// 坐标系转换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkEditUseProject_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking does not clear coordinateInfo, so a system found earlier can still drive
            // the projected branch on OK.
            simpleButtonCoordinate.Enabled = checkEditUseProject.Checked;
            memoEdit1.Enabled = checkEditUseProject.Checked;
            if (checkEditUseProject.Checked)
            {
                simpleButtonCoordinate_Click(null, null);
            }
            else
            {
                if (centerPosition.X == 0 && centerPosition.Y == 0 && centerPosition.Z == 0)
                {
                    SetMemoEditText();
                }
            }
        }

        private void simpleButtonCoordinate_Click(object sender, EventArgs e)
        {
            // The dialog is modeless (Show, not ShowDialog), so this form is disabled by hand and
            // re-enabled in the dialog's FormClosing handler.
            Enabled = false;
            FormCoordinateSetting frm = new FormCoordinateSetting();

            frm.ControlRibbonTreeEnable = false;
            if (memoEdit1.Tag is CoordinateInfo)
                frm.CurrentCoordinateInfo = memoEdit1.Tag as CoordinateInfo;
            frm.Show(this);
            frm.FormClosing += (object s, FormClosingEventArgs ex) =>
            {
                Enabled = true;
                // Keeps memo text, Tag, coordinateInfo and checkCoordinateInfo in step, because OK
                // reads both Tag and coordinateInfo.
                if (frm.DialogResult == DialogResult.OK)
                {
                    memoEdit1.Text = frm.CurrentCoordinateInfo.ToSimpleString();
                    memoEdit1.Tag = frm.CurrentCoordinateInfo;
                    coordinateInfo = frm.CurrentCoordinateInfo;
                    checkCoordinateInfo = frm.CurrentCoordinateInfo;
                }
                else
                {
                    // Unchecking here fires CheckedChanged again, which only resets the memo text
                    // when the position is all-zero, and so does not reopen the dialog.
                    if (checkCoordinateInfo == null)
                    {
                        checkEditUseProject.Checked = false;
                    }
                    if (centerPosition.X == 0 && centerPosition.Y == 0 && centerPosition.Z == 0)
                    {
                        SetMemoEditText();
                    }
                }
            };
        }

        private void txtLfpName_TextChanged(object sender, EventArgs e)
        {

            // Also fires when RefreshControl sets the name, keeping textEditLfp and the warning in
            // line with the typed name.
            string lfpPath = Path.Combine(lfpLayerDir, txtLfpName.Text + ".lfp");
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

        private void SetMemoEditText()
        {
            // Uses the focal point captured at Load, so it does not follow later camera moves.
            memoEdit1.Text = "未读取到模型坐标信息" +
                 "\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；" +
                  "\r\n未勾选，按照当前屏幕中心点经纬度加载模型。" +
                 $"\r\n经度：{StringHelper.ToFormatDegree(screenPostion.X)}" +
                 $"\r\n纬度：{StringHelper.ToFormatDegree(screenPostion.Y)}" +
               $"\r\n高度：{StringHelper.ToFormatMetre(screenPostion.Z)}";
        }

        /// <summary>
        /// Public, unlike the other controls, so code outside this form can reach the progress bar.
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
        /// Builds the layout and wires every event handler. textEditXml is read-only, so the source
        /// path changes only through the constructor or the Select button, and chkMergeEnable with
        /// its label is created hidden.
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
            this.chkMergeEnable.Visible = false;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(22, 116);
            this.labelControl3.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(60, 14);
            this.labelControl3.TabIndex = 67;
            this.labelControl3.Text = "高效加载：";
            this.labelControl3.Visible = false;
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
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Title;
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
            this.pictureEdit1.EditValue = GarneVex.DataImport.Properties.Resources.help_circle;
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
    }
}
