/*
 * Dynamic line tool: the user draws a polyline, and the callback replaces it with a styled copy
 * tagged as a dynamic line, adds the copy to the tree and finishes through Unity.drawEnd. Unlike
 * the curve tool, its callback does not call ClearKeyAndAction.
 */
using GeoScene.Data;
using DalnoLin.Core;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;
using static GeoScene.Globe.GSOGlobeControl;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("绘制动态线", "设置鼠标状态为可以绘制动态线的状态")]
    public class OnDrawDynamicLineCtrlAction : _CtrlAction
    {
        private string kind = "动态线";
        public override void Run(params object[] data)
        {         
            MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, getContourByPolyline,null, "Ctrl+Z撤销上一个点\r\n双击或空格结束绘制\r\n按ESC退出绘制");

            // A usage record is sent through BuriedMgr; the ?. skips the call entirely when
            // BuriedMgr is null.
            GarneVex.Instance.BuriedMgr?.CatchBuriedException(() => {
                GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5030, true, null);
            });
        }

        private void getContourByPolyline(MouseActionEventArgs args)
        {
            GSOGeoPolyline3D line = args.Feature.Geometry as GSOGeoPolyline3D;
            if (line == null) return;
            line.AltitudeMode = EnumAltitudeMode.AbsolutelyOnTerrain;
            // The drawn feature is cloned and then deleted, so only the copy, given the default
            // dynamic line style and RelativeToGround altitude, remains.
            GSOFeature featureCopy = args.Feature.Clone();
            args.Feature.Delete();
            ((GSOGeoPolyline3D)featureCopy.Geometry).Style = GlobalParameters.DefalutDynamicLineStyle;
            ((GSOGeoPolyline3D)featureCopy.Geometry).AltitudeMode = EnumAltitudeMode.RelativeToGround;
            featureCopy.Name = "动态线";

            FeatureUserDefine f0 = new FeatureUserDefine(featureCopy);
            // The copy's user-defined data gets a TemplateInfo whose FeatureKind is this.kind.
            f0.SetValue("Template", new TemplateInfo() { FeatureKind = this.kind });

           Unity.createNodeByFeature(featureCopy, true);
            Unity.feature_drawAdd = featureCopy;
            // Passes the copy and true, unlike the arrow and curve tools, which pass null and
            // false.
            Unity.drawEnd(featureCopy, true);
        }
        
    }
    
}
