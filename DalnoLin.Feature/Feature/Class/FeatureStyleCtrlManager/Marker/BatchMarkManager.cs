/*
 * Applies a point template to a batch of point features. ChangeGeometryTypeToThis switches each
 * feature between a plain marker and a dynamic marker to match the template's marker type.
 * SaveFeatureGeometryAttFile copies the template's icon once into the layer folder, then points
 * every edited feature at that copy.
 */
using GeoScene.Data;
using System;
using System.Collections.Generic;
using DalnoLin.Feature.Class.AdvanceStyle;
using DalnoLin.Feature.Class.TemplateStyle;
using DalnoLin.Feature.UserControl;

namespace DalnoLin.Feature.Class.FeatureStyleCtrlManager.Marker
{
    public class BatchMarkManager : BacthManager, IBacthManager
    {
        public override TemplateType TemplateStyleType => TemplateType.Point;

        public override string Kind => "点";

        /// <summary>
        /// The target type comes from the template's geometry, not the item's. A GeoMarker template
        /// makes the item a GSOGeoMarker, and a GeoDynamicMarker template makes it a
        /// GSOGeoDynamicMarker. Any other template type leaves the item untouched.
        /// </summary>
        public override void ChangeGeometryTypeToThis(FeatureInfo item, FeatureTemplate featureTemplate)
        {
            //只有点能转换
            switch (featureTemplate.Feature.Geometry.Type)
            {
                case EnumGeometryType.GeoMarker:
                    //原来是动态点
                    var dynamicMar = new GSOGeoMarker();
                    dynamicMar.Position = item.Feature.Geometry.GeoCenterPoint;
                    dynamicMar.Style = featureTemplate.Feature.Geometry.Style;
                    // Name and Text are read through GSOGeoDynamicMarker, so this branch expects
                    // the item to hold a dynamic marker. The branch below expects a GSOGeoMarker.
                    dynamicMar.Name = (item.Feature.Geometry as GSOGeoDynamicMarker).Name;
                    dynamicMar.Text = (item.Feature.Geometry as GSOGeoDynamicMarker).Text;
                    dynamicMar.AltitudeMode = item.Feature.Geometry.AltitudeMode;
                    //普通和动态点相互转换
                    item.Feature.Geometry = (GSOGeometry)dynamicMar;
                    break;
                case EnumGeometryType.GeoDynamicMarker:
                    //原来普通点
                    var gSOGeoDynamicMarker = new GSOGeoDynamicMarker();
                    gSOGeoDynamicMarker.Position = item.Feature.Geometry.GeoCenterPoint;
                    gSOGeoDynamicMarker.Play();
                    gSOGeoDynamicMarker.Style = featureTemplate.Feature.Geometry.Style;
                    gSOGeoDynamicMarker.Name = (item.Feature.Geometry as GSOGeoMarker).Name;
                    gSOGeoDynamicMarker.Text = (item.Feature.Geometry as GSOGeoMarker).Text;
                    gSOGeoDynamicMarker.AltitudeMode = item.Feature.Geometry.AltitudeMode;
                    item.Feature.Geometry = (GSOGeometry)gSOGeoDynamicMarker;
                    break;
            }
        }

        /// <summary>
        /// When the template style has no icon path, nothing happens, and labels keep their BKImage
        /// too. The template style must be a GSOMarkerStyle3D, or the cast throws.
        /// </summary>
        public override void SaveFeatureGeometryAttFile(string dirPath, List<FeatureInfo> featureInfos, string newBKPath, GSOFeature feature)
        {
            //图标
            var style = (GSOMarkerStyle3D)feature.Geometry.Style;
            var markiconPath = System.IO.Path.Combine(dirPath, "MarkIcon");
            if (!string.IsNullOrEmpty(style.IconPath))
            {
                if (!System.IO.Directory.Exists(markiconPath))
                {
                    System.IO.Directory.CreateDirectory(markiconPath);
                }
                // Gives the copy a new GUID name with the same extension, so star.png becomes
                // MarkIcon/<new GUID>.png and does not clash with earlier copies.
                var newIconPath = System.IO.Path.Combine(markiconPath, Guid.NewGuid().ToString() + System.IO.Path.GetExtension(style.IconPath));
                System.IO.File.Copy(style.IconPath, newIconPath, true);
                featureInfos.ForEach(info =>
                {
                    var infoStyle = (GSOMarkerStyle3D)info.Feature.Geometry.Style;
                    infoStyle.IconPath = newIconPath;
                    // Only labels that already have a background image are switched to newBKPath.
                    if (info.Feature?.Label?.BKImage != null) info.Feature.Label.BKImage = newBKPath;
                });
            }
        }
    }
}
