/*
 * Wraps layers and terrains as list entries shown by caption, and turns marker features into
 * export rows tagged with indexed Excel column attributes. The constructor copies the marker's
 * name and coordinates, while the model elevation and elevation difference values are left for
 * other code to set.
 */
using GeoScene.Data;
using GeoScene.Globe;
using DalnoLin.CommonTools.Excel;

namespace DalnoLin.BasePlugin.Forms
{
    internal class LayerItem
    {
        public string Caption { get; set; }
        public string Name { get; set; }

        public LayerItem(GSOLayer layer)
        {
            Caption = layer.Caption;
            Name = layer.Name;
        }

        public LayerItem(GSOTerrain layer)
        {
            Caption = layer.Caption;
            Name = layer.Name;
        }

        /// <summary>
        /// List controls display an item through ToString, so the caption is shown while Name is
        /// carried alongside.
        /// </summary>
        public override string ToString()
        {
            return Caption;
        }
    }

    public class ExtractPoint
    {
        public ExtractPoint(GSOFeature feature)
        {
            var p = (feature.Geometry as GSOGeoMarker)?.Position;
            Feature = feature;
            // When the geometry is not a marker, PointName stays null and all coordinates stay
            // zero.
            if (p != null)
            {
                PointName = feature.Name;
                Lon = p.Value.X;
                Lat = p.Value.Y;
                Elevation = p.Value.Z;
            }
        }

        public GSOFeature Feature { get; set; }

        [ExcelAttr(0, "点名称")]
        public string PointName { get; set; }

        [ExcelAttr(1, "经度")]
        public double Lon { get; set; }

        [ExcelAttr(2, "纬度")]
        public double Lat { get; set; }

        [ExcelAttr(3, "高程")]
        public double Elevation { get; set; }

        [ExcelAttr(4, "模型高程")]
        public double InclinedElevation { get; set; }

        [ExcelAttr(5, "高差")]
        public double ElevationDiff { get; set; }

        /// <summary>
        /// 设置要素高程（保持经纬度不变）
        /// </summary>
        public void SetFeatureElevation(double z)
        {
            var marker = Feature.Geometry as GSOGeoMarker;
            // The position is rebuilt from the stored Lon and Lat, not the marker's current ones,
            // so edits to those properties also move the point.
            marker.Position = new GSOPoint3d(Lon, Lat, z);
        }
    }
}
