/*
 * Controller for the "标签" kind on marker features, bound to a MarkManager. Applying a template
 * replaces the geometry with a GSOGeoMarker at the old geometry's centre. The new marker keeps the
 * feature's label and, when the old geometry was a marker, its name and text. Attachments are the
 * base label background plus the marker style's icon, copied under "MarkIcon". GeometryType is
 * read from the manager's current feature, so the default IsMatchingType accepts any feature of
 * that same type. It offers one label page and reuses one LabelQuickSettingStylePnl.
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

public class CommonLabelStyleCtrls : BaseGeometryCtrls
{
    public CommonLabelStyleCtrls(MarkManager markManager)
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
    public override string GeometryTypeName => "标签";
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
        // No style is set on the new marker; ChangeGeometryTypeToThis assigns the template's style
        // right after this hook returns.
        GSOGeoMarker geoMarker = new GSOGeoMarker();
        geoMarker.Position = feature.Geometry.GeoCenterPoint;
        // For any other old geometry, name and text stay at the new marker's defaults.
        if (feature.Geometry is GSOGeoMarker oldMarker)
        {
            geoMarker.Name = oldMarker.Name;
            geoMarker.Text = oldMarker.Text;
        }
        geoMarker.Label = feature.Label;
        // The centre point and the old marker have to be read before this assignment, since
        // feature.Geometry refers to the new marker afterwards.
        feature.Geometry = geoMarker;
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

        // The direct cast throws for a non-null style of another type, which the manager's catch
        // turns into an empty list; a null style just skips the icon.
        GSOMarkerStyle3D markerStyle3D = (GSOMarkerStyle3D)feature.Geometry.Style;
        if (markerStyle3D != null && !string.IsNullOrEmpty(markerStyle3D.IconPath))
        {
            // Unlike the label background, the icon is listed without checking that the file
            // exists.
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
        List<TabNavigationPage> pages = new List<TabNavigationPage>
        {
             CreatePage(new CtrlLabelStyle(true,Manager), "标签")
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
            // The icon copy gets a GUID name, e.g. "pin.png" becomes
            // "<dirPath>/MarkIcon/<guid>.png", overwriting any file of that name, and IconPath is
            // then pointed at it.
            string tgtPath = Path.Combine(tgtDir, Guid.NewGuid().ToString() + Path.GetExtension(markerStyle3D.IconPath));

            File.Copy(markerStyle3D.IconPath, tgtPath, true);
            markerStyle3D.IconPath = tgtPath;
        }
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
        // For example IconPath "a/pin.png" with arg1 "pkg" becomes "pkg/pin.png"; the style is
        // then assigned back to the geometry.
        if (!string.IsNullOrEmpty(markerStyle3D.IconPath))
        {
            markerStyle3D.IconPath = Path.Combine(arg1, Path.GetFileName(markerStyle3D.IconPath));
            feature.Geometry.Style = markerStyle3D;
        }
    }
    /// <summary>
    /// 创建快速设置面板
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public override Control CreateQuickPnl(GSOFeature feature)
    {
        // The panel is built once from the manager; later calls reuse it and refresh its values
        // from the feature's current style.
        if (QuickSetPnl == null)
        {
            QuickSetPnl = new LabelQuickSettingStylePnl(Manager)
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
        (QuickSetPnl as LabelQuickSettingStylePnl)?.RefreshCtrlValue(style);
    }
}
