/*
 * Controller for the "立面" kind: features whose geometry is Polygon_With_Exturde and that carry an
 * extrude style, with IsMatchingType checking both. Applying a template also makes sure such a
 * geometry ends up with an extrude style. Attachments are the base label background plus the
 * textures of the extrude style's tail and body. Saving copies only the body texture, into
 * "PolygonTexture", while UpdateFileInfo re-points both. It offers a stretch page and a label
 * page, and reuses one StretchPolylineQuickSettingStylePnl built from the first feature passed in.
 */
using DevExpress.XtraBars.Navigation;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControl;
using DalnoLin.Feature.UserControl.AdvancedStyle;
using DalnoLin.Feature.UserControls;

namespace DalnoLin.Feature.Class.AdvanceStyle;

/// <summary>
/// 拉伸面类型
/// </summary>
public class CommonStrechPolylineStyleCtrls : BaseGeometryCtrls
{
    public CommonStrechPolylineStyleCtrls(PolylineManager polygonManager)
    {
        Manager = polygonManager;
    }
    /// <summary>
    /// 模板样式类型
    /// </summary>
    public override TemplateType TemplateStyleType => TemplateType.PolyLine;
    /// <summary>
    /// 几何类型名称
    /// </summary>
    public override string GeometryTypeName => "立面";
    /// <summary>
    /// 几何类型值
    /// </summary>
    public override EnumGeometryType GeometryType => EnumGeometryType.Polygon_With_Exturde;

