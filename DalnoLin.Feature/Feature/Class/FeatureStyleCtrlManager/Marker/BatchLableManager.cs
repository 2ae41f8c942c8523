/*
 * Batch manager for the 标签 kind: features converted to it get a GSOGeoMarker geometry placed at
 * the old geometry's center. When the template's icon style has an icon path, the icon is copied
 * once into a MarkIcon folder and each batch feature's icon style and existing label background
 * are pointed at the copied files.
 */
using GeoScene.Data;
using System.Collections.Generic;
using System.IO;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager.Marker
{
    public class BatchLableManager : BacthManager, IBacthManager
    {
        /// <summary>
        /// 模板类型
        /// </summary>
        public override TemplateType TemplateStyleType
        {
            get { return TemplateType.Point; }
        }

        /// <summary>
        /// 要素风格名称
        /// </summary>
        public override string Kind
        {
            get { return "标签"; }
        }

        /// <summary>
        /// 改变几何
        /// </summary>
        /// <param name="item"></param>
        /// <param name="featureTemplate"></param>
        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {
            GSOGeoMarker geoMarker = new GSOGeoMarker();
            // Any shape collapses to its center point; name and text carry over only when the old
            // geometry was already a GSOGeoMarker, and the feature's label is left as it is.
            geoMarker.Position = item.Feature.Geometry.GeoCenterPoint;
            GSOGeoMarker oldMarker = item.Feature.Geometry as GSOGeoMarker;
            if (oldMarker != null)
            {
                geoMarker.Name = oldMarker.Name;
                geoMarker.Text = oldMarker.Text;
            }
            item.Feature.Geometry = geoMarker;
        }

        /// <summary>
        /// 各自几何类型实现
        /// </summary>
        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            var style = feature.Geometry.Style as GSOMarkerStyle3D;
            string markIconPath = Path.Combine(dirPath, "MarkIcon");
            // Everything below depends on the template's icon path: when it is empty, neither icon
            // paths nor label backgrounds are rewritten.
            if (!string.IsNullOrEmpty((style as GSOIconPointStyle3D).IconPath))
            {
                if (!Directory.Exists(markIconPath))
                {
                    Directory.CreateDirectory(markIconPath);
                }
                string newIconPath = Path.Combine(markIconPath, System.Guid.NewGuid().ToString() + Path.GetExtension((style as GSOIconPointStyle3D).IconPath));
                File.Copy((style as GSOIconPointStyle3D).IconPath, newIconPath, true);
                // One icon copy is shared by all features in the batch; a feature's label
                // background is replaced only when it already has one, and it receives the path
                // from SaveFeatureAttachmentFile, which may be empty.
                featureInfos.ForEach(info =>
                {
                    (info.Feature.Geometry.Style as GSOIconPointStyle3D).IconPath = newIconPath;
                    if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
                });
            }
        }
    }
}
