using System;
using System.Linq;
using System.Windows.Forms;

namespace GarneVex.DataImport.Forms
{
    partial class FrmTpkgSaveAsShp
    {
        private GarneVex.Core.Scene.TxSceneControl globeControl
        {
            get { return GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl; }
        }

        /// <summary>
        /// 转换的存放文件夹
        /// </summary>
        private string shpFileDir = string.Empty;

        System.Collections.Generic.List<string> charKey = new System.Collections.Generic.List<string>() { "#", "$", "^", "*", "+", "?", "&", "\\", "%", "=", "!", "/", "|", "<", ">", ":", "；", "？", "\"" };

        /// <summary>
        ///  坐标系信息
        /// </summary>
        GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo coordinateInfo = null;

        GarneVex.CommonTools.PribevikTask buildTask = null;

        System.Collections.Generic.List<DalnoLin.Data.FeatureGroup> featureGroups = null;
        System.Collections.Generic.List<string> savePaths = new System.Collections.Generic.List<string>();

        /// <summary>
        /// 当前转换的节点个数
        /// </summary>
        int curExportFGroupCount = 0;

        /// <summary>
        /// 临时图层的路径
        /// </summary>
        string tempTpkgPath = string.Empty;
        private DalnoLin.Scene.FeatureLayer sourceLayer;

        private bool _exportFromLcadFile;
        private string _lcadAbsolutePath;

        private volatile DalnoLin.DataConvertor.VectorConvertor _activeLcadVectorConvertor;

        public FrmTpkgSaveAsShp(string lcadAbsolutePath)
        {
            if (string.IsNullOrWhiteSpace(lcadAbsolutePath))
                throw new ArgumentException("LCAD 路径不能为空。", nameof(lcadAbsolutePath));

            this.InitializeComponent();
            this._exportFromLcadFile = true;
            this._lcadAbsolutePath = System.IO.Path.GetFullPath(lcadAbsolutePath);
            this.progressBar1.Properties.PercentView = true;
            this.txtShpName.Text = System.IO.Path.GetFileNameWithoutExtension(this._lcadAbsolutePath);
            this.txtSavePath.Text = System.IO.Path.ChangeExtension(this._lcadAbsolutePath, ".shp");
            this.shpFileDir = System.IO.Path.GetDirectoryName(this.txtSavePath.Text) ?? string.Empty;
            this.txtShpName_TextChanged(null, null);
            this.Load += this.FrmTpkgSaveAsShp_Load;
            this.FormClosing += this.FrmTpkgSaveAsShp_FormClosing;
        }

        public FrmTpkgSaveAsShp(DalnoLin.Scene.FeatureLayer featureLayer, DalnoLin.Data.FeatureGroup ftgroup)
        {
            this.InitializeComponent();
            this.progressBar1.Properties.PercentView = true;

            if (ftgroup != null)
            {
                this.txtShpName.Text = ftgroup.Name;
                this.txtSavePath.Text = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(featureLayer.Url), ftgroup.Name + ".shp");
            }
            else
            {
                this.txtShpName.Text = System.IO.Path.GetFileNameWithoutExtension(featureLayer.Url);
                this.txtSavePath.Text = System.IO.Path.ChangeExtension(featureLayer.Url, ".shp");
            }

            this.shpFileDir = System.IO.Path.GetDirectoryName(this.txtSavePath.Text);
            this.txtShpName_TextChanged(null, null);

            this.CrateTempLayer(featureLayer, ftgroup);
            this.Load += this.FrmTpkgSaveAsShp_Load;
            this.FormClosing += this.FrmTpkgSaveAsShp_FormClosing;
        }

        private void CrateTempLayer(DalnoLin.Scene.FeatureLayer featureLayer, DalnoLin.Data.FeatureGroup ftgroup)
        {
            this.tempTpkgPath = System.IO.Path.Combine(GarneVex.Core.ConfigPath.TempLayerDirPath, System.IO.Path.GetFileNameWithoutExtension(featureLayer.Url) + "_" + System.DateTime.UtcNow.ToString("HHmmss") + ".tpkg");
            if (ftgroup == null)
            {
                System.IO.File.Copy(featureLayer.Url, this.tempTpkgPath, true);
                this.sourceLayer = new DalnoLin.Scene.FeatureLayer(this.tempTpkgPath);
            }
            else
            {
                this.sourceLayer = new DalnoLin.Scene.FeatureLayer();
                if (featureLayer.AttributeSchema.Length > 0)
                {
                    foreach (var attributeField in featureLayer.AttributeSchema)
                    {
                        this.sourceLayer.AddAttributeField(attributeField.name, attributeField.type);
                    }

                }
                this.sourceLayer.Root.Add(ftgroup.Clone());
            }
        }

