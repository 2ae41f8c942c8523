/*
 * Three batch managers for line features share the PolyLine template type and differ only in their
 * Kind text. None of them converts geometry or edits attributes. Their SaveFeatureGeometryAttFile
 * copies no files; it only moves existing label background images to newBKPath.
 */
using GeoScene.Data;
using System.Collections.Generic;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControl;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager.Polyline
{
    public class BatchStretchPolyLineManager : BacthManager, IBacthManager
    {
        public override TemplateType TemplateStyleType => TemplateType.PolyLine;

        public override string Kind => "立面";

        /// <summary>
        /// Left empty, so a line feature keeps its geometry whatever the template holds.
        /// </summary>
        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {

        }

        public override void ChangeAttr(FeatureInfo item)
        {
        }

        /// <summary>
        /// Skips labels without a background image; dirPath and feature are not used here.
        /// </summary>
        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            featureInfos.ForEach(info =>
            {
                if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
            });
        }
    }

    /// <summary>
    /// Same behaviour as the manager above; only Kind differs.
    /// </summary>
    public class BatchDynamicPolineManager : BacthManager, IBacthManager
    {
        public override TemplateType TemplateStyleType => TemplateType.PolyLine;

        public override string Kind => "动态线";

        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {

        }

        public override void ChangeAttr(FeatureInfo item)
        {
        }

        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            featureInfos.ForEach(info =>
            {
                if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
            });
        }
    }

    /// <summary>
    /// Same no-op conversion and label retargeting as the other two managers.
    /// </summary>
    public class BatchPolyLineManager : BacthManager, IBacthManager
    {
        public override TemplateType TemplateStyleType => TemplateType.PolyLine;

        public override string Kind => "线";

        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {
        }

        public override void ChangeAttr(FeatureInfo item)
        {
        }

        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            featureInfos.ForEach(info =>
            {
                if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
            });
        }
    }
}
