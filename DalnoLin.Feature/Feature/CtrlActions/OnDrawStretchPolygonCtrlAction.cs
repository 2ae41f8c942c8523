/*
 * Registers a polygon-drawing mouse action whose finished polygons become ground-clamped extruded
 * bodies. Run registers getContourByPolygon as the finish handler and OverAction as the exit
 * handler, stores the returned action key, and subscribes to the globe's feature-add event. While
 * that key is current, every polygon the globe adds gets clamp-to-ground and the default stretch
 * extrude style. getContourByPolygon then swaps the drawn feature for a styled clone tagged with
 * this kind and passes it to Unity, and OverAction removes the event subscription.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Windows.Forms;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 绘制拉伸面
    /// </summary>
    public class OnDrawStretchPolygonCtrlAction : _CtrlAction
    {
        string kind = "体";
        /// <summary>
        /// Holds the key returned by AddAction, so the add-feature handler can tell this action's
        /// drawing apart from other drawing tools.
        /// </summary>
        string key = string.Empty;
        public override void Run(params object[] data)
        {
            //绘制对象，重复绘制等操作
            key = MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, getContourByPolygon, OverAction,
                "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");

            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;

        }

        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {
            // Polygons added while another action's key is current are left untouched.
            if (e.Feature.Geometry.Type == EnumGeometryType3D.Polygon && MouseActionType.ActionType.CurrentKey.Equals(key))
            {
                e.Feature.Geometry.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
                e.Feature.Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchPolygonExtrudeStyle;
            }
        }

        private void OverAction()
        {
            Globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent;
        }

        void getContourByPolygon(MouseActionEventArgs args)
        {
            GSOGeoPolygon3D geo = args.Feature.Geometry as GSOGeoPolygon3D;
            if (geo == null) return;
            // The clone is taken before the original is deleted, so the new feature keeps its
            // geometry and attributes.
            GSOFeature newFeature = args.Feature.Clone();
            args.Feature.Delete();
            newFeature.Name = "体";
            newFeature.Geometry.Style = GlobalParameters.DefaultStretchPolygonStyle;
            FeatureUserDefine ud = new FeatureUserDefine(newFeature);
            ud.SetValue(TemplateInfo.TemplateKey, new DalnoLin.Core.Scene.FeatureAnalysis.UserDefine.TemplateInfo() { FeatureKind = kind });
            Unity.createNodeByFeature(newFeature, true);
            Unity.feature_drawAdd = newFeature;
            Unity.drawEnd(newFeature);
        }
    }
}
