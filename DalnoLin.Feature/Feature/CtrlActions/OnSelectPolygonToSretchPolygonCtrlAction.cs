/*
 * Turns a picked area into a ground-clamped, extruded body of kind 体. Run puts the mouse into
 * object-pick mode with getContourByPolyline as the callback. If the pick is not a polygon, the
 * callback prints a hint, clears the selection and leaves the mode active. If it is a polygon, the
 * mode ends and the source is highlighted. A new feature is built from the source with ground
 * clamping, a height-value extrusion, an empty description and the template kind. The new feature
 * is then handed to Unity for its tree node and draw-end handling.
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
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
    /// 功能描述：选择面生成拉伸体
    /// </summary>
    [ActionAttr("选择面生成拉伸体", "设置鼠标状态为拾取状态")]
    public class OnSelectPolygonToSretchPolygonCtrlAction : _CtrlAction
    {
        string kind = "体";
        public override void Run(params object[] data)
        {
            MouseActionType.ActionType.AddAction(EnumMouseAction.SelectObject, getContourByPolyline);
        }
        private void getContourByPolyline(MouseActionEventArgs args)
        {
            GSOGeoPolygon3D geo = args.Feature.Geometry as GSOGeoPolygon3D;
            if (geo == null)
            {
                Main.Output("请选择面要素生成拉伸体，ESC取消选择", InfoType.Info);
                Globe.Globe.ClearSelection();
                Globe.Focus();
                return;
            }
            // Reached only for polygons, so the pick mode ends on the first valid pick.
            MouseActionType.ActionType.ClearKeyAndAction();
            args.Feature.HighLight = true;
            // Original areas in GSCAD layers stay visible; areas in other layers are hidden and
            // unchecked in the tree.
            GSOFeature newFeature = new GSOFeature(args.Feature);
            ///默认擦除原来对象
            if (args.Feature.Layer.Type != EnumLayerType.GSCAD)
            {
                args.Feature.Visible = false;
                ITreeNode node = Main.TreeView.GetTreeNodeByData(args.Feature);
                node.SetChecked(System.Windows.Forms.CheckState.Unchecked);
                // The parent recomputes its check state so it reflects the child just unchecked.
                node.ParentTreeNode.RefreshNodeCheckStat();
            }
            newFeature.Geometry.AltitudeMode = EnumAltitudeMode.ClampToGround;
            // An extrusion style is created when missing, so that the height can be set.
            if (newFeature.Geometry.ExtrudeStyle == null)
            {
                newFeature.Geometry.ExtrudeStyle = new GSOExtrudeStyle();
            }
            // The body gets a fixed extrusion height of 50.
            newFeature.Geometry.ExtrudeStyle.ExtrudeValue = 50;
            newFeature.Geometry.ExtrudeStyle.ExtrudeType = EnumExtrudeType.HeightValue;
            newFeature.Description = "";
            FeatureUserDefine ud = new FeatureUserDefine(newFeature);
            ud.SetValue(TemplateInfo.TemplateKey, new DalnoLin.Core.Scene.FeatureAnalysis.UserDefine.TemplateInfo() { FeatureKind = kind });
            // Same hand-off order as the draw actions: tree node, then feature_drawAdd, then
            // drawEnd.
            Unity.createNodeByFeature(newFeature, false);
            Unity.feature_drawAdd = newFeature;
            Unity.drawEnd(newFeature);
        }
    }
}
