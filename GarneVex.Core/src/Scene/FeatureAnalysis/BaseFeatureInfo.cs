/*
 * Wraps a feature for editing: it keeps the live feature and a clone taken once at construction,
 * and sorts its geometry type into a table name, kind and table index. The constructor must assign
 * CurFeature before cloning and classifying, because both read it. FeatureNode is never set here,
 * so callers assign it.
 */
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;

namespace GarneVex.Core.Scene.FeatureAnalysis
{
    public class BaseFeatureInfo
    {
        public BaseFeatureInfo(Feature feature)
        {
            CurFeature = feature;
            // OldFeature holds whatever Clone returns at this moment and is never refreshed by
            // this class.
            OldFeature = CurFeature.Clone();
            InitTableName();
        }

        private void InitTableName()
        {
            switch (CurFeature.Geometry.Type)
            {
                case GeometryType.Point:
                case GeometryType.MultiPoint:
                    TabName = "点";
                    TableIndex = 1;
                    Kind = "点";
                    break;
                case GeometryType.Polyline:
                case GeometryType.MultiPolyline:
                    TabName = "线";
                    TableIndex = 2;
                    Kind = "线";
                    break;
                case GeometryType.Polygon:
                case GeometryType.MultiPolygon:
                    TabName = "面";
                    Kind = "面";
                    TableIndex = 3;
                    break;
                // Any other geometry type gets table index 4 and leaves Kind unset.
                default:
                    TabName = "未知";
                    TableIndex = 4;
                    break;
            }
        }

        public string Kind { get; set; }
        public int TableIndex { get; set; }
        public string TabName { get; private set; }
        public TxFeature FeatureNode { get; set; }
        public Feature CurFeature { get; set; }
        public Feature OldFeature { get; set; }
    }
}