        private void FrmTpkgSaveAsShp_Load(object sender, System.EventArgs e)
        {
            this.progressBar1.Visible = false;
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.featureGroups?.Clear();
                this.savePaths = new System.Collections.Generic.List<string>();
                // 校验
                // 检查名称
                var shpPath = this.txtSavePath.Text;
                if (string.IsNullOrEmpty(this.txtShpName.Text))
                {
                    _ = DevExpress.XtraEditors.XtraMessageBox.Show("图层名称不能为空！", "提示");
                    return;
                }

                // 检查路径
                if (string.IsNullOrWhiteSpace(shpPath))
                {
                    _ = DevExpress.XtraEditors.XtraMessageBox.Show(this, "shp文件路径不能为空！", "提示");
                    return;
                }
                // 检查图层在指定目录下是否存在
                if (System.IO.File.Exists(shpPath))
                {
                    _ = DevExpress.XtraEditors.XtraMessageBox.Show(this, "该shp图层文件已存在，请重新修改图层名称！", "提示");
                    return;
                }

                if (this._exportFromLcadFile)
                {
                    this.RunExportLcadToShp(shpPath);
                    return;
                }

                // 检查图层中所有要素类型是否一致
                var geoType = default(DalnoLin.Data.GeometryType);
                if (!this.CheckLayerIsUniqueGeometryType(this.sourceLayer.Root, ref geoType))
                {
                    // 询问是否替换图层中的所有要素
                    var ret = DevExpress.XtraEditors.XtraMessageBox.Show(this, "当前图层包含多种类型要素，shp是单类型图层，将自动为您分类型保存!", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel);
                    if (ret == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                this.progressBar1.Visible = true;
                this.progressBar1.Position = 0;
                this.buildTask = new GarneVex.CommonTools.PribevikTask(() =>
                {
                    foreach (var attributeField in this.sourceLayer.AttributeSchema)
                    {
                        if (System.Text.Encoding.UTF8.GetByteCount(attributeField.name) > 10)
                        {
                            string name = CommonTools.StringHelper.ToBytelimitedStr(attributeField.name, 10);
                            this.sourceLayer.RenameAttributeField(attributeField.name, name);
                        }
                    }
                    if (this.buildTask.RequestStop()) return;
                    this.featureGroups = new System.Collections.Generic.List<DalnoLin.Data.FeatureGroup>();
                    this.ClassifyByGeometryType(this.sourceLayer.Root);
                    _ = this.progressBar1.BeginInvoke(new System.Action(() =>
                    {
                        this.progressBar1.Properties.Maximum = 100 * this.featureGroups.Count;
                    }));
                    var convertor = new DalnoLin.DataConvertor.TpkgConvertor();
                    convertor.BIDGetProgressInfoEvent += this.TpkgConvertor_BIDGetProgressInfoEvent;
                    var coorCFGPath = System.IO.Path.ChangeExtension(shpPath, ".cfg");
                    if (this.coordinateInfo?.Project != null)
                    {
                        CommonTools.Xml.XmlHelper.WriteXml(this.coordinateInfo, coorCFGPath);
                        convertor.SetOutputSRSFilePath(coorCFGPath);
                    }
                    convertor.SetOutputFilePath(shpPath);
                    if (this.sourceLayer.AttributeSchema.Length > 0)
                    {
                        convertor.SetOutputAttributeKeys(this.sourceLayer.AttributeSchema);
                        convertor.SetOutputSldStyleKey(this.sourceLayer.AttributeSchema[0].name);
                    }

                    if (this.buildTask.RequestStop()) return;
                    var success = true;
                    foreach (var fg in this.featureGroups)
                    {
                        if (this.buildTask.RequestStop()) return;

                        if (this.featureGroups.Count > 1)
                        {
                            var addStr = string.Empty;
                            switch ((DalnoLin.Data.GeometryType)fg.Tag)
                            {
                                case DalnoLin.Data.GeometryType.Point:
                                    addStr = "_point";
                                    break;
                                case DalnoLin.Data.GeometryType.Polyline:
                                    addStr = "_polyline";
                                    break;
                                case DalnoLin.Data.GeometryType.Polygon:
                                    addStr = "_polygon";
                                    break;
                                case DalnoLin.Data.GeometryType.MultiPoint:
                                    addStr = "_multipoint";
                                    break;
                                case DalnoLin.Data.GeometryType.MultiPolyline:
                                    addStr = "_multipolyline";
                                    break;
                                case DalnoLin.Data.GeometryType.MultiPolygon:
                                    addStr = "_multipolygon";
                                    break;
                                default:
                                    break;
                            }
                            var newpath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(shpPath), this.txtShpName.Text + addStr + ".shp");
                            this.savePaths.Add(newpath);
                            convertor.SetOutputFilePath(newpath);
                        }
                        else
                        {
                            this.savePaths.Add(shpPath);
                            convertor.SetOutputFilePath(shpPath);
                        }

                        convertor.SetInputFeatureGroup(fg);
                        // 执行转换
                        var isSuccess = convertor.Build();
                        if (!isSuccess)
                            success = false;
                        this.curExportFGroupCount++;
                    }

                    // 删除临时生成的坐标配置文件
                    if (System.IO.File.Exists(coorCFGPath))
                    {
                        System.IO.File.Delete(coorCFGPath);
                    }
                    this.BeginInvoke(new System.Action(() =>
                    {
                        if (this.buildTask.RequestStop())
                        {
                            return;
                        }
                        if (success)
                        {
                            this.progressBar1.Position = this.progressBar1.Properties.Maximum;
                            var xtraMessageBoxArgs = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "     另存成功！", System.Windows.Forms.MessageBoxIcon.None, "打开文件夹", "确定");
                            var dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtraMessageBoxArgs);
                            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                GarneVex.CommonTools.FileHelper.OpenFileLocByExploer(this.savePaths[0]);
                            }
                        }
                        else
                        {
                            _ = DevExpress.XtraEditors.XtraMessageBox.Show(this, "另存失败！如需帮助请联系产品客服！", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        }

                        this.progressBar1.Visible = false;
                        this.Close();
                    }));
                });
                this.buildTask?.Start();
            }
            catch (System.Exception ex)
            {
                GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            finally
            {

            }
        }

        private void TpkgConvertor_BIDGetProgressInfoEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            if (this.progressBar1.InvokeRequired)
            {
                _ = this.progressBar1?.BeginInvoke(new System.Action(() =>
                {
                    this.progressBar1.Position = (int)(e.Ratio * 100 + 100 * this.curExportFGroupCount);
                }));
            }
            else
            {
                this.progressBar1.Position = (int)(e.Ratio * 100 + 100 * this.curExportFGroupCount);
            }
        }

        /// <summary>Lcad 转换进度回调需切主线程更新。</summary>
        private void LcadVectorConvertor_BIDGetProgressInfoEvent(DalnoLin.Data.ProgressEventArgs e)
        {
            var ratio = System.Math.Min(1.0d, System.Math.Max(0d, e.Ratio));
            var pos = (int)(ratio * 100);
            if (this.progressBar1.InvokeRequired)
            {
                _ = this.progressBar1?.BeginInvoke(new System.Action(() =>
                {
                    if (!this.progressBar1.IsDisposed)
                        this.progressBar1.Position = pos;
                }));
            }
            else if (!this.progressBar1.IsDisposed)
            {
                this.progressBar1.Position = pos;
            }
        }

        /// <summary>
        /// Lcad 文件另存为 Shp。
        /// </summary>
        private void RunExportLcadToShp(string shpPath)
        {
            var savedShp = shpPath;
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
            this.progressBar1.Visible = true;
            this.progressBar1.Properties.Maximum = 100;
            this.progressBar1.Position = 0;
            this.savePaths = new System.Collections.Generic.List<string> { savedShp };
            this.buildTask = new GarneVex.CommonTools.PribevikTask(() =>
            {
                DalnoLin.DataConvertor.VectorConvertor vc = null;
                var coorCFGPath = System.IO.Path.ChangeExtension(shpPath, ".cfg");
                try
                {
                    vc = new DalnoLin.DataConvertor.VectorConvertor();
                    this._activeLcadVectorConvertor = vc;
                    vc.BIDGetProgressInfoEvent += this.LcadVectorConvertor_BIDGetProgressInfoEvent;
                    if (this.coordinateInfo?.Project != null)
                    {
                        CommonTools.Xml.XmlHelper.WriteXml(this.coordinateInfo, coorCFGPath);
                        vc.SetOutputSRSFilePath(coorCFGPath);
                    }
                    if (this.buildTask.RequestStop()) return;
                    vc.SetInputFilePath(this._lcadAbsolutePath);
                    vc.SetOutputFilePath(shpPath);
                    var success = vc.Build();
                    if (System.IO.File.Exists(coorCFGPath)) System.IO.File.Delete(coorCFGPath);
                    this.BeginInvoke(new System.Action(() =>
                    {
                        if (this.buildTask.RequestStop()) return;
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        if (success)
                        {
                            this.progressBar1.Position = this.progressBar1.Properties.Maximum;
                            var xtraMessageBoxArgs = GarneVex.Controls.MessageArgs.GetYesNo(this, "提示", "     另存成功！", System.Windows.Forms.MessageBoxIcon.None, "打开文件夹", "确定");
                            var dialogResult = DevExpress.XtraEditors.XtraMessageBox.Show(xtraMessageBoxArgs);
                            if (dialogResult == System.Windows.Forms.DialogResult.Yes)
                            {
                                GarneVex.CommonTools.FileHelper.OpenFileLocByExploer(shpPath);
                            }
                        }
                        else
                        {
                            _ = DevExpress.XtraEditors.XtraMessageBox.Show(this, "另存失败！如需帮助请联系产品客服！", "提示", System.Windows.Forms.MessageBoxButtons.OK);
                        }
                        this.progressBar1.Visible = false;
                        this.Close();
                    }));
                }
                catch (System.Exception ex)
                {
                    GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(ex);
                    try
                    {
                        if (System.IO.File.Exists(coorCFGPath)) System.IO.File.Delete(coorCFGPath);
                    }
                    catch { }
                    this.BeginInvoke(new System.Action(() =>
                    {
                        this.Cursor = System.Windows.Forms.Cursors.Default;
                        this.progressBar1.Visible = false;
                        DevExpress.XtraEditors.XtraMessageBox.Show(this, "另存失败：" + ex.Message, "提示", System.Windows.Forms.MessageBoxButtons.OK);
                    }));
                }
                finally
                {
                    if (vc != null)
                    {
                        try
                        {
                            vc.BIDGetProgressInfoEvent -= this.LcadVectorConvertor_BIDGetProgressInfoEvent;
                        }
                        catch
                        {
                            // ignore
                        }
                        try
                        {
                            vc.Dispose();
                        }
                        catch
                        {
                            // ignore
                        }
                    }
                    this._activeLcadVectorConvertor = null;
                }
            });
            this.buildTask?.Start();
        }

        /// <summary>
        /// 按几何类型分类 
        /// </summary>
        /// <param name="root"></param>
        private void ClassifyByGeometryType(DalnoLin.Data.FeatureGroup root)
        {
            foreach (DalnoLin.Data.Feature item in root)
            {
                if (item is DalnoLin.Data.FeatureGroup)
                {
                    this.ClassifyByGeometryType(item as DalnoLin.Data.FeatureGroup);
                }
                else
                {
                    // 查找对应的featureGroups中对应的Tag标记为此要素的Feature
                    var ftGrp = this.featureGroups.Where(grp => grp.Tag != null && (DalnoLin.Data.GeometryType)grp.Tag == item.Geometry.Type).FirstOrDefault();
                    // 如果没有  创建并加入集合中
                    if (ftGrp == null)
                    {
                        ftGrp = new DalnoLin.Data.FeatureGroup();
                        ftGrp.Tag = item.Geometry.Type;
                        this.featureGroups.Add(ftGrp);
                    }
                    ftGrp.Add(item.Clone());
                }
            }
        }

        /// <summary>
        /// 遍历存在的要素类型是否唯一 shp 当前只认同一类型
        /// </summary>
        private bool CheckLayerIsUniqueGeometryType(DalnoLin.Data.FeatureGroup group, ref DalnoLin.Data.GeometryType geometryType)
        {
            foreach (DalnoLin.Data.Feature item in group)
            {
                if (item is DalnoLin.Data.FeatureGroup)
                {
                    var isUnique = this.CheckLayerIsUniqueGeometryType(item as DalnoLin.Data.FeatureGroup, ref geometryType);
                    if (!isUnique)
                    {
                        return false;
                    }
                    else
                    {
                        continue;
                    }
                }
                else
                {
                    if (geometryType == 0)
                    {
                        geometryType = item.Geometry.Type;
                    }
                    else
                    {
                        if (item.Geometry.Type != geometryType && item.Geometry.Type != DalnoLin.Data.GeometryType.MultiPolygon)
                        {
                            return false;
                        }

                        // "MultiPolygon" 只能与 "Polygon" 归为一类。
                        if (item.Geometry.Type == DalnoLin.Data.GeometryType.MultiPolygon && geometryType != DalnoLin.Data.GeometryType.Polygon && geometryType != DalnoLin.Data.GeometryType.MultiPolygon)
                        {
                            return false;
                        }
                    }
                }
            }

            return true;
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 选择保存路径
        /// </summary>
        private void btnSavePath_Click(object sender, System.EventArgs e)
        {
            var savedialog = new System.Windows.Forms.SaveFileDialog();
            savedialog.Filter = "shp|*.shp";
            savedialog.DefaultExt = "shp";
            var initPath = this.txtSavePath.Text?.Trim() ?? string.Empty;
            var initDir = System.IO.Path.GetDirectoryName(initPath);
            if (!string.IsNullOrEmpty(initDir))
                savedialog.InitialDirectory = initDir;
            var initName = System.IO.Path.GetFileName(initPath);
            if (string.IsNullOrWhiteSpace(initName))
            {
                var baseName = (this.txtShpName.Text ?? string.Empty).Trim();
                initName = string.IsNullOrEmpty(baseName) ? "export.shp" : baseName + ".shp";
            }
            savedialog.FileName = initName;
            if (savedialog.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
            {
                this.shpFileDir = System.IO.Path.GetDirectoryName(savedialog.FileName) ?? string.Empty;
                this.txtSavePath.Text = savedialog.FileName;
                this.txtShpName.Text = System.IO.Path.GetFileNameWithoutExtension(savedialog.FileName);
                this.RefreshLayerExistsWarning();
            }
        }

        /// <summary>
        /// 根据路径中是否已有 shp 更新「已存在」提示；为空或文件不存在则隐藏。
        /// </summary>
        private void RefreshLayerExistsWarning()
        {
            var pathStr = this.txtSavePath.Text?.Trim();
            if (string.IsNullOrEmpty(pathStr))
            {
                this.labelWarning.Visible = false;
                return;
            }

            this.labelWarning.Visible = System.IO.File.Exists(pathStr);
        }

        private void FrmTpkgSaveAsShp_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // 1.判断当前的任务是否是执行中
            if (this.buildTask != null && this.buildTask.Status == System.Threading.Tasks.TaskStatus.Running)
            {
                var res = DevExpress.XtraEditors.XtraMessageBox.Show("正在另存,是否取消？", "提示", System.Windows.Forms.MessageBoxButtons.OKCancel);
                if (res == System.Windows.Forms.DialogResult.OK)
                {
                    try
                    {
                        if (this._activeLcadVectorConvertor != null) this._activeLcadVectorConvertor.Escape = true;
                    }
                    catch { }
                    this.buildTask.Stop();
                    this.buildTask?.Wait();
                    // 停止另存，删除生成的图层
                    foreach (var savePath in this.savePaths)
                    {
                        if (System.IO.File.Exists(savePath))
                        {
                            System.IO.File.Delete(savePath);
                        }
                    }
                }
                else
                {
                    e.Cancel = true;
                    return;
                }
            }

            // 删除可能生成的临时文件
            if (System.IO.File.Exists(this.tempTpkgPath))
            {
                this.sourceLayer?.Dispose();
                System.IO.File.Delete(this.tempTpkgPath);
            }
        }

        private void simpleButtonCoordinate_Click(object sender, System.EventArgs e)
        {
            this.Enabled = false;
            var frm = new GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting();
            if (this.coordinateInfo?.Project != null)
            {
                frm.CurrentCoordinateInfo = this.coordinateInfo;
            }
            frm.ControlRibbonTreeEnable = false;
            frm.Show(this);
            frm.FormClosing += (s, ex) =>
            {
                // 坐标设置窗体为非模态，关闭时恢复本窗体可用
                this.Enabled = true;
                if (frm.DialogResult == DialogResult.OK)
                {
                    this.coordinateInfo = frm.CurrentCoordinateInfo;
                }
                if (this.coordinateInfo?.Project == null)
                {
                    this.radioGroup1.SelectedIndex = 0;
                }
                else
                {
                    if (this.radioGroup1.SelectedIndex == 1)
                    {
                        this.labelCoordInfoDes.Text = GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateHelper.GetCoordinfoDescription(this.coordinateInfo);
                    }
                }
            };
        }

        /// <summary>
        /// 类型 名称 路径变化  重新赋值给txtName
        /// </summary>
        private void txtShpName_TextChanged(object sender, System.EventArgs e)
        {
            this.txtShpName.TextChanged -= this.txtShpName_TextChanged;
            var shpName = this.txtShpName.Text;// 去除特殊字符
            foreach (var c in this.charKey)
            {
                if (!string.IsNullOrEmpty(c))
                {
                    shpName = shpName.Replace(c, "");
                }
            }
            this.txtShpName.EditValue = shpName;
            this.txtShpName.Text = shpName;
            this.txtShpName.Refresh();
            this.txtShpName.TextChanged += this.txtShpName_TextChanged;

            var pathStr = System.IO.Path.Combine(this.shpFileDir, shpName + ".shp");
            this.txtSavePath.Text = pathStr;
            this.RefreshLayerExistsWarning();
        }

        private DevExpress.XtraEditors.PictureEdit pictureCoordSet;

        private void progressBar1_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = "另存中，请稍候...";
        }

        private void radioGroup1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.coordinateInfo?.Project == null && this.radioGroup1.SelectedIndex == 1)
            {
                var frm = new GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting();
                if (GarneVex.Core.VelviVio.Instance.MainForm.WorkSpaceMgr.CurrentCoordinateInfo?.Project == null)
                {
                    //默认显示根据图层坐标系转换的坐标信息
                    if (this.sourceLayer != null)
                    {
                        var info = GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateHelper.RecommendedCoordinateByLayerBounds(this.sourceLayer);
                        if (info != null)
                        {
                            frm.CurrentCoordinateInfo = info;
                        }
                    }
                }
                frm.FormClosed += this.FormCoordinateSetting_FormClosed;
                frm.FrmShowDialog(this);
            }
            else if (this.radioGroup1.SelectedIndex == 1)
            {
                this.labelCoordInfoDes.Text = GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateHelper.GetCoordinfoDescription(this.coordinateInfo);
            }
            else if (this.radioGroup1.SelectedIndex == 0)
            {
                this.labelCoordInfoDes.Text = "CGCS 2000 经纬度坐标";
            }
        }

        private void FormCoordinateSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            if ((sender as GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting).DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                this.coordinateInfo = (sender as GarneVex.PluginCommon.Forms.Coordinate.FormCoordinateSetting).CurrentCoordinateInfo;
                this.labelCoordInfoDes.Text = GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateHelper.GetCoordinfoDescription(this.coordinateInfo);
            }
            else
            {
                if (this.coordinateInfo?.Project == null)
                {
                    this.radioGroup1.SelectedIndex = 0;
                }
            }
        }

        private void txtShpName_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (this.charKey.Contains(e.KeyChar.ToString()))
            {
                e.Handled = true;
            }
        }
    }
}
