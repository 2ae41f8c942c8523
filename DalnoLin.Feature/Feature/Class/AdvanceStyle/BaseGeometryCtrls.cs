/*
 * Base for per-geometry-kind style controllers. Each subclass names its kind, builds settings
 * pages and a quick panel, applies templates and moves attachment files. ChangeGeometryTypeToThis
 * applies a template: it runs the ChangeGeometryType hook when the geometry types differ, or
 * ChangeAttr when they match. It then copies the template's extrude style, style, altitude mode
 * and label settings. The attachment methods work as a set: GetAttachmentFileInfos lists
 * referenced files, SaveFeatureAttachmentFile copies them to fresh names under a folder and
 * re-points the feature, and UpdateFileInfo re-points paths to another folder by file name.
 * Manager links back to the manager holding the current feature.
 */
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraEditors;
using GeoScene.Data;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DalnoLin.Core;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.AdvanceStyle;
/// <summary>
/// 几何类型控制
/// </summary>
public abstract class BaseGeometryCtrls
{
    /// <summary>
    /// 几何类型名称
    /// </summary>
    public abstract string GeometryTypeName { get; }
    /// <summary>
    /// 模板样式类型
    /// </summary>
    public abstract TemplateType TemplateStyleType { get; }
    /// <summary>
    /// 几何类型值
    /// </summary>
    public abstract EnumGeometryType GeometryType { get; } 

    /// <summary>
    /// 样式管理器
    /// </summary>
    public BaseGeometryStyleManager Manager { get; set; }
    /// <summary>
    /// 快捷设置面板
    /// </summary>
    public Control QuickSetPnl { get; set; }


    /// <summary>
    /// 几何高级样式设置控件
    /// </summary>

    public List<XtraUserControl> GeometryStyleCtrls { get; set; }

    /// <summary>
    /// 初始化参数
    /// </summary>
    public abstract void Initial(GSOFeature feature);

    /// <summary>
    /// 获取几何类型高级样式设置页面
    /// </summary>
    /// <returns></returns>
    public abstract List<TabNavigationPage> GetGeometryAdvanceStylePages(GSOFeature feature);
    /// <summary>
    /// 创建快速设置面板
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public abstract Control CreateQuickPnl(GSOFeature feature);

    /// <summary>
    /// 更新快速设置面板
    /// </summary>
    /// <param name="style"></param>
    public abstract void UpdateQuickPnl(GSOStyle style);

    /// <summary>
    /// Returning the kind name lets a list or combo box of controllers show it directly.
    /// </summary>
    public override string ToString()
    {

        return GeometryTypeName;
    }

