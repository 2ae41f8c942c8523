/*
 * Supplies the style-editing behaviour for plain, unextruded 3D polygon features on behalf of a
 * PolygonManager. IsMatchingType accepts a feature only when its geometry is a Polygon3D with no
 * extrusion, and ChangeAttr clears extrusion so that a converted feature passes that same test.
 * ChangeGeometryType turns a water surface into a polygon and replaces any other geometry with a
 * newly constructed polygon. The texture file named by a GSOSimplePolygonStyle3D is treated as an
 * attachment: it is added to the file list, its path is rebased onto a directory, or it is copied
 * into a save folder under a fresh name. The quick-settings panel is built once and then refreshed
 * from the feature's style on later requests.
 */
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.Class.AdvanceStyle
{
    /// <summary>
    /// 通用的面类型
    /// </summary>
    public class CommonPolygonStyleCtrls : BaseGeometryCtrls
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="polygonManager">面管理器</param>
        public CommonPolygonStyleCtrls(PolygonManager polygonManager)
        {
            // The manager is passed on to every page and quick panel this class creates.
            this.Manager = polygonManager;
        }

        /// <summary>
        /// 模板风格类型
        /// </summary>
        public override TemplateType TemplateStyleType
        {
            get { return TemplateType.Polygon; }
        }

        /// <summary>
        /// 类型名称
        /// </summary>
        public override string GeometryTypeName
        {
            get { return "面"; }
        }

        /// <summary>
        /// 几何类型
        /// </summary>
        public override EnumGeometryType GeometryType => EnumGeometryType.Polygon3D;

        /// <summary>
        /// 改变几何类型
        /// </summary>
        /// <param name="feature">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
        {
            // Starts as a newly constructed polygon; only the water case replaces it with one
            // built from the existing geometry, so every other source type ends up with this fresh
            // polygon.
            GSOGeoPolygon3D polyline = new GSOGeoPolygon3D();
            switch (feature.Geometry.Type)
            {
                case EnumGeometryType.Water://水面
                    {
                        // The water geometry is handed to the polygon constructor, and the
                        // feature's label is copied onto the new geometry because the feature's
                        // geometry is about to be replaced.
                        polyline = new GSOGeoPolygon3D(feature.Geometry as GSOGeoWater);
                        polyline.Label = feature.Label;
                        break;
                    }
                default://其他形式则为最新
                    break;
            }
            // Assigned on every path, so after this call the feature's geometry is always a
            // GSOGeoPolygon3D.
            feature.Geometry = polyline;
        }

        /// <summary>
        /// 改变属性信息
        /// </summary>
        /// <param name="item">要素</param>
        /// <param name="featureTemplate">要素模板</param>
        public override void ChangeAttr(GSOFeature item, FeatureTemplate featureTemplate)
        {
            // Removing the extrusion makes the feature satisfy IsMatchingType below, which rejects
            // any polygon that still has an ExtrudeStyle.
            if (item.Geometry.ExtrudeStyle != null)
            {
                item.Geometry.ExtrudeStyle = null;
            }
        }

        /// <summary>
        /// 获取附件文件信息
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>文件信息集合</returns>
        public override List<FileInfo> GetAttachmentFileInfos(GSOFeature feature)
        {
            List<FileInfo> result = new List<FileInfo>();
            // A null feature yields an empty list instead of an exception; otherwise the base list
            // is taken and extended.
            if (feature == null) return result;
            result = base.GetAttachmentFileInfos(feature);
            // Only a simple polygon style can add a texture here; any other style type adds
            // nothing beyond the base list.
            GSOSimplePolygonStyle3D style = feature.Geometry.Style as GSOSimplePolygonStyle3D;
            if (style != null)
            {
                // The null-conditional covers a style without TextureParam, and an empty path is
                // treated the same as no texture.
                if (!string.IsNullOrEmpty(style.TextureParam?.TexturePath))
                {
                    result.Add(new FileInfo(style.TextureParam.TexturePath));
                }
            }
            return result;
        }

        /// <summary>
        /// 获取类型对应得样式页面集合
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>样式页面集合</returns>
        public override List<DevExpress.XtraBars.Navigation.TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature)
        {
            // Three pages in tab order: style, label and extrusion. New control instances are
            // created on every call, each bound to the same manager.
            List<DevExpress.XtraBars.Navigation.TabNavigationPage> tabNavigationPages = new List<DevExpress.XtraBars.Navigation.TabNavigationPage> {
                CreatePage(new CtrlPolygonAdvancedStylePage(this.Manager), "样式"),
                 CreatePage(new Feature.UserControl.CtrlLabelStyle(false,this.Manager), "标签"),
                  CreatePage(new CtrlPolygonStretchStylePage(this.Manager), "拉伸")
            };
            return tabNavigationPages;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        /// <param name="feature">要素</param>
        public override void Initial(GSOFeature feature)
        {
        }

        /// <summary>
        /// 更新路径
        /// </summary>
        /// <param name="arg1">目录路径</param>
        /// <param name="feature">要素</param>
        public override void UpdateFileInfo(string arg1, GSOFeature feature)
        {
            // The base class runs first; this override then rebases only the texture path.
            base.UpdateFileInfo(arg1, feature);
            GSOSimplePolygonStyle3D style = feature.Geometry.Style as GSOSimplePolygonStyle3D;
            if (style != null)
            {
                if (!string.IsNullOrEmpty(style.TextureParam?.TexturePath))
                {
                    // Keeps the file name and swaps the directory: a texture at old/grass.png with
                    // arg1 set to pkg becomes pkg/grass.png. The file itself is not moved.
                    style.TextureParam.TexturePath = Path.Combine(arg1, Path.GetFileName(style.TextureParam.TexturePath));
                    // The edited style is assigned back to the geometry after its path has
                    // changed.
                    feature.Geometry.Style = style;
                }
            }
        }

        /// <summary>
        /// 是否属于这个类型
        /// </summary>
        /// <param name="feature">要素</param>
        /// <returns>属于这个类型返回真，否返回假</returns>
        public override bool IsMatchingType(GSOFeature feature)
        {
            // Both conditions must hold, so a Water geometry or an extruded Polygon3D returns
            // false, even though ChangeGeometryType accepts water as input.
            if (feature.Geometry.Type == GeometryType)
            {
                if (feature.Geometry.ExtrudeStyle == null)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 保存要素附件文件路径
        /// </summary>
        /// <param name="dirPath">保存路径</param>
        /// <param name="feature">要素</param>
        public override void SaveFeatureAttachmentFile(string dirPath, GSOFeature feature)
        {
            if (feature == null) return;
            base.SaveFeatureAttachmentFile(dirPath, feature);
            // Textures of every feature saved into the same dirPath share this PolygonTexture
            // subfolder.
            string polygonTexturePath = Path.Combine(dirPath, "PolygonTexture");
            GSOSimplePolygonStyle3D style = feature.Geometry.Style as GSOSimplePolygonStyle3D;
            if (style != null)
            {
                if (!string.IsNullOrEmpty(style.TextureParam?.TexturePath))
                {
                    // The subfolder is created only when there is a texture to copy.
                    if (!Directory.Exists(polygonTexturePath)) Directory.CreateDirectory(polygonTexturePath);
                    // The copy gets a GUID file name with the original extension, e.g. grass.jpg
                    // becomes PolygonTexture/<guid>.jpg, so textures with the same name from
                    // different features cannot collide.
                    string newPolygonTexturePath = Path.Combine(polygonTexturePath, System.Guid.NewGuid().ToString() + Path.GetExtension(style.TextureParam.TexturePath));
                    // If the source file is missing, File.Copy throws and the style keeps its old
                    // path; on success the style is pointed at the copy, so the saved feature no
                    // longer refers to the source file.
                    File.Copy(style.TextureParam.TexturePath, newPolygonTexturePath, true);
                    style.TextureParam.TexturePath = newPolygonTexturePath;
                }
            }
        }

        /// <summary>
        /// 生成快速设置面板
        /// </summary>
        /// <param name="feature">要素</param>
        public override Control CreateQuickPnl(GSOFeature feature)
        {
            // The panel is created lazily and kept in QuickSetPnl; the first call only builds and
            // returns it without calling RefreshCtrlValue, while later calls reuse it and refresh
            // it from the feature's current style.
            if (QuickSetPnl == null)
            {
                QuickSetPnl = new DalnoLin.Feature.UserControl.AdvancedStyle.PolygonQuickSettingStylePnl(this.Manager);
                QuickSetPnl.Dock = DockStyle.Fill;
            }
            else
            {
                this.UpdateQuickPnl(feature.Geometry.Style);
            }
            return QuickSetPnl;
        }

        /// <summary>
        /// 更新快速设置面板
        /// </summary>
        /// <param name="style">样式模型</param>
        public override void UpdateQuickPnl(GSOStyle style)
        {
            // The as-cast makes this a no-op when no panel exists yet or QuickSetPnl holds a
            // different control type.
            var pnl = QuickSetPnl as DalnoLin.Feature.UserControl.AdvancedStyle.PolygonQuickSettingStylePnl;
            pnl?.RefreshCtrlValue(style);
        }
    }
}
