/*
 * Converts a shapefile into a tpkg feature layer on a background task and then offers to add that
 * layer to the 3D scene. The Load handler and the shapefile picker derive the output path and
 * layer name from the source path, and they read a coordinate system from a sibling .prj file. The
 * OK handler checks the inputs and may first ask for a coordinate system. It then starts a
 * PribevikTask that configures and runs the TpkgImporter, and progress and results return to the
 * UI thread through BeginInvoke. After a successful build the output is reopened to choose a name
 * field and to set each feature's name, style and kind. The importer is created in Load, so Load
 * must run before OK, and it is disposed on closing unless the dialog ends with OK.
 */
using DevExpress.XtraEditors;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DalnoLin.DataConvertor;
using GarneVex.PluginCommon.Forms.Coordinate;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using DalnoLin.Scene;
using DalnoLin.Data;
using GarneVex.Controls.FormBase;
using GarneVex.BasePlugin.Properties;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.FeatureAnalysis;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Forms
{
    public class FrmImportShpToTpkg : XtraFormBase
    {
        /// <summary>
        /// Resolved from the main form on every access rather than cached.
        /// </summary>
        TxSceneControl globeControl => VelviVio.Instance.MainForm.GlobeControl;


        /// <summary>
        /// Set from a decoded .prj in Load or the shapefile picker, or from the coordinate dialog
        /// in the OK handler, and cleared by RefreshControl. When non-null it is written as a .cfg
        /// file beside both the shapefile and the output.
        /// </summary>
        private CoordinateInfo coordinateInfo = null;//坐标系信息
        private CoordinateInfo checkCoordinateInfo = null;//配置的临时坐标系信息

        #region 局部变量

        /// <summary>
        /// Created in Load, driven by the background task, flagged by Cancel and disposed in
        /// FormClosing when the result is not OK.
        /// </summary>
        TpkgImporter tpkgImporter;

        /// <summary>
        /// Directory of the output file; txtLayerName_TextChanged joins it with the layer name, so
        /// it must be set before the name box changes.
        /// </summary>
        string saveLayerDir;

        /// <summary>
        /// Tree node under which the finished layer is added to the scene.
        /// </summary>
        ITxNode parentNode = null;

        private ITxNode layerNode = null;

        /// <summary>
        /// Non-null once a conversion has been started; Cancel uses this to decide whether to
        /// confirm and stop work before closing.
        /// </summary>
        private PribevikTask builder = null;

        /// <summary>
        /// Cleared when a .sld file sits beside the shapefile. Polygon and line features then keep
        /// the imported style and only get a ground-relative height reference.
        /// </summary>
        private bool isNeedRefreshStyle = true;
        #endregion

        #region 构造函数
        /// <summary>
        /// Only stores inputs here; the importer, the output path and the .prj lookup are set up in
        /// the Load handler.
        /// </summary>
        public FrmImportShpToTpkg(string filePath, ITxNode _parentNode)
        {
            InitializeComponent();
            parentNode = _parentNode;
            progressBarLoadOsgb.Properties.PercentView = true;
            textShpPath.Text = filePath;
            this.Load += FrmImportShpToTpkg_Load;
            this.FormClosing += new FormClosingEventHandler(FrmImportShpToTpkg_FormClosing);
        }
        #endregion

        #region 处理事件

        /// <summary>
        /// 执行导入成T-PKG
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            try
            {
                string shpPath = textShpPath.Text;
                string savePath = textSavePath.Text;

                // Prompts only when the shapefile is not geographic and no coordinate info is
                // known yet. A decodable .prj read in Load fills coordinateInfo, so that case
                // skips the prompt.
                if (!TpkgImporter.ShpCoorIsGeographic(shpPath) && null == coordinateInfo)
                {
                    DialogResult result = XtraMessageBox.Show("该数据缺少坐标系信息，请先配置坐标系", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        FormCoordinateSetting frm = new FormCoordinateSetting();
                        frm.ControlRibbonTreeEnable = false;
                        // The chosen coordinate info is copied only when the settings form closes
                        // with OK.
                        frm.FormClosing += (s, ex) =>
                        {
                            this.Enabled = true;
                            if (frm.DialogResult == DialogResult.OK)
                            {
                                coordinateInfo = frm.CurrentCoordinateInfo;
                            }
                        };
                        frm.ShowDialog(this);
                    }
                    else
                    {
                        return;
                    }
                }
                if (null != coordinateInfo)
                {
                    // Written before the path checks below, beside the shapefile: for example,
                    // D:\data\roads.shp gives D:\data\roads.cfg.
                    XmlHelper.WriteXml(coordinateInfo, Path.ChangeExtension(shpPath, ".cfg"));
                }
                if (string.IsNullOrWhiteSpace(shpPath))
                {
                    XtraMessageBox.Show(this, "shp文件路径不能为空！", "提示");
                    return;
                }
                if (string.IsNullOrEmpty(txtLayerName.Text))
                {
                    XtraMessageBox.Show("图层名称不能为空！", "提示");
                    return;
                }
                if (string.IsNullOrWhiteSpace(savePath))
                {
                    XtraMessageBox.Show(this, "保存文件路径不能为空！", "提示");
                    return;
                }
                // An existing output is refused, so a build never overwrites a tpkg; labelWarning
                // flags the same condition earlier.
                if (File.Exists(savePath))
                {
                    XtraMessageBox.Show(this, "该tpkg图层文件已存在，请重新修改图层名称！", "提示");
                    return;
                }

                // The inputs are locked for the build, and no code in this form enables them
                // again; each completion handler closes the form instead.
                this.Cursor = Cursors.WaitCursor;
                buttonOk.Enabled = false;
                progressBarLoadOsgb.Visible = true;
                progressBarLoadOsgb.Properties.PercentView = true;
                progressBarLoadOsgb.Properties.ShowTitle = true;
                progressBarLoadOsgb.Position = 0;
                btnSelectSavePath.Enabled = false;
                btnSelectShp.Enabled = false;
                txtLayerName.Enabled = false;

                // The body runs on the task. shpPath and savePath were read from the text boxes on
                // the UI thread before the task starts.
                builder = new PribevikTask(() =>
                {
                    try
                    {
                        tpkgImporter.BIDGetProgressInfoEvent += TpkgImporter_BIDGetProgressInfoEvent;
                        tpkgImporter.SetInputFilePath(shpPath);
                        tpkgImporter.SetOutputFilePath(savePath);
                        // An encoding of "unknown" or empty falls back to utf-8 before it is
                        // passed to the importer.
                        string encoding = TpkgImporter.GetShpEncoding(shpPath);
                        if (encoding.Equals("unknown") || string.IsNullOrEmpty(encoding))
                        {
                            encoding = "utf-8";
                        }
                        tpkgImporter.SetShpEncoding(encoding);
                        // For example, roads.shp looks for roads.sld. When it exists, the style is
                        // handed to the importer and default polygon and line styling is skipped
                        // later.
                        string styleFilePath = Path.ChangeExtension(shpPath, ".sld");
                        if (File.Exists(styleFilePath))
                        {
                            tpkgImporter.SetShpStyleFilePath(styleFilePath);
                            isNeedRefreshStyle = false;
                        }
                        if (null != coordinateInfo)
                        {
                            // Path.ChangeExtension adds the dot itself, so roads.tpkg becomes
                            // roads.cfg. It is passed as the input SRS only if the write actually
                            // produced the file.
                            string coordinateFilePath = Path.ChangeExtension(savePath, "cfg");
                            XmlHelper.WriteXml(coordinateInfo, coordinateFilePath);
                            if (File.Exists(coordinateFilePath))
                            {
                                tpkgImporter.SetInputSRSFilePath(coordinateFilePath);
                            }

                        }
                        // Blocks this background thread until the conversion ends; progress
                        // arrives meanwhile through the subscribed event.
                        bool success = tpkgImporter.Build();

                        // When a stop was requested and the build failed, the partial output at
                        // the text box path is deleted and the task ends without showing any
                        // message.
                        if (builder.RequestStop() && !success)
                        {
                            try
                            {
                                if (File.Exists(textSavePath.Text))
                                {
                                    File.Delete(textSavePath.Text);
                                }
                            }
                            catch (Exception exDel)
                            {
                                VelviVio.Instance.LogManager.Logger.Error(exDel);
                            }
                            return;
                        }

                        // Success needs both the importer's result and the output file on disk;
                        // anything else is reported as a failure.
                        if (success && File.Exists(savePath))
                        {
                            // Marshalled to the UI thread because the layer editing, message boxes
                            // and Close below touch the form.
                            this.BeginInvoke(new Action(() =>
                            {
                                progressBarLoadOsgb.Position = 100;
                                // Reopens the written tpkg so names and styles can be stored in
                                // it; the using block disposes it after Save.
                                using (FeatureLayer layer = new FeatureLayer(savePath))
                                {
                                    string nameFieldName = "";

                                    // Matches a field called "name" case-insensitively, or falls
                                    // back to the first field. For example, schema [ID, NAME,
                                    // TYPE] gives "NAME" and [ID, TYPE] gives "ID".
                                    var field = layer.AttributeSchema?.Where(a => a.name.ToLower().Equals("name"))?.FirstOrDefault();
                                    if (field?.name == null && layer.AttributeSchema.Length > 0)
                                    {
                                        nameFieldName = layer.AttributeSchema[0].name.ToString();
                                    }
                                    else
                                    {
                                        nameFieldName = field.Value.name;
                                    }

                                    // Stores the chosen field as the layer's feature-name field
                                    // before the per-feature pass writes the names.
                                    layer.SaveUserDefineInfo(new FeatureLayerUserDefInfo()
                                    {
                                        FeatureNameField = nameFieldName
                                    });

                                    RefreshFeatureNameAndStyle(layer.Root, nameFieldName);
                                    layer.Save();
                                }

                                if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    // Adds the layer under parentNode; a null node means nothing
                                    // was added, so edit mode, the fly-to and the usage record are
                                    // skipped.
                                    ITxNode show = VelviVio.Instance.MainForm.GlobeControl.AddData(savePath, parentNode);
                                    if (null != show)
                                    {
                                        layerNode = show;
                                        (layerNode.TxLayer as FeatureLayer).Editable = true;
                                        show.Location();
                                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                                        {
                                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5047,
                                            true, null);
                                        });
                                    }
                                }
                                // Setting OK before Close makes FormClosing leave the importer
                                // undisposed.
                                this.DialogResult = DialogResult.OK;
                                this?.Close();
                            }));
                        }
                        else
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                                {
                                    this.Close();
                                }
                            }));
                        }
                    }
                    catch (System.Exception ex)
                    {
                        VelviVio.Instance.LogManager.Logger.Error(ex);
                        // BeginInvoke needs a window handle, so when the form has none no failure
                        // message is queued.
                        if (this.IsHandleCreated)
                        {
                            this.BeginInvoke(new Action(() =>
                            {
                                progressBarLoadOsgb.Position = 100;
                                if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                                {
                                    this.Close();
                                }
                            }));
                        }
                    }
                });

                // Start returns at once, so the click handler finishes while the build runs; the
                // task handles its own errors in its catch.
                builder.Start();
            }
            catch (System.Exception e1)
            {
                // Catches only failures raised before or while starting the task.
                VelviVio.Instance.LogManager.Logger.Error(e1);
            }
        }


        /// <summary>
        /// Walks the feature tree depth-first and recurses into nested groups. Each feature gets a
        /// name from fieldName, where a missing attribute gives an empty name and an empty
        /// fieldName leaves names untouched. It also gets a style and kind by geometry, and its
        /// user-defined info is saved per feature. Geometry types other than polygon, multipolygon,
        /// point and polyline get no style or kind but are still saved.
        /// </summary>
        private void RefreshFeatureNameAndStyle(FeatureGroup featureGroup, string fieldName)
        {
            foreach (var item in featureGroup)
            {
                if (item is FeatureGroup)
                {
                    RefreshFeatureNameAndStyle(item as FeatureGroup, fieldName);
                }
                else
                {
                    Feature feature = item as Feature;
                    if (!string.IsNullOrEmpty(fieldName))
                    {
                        if (feature.HasAttribute(fieldName))
                        {
                            feature.Name = feature.GetAttributeValue(fieldName).ToString();
                        }
                        else
                        {
                            feature.Name = "";
                        }
                    }


                    var userDefinfo = feature.GetUserDefineInfo();

                    switch (feature.Geometry.Type)
                    {
                        case GeometryType.Polygon:
                        case GeometryType.MultiPolygon:
                            // The default polygon fill has alpha 38 of 255, about 15% opaque, with
                            // a fully opaque outline.
                            if (isNeedRefreshStyle)
                            {
                                TxPolygonStyle polygonStyle = new TxPolygonStyle()
                                {
                                    PolygonSymbol =
                                    {
                                        Material = new ColorMaterial() { Color = System.Drawing.Color.FromArgb(38, 247, 150, 70) },
                                        OutLineSymbol =
                                        {
                                            Material = new ColorMaterial() { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) }
                                        }
                                    }
                                };
                                feature.Style = polygonStyle;
                            }
                            else if (feature.Style != null)
                            {
                                // With an imported style, only the height reference changes, so
                                // shapes follow the terrain.
                                feature.Style.HeightReference = HeightReference.RelativeToGround;
                            }
                            userDefinfo.FeatureKind = "面";
                            break;
                        case GeometryType.Point:
                            // Points get the bundled marker image even when a .sld style was
                            // supplied.
                            TxMarkStyle pointStyle = new TxMarkStyle()
                            {
                                BillboardSymbol =
                                {
                                    Image = Resources.shpPoint
                                }
                            };
                            feature.Style = pointStyle;
                            if (feature.Style != null)
                            {
                                feature.Style.HeightReference = HeightReference.RelativeToGround;
                            }
                            userDefinfo.FeatureKind = "点";
                            break;
                        case GeometryType.Polyline:
                            if (isNeedRefreshStyle)
                            {
                                // The default line is 3 wide and uses the same opaque colour as
                                // the polygon outline.
                                TxPolyLineStyle polyLineStyle = new TxPolyLineStyle()
                                {
                                    LineSymbol =
                                    {
                                        Material = new ColorMaterial() { Color = System.Drawing.Color.FromArgb(255, 250, 84, 28) },
                                        Width = 3,
                                    }
                                };
                                feature.Style = polyLineStyle;
                            }
                            else if (feature.Style != null)
                            {
                                feature.Style.HeightReference = HeightReference.RelativeToGround;
                            }
                            userDefinfo.FeatureKind = "线";
                            break;
                    }

                    // Saves per feature; the caller's layer.Save then persists the whole layer.
                    userDefinfo.Save();
                }
            }
        }

        /// <summary>
        /// Raised from the build thread. Ratio is scaled by 100 and truncated, so 0.426 shows 42;
        /// the success path then sets 100 itself.
        /// </summary>
        private void TpkgImporter_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            if (this.IsHandleCreated)
            {
                this.BeginInvoke(new Action(() =>
                {
                    progressBarLoadOsgb.Position = (int)(e.Ratio * 100);
                }));
            }
        }

        #region 取消
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Once a build has been started, closing needs confirmation. Declining keeps the form
            // open and leaves the build running.
            if (tpkgImporter != null && builder != null)
            {
                if (XtraMessageBox.Show("数据正在处理中，是否取消处理", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // Flags the importer, stops the task, and then Wait blocks the UI thread until
                    // the task returns, so the form closes only after the background work has
                    // ended.
                    tpkgImporter.Escape = true;
                    builder.Stop();
                    builder.Wait();
                }
                else
                {
                    return;
                }
            }
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #endregion

        #region 选择Xml文件
        /// <summary>
        /// 选择Xml文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void simpleButtonXml_Click(object sender, EventArgs e)
        {
            OpenFileDialog shpFileFialog = new OpenFileDialog();
            shpFileFialog.Filter = @"*.shp|*.shp";
            shpFileFialog.Multiselect = false;
            if (shpFileFialog.ShowDialog(this) == DialogResult.OK)
            {
                //是tiles则直接加载
                if (Path.GetExtension(shpFileFialog.FileName).Equals(".json"))
                {
                    // A .json selection is added to the scene directly and the dialog closes
                    // without any conversion.
                    ITxNode show = VelviVio.Instance.MainForm.GlobeControl.AddData(shpFileFialog.FileName, this.parentNode);
                    if (show != null)
                    {
                        show.Location();
                    }
                    this.Close();
                }
                else
                {
                    // RefreshControl clears coordinateInfo. For a newly chosen shapefile, the
                    // coordinate system is read again from its .prj when there is one.
                    textShpPath.Text = shpFileFialog.FileName;
                    RefreshControl();
                    string prjFilName = Path.ChangeExtension(textShpPath.Text, ".prj");
                    if (File.Exists(prjFilName))
                    {
                        // Reads the .prj text in the system default encoding; if decoding yields
                        // null, coordinateInfo stays null through the null-conditional.
                        string str = File.ReadAllText(prjFilName, System.Text.Encoding.Default);
                        coordinateInfo = CoordinateHelper.decodeWKTstr(str)?.ToCoordinateInfo();
                    }
                }
            }
        }
        #endregion

        #endregion

        #region 窗体加载事件
        private void FrmImportShpToTpkg_Load(object sender, EventArgs e)
        {
            // Created per dialog; FormClosing disposes it when the dialog does not end with OK.
            tpkgImporter = new TpkgImporter();
           
            progressBarLoadOsgb.Visible = false;
            // Must run before the .prj read below, because RefreshControl clears coordinateInfo.
            RefreshControl();


            //加载prj坐标参数文件
            string prjFilName = Path.ChangeExtension(textShpPath.Text, ".prj");
            if (File.Exists(prjFilName))
            {
                string str = File.ReadAllText(prjFilName, System.Text.Encoding.Default);
                var coordinateData = CoordinateHelper.decodeWKTstr(str);
                coordinateInfo = coordinateData?.ToCoordinateInfo();
            }
        }
        #endregion

        #region 刷新属性示例数据

        /// <summary>
        /// Derives the output from the source path, for example D:\data\roads.shp to
        /// D:\data\roads.tpkg with layer name "roads". The warning shows when that file already
        /// exists.
        /// </summary>
        private void RefreshControl()
        {
            coordinateInfo = null;
            textSavePath.Text = Path.ChangeExtension(textShpPath.Text, "tpkg");
 
            if (!string.IsNullOrWhiteSpace(textSavePath.Text))
            {
                // saveLayerDir is set before the layer name because setting the name fires
                // txtLayerName_TextChanged, which rebuilds textSavePath from saveLayerDir and the
                // name.
                saveLayerDir = Path.GetDirectoryName(textSavePath.Text);
                txtLayerName.Text = Path.GetFileNameWithoutExtension(textSavePath.Text);

                if (File.Exists(textSavePath.Text))
                {
                    labelWarning.Visible = true;
                }
                else
                {
                    labelWarning.Visible = false;
                }
            }
        }

        private void FrmImportShpToTpkg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // An OK result skips disposal here, so only cancelled or failed sessions release the
            // importer on close.
            if (DialogResult != DialogResult.OK && tpkgImporter != null)
            {
                try
                {
                    tpkgImporter.Dispose();
                }
                catch (System.Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            }
        }

        #endregion

        #region


        /// <summary>
        /// Rebuilds the output path on every edit. For example, saveLayerDir D:\data and name
        /// "roads2" give D:\data\roads2.tpkg, and the warning shows if that file exists.
        /// </summary>
        private void txtLayerName_TextChanged(object sender, EventArgs e)
        {
            // A null saveLayerDir falls back to an empty directory, giving a bare relative file
            // name.
            string savePath = Path.Combine(saveLayerDir ?? string.Empty, $"{txtLayerName.Text}.tpkg");
            if (File.Exists(savePath))
            {
                labelWarning.Visible = true;
            }
            else
            {
                labelWarning.Visible = false;
            }
            textSavePath.Text = savePath;
        }
        #endregion

        #region 选择储存路径
        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            // Starts the save dialog in the folder of the current output path.
            saveFileDialog.InitialDirectory = Path.GetDirectoryName(textSavePath.Text);
            saveFileDialog.Filter = @"*.tpkg|*.tpkg";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                textSavePath.Text = saveFileDialog.FileName;
                // Set before the layer name, because the name change fires TextChanged, which
                // rebuilds textSavePath from this directory and the name.
                saveLayerDir = Path.GetDirectoryName(textSavePath.Text);

                txtLayerName.Text = Path.GetFileNameWithoutExtension(textSavePath.Text);
            }
        }
        #endregion

        #region 控件

        public DevExpress.XtraEditors.ProgressBarControl progressBarLoadOsgb;
        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOk;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnSelectShp;
        private DevExpress.XtraEditors.TextEdit textShpPath;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit textSavePath;
        private DevExpress.XtraEditors.GroupControl groupBox3;
        private DevExpress.XtraEditors.TextEdit txtLayerName;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.SimpleButton btnSelectSavePath;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components container, then the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and positions the controls and wires the button and text-change handlers. The
        /// path boxes are read-only, so paths change only through the pickers and the layer name
        /// box.
        /// </summary>
        private void InitializeComponent()
        {
            this.progressBarLoadOsgb = new DevExpress.XtraEditors.ProgressBarControl();
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOk = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnSelectShp = new DevExpress.XtraEditors.SimpleButton();
            this.textShpPath = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textSavePath = new DevExpress.XtraEditors.TextEdit();
            this.groupBox3 = new DevExpress.XtraEditors.GroupControl();
            this.btnSelectSavePath = new DevExpress.XtraEditors.SimpleButton();
            this.labelWarning = new DevExpress.XtraEditors.LabelControl();
            this.txtLayerName = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textShpPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSavePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).BeginInit();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(14, 144);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(355, 20);
            this.progressBarLoadOsgb.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(452, 142);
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
            this.buttonOk.Location = new System.Drawing.Point(377, 142);
            this.buttonOk.Margin = new System.Windows.Forms.Padding(4);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(65, 24);
            this.buttonOk.TabIndex = 56;
            this.buttonOk.Text = "确定";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(14, 32);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(72, 14);
            this.labelControl1.TabIndex = 62;
            this.labelControl1.Text = "源数据路径：";
            // 
            // btnSelectShp
            // 
            this.btnSelectShp.Location = new System.Drawing.Point(436, 28);
            this.btnSelectShp.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectShp.Name = "btnSelectShp";
            this.btnSelectShp.Size = new System.Drawing.Size(60, 22);
            this.btnSelectShp.TabIndex = 61;
            this.btnSelectShp.Text = "选择";
            this.btnSelectShp.Click += new System.EventHandler(this.simpleButtonXml_Click);
            // 
            // textShpPath
            // 
            this.textShpPath.AllowDrop = true;
            this.textShpPath.Location = new System.Drawing.Point(94, 29);
            this.textShpPath.Margin = new System.Windows.Forms.Padding(4);
            this.textShpPath.Name = "textShpPath";
            this.textShpPath.Properties.ReadOnly = true;
            this.textShpPath.Size = new System.Drawing.Size(330, 20);
            this.textShpPath.TabIndex = 60;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(14, 88);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textSavePath
            // 
            this.textSavePath.AllowDrop = true;
            this.textSavePath.Location = new System.Drawing.Point(94, 85);
            this.textSavePath.Margin = new System.Windows.Forms.Padding(4);
            this.textSavePath.Name = "textSavePath";
            this.textSavePath.Properties.ReadOnly = true;
            this.textSavePath.Size = new System.Drawing.Size(330, 20);
            this.textSavePath.TabIndex = 63;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnSelectSavePath);
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLayerName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textShpPath);
            this.groupBox3.Controls.Add(this.btnSelectShp);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textSavePath);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Light;
            this.groupBox3.Location = new System.Drawing.Point(14, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 120);
            this.groupBox3.TabIndex = 68;
            this.groupBox3.Text = "导入shp文件";
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Location = new System.Drawing.Point(436, 84);
            this.btnSelectSavePath.Margin = new System.Windows.Forms.Padding(4);
            this.btnSelectSavePath.Name = "btnSelectSavePath";
            this.btnSelectSavePath.Size = new System.Drawing.Size(60, 22);
            this.btnSelectSavePath.TabIndex = 72;
            this.btnSelectSavePath.Text = "选择";
            this.btnSelectSavePath.Click += new System.EventHandler(this.btnSelectSavePath_Click);
            // 
            // labelWarning
            // 
            this.labelWarning.Appearance.Font = new System.Drawing.Font("Tahoma", 7.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelWarning.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelWarning.Appearance.Options.UseFont = true;
            this.labelWarning.Appearance.Options.UseForeColor = true;
            this.labelWarning.Location = new System.Drawing.Point(442, 53);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 24);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLayerName
            // 
            this.txtLayerName.AllowDrop = true;
            this.txtLayerName.Location = new System.Drawing.Point(94, 57);
            this.txtLayerName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLayerName.Name = "txtLayerName";
            this.txtLayerName.Size = new System.Drawing.Size(330, 20);
            this.txtLayerName.TabIndex = 69;
            this.txtLayerName.TextChanged += new System.EventHandler(this.txtLayerName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 60);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(60, 14);
            this.labelControl4.TabIndex = 68;
            this.labelControl4.Text = "图层名称：";
            // 
            // FrmImportShpToTpkg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(530, 185);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.progressBarLoadOsgb);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.IconOptions.ShowIcon = false;
            this.Margin = new System.Windows.Forms.Padding(4);
            this.Name = "FrmImportShpToTpkg";
            this.PointLocation = new System.Drawing.Point(15, 15);
            this.Text = "导入shp文件";
            ((System.ComponentModel.ISupportInitialize)(this.progressBarLoadOsgb.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textShpPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textSavePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox3)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtLayerName.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