    /// <summary>
    /// 创建组件页面
    /// </summary>
    /// <param name="control"></param>
    /// <param name="text"></param>
    /// <returns></returns>
    public TabNavigationPage CreatePage(Control control, string text)
    {
        TabNavigationPage page = new TabNavigationPage
        {
            Name = text,
            Caption = text
        };
        page.Controls.Add(control);
        return page;
    }
    /// <summary>
    /// 几何类型转换
    /// </summary>
    /// <param name="feature"></param>
    public void ChangeGeometryTypeToThis(GSOFeature feature, FeatureTemplate featureTemplate)
    {
        // Only a type change calls ChangeGeometryType, which may replace feature.Geometry, and the
        // steps below work on whatever geometry is current after that call. Both hooks do nothing
        // unless a subclass overrides them.
        if (feature.Geometry.Type != featureTemplate.Feature.Geometry.Type)
        {
            ChangeGeometryType(feature, featureTemplate);
        }
        else
        {
            ChangeAttr(feature, featureTemplate);
        }

        // The feature's extrude style ends up mirroring the template: a template with none removes
        // any extrude style the feature had.
        if (featureTemplate.ExtrudeStyle != null)
        {
            feature.Geometry.ExtrudeStyle = featureTemplate.ExtrudeStyle;
        }
        else
        {
            feature.Geometry.ExtrudeStyle = null;
        }

        feature.Geometry.Style = null;
        feature.Geometry.Style = featureTemplate.Style;
        // Altitude mode comes from the template feature's geometry, so it overrides whatever a
        // ChangeGeometryType override copied from the old geometry.
        feature.Geometry.AltitudeMode = featureTemplate.Feature.Geometry.AltitudeMode;

        if (featureTemplate.LabelStyle != null)
        {
            // A missing label is created and seeded with the feature name; an existing label keeps
            // its text.
            if (feature.Label == null)
            {
                feature.Label = new GSOLabel();
                feature.Label.Text = feature.Name;
            }
            feature.Label.Style = featureTemplate.LabelStyle;

            feature.Label.Visible = featureTemplate.LabelVisible;
            // The background image is read from the template feature's own label, so this branch
            // expects that feature to carry a label whenever LabelStyle is set.
            feature.Label.BKImage = featureTemplate.Feature.Label.BKImage;
        }
        else
        {
            // Without a template label style an existing label is only hidden, so its text and
            // style remain on the feature.
            if (feature.Label != null)
            {
                feature.Label.Visible = false;
            }
        }

    }
    /// <summary>
    /// 改变属性
    /// </summary>
    /// <param name="feature"></param>
    /// <param name="featureTemplate"></param>
    public virtual void ChangeAttr(GSOFeature feature, FeatureTemplate featureTemplate)
    {

    }
    /// <summary>
    /// 几何类型转换 与上一个GeometryType进行匹配
    /// </summary>
    /// <param name="feature"></param>
    public virtual void ChangeGeometryType(GSOFeature feature, FeatureTemplate featureTemplate)
    {

    }

    /// <summary>
    /// 刷新文件引用信息
    /// </summary>
    /// <param name="arg1"></param>
    /// <param name="feature"></param>
    public virtual void UpdateFileInfo(string arg1, GSOFeature feature)
    {
        // Only the file name is kept: a background "old/dir/bg.png" with arg1 "pkg/LabelBK"
        // becomes "pkg/LabelBK/bg.png", so the file must keep its name in the new folder.
        if (!string.IsNullOrEmpty(feature.Label?.BKImage))
        {
            feature.Label.BKImage = Path.Combine(arg1, Path.GetFileName(feature.Label.BKImage));
        }
    }

    /// <summary>
    /// 获取特征包含的附件信息
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public virtual List<FileInfo> GetAttachmentFileInfos(GSOFeature feature)
    {
        List<FileInfo> fileInfos = new List<FileInfo>();
        if (feature.Label != null)
        {
            // Only references to files that exist are listed; a missing background image is
            // skipped without error.
            if (!string.IsNullOrEmpty(feature.Label?.BKImage) && File.Exists(feature.Label?.BKImage))
            {
                fileInfos.Add(new FileInfo(feature.Label?.BKImage));
            }
        }

        return fileInfos;
    }

    /// <summary>
    /// 保存特征附件到指定目录
    /// </summary>
    /// <param name="dirPath"></param>
    /// <param name="feature"></param>
    public virtual void SaveFeatureAttachmentFile(string dirPath, GSOFeature feature)
    {
        if (!string.IsNullOrEmpty(feature.Label?.BKImage) && File.Exists(feature.Label?.BKImage))
        {
            string dir = Path.Combine(dirPath, "LabelBK");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            // The copy gets a GUID name with the original extension, e.g. "bg.png" becomes
            // "<dirPath>/LabelBK/<guid>.png", so images that share a name do not overwrite each
            // other; the label is then re-pointed at the copy.
            string tgt = Path.Combine(dir, Guid.NewGuid().ToString() + Path.GetExtension(feature.Label?.BKImage));

            File.Copy(feature.Label?.BKImage, tgt, true);
            feature.Label.BKImage = tgt;
        }
    }

    /// <summary>
    /// 是否匹配满足特定要素类型
    /// </summary>
    /// <param name="feature"></param>
    /// <returns></returns>
    public virtual bool IsMatchingType(GSOFeature feature)
    {
        // Matching here is by geometry type alone; subclasses can add further conditions, as the
        // extruded-polygon controller does.
        return feature.Geometry.Type == GeometryType;
    }
}
