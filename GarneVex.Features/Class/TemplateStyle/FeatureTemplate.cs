/*
 * Wraps a scene Feature so it can serve as a reusable drawing template, keeping its template id,
 * kind string and creation time in the feature's user-defined info and an icon image in a folder
 * beside the layer file. Save and Update stamp that info and classify the template into FtKind
 * through UpdatePointkind. DrawFeature puts the globe into a drawing mode picked by Kind. The
 * matching *End callback then checks the drawn geometry, copies the template's name and display
 * distances onto it and hands it to the add-feature dialog. Each use moves the template to the
 * front of FeatureTemplateManager.RecentlyStyleList, and Export and Delete write out or remove the
 * template.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.MouseAction;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;
using DalnoLin.Scene;
using Path = System.IO.Path;

namespace GarneVex.Features.Class.TemplateStyle
{
    /// <summary>
    /// 要素模板信息
    /// </summary>
    public class FeatureTemplate
    {
        private string _resourceDir;
        /// <summary>
        /// Cached icon, filled lazily by the ImageIcon getter or directly by Update and the setter;
        /// while null the getter retries the load on each read.
        /// </summary>
        private Image _imageIcon;
        private TxSceneControl Globe => VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Finer classification than the Kind string, set only by UpdatePointkind; it stays None
        /// until a kind is applied.
        /// </summary>
        public FeatureKind FtKind
        {
            get;
            set;
        } = FeatureKind.None;

        /// <summary>
        /// The kind is classified at construction only when the feature already carries
        /// user-defined info with a kind, so a fresh feature keeps FtKind None.
        /// </summary>
        public FeatureTemplate(Feature feature)
        {
            CurFeature = feature;
            if (Kind != null)
            {
                UpdatePointkind(Kind);
            }
        }

        public FeatureTemplate()
        {
            
        }
        /// <summary>
        /// 模板id
        /// </summary>
        public string Id => CurFeature.GetUserDefineInfo()?.Id;

        public long CreateTime => CurFeature.GetUserDefineInfo().CreatTime;

        public string Index { get; set; } = "B";
        /// <summary>
        /// 当前要素作为要素模板
        /// </summary>
        public Feature CurFeature { get; set; }

        /// <summary>
        /// Kind string stored with the template; DrawFeature, DrawEnd and the recent-list trimming
        /// all switch on this value.
        /// </summary>
        public string Kind => CurFeature.GetUserDefineInfo()?.FeatureKind;

        #region 要素信息

        /// <summary>
        /// 样式方案
        /// </summary>
        public string Name { get => CurFeature.Name; set => CurFeature.Name = value; }
        /// <summary>
        /// 样式
        /// </summary>
        public Style Style { get => CurFeature.Style; set => CurFeature.Style = value; }
        /// <summary>
        /// 贴地方式（高度）
        /// </summary>

        public HeightReference AltitudeMode
        {
            get => CurFeature.Style.HeightReference;
            set => CurFeature.Style.HeightReference = value;
        }

        /// <summary>
        /// 标签样式
        /// </summary>

        public LabelSymbol LabelStyle
        {
            get => CurFeature.Style.LabelSymbol;
            // The new symbol is assigned only when the style already has a label symbol; otherwise
            // the assignment is silently dropped.
            set
            {
                if (CurFeature.Style?.LabelSymbol != null)
                {
                    CurFeature.Style.LabelSymbol = value;
                }
            }
        }

        /// <summary>
        /// 标签是否显示
        /// </summary>

        public bool LabelVisible
        {
            // Reports false rather than failing when the style or its label symbol is missing.
            get
            {
                if (CurFeature.Style?.LabelSymbol != null)
                {
                    return CurFeature.Style.LabelSymbol.Enabled;
                }
                return false;
            }
        }
        #endregion
        public Image ImageIcon
        {
            get
            {
                // The image is looked for only when the feature has exactly one non-empty
                // attachment name; if the icon file is not on disk yet it is first exported from
                // the layer to iconPath.
                if (_imageIcon == null)
                {
                    if (CurFeature.AttachmentFiles != null && CurFeature.AttachmentFiles.Length == 1 && !string.IsNullOrEmpty(CurFeature.AttachmentFiles[0]))
                    {
                        if (!File.Exists(iconPath))
                        {
                            (CurFeature.Layer as FeatureLayer).ExportAttachmentFile(CurFeature.AttachmentFiles[0], iconPath);
                        }

                        if (File.Exists(iconPath))
                        {
                           _imageIcon= ImgHelper.FromFile(iconPath);
                        }
                        else
                        {
                            // Logs the target path and feature name; the getter then falls through
                            // to the default icon for this Kind.
                            VelviVio.Instance.LogManager.Logger.Error($"模板文件保存到本地失败：保存路径为{iconPath}，要素名称为{CurFeature.Name}");
                            _imageIcon = null;
                        }
                    }
                }
                // A template without its own image still shows the manager's default icon for its
                // kind.
                return _imageIcon ?? FeatureTemplateManager.GetDefaultIcon(Kind);
            }
            set => _imageIcon = value;
        }

        /// <summary>
        /// 要素文件对应的附件文件路径（当前图层保存的路径+通过要素id进行保存）
        /// </summary>
        public string iconPath => Path.Combine(layerAttachDirPath, Id + ".png");

        /// <summary>
        /// Folder beside the layer file named after that file without extension; reading this
        /// property creates the folder when it is missing, so even computing iconPath touches the
        /// disk.
        /// </summary>
        private string layerAttachDirPath
        {
            get
            {
                // 获取图层中的要素的附件文件（当前图层保存的路径+该图层名称）
                var layerAttachFeatureDirPath = Path.Combine(Path.GetDirectoryName(CurFeature.Layer?.Url), Path.GetFileNameWithoutExtension(CurFeature.Layer?.Url));
                if (!Directory.Exists(layerAttachFeatureDirPath))
                {
                    Directory.CreateDirectory(layerAttachFeatureDirPath);
                }

                return layerAttachFeatureDirPath;
            }
        }

        #region 要素文件
        public List<FileInfo> Files { get; set; }
       
        #endregion
        /// <summary>
        /// 更新模板
        /// </summary>
        public void Update(string kind,long timesTamp)
        {
            // An existing id is kept, so updating a template keeps its identity; a new 32-digit
            // hex GUID is assigned only when none exists.
            var featureUserDefineInfo = CurFeature.GetUserDefineInfo();
            if (string.IsNullOrEmpty(featureUserDefineInfo.Id))
            {
                featureUserDefineInfo.Id = Guid.NewGuid().ToString("N");
            }
            featureUserDefineInfo.CreatTime = timesTamp;
            featureUserDefineInfo.FeatureKind = kind;
            // Classification runs before the info is saved, because for polylines UpdatePointkind
            // itself overwrites the stored kind with "线" and saves it.
            UpdatePointkind(kind);
            CurFeature.SaveUserDefineInfo(featureUserDefineInfo);
            // Reads the icon straight from iconPath, so the icon file is expected to exist there
            // before Update is called.
            _imageIcon = ImgHelper.FromFile(iconPath); 
            // The attachment list is first emptied and the layer saved, then set to the single
            // icon path and saved again, so the layer is written twice in this order.
            CurFeature.AttachmentFiles = new string[] { };
            (CurFeature.Layer as FeatureLayer)?.Save();
            CurFeature.AttachmentFiles = new string[] { iconPath };
            (CurFeature.Layer as FeatureLayer)?.Save();
          
        }
        /// <summary>
        /// Same stamping as Update but with the current timestamp from the manager, and it only
        /// records iconPath as the attachment without saving the layer, leaving the write to the
        /// caller.
        /// </summary>
        public void Save(string kind)
        {

            var featureUserDefineInfo = CurFeature.GetUserDefineInfo();
            if (string.IsNullOrEmpty(featureUserDefineInfo.Id))
                featureUserDefineInfo.Id = Guid.NewGuid().ToString("N");
            featureUserDefineInfo.CreatTime = FeatureTemplateManager.GetTimesTamp();
            featureUserDefineInfo.FeatureKind = kind;
            UpdatePointkind(kind);
            CurFeature.SaveUserDefineInfo(featureUserDefineInfo);
            // 所存为模板后，添加图片信息
            CurFeature.AttachmentFiles = new[] { iconPath };
        }


        /// <summary>
        /// 删除
        /// </summary>
        public void Delete()
        {
            // The icon file is removed first, then the feature is detached from its parent and the
            // layer saved so the removal is persisted.
            if (File.Exists(iconPath))
            {
                File.Delete(iconPath);
            }

            // The layer is read before the feature is removed from its parent and is the one saved
            // afterwards.
            var layer = CurFeature.Layer as FeatureLayer;
            CurFeature?.Parent.Remove(CurFeature);
            //清空
            layer?.Save();
        }
        /// <summary>
        /// 指定要素类型
        /// </summary>
        /// <param name="kind"></param>
        private void UpdatePointkind(string kind)
        {
            // Point kind: an enabled particle system wins; otherwise a billboard image that
            // ImgHelper reports as dynamic gives PointDynamics, and any other image, or none,
            // gives PointStaticState.
            if (kind.Equals("点"))
            {
                var style = CurFeature.Style as PointStyle;
                if (style?.ParticleSystemSymbol != null && style.ParticleSystemSymbol.Enabled)
                {
                    FtKind = FeatureKind.PointParticleEffects;
                }
                else
                {
                    var image = (CurFeature.Style as PointStyle)?.BillboardSymbol?.Image;
                    if (image != null)
                    {
                        if (ImgHelper.IsDynamicImg(image))
                            FtKind = FeatureKind.PointDynamics;
                        else FtKind = FeatureKind.PointStaticState;
                    }
                    else
                    {
                        FtKind = FeatureKind.PointStaticState;
                    }
                }
            }
            else if (CurFeature.Geometry.Type == GeometryType.Polygon && !kind.Equals("体") && !kind.Equals("水面"))
            {
                var style = CurFeature.Style as PolygonStyle;
                // Assumes a PolygonStyle with a PolygonSymbol; any other style type makes this
                // line throw.
                bool isChangeDynamic = style.PolygonSymbol.Material is ColorMaterial;
                if (!isChangeDynamic)
                {
                    FtKind = FeatureKind.PolygonDynamics;
                }
            }
            else if (CurFeature.Geometry.Type == GeometryType.Polyline && !kind.Equals("立面") && !kind.Equals("描边线"))
            {
                var style = CurFeature.Style as PolylineStyle;
                var isColorPolyLineMaterial = style.LineSymbol.Material is LineDynamicMaterial;
                if (isColorPolyLineMaterial)
                {
                    if (style.LineSymbol.Enabled)
                        FtKind = FeatureKind.PolylineDynamics;
                }

                if (style.OverlayLineSymbol?.Material != null)
                {
                    var isPolyLineMaterial = style.OverlayLineSymbol.Material is LineDynamicMaterial;
                    if (isPolyLineMaterial)
                    {
                        if (style.OverlayLineSymbol.Enabled)
                            FtKind = FeatureKind.PolylineDynamics;
                    }
                }

                // Every polyline reaching this branch, including a kind such as "动态线", has its
                // stored kind rewritten to "线" and saved at once, so DrawFeature later draws it
                // through DrawLine.
                var featureUserDefineInfo = CurFeature.GetUserDefineInfo();
                if (featureUserDefineInfo != null)
                {
                    featureUserDefineInfo.FeatureKind = "线";
                    featureUserDefineInfo.Save();
                }
            
            }


        }
        /// <summary>
        /// 在地球上画该要素模板
        /// </summary>
        public void DrawFeature()
        {
            // A kind not listed here starts no drawing mode.
            switch (Kind)
            {
                case "体":
                    DrawStretchPolygon();
                    break;
                case "点":
                    DrawMark();
                    break;
                case "线":
                case "描边线":
                    DrawLine();
                    break;
                case "面":
                case "水面":
                    DrawPolygon();
                    break;
                case "动态线":
                    DrawDynamicLine();
                    break;
                case "标签":
                    DrawLabel();
                    break;
                case "立面":
                    DrawStretchLine();
                    break;
            }
        }
        /// <summary>
        /// 画标签,只画一个点
        /// </summary>
        private void DrawLabel()
        {
            // Each Draw method registers the matching *End callback with the globe's mouse action
            // and gives the editor the result of Style.Clone() rather than the template's own
            // Style object.
            Globe.SetAction(EnumMouseAction.DrawPoint, DrawLabelEnd, "ESC结束使用");
            Globe.PointEditor.Style = Style.Clone();
        }
        /// <summary>
        /// 画动态线
        /// </summary>
        private void DrawDynamicLine()
        {
            // Polyline and polygon modes pass the undo, double-click and ESC hint text and a true
            // flag; point and label modes pass only the ESC hint.
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawDynamicLineEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            Globe.PolylineEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画面
        /// </summary>
        private void DrawPolygon()
        {
            Globe.SetAction(EnumMouseAction.DrawPolygon, DrawPolygonEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            Globe.PolygonEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画线
        /// </summary>
        private void DrawLine()
        {
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawLineEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            Globe.PolylineEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画点
        /// </summary>
        private void DrawMark()
        {
            Globe.SetAction(EnumMouseAction.DrawPoint, DrawMarkEnd, "ESC结束使用");
            Globe.PointEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画立面（立体线）
        /// </summary>
        private void DrawStretchLine()
        {
            Globe.SetAction(EnumMouseAction.DrawPolyline, DrawStretchLineEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            Globe.PolylineEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画体（立体面）
        /// </summary>
        private void DrawStretchPolygon()
        {
            Globe.SetAction(EnumMouseAction.DrawPolygon, DrawStretchPolygonEnd, "Ctrl+Z撤销上一个点\r\n双击结束绘制\r\n按ESC退出绘制", null, true);
            Globe.PolygonEditor.Style = Style.Clone();
        }

        /// <summary>
        /// 画点结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawMarkEnd(MouseActionEventArgs obj)
        {
            // Every end callback ignores a null feature and works on a clone of what the editor
            // produced.
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        /// <summary>
        /// 画线结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawLineEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            // Lines need at least two positions; with fewer a warning is shown, the globe's
            // default cursor is restored and nothing is added.
            var pts = (obj.Feature.Geometry as PolylineGeometry).Positions;
            if (pts.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！",InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else DrawEnd(feature);
        }

        /// <summary>
        /// 画立面（立体线）结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawStretchLineEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            var pts = (obj.Feature.Geometry as PolylineGeometry).Positions;
            if (pts.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else DrawEnd(feature);
        }

        /// <summary>
        /// 添加面结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawPolygonEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            // Polygons need at least three positions, read from the outer hierarchy.
            var pts = (obj.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
            if (pts.Length < 3)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else
            {
                // A "水面" polygon is flattened to one height before it is added.
                if ("水面" == Kind)
                {
                    SetAverageAlt(feature.Geometry as PolygonGeometry);
                }
                DrawEnd(feature);
            }

        }

        /// <summary>
        /// Sets every outer position to the mean height, e.g. heights 10, 20 and 30 all become 20,
        /// then assigns a new hierarchy holding only those positions.
        /// </summary>
        private void SetAverageAlt(PolygonGeometry Polygon)
        {
            var pts = Polygon.Hierarchy.Positions;
            var avgAlt = pts.Select(o => o.Height).Average();
            for (var i = 0; i < pts.Length; i++)
            {
                pts[i].Height = avgAlt;
            }

            Polygon.Hierarchy = new PolygonHierarchy { Positions = pts };
        }

        /// <summary>
        /// 添加体结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawStretchPolygonEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            var pts = (obj.Feature.Geometry as PolygonGeometry).Hierarchy.Positions;
            if (pts.Length < 3)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于三个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else DrawEnd(feature);
        }

        /// <summary>
        /// 图片动态线
        /// </summary>
        /// <param name="obj"></param>
        private void DrawDynamicLineEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            var pts = (obj.Feature.Geometry as PolylineGeometry).Positions;
            if (pts.Length < 2)
            {
                VelviVio.Instance.MainForm.Output("请绘制大于或等于两个点！", InfoType.Warning);
                Globe.SetDefaultCur();
            }
            else DrawEnd(feature);
        }
        /// <summary>
        /// 添加标签结束
        /// </summary>
        /// <param name="obj"></param>
        private void DrawLabelEnd(MouseActionEventArgs obj)
        {
            if (obj.Feature == null) return;
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        /// <summary>
        /// 结束使用要素模板
        /// </summary>
        /// <param name="feature"></param>
        private void DrawEnd(Feature feature)
        {
            // The new feature takes the template's name and the display-distance limits of both
            // the feature and its geometry; its style comes from the editor clone set when drawing
            // started.
            feature.MinDisplayDistance = CurFeature.MinDisplayDistance;
            feature.MaxDisplayDistance = CurFeature.MaxDisplayDistance;
            feature.Geometry.MinDisplayDistance = CurFeature.Geometry.MinDisplayDistance;
            feature.Geometry.MaxDisplayDistance = CurFeature.Geometry.MaxDisplayDistance;
            feature.Name = Name;


            // The added feature gets fresh user-defined info carrying only the kind, not the
            // template's id or creation time.
            UserDefineInfo tagInfo = new UserDefineInfo();
            tagInfo.FeatureKind = Kind;
            feature.SaveUserDefineInfo(tagInfo);
            //修改图层和要素信息
           Unity. ShowAddFeatureDlg(feature,Globe, false);
           //每次添加都添加到最近，同类最近超过6个时移除多余的
            SaveRecentlyStyleList();
        }

        /// <summary>
        /// Moves this template to the front of the recent list and persists it. A template new to
        /// the list is inserted first; then, counting only entries whose Kind equals this
        /// template's Kind, entries after the sixth are removed. E.g. six "点" entries plus a new
        /// one give seven, and the seventh, the oldest, is dropped. Entries of other kinds are not
        /// counted.
        /// </summary>
        public void SaveRecentlyStyleList()
        {
            if (!FeatureTemplateManager.RecentlyStyleList.Exists(o => o.TemplateId == Id))
            {
                FeatureTemplateManager.RecentlyStyleList.Insert(0, new FeatureTemplateRecently() { Template = this, TemplateId = Id }); ;
                var kindList = FeatureTemplateManager.RecentlyStyleList.Where(o => o.Kind == Kind).ToList();
                if (kindList.Count > 6)
                {
                    var removeThread = kindList.Skip(6).Take(kindList.Count - 6);
                    foreach (var o in removeThread)
                    {
                        FeatureTemplateManager.RecentlyStyleList.Remove(o);
                    }
                }

                FeatureTemplateManager.SaveRecentlyStyleList();
            }
            else
            {
                // Already at the front: nothing changes and the list is not saved again.
                if (FeatureTemplateManager.RecentlyStyleList.FirstOrDefault()?.TemplateId == Id)
                {
                    return;
                }
                // Otherwise the existing entry is removed and a new one for this template inserted
                // at index 0, so the list keeps one entry per template id.
                var currentTemp = FeatureTemplateManager.RecentlyStyleList.Where(o => o.TemplateId == Id).FirstOrDefault();
                FeatureTemplateManager.RecentlyStyleList.Remove(currentTemp);
                FeatureTemplateManager.RecentlyStyleList.Insert(0,
                        new FeatureTemplateRecently() {Template= this,TemplateId = Id}); ;
                FeatureTemplateManager.SaveRecentlyStyleList();
            }
        }

        /// <summary>
        /// 导出为图层文件
        /// </summary>
        /// <param name="filePath"></param>
        public bool Export(string filePath)
        {
            // Any file at filePath is deleted first, and a new layer there receives a clone of the
            // template feature; the return value is the layer's Save result, and the using block
            // disposes the layer afterwards.
            Feature feature = CurFeature.Clone();
            if (File.Exists(filePath))
                File.Delete(filePath);
            bool rt = false;
            using (var temlayer = new FeatureLayer(filePath))
            {
                temlayer.Root.Add(feature);
                rt= temlayer.Save();
                
            }

            return rt;
        }

        /// <summary>
        /// 模板文件导出失败，提示并记录日志
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ZipHelper_ZipException(object sender, ExceptionArgs e)
        {
            // Handler for a zip failure event: shows a message box over the main form and logs the
            // exception.
            XtraMessageBox.Show(VelviVio.Instance.MainForm as Form, "导出失败！请检查模板内容。如有问题，请联系客服。", "提示", MessageBoxButtons.OK);
            VelviVio.Instance.LogManager.Logger.Error(e.Exception);
        }

        /// <summary>
        /// Handler for the end of a zip: deletes the folder beside the archive that has the
        /// archive's name, e.g. "out/pack.zip" gives "out/pack", recursively; any error is logged
        /// and not rethrown.
        /// </summary>
        private void ZipHelper_ZipFinish(object sender, ZipFinishArgs e)
        {
            try
            {
                // 压缩完成，删除文件夹
                string originDir = Path.Combine(Path.GetDirectoryName(e.ToPath), Path.GetFileNameWithoutExtension(e.ToPath));

                if (Directory.Exists(originDir))
                {
                    Directory.Delete(originDir, true);
                }
            }
            catch (Exception ex)
            {
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }

        }


    }
}
