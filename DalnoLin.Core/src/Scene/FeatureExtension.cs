/*
 * Builds ready-styled GSOFeature objects for three basic shapes: a labelled marker clamped to the
 * ground, a single-colour polyline, and a filled, outlined polygon. Each method creates a style,
 * attaches it to a new geometry, wraps the geometry in a feature and returns it. No method adds
 * the feature to a layer.
 */
using GeoScene.Data;
using System.Drawing;

namespace DalnoLin.Core.Scene
{
    public class FeatureExtension
    {
        #region 创建要素

        /// <summary>
        /// 创建POI点
        /// </summary>
        /// <param name="postion"></param>
        /// <param name="markerText"></param>
        /// <param name="iconPath"></param>
        /// <returns></returns>
        public GSOFeature CreateMarker(GSOPoint3d postion, string markerText = "", string iconPath = null)
        {
            // Null and empty icon paths both fall back to the configured default icon, so every
            // marker gets an icon path.
            if (string.IsNullOrEmpty(iconPath))
            {
                iconPath = ConfigPath.CurrentResourceDefaultIconPath;
            }

            // Label text is centred at font size 20; the marker text serves as both the label and
            // the feature name.
            var gsoTextStyle3d = new GSOTextStyle
            {
                Alignment = EnumAlign.atCenter,
                FontSize = 20,
                FontName = "黑体"
            };

            //设置Marker显示样式
            var gsoMarkerStyle3d = new GSOMarkerStyle3D()
            {
                IconPath = iconPath,
                TextStyle = gsoTextStyle3d,
            };

            // amClampToGround places the marker on the ground surface, following the clampToGround
            // mode from KML, so the Z of postion does not set its height.
            var geoMarker = new GSOGeoMarker
            {
                Style = gsoMarkerStyle3d,
                AltitudeMode = EnumAltitudeMode.amClampToGround,
                Position = postion,
                Text = markerText,
            };

            var feature = new GSOFeature()
            {
                Geometry = geoMarker,
                Name = markerText
            };

            return feature;
        }

        /// <summary>
        /// 创建线
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public GSOFeature CreatePolyline(GSOPoint3ds points)
        {

            //设置线的风格
            var flyLineStyle3D = new GSOSimpleLineStyle3D
            {
                UsingSingleColor = true,
                LineColor = Color.FromArgb(255, 127, 255, 127),
                LineWidth = 1,// 线条宽度
            };

            var flyLine = new GSOGeoPolyline3D();// 创建飞线

            // All given points form one part, so the result is a single continuous line; the
            // feature name is the fixed string for line.
            flyLine.AddPart(points);
            flyLine.Style = flyLineStyle3D;//线风格

            var feature = new GSOFeature()
            {
                Geometry = flyLine,
                Name = "线"
            };

            return feature;
        }

        /// <summary>
        /// 创建面
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public GSOFeature CreatePolygon(GSOPoint3ds points)
        {
            //设置面边框的样式
            var polyOutlineStyle3D = new GSOSimpleLineStyle3D
            {
                LineColor = Color.FromArgb(229, 127, 0, 127),
                LineWidth = 1,// 线条宽度
            };
            //设置面的样式
            var polyStyle3D = new GSOSimplePolygonStyle3D()
            {
                OutlineStyle = polyOutlineStyle3D,
                UsingSingleColor = true,
                Fill = true,
                FillColor = Color.FromArgb(204, 199, 237, 204),
                OutLineVisible = true,
            };

            // Outline alpha 229 and fill alpha 204 (204/255 = 80% opacity) make the polygon partly
            // see-through. All points are added as one part.
            var poly = new GSOGeoPolygon3D();
            poly.AddPart(points);
            poly.Style = polyStyle3D;

            var feature = new GSOFeature()
            {
                Geometry = poly,
                Name = "面"
            };
            return feature;
        }

        #endregion
    }
}
