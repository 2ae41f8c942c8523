/*
 * Controller for the "点" kind, bound to a MarkManager. When the template's type differs, applying
 * it swaps the geometry between a static GSOGeoMarker and a GSOGeoDynamicMarker to match. The swap
 * carries over position, label, name, text, style and altitude mode. Attachments are the base
 * label background plus the marker style's icon, copied under "MarkIcon" with GUID names. It
 * offers a style page and a label page and reuses one PntQuickSettingStylePnl. GeometryType
 * follows the manager's current feature, as in the label controller.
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
using DalnoLin.Feature.UserControl.AdvancedStyle.Point;

namespace DalnoLin.Feature.Class.AdvanceStyle;

public class CommonMarkStyleCtrls : BaseGeometryCtrls
{
    public CommonMarkStyleCtrls(MarkManager markManager)
    {
        Manager = markManager;
    }
    /// <summary>
    /// 模板样式类型
    /// </summary>
    public override TemplateType TemplateStyleType => TemplateType.Point;
    /// <summary>
    /// 几何类型名称
    /// </summary>
    public override string GeometryTypeName => "点";
    /// <summary>
    /// 几何类型值
    /// </summary>
    public override EnumGeometryType GeometryType => Manager.CurGSOFeature.Geometry.Type;

    /// <summary>
    /// 几何类型转换
    /// </summary>
    /// <param name="feature"></param>
    public override void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
    {
        // This runs only when the feature's geometry type differs from the template's; a template
        // of any type other than the two cases leaves the geometry as it is.
        switch (featureTemplate.Feature.Geometry.Type)
        {
            case EnumGeometryType.Point:
                GSOGeoMarker geoMarker = new GSOGeoMarker();
                geoMarker.Position = feature.Geometry.GeoCenterPoint;
                // The template style set here is assigned again by ChangeGeometryTypeToThis after
                // the hook returns.
                geoMarker.Style = featureTemplate.Feature.Geometry.Style;
                // This case expects the current geometry to be a GSOGeoDynamicMarker: for anything
                // else the as-cast gives null and reading Name throws.
                geoMarker.Name = (feature.Geometry as GSOGeoDynamicMarker).Name;
                geoMarker.Text = (feature.Geometry as GSOGeoDynamicMarker).Text;
                // Altitude mode copied from the old geometry is replaced afterwards by the
                // template's in ChangeGeometryTypeToThis.
                geoMarker.AltitudeMode = feature.Geometry.AltitudeMode;
                geoMarker.Label = feature.Label;
                feature.Geometry = geoMarker;
                break;
            case EnumGeometryType.Dynamic_Point:
                GSOGeoDynamicMarker dynamicMarker = new GSOGeoDynamicMarker();
                dynamicMarker.Label = feature.Label;
                dynamicMarker.Position = feature.Geometry.GeoCenterPoint;

                dynamicMarker.Play();
                dynamicMarker.Style = featureTemplate.Feature.Geometry.Style;
                // The reverse case expects a GSOGeoMarker as the current geometry, for the same
                // reason.
                dynamicMarker.Name = (feature.Geometry as GSOGeoMarker).Name;
                dynamicMarker.Text = (feature.Geometry as GSOGeoMarker).Text;
                dynamicMarker.AltitudeMode = feature.Geometry.AltitudeMode;
                // Position, name, text and altitude must be read before this line, since after it
                // feature.Geometry is the new marker.
                feature.Geometry = dynamicMarker;
                break;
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

        fileInfos.AddRange(base.GetAttachmentFileInfos(feature));

        // Requires a GSOMarkerStyle3D: another style type or a null style makes this throw, which
        // the manager logs before returning an empty list.
        GSOMarkerStyle3D markerStyle3D = (GSOMarkerStyle3D)feature.Geometry.Style;
        if (!string.IsNullOrEmpty(markerStyle3D.IconPath))
        {
            // The icon is listed without checking that the file exists.
            fileInfos.Add(new FileInfo(markerStyle3D.IconPath));
        }
        return fileInfos;
    }
    /// <summary>
    /// 获取几何类型高级样式设置页面
    /// </summary>
    /// <returns></returns>
    public override List<TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature)
    {
        // Pages appear in list order, style first; the label page passes false to CtrlLabelStyle
        // where the label-only controller passes true.
        List<TabNavigationPage> pages = new List<TabNavigationPage>
        {
             CreatePage(new CtrlPoint3DStyle(Manager), "样式"),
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

        GSOMarkerStyle3D markerStyle3D = (GSOMarkerStyle3D)feature.Geometry.Style;
        if (!string.IsNullOrEmpty(markerStyle3D.IconPath))
        {
            // Only the icon's file name survives, e.g. "a/pin.png" with arg1 "pkg" becomes
            // "pkg/pin.png".
            markerStyle3D.IconPath = Path.Combine(arg1, Path.GetFileName(markerStyle3D.IconPath));
            feature.Geometry.Style = markerStyle3D;
        }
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

        GSOMarkerStyle3D markerStyle3D = (GSOMarkerStyle3D)feature.Geometry.Style;
        string tgtDir = Path.Combine(dirPath, "MarkIcon");
        if (!string.IsNullOrEmpty(markerStyle3D.IconPath))
        {
            if (!Directory.Exists(tgtDir))
            {
                Directory.CreateDirectory(tgtDir);
            }
            // Each save produces a new GUID name, so saving twice leaves two copies, with IconPath
            // pointing at the latest.
            string tgtPath = Path.Combine(tgtDir, Guid.NewGuid().ToString() + Path.GetExtension(markerStyle3D.IconPath));

            File.Copy(markerStyle3D.IconPath, tgtPath, true);
            markerStyle3D.IconPath = tgtPath;
        }
    }

    /// <summary>
    /// 创建快速设置面板
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public override Control CreateQuickPnl(GSOFeature feature)
    {
        // The first call builds the panel from the manager; later calls reuse it and push the
        // feature's current style into it.
        if (QuickSetPnl == null)
        {
            QuickSetPnl = new PntQuickSettingStylePnl(Manager)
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
        (QuickSetPnl as PntQuickSettingStylePnl)?.RefreshCtrlValue(style);
    }
}
