/*
 * Applies one feature template to many features at once. For each feature,
 * ChangeFeatureStyleToThis lets the subclass convert the geometry when its type differs from the
 * template's, then copies extrusion, altitude mode, style and label settings from the template and
 * records the template's kind on the feature. SaveFeatureAttachmentFile copies the template
 * label's background image into a LabelBK folder under a new name, then passes that path to the
 * subclass, which handles the geometry-specific files.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.IO;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.AdvanceStyle.Point;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager
{
    /// <summary>
    /// 批量实现Interface
    /// </summary>
    public abstract class BacthManager : IBacthManager
    {
        /// <summary>
        /// 模板类型
        /// </summary>
        public abstract TemplateType TemplateStyleType { get; }

        /// <summary>
        /// 要素风格名称
        /// </summary>
        public abstract string Kind { get; }

        /// <summary>
        /// 改变几何
        /// </summary>
        /// <param name="item"></param>
        /// <param name="featureTemplate"></param>
        public abstract void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate);

        /// <summary>
        /// 改变要素类型
        /// </summary>
        /// <param name="featureInfos"></param>
        /// <param name="featureTemplate"></param>
        public virtual void ChangeFeatureStyleToThis(List<FeatureInfo> featureInfos, FeatureTemplate featureTemplate)
        {
            foreach (var item in featureInfos)
            {
                // Conversion and ChangeAttr are alternatives: ChangeAttr, which does nothing by
                // default, runs only when the geometry type already matches the template's.
                if (!(item.GeometryType == featureTemplate.Feature.Geometry.Type))
                {
                    ChangeGeometryTypeToThis(item, featureTemplate);
                }
                else
                {
                    ChangeAttr(item);
                }
                // The feature ends up with exactly the template's extrusion, or with none when the
                // template has none.
                if (featureTemplate.ExtrudeStyle != null)
                {
                    item.Feature.Geometry.ExtrudeStyle = featureTemplate.ExtrudeStyle;
                }
                else
                {
                    item.Feature.Geometry.ExtrudeStyle = null;
                }
                // These are applied after any conversion, so a geometry created by
                // ChangeGeometryTypeToThis receives them.
                item.Feature.Geometry.AltitudeMode = featureTemplate.Feature.Geometry.AltitudeMode;
                item.Feature.Geometry.Style = null;
                item.Feature.Geometry.Style = featureTemplate.Style;
                // A template label style gives every feature a label: missing labels are created
                // with the feature's name as text, then style, visibility and background image
                // come from the template.
                if (featureTemplate.LabelStyle != null)
                {
                    if (item.Feature.Label == null)
                    {
                        item.Feature.Label = new GSOLabel();
                        item.Feature.Label.Text = item.Feature.Name;
                    }
                    item.Feature.Label.Style = featureTemplate.LabelStyle;
                    item.Feature.Label.Visible = featureTemplate.LabelVisible;
                    item.Feature.Label.BKImage = featureTemplate.Feature.Label.BKImage;
                }
                else
                {
                    // Without a label style on the template, an existing label is hidden but kept
                    // on the feature.
                    if (item.Feature.Label != null)
                    {
                        item.Feature.Label.Visible = false;
                    }
                }
                // Written to the feature's "Template" entry only; FeatureInfo's Kind and tab
                // properties keep their values.
                item.SetKind(featureTemplate.Kind);
            }
        }

        /// <summary>
        /// 改变附属性信息
        /// </summary>
        /// <param name="item"></param>
        public virtual void ChangeAttr(FeatureInfo item)
        {
        }

        /// <summary>
        /// 保存要素附件文件路径
        /// </summary>
        /// <param name="dirPath"></param>
        /// <param name="featureInfos"></param>
        /// <param name="template"></param>
        public void SaveFeatureAttachmentFile(string dirPath,List<FeatureInfo> featureInfos,FeatureTemplate template)
        {
            var featureTemplate = template.Feature;
            string newLabelBkPath = string.Empty;
            // True only when the path is non-empty and the file exists; otherwise newLabelBkPath
            // is passed on empty.
            if (!(string.IsNullOrEmpty(featureTemplate.Label?.BKImage) || !File.Exists(featureTemplate.Label?.BKImage)))
            {
                string labelBkDir = Path.Combine(dirPath, "LabelBK");
                if (!Directory.Exists(labelBkDir))
                {
                    Directory.CreateDirectory(labelBkDir);
                }
                // The copy gets a GUID name with the source extension, e.g. bg.png becomes
                // LabelBK/<guid>.png.
                newLabelBkPath = Path.Combine(labelBkDir, System.Guid.NewGuid().ToString() + Path.GetExtension(featureTemplate.Label?.BKImage));
                if (!File.Exists(newLabelBkPath)) File.Copy(featureTemplate.Label?.BKImage, newLabelBkPath, true);
            }
            // The template's feature, not the FeatureTemplate itself, is handed to the subclass.
            SaveFeatureGeometryAttFile(dirPath, featureInfos, newLabelBkPath, featureTemplate);
        }

        /// <summary>
        /// 各自几何类型实现
        /// </summary>
        public abstract void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos,string newBKPath, GSOFeature feature);
    }
}
