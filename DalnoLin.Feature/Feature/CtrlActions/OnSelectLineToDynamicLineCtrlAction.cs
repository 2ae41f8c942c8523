/*
 * Turns a picked polyline into a ground-clamped dynamic-line copy. Run registers a select-object
 * mouse action and a globe MouseClick handler, and each click stores the scene point under the
 * cursor in point3d. When the selection handler receives a polyline, it clones the feature and
 * geometry, lifts a flat line to the clicked height, applies the dynamic-line style and kind tag,
 * and hands the copy to Unity. Picks of any other type clear the selection and keep the action
 * waiting.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System.Windows.Forms;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{
    /// <summary>
    /// 功能描述：选择线生成动态线
    /// </summary>
    [ActionAttr("选择线生成动态线", "设置鼠标状态为拾取状态")]
    public class OnSelectLineToDynamicLineCtrlAction : _CtrlAction
    {
        string kind = "动态线";

        /// <summary>
        /// Zero means no clicked height is available, which stops the flat line from being lifted.
        /// </summary>
        GSOPoint3d point3d = GSOPoint3d.Zero;

        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, getContourByPolyline);

            // Removing the handler before adding it keeps repeated Run calls from attaching it
            // twice.
            Globe.MouseClick -= Globe_MouseClick;
            Globe.MouseClick += Globe_MouseClick;

            GarneVex.Instance.BuriedMgr?.CatchBuriedException(
              () =>
              {
                  GarneVex.Instance.BuriedMgr.AddProgramRunningDataToSQL(5031, true);
              });
        }

        private void Globe_MouseClick(object sender, MouseEventArgs e)
        {
            point3d = new GSOPoint3d();
            Globe.Globe.HitTest(e.X, e.Y, out GSOLayer layter, out point3d);
            // If the hit test finds nothing, the screen position is converted to a scene point
            // instead.
            if (point3d.IsZero() || point3d.IsEmpty())
            {
                point3d = Globe.Globe.ScreenToScene(e.X, e.Y);
            }
            // Heights outside 0 to 10000 are replaced by the globe's height at that X and Y, and
            // by 0 if still out of range. For example, Z = -5 takes GetZ, and a GetZ result of
            // 12000 becomes 0.
            if (point3d.Z > 10000 || point3d.Z < 0)
                point3d.Z = Globe.Globe.GetZ(point3d.X, point3d.Y);

            if (point3d.Z > 10000 || point3d.Z < 0)
                point3d.Z = 0;
        }

        private void getContourByPolyline(MouseActionEventArgs args)
        {
            GSOGeoPolyline3D geo = args.Feature.Geometry as GSOGeoPolyline3D;
            if (geo == null)
            {
                Main.Output("请选择线要素生成动态线，ESC取消选择", InfoType.Info);
                Globe.Globe.ClearSelection();
                Globe.Focus();
                return;
            }
            // A valid pick ends the selection mode, so later clicks do not start another
            // conversion.
            MouseActionType.ActionType.ClearKeyAndAction();
            args.Feature.HighLight = true;
            GSOFeature newFeature = args.Feature.Clone();
            geo = geo.Clone() as GSOGeoPolyline3D;
            bool isAllZIsZero = true;
            // Only the first part is checked; any non-zero Z in it keeps the original heights.
            for (int i = 0; i < geo[0].Count; i++)
            {
                if (geo[0][i].Z != 0)
                {
                    isAllZIsZero = false;
                    break;
                }
            }
            // Example: with every vertex at Z 0 and a click at Z 35, each vertex of the first part
            // is set to 35.
            if (isAllZIsZero && !point3d.IsZero())
            {
                GSOPoint3ds pnts = geo[0];
                for (int i = 0; i < pnts.Count; i++)
                {
                    GSOPoint3d pnt = pnts[i];
                    pnt.Z = point3d.Z;
                    pnts[i] = pnt;
                }
                geo[0] = pnts;
            }
            // A copy of the picked geometry is assigned, so the source line keeps its style and heights.
            newFeature.Geometry = geo;
            (newFeature.Geometry as GSOGeoPolyline3D).Style = GlobalParameters.DefalutDynamicLineStyle;
            newFeature.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
            newFeature.Description = "";
            FeatureUserDefine ud = new FeatureUserDefine(newFeature);
            ud.SetValue(TemplateInfo.TemplateKey, new TemplateInfo() { FeatureKind = kind});
            Unity.createNodeByFeature(newFeature, false);
            Unity.feature_drawAdd = newFeature;
            Unity.drawEnd(newFeature);
            // Resetting the point keeps the next selection from reusing this click's height.
            point3d = GSOPoint3d.Zero;
        }
    }
}
