/*
 * Runs a dialog that converts a chosen shapefile into a .tpkg layer package and, if the user
 * agrees, adds it to the 3D scene. Picking a source fills in the target path, the layer name and
 * the name-field list from the file's DBF header, and reads a sibling .prj into coordinateInfo.
 * buttonOk_Click checks the inputs, configures tpkgImporter and runs Build inside a PribevikTask.
 * Every control update from that task body goes through BeginInvoke. After a successful build the
 * layer is restyled, given a name field, optionally loaded and located, and the form closes with
 * DialogResult.OK, which stops FormClosing from disposing the importer.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DalnoLin.Data;
using DalnoLin.DataConvertor;
using GarneVex.Core;
using GarneVex.DataImport.Properties;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.FormBase;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.FeatureStyle;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.Features.Forms.LayerAttributeEdit;
using GarneVex.PluginCommon.Forms.Coordinate;
using SceneControl = DalnoLin.Controls.SceneControl;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Forms
{
    /// <summary>
    /// FrmImportShpToTpkg
    /// </summary>
    public class FrmImportShpToTpkg : XtraFormBase
    {
        /// <summary>
        /// Created in the Load handler rather than the constructor. FormClosing disposes it only
        /// when the form closes with a result other than OK.
        /// </summary>
        private TpkgImporter tpkgImporter; //tpkg导入器

        /// <summary>
        /// txtLayerName_TextChanged combines this directory with the layer name to rebuild the save
        /// path. RefreshControl and the save-file dialog set it.
        /// </summary>
        private string saveLayerDir = string.Empty; //保存目录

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
        /// <summary>
        /// Shown whenever the computed .tpkg path already exists. buttonOk_Click also refuses to
        /// run in that case.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelWarning;
        private DevExpress.XtraEditors.SimpleButton btnSelectSavePath;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        /// <summary>
        /// The designer sets DisableTextEditor, so only field names read from the DBF header can be
        /// chosen.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cboFeatureNameField;

        //地球控件
        private TxSceneControl globeControl => VelviVio.Instance.MainForm.GlobeControl;
        //电子沙盘设置信息
        private CoordinateInfo coordinateInfo = null;
        private CoordinateInfo checkCoordinateInfo = null;

        /// <summary>
        /// Passed to AddData as the parent under which the imported layer is added to the scene
        /// tree.
        /// </summary>
        private ITxNode parentNode = null;     //当前选中的节点
        /// <summary>
        /// Set only after AddData returns a node. Its Location() call moves the view to the new
        /// layer.
        /// </summary>
        private ITxNode layerNode = null;           //添加的图层节点

        //任务对象
        private PribevikTask builder = null;

        /// <summary>
        /// Cleared when a .sld file sits beside the shapefile. RefreshFeatureStyle then keeps line
        /// and polygon styles from the import and only clamps them to the ground.
        /// </summary>
        private bool isNeedRefreshStyle = true; //是否刷新shp的样式

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// FrmImportShpToTpkg
        /// </summary>
        public FrmImportShpToTpkg(string filePath, ITxNode _parentNode)
        {
            // Must run first, because the following lines touch controls that InitializeComponent
            // creates.
            this.InitializeComponent();
            this.parentNode = _parentNode;
            this.progressBarLoadOsgb.Properties.PercentView = true;
            this.textShpPath.Text = filePath;

            //注册窗体加载事件
            this.Load += FrmImportShpToTpkg_Load;
            // The closing handler decides whether the importer is disposed, based on DialogResult.
            this.FormClosing += FrmImportShpToTpkg_FormClosing;
        }

        /// <summary>
        /// 窗体加载函数
        /// </summary>
        private void FrmImportShpToTpkg_Load(object sender, System.EventArgs e)
        {
            //初始化调用
            this.tpkgImporter = new TpkgImporter();

            //进度条隐藏
            this.progressBarLoadOsgb.Visible = false;
            var tmpPoint = globeControl.GlobeManipulator.Viewpoint.FocalPoint;

            // RefreshControl sets coordinateInfo to null, so it has to run before the .prj is read
            // below, or the projection just read would be discarded.
            this.RefreshControl();
            this.PopulateFeatureNameFields();

            string prjFilePath = Path.ChangeExtension(this.textShpPath.Text, ".prj");
            if (File.Exists(prjFilePath))
            {
                // Read with Encoding.Default, the platform default code page, then parsed as WKT.
                string prjData = File.ReadAllText(prjFilePath, System.Text.Encoding.Default);
                CoordinateSQLData coordinateSqlData = CoordinateHelper.decodeWKTstr(prjData);
                // When decoding yields null, the ?. leaves coordinateInfo null, and buttonOk_Click
                // may then ask for a coordinate system.
                coordinateInfo = coordinateSqlData?.ToCoordinateInfo();
            }
        }

        private void RefreshControl()
        {
            // Clears any projection from a previously selected file. The callers re-read the new
            // file's .prj after this method returns.
            coordinateInfo = null;
            // Path.ChangeExtension adds the dot itself, so "D:\data\roads.shp" becomes
            // "D:\data\roads.tpkg". An empty source path gives an empty result, and the check
            // below skips the rest.
            this.textSavePath.Text = Path.ChangeExtension(this.textShpPath.Text, "tpkg");
            if (!string.IsNullOrWhiteSpace(this.textSavePath.Text))
            {
                // Set before the layer name, because assigning txtLayerName.Text raises
                // TextChanged, which rebuilds textSavePath from this directory.
                saveLayerDir = Path.GetDirectoryName(this.textSavePath.Text);
                txtLayerName.Text = Path.GetFileNameWithoutExtension(this.textSavePath.Text);
                // Shows the red warning when a .tpkg with this name already exists.
                if (File.Exists(this.textSavePath.Text))
                {
                    this.labelWarning.Visible = true;
                }
                else
                {
                    this.labelWarning.Visible = false;
                }
            }
        }

        /// <summary>从源 SHP 的 DBF 读取字段表头，填充名称字段下拉。</summary>
        private void PopulateFeatureNameFields()
        {
            // Cleared first, so a missing shapefile or DBF leaves the list empty rather than
            // showing the previous file's fields.
            cboFeatureNameField.Properties.Items.Clear();
            string shpPath = this.textShpPath.Text;
            if (string.IsNullOrWhiteSpace(shpPath) || !File.Exists(shpPath)) return;
            try
            {
                string dbfPath = Path.ChangeExtension(shpPath, ".dbf");
                if (!File.Exists(dbfPath)) return;

                // The same encoding detection and utf-8 fallback are applied again before Build,
                // so the header names are decoded the way the importer will read them.
                string encoding = TpkgImporter.GetShpEncoding(shpPath);
                if (encoding.Equals("unknown") || string.IsNullOrEmpty(encoding))
                {
                    encoding = "utf-8";
                }
                var fieldNames = ReadDbfFieldNames(dbfPath, encoding);
                foreach (var fieldName in fieldNames)
                {
                    cboFeatureNameField.Properties.Items.Add(fieldName);
                }

                if (cboFeatureNameField.Properties.Items.Count > 0)
                {
                    // Items only holds entries from fieldNames, so when Count is above zero
                    // fieldNames[0] exists as a fallback if the helper picks nothing.
                    string picked = FeatureNameFieldPickHelper.PickDefaultNameField(fieldNames);
                    cboFeatureNameField.SelectedItem = picked ?? fieldNames[0];
                }
            }
            catch (Exception ex)
            {
                // Any read or decode failure is only logged. Field names added before the failure
                // stay in the list.
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Reads the DBF field descriptors after the 32-byte file header. Each descriptor is 32
        /// bytes: an 11-byte name padded with NUL, then 21 bytes that are skipped. The 0x0D byte
        /// that ends the descriptor array stops the loop.
        /// </summary>
        private List<string> ReadDbfFieldNames(string dbfPath, string encodingName)
        {
            // GetEncoding throws for a name it does not recognise. PopulateFeatureNameFields
            // catches and logs that.
            var encoding = System.Text.Encoding.GetEncoding(encodingName);
            var names = new List<string>();
            using (var fs = new FileStream(dbfPath, FileMode.Open, FileAccess.Read))
            using (var br = new BinaryReader(fs))
            {
                br.ReadBytes(32); // 跳过文件头
                while (br.BaseStream.Position < br.BaseStream.Length)
                {
                    // The first byte of each descriptor is either 0x0D, ending the list, or the
                    // first character of a field name, so it is kept as buf[0].
                    byte marker = br.ReadByte();
                    if (marker == 0x0D) break; // 属性结构后的终止标记
                    var buf = new byte[11];
                    buf[0] = marker;
                    // ReadByte throws EndOfStreamException if the file ends inside a name. The
                    // caller's catch handles it.
                    for (int i = 1; i < 11; i++)
                        buf[i] = br.ReadByte();
                    // Padding is removed, so the bytes "NAME" followed by seven NUL bytes give
                    // "NAME".
                    string name = encoding.GetString(buf).TrimEnd('\0', ' ');
                    // A blank name is not added, but its descriptor bytes are still consumed, so
                    // the next read stays aligned on a 32-byte boundary (11 + 21).
                    if (!string.IsNullOrWhiteSpace(name)) names.Add(name);
                    // 剩余字节：类型(1)+保留(4)+字段长度(1)+小数位(1)+保留14 = 21，跳过避免剩余字节被误当作“下一字段名”
                    br.ReadBytes(21);
                }
            }
            return names;
        }

        /// <summary>
        /// 确认函数
        /// </summary>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // This try only covers work on the UI thread up to builder.Start. Failures inside the
            // task body go to the inner catch.
            try
            {
                // The coordinate dialog's closing lambda uses this alias to write back into this
                // form.
                FrmImportShpToTpkg frm = this;
                string shpPath = this.textShpPath.Text;
                string savePath = this.textSavePath.Text;
                // A prompt appears only when the shapefile is not geographic and no projection
                // came from its .prj. If the setting dialog is closed without OK, coordinateInfo
                // stays null and the import continues without writing a .cfg.
                if (!TpkgImporter.ShpCoorIsGeographic(shpPath) && this.coordinateInfo == null)
                {
                    var result = XtraMessageBox.Show("该数据缺少坐标系信息，请先配置坐标系", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    if (result == DialogResult.OK)
                    {
                        //打开坐标系配置窗口
                        FormCoordinateSetting frm1 = new FormCoordinateSetting();
                        frm1.ControlRibbonTreeEnable = false;
                        //注册事件刷新界面记录
                        frm1.FormClosing += (s, ex) =>
                        {
                            frm.Enabled = true;
                            if (frm1.DialogResult == DialogResult.OK)
                            {
                                frm.coordinateInfo = frm1.CurrentCoordinateInfo;
                            }
                        };
                        // ShowDialog is modal, so the FormClosing lambda has already updated
                        // coordinateInfo before the .cfg write below runs.
                        frm1.ShowDialog(this);
                    }
                    else
                    {
                        return;
                    }
                }

                //增加cfg数据
                if (this.coordinateInfo != null)
                {
                    // Saves the projection as XML in a .cfg beside the source shapefile. A second
                    // copy is written beside the output inside the task.
                    XmlHelper.WriteXml(this.coordinateInfo, Path.ChangeExtension(shpPath, ".cfg"));
                }

                if (string.IsNullOrWhiteSpace(shpPath))
                {
                    XtraMessageBox.Show(this, "shp文件路径不能为空！", "提示");
                    return;
                }

                if (string.IsNullOrEmpty(this.txtLayerName.Text))
                {
                    XtraMessageBox.Show("图层名称不能为空！", "提示");
                    return;
                }

                if (string.IsNullOrWhiteSpace(savePath))
                {
                    XtraMessageBox.Show(this, "保存文件路径不能为空！", "提示");
                    return;
                }

                // An existing target is rejected rather than overwritten. The user must change the
                // layer name first.
                if (File.Exists(savePath))
                {
                    XtraMessageBox.Show(this, "该tpkg图层文件已存在，请重新修改图层名称！", "提示");
                    return;
                }

                // Inputs are locked while the task runs. The Cancel button stays enabled so
                // buttonCancel_Click can stop the task.
                this.Cursor = Cursors.WaitCursor;
                this.buttonOk.Enabled = false;
                //进度条显示
                this.progressBarLoadOsgb.Visible = true;
                this.progressBarLoadOsgb.Properties.PercentView = true;
                this.progressBarLoadOsgb.Properties.ShowTitle = true;
                this.progressBarLoadOsgb.Position = 0;
                //控件禁用
                this.btnSelectSavePath.Enabled = false;
                this.btnSelectShp.Enabled = false;
                txtLayerName.Enabled = false;
                cboFeatureNameField.Enabled = false;
                // Read here, while still on the UI thread, and captured by the task closure, which
                // later resolves it against the built layer.
                string selectedNameField = cboFeatureNameField.SelectedItem as string ?? "";
                // The whole import runs in this lambda, which is started at the end of the method.
                // Any control update inside it goes through BeginInvoke.
                this.builder = new PribevikTask(() =>
                {
                    try
                    {
                        //进度事件
                        this.tpkgImporter.BIDGetProgressInfoEvent += this.TpkgImporter_BIDGetProgressInfoEvent;
                        this.tpkgImporter.SetInputFilePath(shpPath);

                        //增加输出目录
                        this.tpkgImporter.SetOutputFilePath(savePath);
                        // Falls back to utf-8 when detection reports "unknown" or an empty name,
                        // matching the fallback used for the field list.
                        string encoding = TpkgImporter.GetShpEncoding(shpPath);
                        if (encoding.Equals("unknown") || string.IsNullOrEmpty(encoding))
                        {
                            encoding = "utf-8";
                        }
                        tpkgImporter.SetShpEncoding(encoding);

                        string styleFilePath = Path.ChangeExtension(shpPath, ".sld");
                        if (File.Exists(styleFilePath))
                        {
                            this.tpkgImporter.SetShpStyleFilePath(styleFilePath);
                            // From this point RefreshFeatureStyle keeps the imported line and
                            // polygon styles.
                            isNeedRefreshStyle = false;
                        }
                       
                        //增加坐标系文件
                        if (this.coordinateInfo != null)
                        {
                            // Path.ChangeExtension gives, for example, "D:\data\roads.cfg" for
                            // "D:\data\roads.tpkg". The importer receives that file only if it was
                            // actually written.
                            string cfgFile = Path.ChangeExtension(savePath, "cfg");
                            GarneVex.CommonTools.Xml.XmlHelper.WriteXml(this.coordinateInfo, cfgFile);

                            if (File.Exists(cfgFile))
                            {
                                tpkgImporter.SetInputSRSFilePath(cfgFile);
                            }
                        }

                        //执行导入处理
                        var result = this.tpkgImporter.Build();

                        // The output file is deleted only when the task reports a stop request and
                        // Build did not succeed. The method then returns without any dialog.
                        if (this.builder.RequestStop() && !result)
                        {
                            //删除文件
                            try
                            {
                                if (File.Exists(this.textSavePath.Text))
                                {
                                    // Deletes whatever output Build left at the path shown in
                                    // textSavePath. A failure to delete is only logged.
                                    File.Delete(this.textSavePath.Text);
                                }
                            }
                            catch (Exception ex)
                            {
                                VelviVio.Instance.LogManager.Logger.Error(ex);
                            }
                            return;
                        }

                        // Success needs both a true result and an output file on disk. Anything
                        // else takes the failure branch below.
                        if (result && File.Exists(savePath))
                        {
                            //处理完成   处理进度条--数据加载--节点定位

                            this.BeginInvoke(new Action(() =>
                            {
                                this.progressBarLoadOsgb.Position = 100;

                                string layerNameField;
                                bool conv = false;
                                // The layer is opened from the built file, restyled and given a
                                // name field, then disposed at the end of the using block. AddData
                                // later reopens savePath.
                                using (var layer = new FeatureLayer(savePath))
                                {
                                    layerNameField = FeatureNameFieldPickHelper.ResolveShpImportedNameField(layer, selectedNameField);
                                    // If the chosen field cannot be resolved on the built layer,
                                    // the first attribute column is used. A layer with no
                                    // attributes ends up with no name field.
                                    if (string.IsNullOrEmpty(layerNameField) && layer.AttributeSchema.Length > 0)
                                        layerNameField = layer.AttributeSchema[0].name;
                                    this.RefreshFeatureStyle(layer.Root);
                                    if (!string.IsNullOrEmpty(layerNameField))
                                    {
                                        // The out flag conv reports whether the field was
                                        // converted to text. It is only used for the info log
                                        // below.
                                        FormSetFeatureNameField.TryApplyNameField(layer, layerNameField, out conv);
                                        if (conv)
                                            VelviVio.Instance?.LogManager?.Logger?.Info(
                                                "SHP 导入：名称字段「" + layerNameField + "」已从非文本类型转换为文本类型。");
                                    }
                                    else
                                        layer.Save();
                                }

                                // Whichever answer is given, the code below sets DialogResult.OK
                                // and closes the form.
                                if (XtraMessageBox.Show(this, "处理完成，是否加载到三维场景中？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                                {
                                    //添加图层节点
                                    var addedNode = VelviVio.Instance.MainForm.GlobeControl.AddData(savePath, this.parentNode);
                                    if (addedNode != null)
                                    {
                                        this.layerNode = addedNode;
                                        //定位图层
                                        FeatureLayer featureLayer = this.layerNode.TxLayer as FeatureLayer;
                                        if (featureLayer != null)
                                        {
                                            featureLayer.Editable = true;
                                            // Resolved again on the layer instance that the scene
                                            // loaded, with the same fallback to the first
                                            // attribute column.
                                            string nameField = FeatureNameFieldPickHelper.ResolveShpImportedNameField(featureLayer, selectedNameField);
                                            if (string.IsNullOrEmpty(nameField) && featureLayer.AttributeSchema.Length > 0)
                                                nameField = featureLayer.AttributeSchema[0].name;
                                            var userDef = featureLayer.GetUserDefineInfo();
                                            if (!string.IsNullOrEmpty(nameField))
                                            {
                                                string fieldToApply = nameField;
                                                // A name field already stored in the layer's
                                                // user-define info takes precedence, if it resolves
                                                // on this layer.
                                                if (userDef != null && !string.IsNullOrEmpty(userDef.FeatureNameField))
                                                {
                                                    string resolved = FeatureNameFieldPickHelper.ResolveShpImportedNameField(featureLayer, userDef.FeatureNameField);
                                                    if (!string.IsNullOrEmpty(resolved)) fieldToApply = resolved;
                                                }
                                                // The field is applied only when none is stored or
                                                // the stored one differs ignoring case. For example,
                                                // stored "name" and resolved "NAME" count as equal,
                                                // so nothing is reapplied.
                                                if (userDef == null || string.IsNullOrEmpty(userDef.FeatureNameField) ||
                                                    !fieldToApply.Equals(userDef.FeatureNameField, StringComparison.OrdinalIgnoreCase))
                                                {
                                                    bool layerUserDefChanged = false;
                                                    FormSetFeatureNameField.TryApplyNameField(featureLayer, fieldToApply, out layerUserDefChanged);
                                                }
                                            }
                                        }

                                        this.layerNode.Location();
                                        // BuriedMgr may be null, in which case ?. skips recording
                                        // this run.
                                        VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
                                        {
                                            VelviVio.Instance.BuriedMgr.AddProgramRunningDataToSQL(5047, true);
                                        });
                                    }
                                }

                                // 处理完成，关闭窗口
                                this.DialogResult = DialogResult.OK;
                                this?.Close();
                            }));
                        }
                        else
                        {
                            // This branch runs when Build returned false without a stop request,
                            // or returned true but produced no file.
                            string shpFileName1 = System.IO.Path.GetFileName(shpPath);
                            string message1 = string.Format("SHP导入处理失败：{0}", shpFileName1);
                            VelviVio.Instance.LogManager.Logger.Error(message1);

                            //弹出处理失败窗口
                            this.BeginInvoke(new Action(() =>
                            {
                                if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) ==
                                    DialogResult.OK)
                                {
                                    this.Close();
                                }
                            }));
                        }
                    }
                    catch (Exception ex)
                    {
                        string shpFileName = System.IO.Path.GetFileName(shpPath);
                        string message = string.Format("SHP导入处理失败：{0}", shpFileName);
                        VelviVio.Instance.LogManager.Logger.Error(message, ex);

                        //进度显示，弹出提示信息提示处理失败
                        if (!this.IsHandleCreated) return;
                        this.BeginInvoke(new Action(() =>
                        {
                            this.progressBarLoadOsgb.Position = 100;
                            //弹出处理失败窗口
                            if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
                            {
                                this.Close();
                            }
                        }));
                    }
                });
                this.builder.Start();
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {
            }
        }

        /// <summary>
        /// 刷新shp样式
        /// </summary>
        private void RefreshFeatureStyle(FeatureGroup featureGroup)
        {
            //递归遍历刷新
            foreach (var data in featureGroup)
            {
                // Groups are walked recursively, so features nested at any depth are restyled. Any
                // other item is treated as a Feature.
                if (data is FeatureGroup)
                {
                    this.RefreshFeatureStyle(data as FeatureGroup);
                    continue;
                }
                Feature feature = data as Feature;
                UserDefineInfo userDefineInfo = FeatureMethEx.GetUserDefineInfo(feature);
                //跟随地表
                switch (feature.Geometry.Type)
                {
                    case GeometryType.Point:
                    case GeometryType.MultiPoint:
                        // Points always get a new billboard style with the bundled point image,
                        // even when a .sld was supplied.
                        TxMarkStyle txMarkStyle = new TxMarkStyle();
                        txMarkStyle.BillboardSymbol.Image = Resources.shpPoint;
                        feature.Style = txMarkStyle;
                        if (feature.Style != null)
                        {
                            feature.Style.HeightReference = HeightReference.ClampToGround;
                        }
                        userDefineInfo.FeatureKind = "点";
                        break;
                    case GeometryType.Polyline:
                    case GeometryType.MultiPolyline:
                        if (isNeedRefreshStyle)
                        {
                            TxPolyLineStyle txPolyLineStyle = new TxPolyLineStyle();
                            // Opaque orange-red line, 3 units wide.
                            txPolyLineStyle.LineSymbol.Material = new DalnoLin.Data.ColorMaterial()
                            {
                                Color = System.Drawing.Color.FromArgb(255, 250, 84, 28)
                            };
                            txPolyLineStyle.LineSymbol.Width = 3;
                            feature.Style = txPolyLineStyle;
                        }
                        else if (feature.Style != null)
                        {
                            feature.Style.HeightReference = HeightReference.ClampToGround;
                        }
                        userDefineInfo.FeatureKind = "线";
                        break;
                    case GeometryType.Polygon:
                    case GeometryType.MultiPolygon:
                        if (isNeedRefreshStyle)
                        {
                            TxPolygonStyle txPolygonStyle = new TxPolygonStyle();
                            // The fill alpha of 38 out of 255 is about 15% opacity, so the terrain
                            // shows through. The outline uses the same opaque colour as lines.
                            txPolygonStyle.PolygonSymbol.Material = new DalnoLin.Data.ColorMaterial()
                            {
                                Color = System.Drawing.Color.FromArgb(38, 247, 150, 70)
                            };
                            txPolygonStyle.PolygonSymbol.OutLineSymbol.Material = new DalnoLin.Data.ColorMaterial()
                            {
                                Color = System.Drawing.Color.FromArgb(255, 250, 84, 28)
                            };
                            feature.Style = txPolygonStyle;
                        }
                        else if (feature.Style != null)
                        {
                            feature.Style.HeightReference = HeightReference.ClampToGround;
                        }

                        userDefineInfo.FeatureKind = "面";
                        break;
                }

                // The user-define info is saved for every feature, including geometry types that
                // match no case and so get no style or kind.
                userDefineInfo.Save();
            }
        }

        private void TpkgImporter_BIDGetProgressInfoEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            // Progress may still arrive after the form has closed. Posting to a window with no
            // handle would throw.
            if (!this.IsHandleCreated) return; // 窗体已关闭
            this.BeginInvoke(new Action(() =>
            {
                // Ratio is scaled by 100 and truncated toward zero, so 0.456 becomes 45.
                progressBarLoadOsgb.Position = (int)(e.Ratio * 100);
            }));
        }

        /// <summary>
        /// 取消函数
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            //取消处理
            if (this.tpkgImporter != null && this.builder != null)
            {
                // builder is set only once OK has started an import. Before that, Cancel closes
                // the form without asking.
                if (XtraMessageBox.Show("数据正在处理中，是否取消处理", "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) ==
                    DialogResult.OK)
                {
                    // The importer's Escape flag is raised, then the task is stopped. Wait blocks
                    // this thread until the task body has returned.
                    this.tpkgImporter.Escape = true;
                    this.builder.Stop();
                    this.builder.Wait();
                }
                else
                {
                    return;
                }

            }

            // Closing with Cancel makes FormClosing dispose the importer.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// 选择shp源文件
        /// </summary>
        private void simpleButtonXml_Click(object sender, System.EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "*.shp|*.shp";
            ofd.Multiselect = false;

            if (ofd.ShowDialog(this) == DialogResult.OK)
            {
                // Equals is case-sensitive, so only a lowercase ".json" extension takes this
                // branch. That file is added to the scene directly and the form closes without
                // importing.
                if (Path.GetExtension(ofd.FileName).Equals(".json"))//如果是json文件
                {
                    //添加到三维球上
                    var node = VelviVio.Instance.MainForm.GlobeControl.AddData(ofd.FileName, parentNode);
                    node?.Location();
                    this.Close();
                }
                else
                {
                    // Same order as the Load handler: the derived paths are refreshed and
                    // coordinateInfo reset first, then the new .prj is read, then the field list
                    // is refilled.
                    this.textShpPath.Text = ofd.FileName;
                    RefreshControl();
                    string prjFilePath = Path.ChangeExtension(this.textShpPath.Text, ".prj");
                    if (File.Exists(prjFilePath))
                    {
                        string prjData = File.ReadAllText(prjFilePath, System.Text.Encoding.Default);
                        CoordinateSQLData coordinateSqlData = CoordinateHelper.decodeWKTstr(prjData);
                        coordinateInfo = coordinateSqlData?.ToCoordinateInfo();
                    }
                    PopulateFeatureNameFields();
                }
            }
        }

        private void FrmImportShpToTpkg_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After a successful import (DialogResult.OK) the importer is not disposed here. Any
            // other close disposes it, and a failure is logged.
            if (this.DialogResult != DialogResult.OK && this.tpkgImporter != null)
            {
                try
                {
                    this.tpkgImporter.Dispose();
                }
                catch (Exception ex)
                {
                    VelviVio.Instance.LogManager.Logger.Error(ex);
                }
            }
        }


        private void txtLayerName_TextChanged(object sender, EventArgs e)
        {
            // For example, directory "D:\data" and name "roads" give "D:\data\roads.tpkg". With an
            // empty directory Path.Combine returns just "roads.tpkg".
            string saveFile = Path.Combine(saveLayerDir, txtLayerName.Text + ".tpkg");
            if (File.Exists(saveFile))
            {
                this.labelWarning.Visible = true;
            }
            else
            {
                this.labelWarning.Visible = false;
            }

            this.textSavePath.Text = saveFile;
        }


        private void btnSelectSavePath_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.InitialDirectory = Path.GetDirectoryName(this.textSavePath.Text);
            sfd.Filter = "*.tpkg|*.tpkg";
            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // GetDirectoryName returns null for a root path, in which case the previous
                // directory is kept.
                saveLayerDir = Path.GetDirectoryName(sfd.FileName) ?? saveLayerDir;
                this.textSavePath.Text = sfd.FileName;
                // Setting the name raises TextChanged, which rebuilds textSavePath as saveLayerDir
                // + name + ".tpkg" and rechecks whether that file exists.
                this.txtLayerName.Text = System.IO.Path.GetFileNameWithoutExtension(this.textSavePath.Text);
            }
        }

        /// <summary>
        /// 释放资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on an explicit Dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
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
            this.cboFeatureNameField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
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
            ((System.ComponentModel.ISupportInitialize)(this.cboFeatureNameField.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // progressBarLoadOsgb
            // 
            this.progressBarLoadOsgb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarLoadOsgb.Location = new System.Drawing.Point(14, 192);
            this.progressBarLoadOsgb.Margin = new System.Windows.Forms.Padding(4);
            this.progressBarLoadOsgb.Name = "progressBarLoadOsgb";
            this.progressBarLoadOsgb.Size = new System.Drawing.Size(355, 20);
            this.progressBarLoadOsgb.TabIndex = 52;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonCancel.Location = new System.Drawing.Point(452, 190);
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
            this.buttonOk.Location = new System.Drawing.Point(377, 190);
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
            this.labelControl2.Location = new System.Drawing.Point(14, 131);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(72, 14);
            this.labelControl2.TabIndex = 65;
            this.labelControl2.Text = "转换后路径：";
            // 
            // textSavePath
            // 
            this.textSavePath.AllowDrop = true;
            this.textSavePath.Location = new System.Drawing.Point(94, 128);
            this.textSavePath.Margin = new System.Windows.Forms.Padding(4);
            this.textSavePath.Name = "textSavePath";
            this.textSavePath.Properties.ReadOnly = true;
            this.textSavePath.Size = new System.Drawing.Size(330, 20);
            this.textSavePath.TabIndex = 63;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.cboFeatureNameField);
            this.groupBox3.Controls.Add(this.labelControl5);
            this.groupBox3.Controls.Add(this.btnSelectSavePath);
            this.groupBox3.Controls.Add(this.labelWarning);
            this.groupBox3.Controls.Add(this.txtLayerName);
            this.groupBox3.Controls.Add(this.labelControl4);
            this.groupBox3.Controls.Add(this.textShpPath);
            this.groupBox3.Controls.Add(this.btnSelectShp);
            this.groupBox3.Controls.Add(this.labelControl1);
            this.groupBox3.Controls.Add(this.labelControl2);
            this.groupBox3.Controls.Add(this.textSavePath);
            this.groupBox3.GroupStyle = DevExpress.Utils.GroupStyle.Card;
            this.groupBox3.Location = new System.Drawing.Point(14, 9);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(503, 168);
            this.groupBox3.TabIndex = 68;
            this.groupBox3.Text = "导入shp文件";
            // 
            // cboFeatureNameField
            // 
            this.cboFeatureNameField.Location = new System.Drawing.Point(94, 95);
            this.cboFeatureNameField.Margin = new System.Windows.Forms.Padding(4);
            this.cboFeatureNameField.Name = "cboFeatureNameField";
            this.cboFeatureNameField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            this.cboFeatureNameField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboFeatureNameField.Size = new System.Drawing.Size(330, 20);
            this.cboFeatureNameField.TabIndex = 74;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(26, 98);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(4);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(60, 14);
            this.labelControl5.TabIndex = 73;
            this.labelControl5.Text = "要素名称：";
            // 
            // btnSelectSavePath
            // 
            this.btnSelectSavePath.Location = new System.Drawing.Point(436, 127);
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
            this.labelWarning.Location = new System.Drawing.Point(442, 58);
            this.labelWarning.Margin = new System.Windows.Forms.Padding(4);
            this.labelWarning.Name = "labelWarning";
            this.labelWarning.Size = new System.Drawing.Size(50, 24);
            this.labelWarning.TabIndex = 70;
            this.labelWarning.Text = "图层已存在\r\n需更改名称";
            // 
            // txtLayerName
            // 
            this.txtLayerName.AllowDrop = true;
            this.txtLayerName.Location = new System.Drawing.Point(94, 62);
            this.txtLayerName.Margin = new System.Windows.Forms.Padding(4);
            this.txtLayerName.Name = "txtLayerName";
            this.txtLayerName.Size = new System.Drawing.Size(330, 20);
            this.txtLayerName.TabIndex = 69;
            this.txtLayerName.TextChanged += new System.EventHandler(this.txtLayerName_TextChanged);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(26, 65);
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
            this.ClientSize = new System.Drawing.Size(530, 232);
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
            ((System.ComponentModel.ISupportInitialize)(this.cboFeatureNameField.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        //处理失败
        private void ShowProcessFailed()
        {
            // Touches the form through a message box and Close, so it must run on the form's
            // thread. The form closes only when the box returns OK.
            if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
            {
                this.Close();
            }
        }

        //进度置满并提示处理失败
        private void CompleteProgressAndShowFailed()
        {
            // Fills the progress bar before reporting failure, like the task's exception path. It
            // likewise must run on the form's thread.
            this.progressBarLoadOsgb.Position = 100;
            if (XtraMessageBox.Show(this, "处理失败", "提示", MessageBoxButtons.OK) == DialogResult.OK)
            {
                this.Close();
            }
        }
    }
}
