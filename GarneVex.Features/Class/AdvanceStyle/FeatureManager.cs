/*
 * Builds the style-editing objects for a feature: the first method picks a control set from the
 * scene feature's FeatureType, and the second picks a style manager from a caption string. The
 * caption can come from a control set's CurrentTypeName, as with the 点 reported by
 * CommonPointStyleCtrls. Each call builds a new object; nothing is cached or shared between calls.
 */
using DalnoLin.Data;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Class.FeatureStyle;
using GarneVex.Features.Class.FeatureStyle.Marker;
using GarneVex.Features.Class.FeatureStyle.Polygon;
using GarneVex.Features.Class.FeatureStyle.Polyline;
using GarneVex.Features.Class.FeatureStyleCtrlManager;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polygon;
using GarneVex.Features.Class.FeatureStyleCtrlManager.Polyline;
using System.Collections.Generic;

namespace GarneVex.Features.Class.AdvanceStyle
{
    /// <summary>
    /// Holds only static factory methods and no state, so it is never instantiated.
    /// </summary>
    public class FeatureManager
    {
        /// <summary>
        /// 通过要素获取矢量化控件集
        /// </summary>
        /// <param name="txFeature"></param>
        /// <returns></returns>
        public static BaseGeometryCtrls GetBaseGeometryCtrlsByFt(TxFeature txFeature)
        {
            // Stays null for any FeatureType without a case below, so callers get null, not an
            // exception, and must check for it.
            BaseGeometryCtrls ctrls = null;
            switch (txFeature.FeatureType)
            {
                // Label, Point, Model and DyModel all build the same point control set, whose tabs
                // are the 3D style, label and model panels.
                case TxFeatureType.Label:
                case TxFeatureType.Point:
                    ctrls = new CommonPointStyleCtrls(txFeature);
                    break;

                case TxFeatureType.Model:
                case TxFeatureType.DyModel:
                    ctrls = new CommonPointStyleCtrls(txFeature);
                    break;

                // Ruler and PolygonExtrude use the polyline controls, while Path and Rectangle use
                // the polygon controls; this mapping follows the case labels, not the type names.
                case TxFeatureType.Line:
                    // All four line types build the same polyline control set.
                    ctrls = new CommonPolylineStyleCtrls(txFeature);
                    break;

                case TxFeatureType.StrokeLine:
                    ctrls = new CommonPolylineStyleCtrls(txFeature);
                    break;

                case TxFeatureType.DyLine:
                    ctrls = new CommonPolylineStyleCtrls(txFeature);
                    break;

                case TxFeatureType.StretchLine:
                    ctrls = new CommonPolylineStyleCtrls(txFeature);
                    break;

                // Polygon, Rectangle, WaterPolygon and StretchPolygon all share the polygon
                // control set.
                case TxFeatureType.Polygon:
                    ctrls = new CommonPolygonStyleCtrls(txFeature);
                    break;

                case TxFeatureType.Rectangle:
                    ctrls = new CommonPolygonStyleCtrls(txFeature);
                    break;

                case TxFeatureType.WaterPolygon:
                case TxFeatureType.StretchPolygon:
                    ctrls = new CommonPolygonStyleCtrls(txFeature);
                    break;
            }

            return ctrls;
        }

        /// <summary>
        /// kind must be one of the Chinese captions 点, 线 or 面 used by CurrentTypeName; any other
        /// string gives null.
        /// </summary>
        public static BaseFeatureStyle GetBaseFeatureStyleCtrlsByFt(string kind, Feature feature, List<Feature> features)
        {
            // A null kind matches no case label, so it also gives null rather than throwing.
            BaseFeatureStyle baseFeatureStyle = null;
            switch (kind)
            {
                case "点":
                    // The list goes first and the single feature second, the reverse of this
                    // method's parameter order.
                    baseFeatureStyle = new PointStyleManager(features, feature);
                    break;

                case "线":
                    baseFeatureStyle = new PolylineStyleManager(features, feature);
                    break;

                case "面":
                    baseFeatureStyle = new PolygonStyleManager(features, feature);
                    break;
            }

            return baseFeatureStyle;
        }
    }
}
