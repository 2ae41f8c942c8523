/*
 * Wraps a template feature and its JSON-held description, exposing the template's name, style,
 * label and icon, and uses them to draw new features on the globe. DrawFeature picks a mouse
 * drawing action by the description's Kind. When the user finishes, the matching end handler
 * clones the drawn feature, and DrawEnd copies the template's name, altitude mode, style and label
 * onto the clone before it opens the add-feature dialog. Update and Delete write back to the
 * dataset and resource folder given to the first constructor. SaveRecentlyStyleList keeps the
 * shared recent list ordered newest first, and Export zips a one-feature dataset together with the
 * resource folder.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using GarneVex.CommonTools;
using DalnoLin.Controls;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis.Description;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;

namespace DalnoLin.Feature.Class.TemplateStyle
{
    /// <summary>
    /// Instances made with the single-argument constructor have no dataset and no resource
    /// directory, so for them Update and Delete do nothing, TemplateResourceDir is null and
    /// ImageIcon falls back to the default icon.
    /// </summary>
    public class FeatureTemplate
    {
        public string Index { set; get; } = "B";

        /// <summary>
        /// Pairs the feature with its FeatureTemplateDescription; Id, Kind, TemplateType and
        /// CreateTime all read through it, and Update and DescPacking call its Packing before the
        /// feature is saved or used.
        /// </summary>
        private FeatureJsonInfo<FeatureTemplateDescription> _featureJsonInfo;

        private GSOFeatureDataset _lgdDataset;
        private string _resourceDir;
        /// <summary>
        /// Filled lazily by the ImageIcon getter or directly by its setter, and kept for the life
        /// of the object.
        /// </summary>
        private Image _imageIcon;
        private Core.SceneControl Globe
        {
            // Looked up from the main form on every access rather than stored, so handlers are
            // added to and removed from whatever globe control the main form holds at that moment.
            get { return GarneVex.Instance.MainForm.GlobeControl; }

        }
        public FeatureTemplate(GSOFeature feature, string resourceDir, GSOFeatureDataset lgdDataset)
        {
            _featureJsonInfo = new FeatureJsonInfo<FeatureTemplateDescription>(feature);
            _lgdDataset = lgdDataset;
            _resourceDir = resourceDir;
        }

        //运行时模板
        public FeatureTemplate(GSOFeature feature)
        {
            _featureJsonInfo = new FeatureJsonInfo<FeatureTemplateDescription>(feature);

        }

        /// <summary>
        /// 模板Id
        /// </summary>
        public string Id
        {
            get
            {
                return TemplateDescription.Id;
            }
        }
        public long CreateTime { get { return TemplateDescription.CreateTime; } }

        public TemplateType TemplateType
        {
            get { return TemplateDescription.TemplateType; }
        }

        /// <summary>
        /// 模板资源目录
        /// </summary>
        public string TemplateResourceDir
        {
            get
            {
                // Appends the template Id to the base directory, e.g. base "res" and Id "abc" give
                // "res\abc" on Windows; null without a base directory, which makes the
                // Directory.Exists checks in Delete and DeleteResource return false.
                return _resourceDir == null ? null : Path.Combine(_resourceDir, TemplateDescription.Id);
            }
        }

        /// <summary>
        /// 矢量要素
        /// </summary>
        public GSOFeature Feature
        {
            get { return _featureJsonInfo.Feature; }
            // Setting a feature replaces the whole wrapper, so the description afterwards comes
            // from the new feature's wrapper, not from the old one.
            set { _featureJsonInfo = new FeatureJsonInfo<FeatureTemplateDescription>(value); }
        }

        /// <summary>
        /// 模板的Icon
        /// </summary>
        public string IconFileName
        {
            get
            {
                // With a null description this returns just ".png", because a null Id concatenates
                // as an empty string.
                return TemplateDescription?.Id + ".png";
            }
        }
        public FeatureTemplateDescription TemplateDescription
        {
            set { _featureJsonInfo.DescriptionParams = value; }
            get { return _featureJsonInfo.DescriptionParams; }
        }

        /// <summary>
        /// 要素类型
        /// </summary>
        public string Kind
        {
            get
            {
                return TemplateDescription?.Kind;
            }
        }

        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return Feature.Name; }
            set { Feature.Name = value; }
        }



        /// <summary>
        /// 面、立面、体
        /// </summary>
        public GSOExtrudeStyle ExtrudeStyle
        {
            // The getter yields null when the feature has no geometry, but the setter requires a
            // geometry to exist.
            get { return Feature.Geometry?.ExtrudeStyle; }
            set { Feature.Geometry.ExtrudeStyle = value; }
        }

        /// <summary>
        /// 样式
        /// </summary>
        public GSOStyle Style
        {
            get { return Feature.Geometry?.Style; }
            set { Feature.Geometry.Style = value; }
        }

        /// <summary>
        /// 海拔类型
        /// </summary>
        public EnumAltitudeMode AltitudeMode
        {
            get
            {
                return Feature.Geometry.AltitudeMode;
            }
            set
            {
                Feature.Geometry.AltitudeMode = value;
            }
        }


        /// <summary>
        /// 标签样式
        /// </summary>
        public GSOLabelStyle LabelStyle
        {
            get
            {
                // Reading gives null without a label, and the setter below drops the value
                // silently in that case.
                return Feature.Label?.Style;
            }
            set
            {
                if (Feature.Label != null)
                    Feature.Label.Style = value;
            }
        }


        public bool LabelVisible
        {
            get
            {
                if (Feature.Label != null)
                    return Feature.Label.Visible;
                return false;
            }
        }


        /// <summary>
        /// 图标
        /// </summary>
        public Image ImageIcon
        {
            get
            {
                // The resource directory is searched for "<Id>.png" only while nothing is cached.
                // A missing file leaves the cache null, so the Kind's default icon is returned
                // without being cached, and the disk is checked again on the next access.
                if (_imageIcon == null)
                {
                    if (!string.IsNullOrEmpty(TemplateResourceDir))
                    {
                        var fileName = Path.Combine(TemplateResourceDir, IconFileName);
                        if (File.Exists(fileName))
                            _imageIcon = ImgHelper.FromFile(fileName);
                        else
                            _imageIcon = null;
                    }
                }
                return _imageIcon ?? FeatureTemplateManager.GetDefaultIcon(Kind);
            }
            set
            {
                _imageIcon = value;
            }
        }

        /// <summary>
        /// 模板资源包文件列表
        /// </summary>
        public List<FileInfo> Files { set; get; }

        /// <summary>
        /// 更新模板
        /// </summary>
        public void Update()
        {
            // Only templates built with a dataset are saved. The description is packed into the
            // feature first so the saved record carries it, and the feature is added only when no
            // feature with its ID is found, so repeated updates do not add it twice.
            if (_lgdDataset != null)
            {
                _featureJsonInfo.Packing("");

                var findFeature = _lgdDataset.GetFeatureByID(Feature.ID);
                if (findFeature == null)
                {
                    _lgdDataset.AddFeature(Feature);
                }
                _lgdDataset.Save();
            }
        }

        public void DescPacking()
        {
            _featureJsonInfo.Packing("");
        }

        /// <summary>
        /// 删除模板
        /// </summary>
        public void Delete()
        {
            // The feature is removed and the dataset saved before the resource folder is deleted
            // recursively.
            if (_lgdDataset != null)
            {
                //先删除矢量
                Feature.Delete();
                _lgdDataset.Save();
                //删除资源
                if (Directory.Exists(TemplateResourceDir))
                {
                    Directory.Delete(TemplateResourceDir, true);
                }
            }
        }
        /// <summary>
        /// 删除模板资源
        /// </summary>
        public void DeleteResource()
        {
            if (Directory.Exists(TemplateResourceDir))
            {
                Directory.Delete(TemplateResourceDir, true);
            }
        }
        public void DrawFeature()
        {
            // Kind holds Chinese names for point, line, polygon, dynamic line, label, wall face
            // and solid; any other value, null included, starts no drawing.
            switch (Kind)
            {
                case "点":
                    DrawMark();
                    break;
                case "线":
                    DrawLine();
                    break;
                case "面":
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
                case "体":
                    DrawStretchPolygon();
                    break;
            }
        }
        private void DrawLabel()
        {
            // Point picking with no second callback, and no DrawAddFeatureEvent handler is
            // subscribed.
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, DrawLabelEnd, null, "ESC结束使用");
        }


        private void DrawDynamicLine()
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, DrawDynamicLineEnd, null, "ESC结束使用");
        }
        private void DrawPolygon()
        {
            // Polygon drawing uses the second draw-event handler, which only copies an extrude
            // style the template already has; OverDrawStretch is passed as the second callback and
            // removes both handlers.
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, DrawPolygonEnd, OverDrawStretch, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent2;
        }
        /// <summary>
        /// Used for wall-face and solid drawing. For Block3D or Wallface geometry it first gives
        /// the template an empty extrude style if it has none, then forces RelativeToGround and
        /// assigns the template's ExtrudeStyle to the new feature; other geometry types are left
        /// unchanged.
        /// </summary>
        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            if (e?.Feature.Geometry?.Type == EnumGeometryType.Block3D || e?.Feature.Geometry?.Type == EnumGeometryType.Wallface)
            {
                if (ExtrudeStyle == null)
                {
                    ExtrudeStyle = new GSOExtrudeStyle();
                }
                e.Feature.Geometry.AltitudeMode = EnumAltitudeMode.RelativeToGround;
                e.Feature.Geometry.ExtrudeStyle = ExtrudeStyle;
            }
        }
        /// <summary>
        /// Unlike the first handler, it changes nothing when the template has no extrude style, and
        /// it copies the template's altitude mode instead of forcing RelativeToGround.
        /// </summary>
        private void Globe_DrawAddFeatureEvent2(object sender, DrawAddFeatureEventArgs e)
        {
            //立面、体才会修改拉伸
            if (e?.Feature.Geometry?.Type == EnumGeometryType.Block3D || e?.Feature.Geometry?.Type == EnumGeometryType.Wallface)
            {
                if (ExtrudeStyle != null)
                {
                    e.Feature.Geometry.ExtrudeStyle = ExtrudeStyle;
                    e.Feature.Geometry.AltitudeMode = AltitudeMode;
                }
            }
        }
        private void DrawLine()
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, DrawLineEnd, OverDrawStretch, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent2;
        }
        private void DrawMark()
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPoint, DrawMarkEnd, null, "ESC结束使用");
        }

        private void DrawStretchLine()
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, DrawStretchLineEnd, OverDrawStretch, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;
        }

        private void OverDrawStretch()
        {
            // Removing a handler that was never added is a no-op for C# events, so both can be
            // removed whichever one the drawing subscribed.
            Globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent;
            Globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent2;
        }


        private void DrawStretchPolygon()
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, DrawStretchPolygonEnd, OverDrawStretch, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;
        }
        private void DrawMarkEnd(MouseActionEventArgs obj)
        {
            // If the template geometry is a dynamic marker, only the picked position is taken from
            // the clone, and a fresh dynamic marker named after the template is started with Play.
            // Otherwise the cloned marker gets the template name as both name and text. The casts
            // require point drawing to yield a GSOGeoMarker.
            var feature = obj.Feature.Clone();
            //动态标记，替换成GSOGeoDynamicMarker
            if (Feature.Geometry is GSOGeoDynamicMarker)
            {
                GSOGeoDynamicMarker newMarker = new GSOGeoDynamicMarker();
                newMarker.Position = ((feature.Geometry as GSOGeoMarker) as GSOGeoPoint3D).Position;
                newMarker.Name = Name;
                newMarker.Text = Name;
                newMarker.Play();
                GSOFeature newFeature = new GSOFeature();
                newFeature.Geometry = newMarker;
                DrawEnd(newFeature);
            }
            else
            {
                (feature.Geometry as GSOGeoMarker).Name = Name;
                (feature.Geometry as GSOGeoMarker).Text = Name;
                DrawEnd(feature);
            }
        }
        /// <summary>
        /// Each end handler clones the drawn feature first, so DrawEnd edits a copy rather than the
        /// feature held by the mouse action.
        /// </summary>
        private void DrawLineEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        private void DrawStretchLineEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        private void DrawPolygonEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        private void DrawStretchPolygonEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        private void DrawDynamicLineEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }
        private void DrawLabelEnd(MouseActionEventArgs obj)
        {
            var feature = obj.Feature.Clone();
            DrawEnd(feature);
        }

        /// <summary>
        /// 绘制某个类型矢量结束
        /// </summary>
        /// <param name="feature"></param>
        private void DrawEnd(GSOFeature feature)
        {
            // A null clone stops here before anything is changed.
            if (feature == null) return;
            feature.Name = Name;
            feature.Geometry.AltitudeMode = AltitudeMode;
            feature.Geometry.Style = Style;
            // A new label is built instead of cloning the template's, taking the template's label
            // style and visibility, and its text is set to the template name.
            var label = new GSOLabel();
            label.Style = LabelStyle;
            label.Text = Name;
            // The background image is copied only when the template's label has a non-empty one.
            if (!string.IsNullOrEmpty(Feature?.Label?.BKImage))
                label.BKImage = Feature?.Label?.BKImage;
            label.Visible = LabelVisible;
            feature.Label = label;
            //打开界面编辑
            FeatureUserDefine define = new FeatureUserDefine(feature);
            define.SetValue("Template", new TemplateInfo()
            {
                FeatureKind = this.Kind
            });
            Unity.ShowAddFeatureDlg(feature, Globe, true, this);
        }
        /// <summary>
        /// 保存到最近使用，最多7个
        /// </summary>
        public void SaveRecentlyStyleList()
        {
            // A new Id is inserted at the front, and then only the first six entries of the same
            // Kind, newest first, are kept. For example, with seven line entries after insertion,
            // Skip(6) selects the oldest one and it is removed.
            if (FeatureTemplateManager.RecentlyStyleList.Exists(o => o.TemplateId == Id) == false)
            {
                FeatureTemplateManager.RecentlyStyleList.Insert(0, new FeatureTemplateRecently() { Template = this, TemplateId = Id });
                var similarKindList = FeatureTemplateManager.RecentlyStyleList.Where(o => o.Kind == this.Kind).ToList();
                //保留6个，因为系统模板不会保存
                if (similarKindList.Count > 6)
                {
                    // Take(Count - 6) after Skip(6) covers every remaining entry. The loop walks
                    // the separate similarKindList copy, so removing from RecentlyStyleList inside
                    // it is allowed.
                    var removeList = similarKindList.Skip(6).Take(similarKindList.Count - 6);
                    foreach (var rem in removeList)
                    {
                        FeatureTemplateManager.RecentlyStyleList.Remove(rem);
                    }
                }
                FeatureTemplateManager.SaveRecentlyStyleList();
            }
            else
            {
                //调整顺序，插入最前
                if (FeatureTemplateManager.RecentlyStyleList.FirstOrDefault()?.TemplateId == Id) //如果在第一个直接返回
                {
                    return;
                }
                // An Id already in the list is moved to the front as a fresh entry. The same-Kind
                // limit is not checked again because the count does not change.
                var find = FeatureTemplateManager.RecentlyStyleList.Where(o => o.TemplateId == Id).FirstOrDefault();//找到当前模板
                FeatureTemplateManager.RecentlyStyleList.Remove(find);
                FeatureTemplateManager.RecentlyStyleList.Insert(0, new FeatureTemplateRecently() { Template = this, TemplateId = Id });
                FeatureTemplateManager.SaveRecentlyStyleList();
            }
        }
        /// <summary>
        /// 导出模板
        /// </summary>
        /// <param name="filePath"></param>
        public async void Export(string filePath)
        {
            //1导出矢量数据集
            var dir = Path.Combine(Path.GetDirectoryName(filePath), Path.GetFileNameWithoutExtension(filePath));
            //创建目录，不存在
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The dataset goes into a folder next to filePath that is named after filePath without
            // its extension, e.g. "out\a.tuz" with Name "Road" gives "out\a\Road.lgd".
            var lgdPath = Path.Combine(dir, Name + ".lgd");
            // A clone is exported, so the template's own feature is not added to the temporary
            // dataset.
            var ff = Feature.Clone();
            using (var dataManager = new GSODataManager())
            {
                var lgd = dataManager.AddFileDataset(lgdPath) as GSOFeatureDataset;
                lgd.AddFeature(ff);
                // The style manager for this Kind, if there is one, receives the export path
                // "<dir>\<Id>" and the clone before SaveAs writes the dataset.
                var manager = FeatureTemplateManager.GetStyleManagerByKind(ff, this.Kind);
                manager?.UpdateFileInfo(Path.Combine(dir, TemplateDescription.Id), ff);
                lgd.SaveAs(lgdPath);
            }
            //2复制资源和矢量数据
            List<_FileInfo> _fileInfos = new List<_FileInfo>();

            // The archive gets two directory entries: the temporary folder, and the template
            // resource folder with its WritePath set to the template Id.
            _FileInfo dirinfo = new _FileInfo(null);
            dirinfo.FileType = FileType.Dir;//目录
            dirinfo.FullPath = dir;
            dirinfo.IsHoldDirectory = false;
            _fileInfos.Add(dirinfo);

            _FileInfo dirinfoTp = new _FileInfo(null);
            dirinfoTp.FileType = FileType.Dir;//目录
            dirinfoTp.FullPath = TemplateResourceDir;
            dirinfoTp.IsHoldDirectory = false;
            dirinfoTp.WritePath = TemplateDescription.Id;
            _fileInfos.Add(dirinfoTp);
            //3打包成.tuz
            ZipHelper zipHelper = new ZipHelper();
            // The handlers are attached before ZipFile starts. On finish the temporary folder is
            // deleted, and on failure a message is shown and the exception is logged.
            zipHelper.ZipFinish += ZipHelper_ZipFinish;
            zipHelper.ZipException += ZipHelper_ZipException;
            // Export is async void, so callers cannot await it, and the outcome is reported only
            // through these handlers.
            await zipHelper.ZipFile(_fileInfos, filePath, "");
        }

        private void ZipHelper_ZipException(object sender, ExceptionArgs e)
        {
            XtraMessageBox.Show(GarneVex.Instance.MainForm as Form, "导出失败！请检查模板内容。如有问题，请联系客服。", "提示",
                MessageBoxButtons.OK);
            GarneVex.Instance.LogManager.Logger.Error(e.Exception);
        }

        private void ZipHelper_ZipFinish(object sender, ZipFinishArgs e)
        {
            try
            {
                //删除临时的文件
                var dir = Path.Combine(Path.GetDirectoryName(e.ToPath), Path.GetFileNameWithoutExtension(e.ToPath));
                if (Directory.Exists(dir))
                {
                    Directory.Delete(dir, true);
                }
            }
            catch (Exception exception)
            {
                GarneVex.Instance.LogManager.Logger.Error(exception);
            }
        }
        /// <summary>
        /// 复制模板资源
        /// </summary>
        /// <param name="pathDir"></param>
        public void CopyResource(string pathDir)
        {
            // Any existing icon in the target is deleted, the resource folder is copied into
            // pathDir, and then the current ImageIcon is saved as "<Id>.png". A cached or default
            // icon therefore replaces whatever icon the copy brought.
            var fileName = Path.Combine(pathDir, IconFileName);
            if (File.Exists(fileName))
            {
                File.Delete(fileName);
            }
            //拷贝原文件
            FileHelper.CopyFolder(TemplateResourceDir, pathDir);
            //覆盖icon
            ImageIcon.Save(fileName);
        }

    }
    public class FeatureTemplateDescription
    {
        public FeatureTemplateDescription()
        {
            // A new description gets a 32-character hex Id, which is the GUID's default
            // 36-character form without its four hyphens.
            Id = Guid.NewGuid().ToString().Replace("-", "");
        }

        public string Id { get; set; }

        //模板类型
        public TemplateType TemplateType { get; set; }

        /// <summary>
        /// 数据集类型
        /// </summary>
        public string Kind { set; get; }

        public long CreateTime { set; get; }
    }
}