    /// <summary>
    /// 几何类型转换
    /// </summary>
    /// <param name="feature"></param>
    public override void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
    {
        ChangeGeometryTypeToThis(feature, featureTemplate);

        // For a Polygon_With_Exturde geometry, an empty GSOExtrudeStyle fills a missing one and
        // the template's replaces it when present. So a template without an extrude style still
        // leaves the feature matched by IsMatchingType.
        if (feature.Geometry.Type == GeometryType)
        {
            if (feature.Geometry.ExtrudeStyle == null)
            {
                feature.Geometry.ExtrudeStyle = new GSOExtrudeStyle();
            }
            if (featureTemplate.ExtrudeStyle != null)
            {
                feature.Geometry.ExtrudeStyle = featureTemplate.ExtrudeStyle;
            }
        }
    }
    /// <summary>
    /// 获取几何类型高级样式设置页面
    /// </summary>
    /// <returns></returns>
    public override List<TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature)
    {
        // Pages are shown in list order, stretch settings first.
        List<TabNavigationPage> pages = new List<TabNavigationPage>
        {
            CreatePage(new CtrlStretchPolylineStylePage(Manager), "拉伸"),
            CreatePage(new CtrlLabelStyle(false,Manager), "标签"),
        };
        return pages;
    }
    /// <summary>
    /// 初始化参数
    /// </summary>
    /// <param name="feature"></param>
    public override void Initial(GSOFeature feature)
    {

    }

    /// <summary>
    /// 刷新文件引用信息
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="feature"></param>
    public override void UpdateFileInfo(string arg1, GSOFeature feature)
    {
        base.UpdateFileInfo(arg1, feature);

        GSOExtrudeStyle extrude = feature.Geometry.ExtrudeStyle;
        if (extrude != null)
        {
            // The as-cast yields null for other style types, and the null-conditional chain then
            // skips that part.
            GSOSimplePolygonStyle3D tail = extrude.TailStyle as GSOSimplePolygonStyle3D;
            if (!string.IsNullOrEmpty(tail?.TextureParam?.TexturePath))
            {
                // For example a tail texture "tex/brick.jpg" with arg1 "pkg" becomes
                // "pkg/brick.jpg", and the tail style is assigned back to the extrude style.
                tail.TextureParam.TexturePath = Path.Combine(arg1, Path.GetFileName(tail.TextureParam.TexturePath));
                extrude.TailStyle = tail;
            }

            GSOSimplePolygonStyle3D body = extrude.BodyStyle as GSOSimplePolygonStyle3D;
            if (!string.IsNullOrEmpty(body?.TextureParam?.TexturePath))
            {
                body.TextureParam.TexturePath = Path.Combine(arg1, Path.GetFileName(body.TextureParam.TexturePath));
                extrude.BodyStyle = body;
            }
        }
    }

    /// <summary>
    /// 获取特征包含的附件信息
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public override List<FileInfo> GetAttachmentFileInfos(GSOFeature feature)
    {
        List<FileInfo> fileInfos = new List<FileInfo>();
        if (feature == null)
        {
            return fileInfos;
        }

        // The base list replaces the empty one; a null feature has already returned an empty list.
        fileInfos = base.GetAttachmentFileInfos(feature);

        GSOExtrudeStyle extrude = feature.Geometry.ExtrudeStyle;
        if (extrude != null)
        {
            GSOSimplePolygonStyle3D tail = extrude.TailStyle as GSOSimplePolygonStyle3D;
            if (!string.IsNullOrEmpty(tail?.TextureParam?.TexturePath))
            {
                // Texture paths are listed without checking that the files exist, unlike the label
                // background.
                fileInfos.Add(new FileInfo(tail.TextureParam?.TexturePath));
            }

            GSOSimplePolygonStyle3D body = extrude.BodyStyle as GSOSimplePolygonStyle3D;
            if (!string.IsNullOrEmpty(body?.TextureParam?.TexturePath))
            {
                fileInfos.Add(new FileInfo(body.TextureParam.TexturePath));
            }
        }
        return fileInfos;

    }

    /// <summary>
    /// 保存特征附件到指定目录
    /// </summary>
    /// <param name="dirPath"></param>
    /// <param name="feature"></param>
    public override void SaveFeatureAttachmentFile(string dirPath, GSOFeature feature)
    {
        if (feature == null)
        {
            return;
        }
        base.SaveFeatureAttachmentFile(dirPath, feature);
        // The folder is created only when a body texture is actually copied.
        string dir = Path.Combine(dirPath, "PolygonTexture");

        GSOExtrudeStyle extrude = feature.Geometry.ExtrudeStyle;

        if (extrude != null)
            {
                // Only the body texture is copied here; the tail texture keeps its existing path.
                GSOSimplePolygonStyle3D body = extrude.BodyStyle as GSOSimplePolygonStyle3D;
                if (!string.IsNullOrEmpty(body?.TextureParam?.TexturePath))
                {
                    if (!Directory.Exists(dir))
                    {
                        Directory.CreateDirectory(dir);
                    }
                    // E.g. "brick.jpg" becomes "<dirPath>/PolygonTexture/<guid>.jpg", overwriting
                    // any file with that name, and the body style is written back with the new
                    // path.
                    string tgt = Path.Combine(dir, Guid.NewGuid().ToString() + Path.GetExtension(body.TextureParam.TexturePath));

                    File.Copy(body.TextureParam.TexturePath, tgt, true);
                    body.TextureParam.TexturePath = tgt;
                    extrude.BodyStyle = body;
                }
            }
    }

    /// <summary>
    /// 是否匹配满足特定要素类型
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public override bool IsMatchingType(GSOFeature feature)
    {
        // A Polygon_With_Exturde geometry without an extrude style is not claimed here, so
        // GetFeatureGeometryTypeName moves on to the next controller.
        if (feature.Geometry.Type == GeometryType)
        {
            if (feature.Geometry.ExtrudeStyle != null)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// 创建快速设置面板
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public override Control CreateQuickPnl(GSOFeature feature)
    {
        // The panel is constructed from the first feature passed in. Later calls only refresh it
        // with that call's geometry style, not with its extrude style.
        if (QuickSetPnl == null)
        {
            QuickSetPnl = new StretchPolylineQuickSettingStylePnl(feature)
            {
                Dock = DockStyle.Fill
            };
        }
        else
        {
            UpdateQuickPnl(feature.Geometry.Style);
        }
        return QuickSetPnl;
    }
    /// <summary>
    /// 更新快速设置面板
    /// </summary>
    /// <param name="style"></param>
    public override void UpdateQuickPnl(GSOStyle style)
    {
        (QuickSetPnl as StretchPolylineQuickSettingStylePnl)?.RefreshCtrlValue(style);
    }
}
