/*
 * Converts a drawn polyline into a ground-clamped, extruded wall feature named 立面. Run starts a
 * polyline drawing action and keeps the returned key. It passes getContourByPolyline as the finish
 * callback and OverAction as the end callback. It also subscribes Globe_DrawAddFeatureEvent, which
 * styles new polylines while that key is current. On finish, the drawn feature is cloned and the
 * original deleted. The clone is then styled, tagged with the template kind and handed to Unity.
 * OverAction removes the event handler again.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{ 
    [ActionAttr("绘制立面", "设置鼠标状态为可以绘制绘制的状态")]
    public class OnDrawStretchLineCtrlAction : _CtrlAction
    {
        string kind = "立面";
        string key = string.Empty;
        public override void Run(params object[] data)
        {
            // The returned key marks this drawing session for the add event.
            key = MouseActionType.ActionType.AddAction( EnumMouseAction.DrawPolyline, getContourByPolyline, OverAction,
                "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");

            // The handler stays attached until OverAction runs, so a second Run before then
            // attaches it twice.
            Globe.DrawAddFeatureEvent += Globe_DrawAddFeatureEvent;

        }
        private void Globe_DrawAddFeatureEvent(object sender, DrawAddFeatureEventArgs e)
        {   
            // Only lines from this session become walls; other drawing tools are left as they are.
            if (e.Feature.Geometry.Type == EnumGeometryType3D.Polyline && MouseActionType.ActionType.CurrentKey.Equals(key))
            {
                e.Feature.Geometry.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
                e.Feature.Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchLineExtrudeStyle;

            }
        }

        private void OverAction()
        {
            Globe.DrawAddFeatureEvent -= Globe_DrawAddFeatureEvent;
        }
        private void Globe_ObjectEditEvent(object sender, ObjectEditEventArgs e)
        {
            if (e.Geometry.Type == EnumGeometryType3D.Polyline && MouseActionType.ActionType.CurrentKey.Equals(key))
            {
                e.Geometry.AltitudeMode = GeoScene.Data.EnumAltitudeMode.ClampToGround;
                e.Geometry.ExtrudeStyle = GlobalParameters.DefaultStretchLineExtrudeStyle;

            }
        }

        void getContourByPolyline(MouseActionEventArgs args)
        {
            GSOGeoPolyline3D geo = args.Feature.Geometry as GSOGeoPolyline3D;
            if (geo == null ) return;
            // The clone is taken before Delete, since only the clone is kept afterwards.
            GSOFeature newFeature = args.Feature.Clone();
            // The drawn line is deleted, and the clone becomes the wall registered in the tree.
            args.Feature.Delete();
            newFeature.Name = "立面";
            newFeature.Geometry.Style = GlobalParameters.DefaultStretchPolylineStyle;
            FeatureUserDefine ud = new FeatureUserDefine(newFeature);
            // The kind stored under TemplateKey comes from the kind field, which holds the same
            // text as the name set above.
            ud.SetValue(TemplateInfo.TemplateKey, new DalnoLin.Core.Scene.FeatureAnalysis.UserDefine.TemplateInfo() { FeatureKind = kind });
            // The clone is registered in the tree first, then stored as feature_drawAdd, then
            // passed to drawEnd.
            Unity.createNodeByFeature(newFeature, true);
            Unity.feature_drawAdd = newFeature;
            Unity.drawEnd(newFeature);
        }
    }
}
