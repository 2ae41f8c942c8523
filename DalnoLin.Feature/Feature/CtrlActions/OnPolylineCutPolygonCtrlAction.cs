/*
 * Splits polygons with a polyline, taken either from a selection of one line and one polygon or
 * from a newly drawn line. With exactly two selected objects, Run cuts the polygon with the line;
 * otherwise it registers a polyline-drawing action, and drawPolygonEnd buffers the drawn line,
 * finds the destination layer's polygons under the buffer and cuts each one. lineClipPolygon adds
 * one clone of the polygon per resulting piece to the polygon layer. It then deletes the original
 * or only hides it, depending on the static _newObject flag set through Run(bool).
 */
using DevExpress.XtraEditors;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DalnoLin.Core;
using static DalnoLin.Core.MouseActionType;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Feature.Class;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("线分割面", "线分割面")]
    class OnPolylineCutPolygonCtrlAction : _CtrlAction
    {
        GSOFeature featureDrawAdd = null;
        List<GSOLayer> listLayerSelected = new List<GSOLayer>();
        List<GSOFeature> listFeatureSelected = new List<GSOFeature>();

        /// <summary>
        /// Shared by all instances, this flag keeps the value from the last Run(bool) call. A plain
        /// Run uses that value, which is false until Run(bool) sets it. True hides the original
        /// polygon; false deletes it.
        /// </summary>
        private static bool _newObject;
        public override void Run(params object[] data)
        {
            // Exactly two objects are required. If both are lines or both are polygons, one
            // reference stays null and the type error message is shown.
            if (Globe.Globe.SelObjectCount == 2)
            {
                GSOLayer layerSelectLine = null;
                GSOLayer layerSelectPoly = null;
                GSOFeature featureSelectLine = null;
                GSOFeature featureSelectPoly = null;
                for (int i = 0; i < Globe.Globe.SelObjectCount; i++)
                {
                    GSOLayer layer;
                    GSOFeature feature;
                    Globe.Globe.GetSelectObject(i, out feature, out layer);
                    if (feature.Geometry is GSOGeoPolyline3D)
                    {
                        featureSelectLine = feature;
                        layerSelectLine = layer;
                    }
                    else if (feature.Geometry is GSOGeoPolygon3D)
                    {
                        featureSelectPoly = feature;
                        layerSelectPoly = layer;
                    }
                }

                if (featureSelectLine == null || featureSelectPoly == null)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("选中对象类型错误！请分别选中一条线和一个面！");
                }
                else
                    lineClipPolygon(featureSelectLine, featureSelectPoly, layerSelectPoly, _newObject);
            }
            else
            {
                DalnoLin.Core.MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolyline, drawPolygonEnd);
            }
        }

        /// <summary>
        /// Sets the shared keep-original flag before running. The flag then stays set for later
        /// plain Run calls.
        /// </summary>
        public void Run(bool flag)
        {
            _newObject = flag;
            this.Run();
        }

        private void drawPolygonEnd(MouseActionEventArgs e)
        {
            // The drawing action is cleared at once, so each registration handles one drawn line
            // only.
            MouseActionType.ActionType.ClearKeyAndAction();
            try
            {
                GSOFeature aline = e.Feature;
                GSOLayer alayer = Globe.Globe.DestLayerFeatureAdd;
                GSOGeoPolyline3D bline = aline.Geometry.Clone() as GSOGeoPolyline3D;

                // A narrow buffer turns the line into a thin polygon, so FindFeaturesInPolygon can
                // be used to find the polygons the line touches.
                GSOGeoPolygon3D buffer = bline.CreateBuffer(0.01, false, 5, false);
                GSOFeatures features = alayer.FindFeaturesInPolygon(buffer, false, false);
                GSOFeatures selectFeatures = new GSOFeatures();
                for (int i = 0; i < features.Length; i++)
                {
                    if (features[i].Geometry.Type == EnumGeometryType3D.Polygon)
                    {
                        selectFeatures.Add(features[i]);
                    }
                }
              
                // An empty result ends the run with a message asking the user to draw again.
                if (selectFeatures.Length == 0)
                {
                    DevExpress.XtraEditors.XtraMessageBox.Show("分割失败，没有找到可以分割的面对象，请重新绘制分割线！");
                    return;
                }
                for (int i = 0; i < selectFeatures.Length; i++)
                {
                    GSOFeature featurePoly = selectFeatures[i];
                    lineClipPolygon(aline, featurePoly, alayer,_newObject);
                }

            }
            catch (Exception ex)
            {
                // Any failure here is logged with a fixed message instead of reaching the caller.
                GarneVex.Instance.LogManager.Logger.Error("切割失败，请重新切割！");
            }
        }

        private bool lineClipPolygon(GSOFeature featureLine, GSOFeature featurePolygon, GSOLayer layerPolygon,bool flag)
        {
            if (featureLine == null || featurePolygon == null || layerPolygon == null) return false;
            GSOFeatures resFeatures = null;
            int analysisStat = -1;
            GSODataEngineUtility.GSLineClipPolygon(featureLine, featurePolygon, out resFeatures, out analysisStat);
            // Only status 3 counts as success; any other status leaves the polygon unchanged and
            // returns false.
            if (analysisStat == 3)
            {

                for (int i = 0; i < resFeatures.Length; i++)
                {
                    // Each piece is a clone of the source feature, so it keeps its attributes.
                    // Pieces from polygon "A" are named "A_分割面0", "A_分割面1", and so on.
                    GSOFeature fea = featurePolygon.Clone();
                    fea.Geometry = resFeatures[i].Geometry.Clone();
                    fea.Geometry.AltitudeMode = featurePolygon.Geometry.AltitudeMode;
                    GSOStyle style = featurePolygon.Geometry.Style;
                    if (style != null)
                        fea.Geometry.Style = style;
                    fea.Name = string.Format("{0}_分割面{1}", fea.Name, i); ;
                    // Pieces are added through the polygon layer's tree node handle, so that layer
                    // must have a node in the tree.
                    GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layerPolygon).LayerHandle.AddFeature(fea);
                }
                Globe.Globe.AddToEditHistroy(layerPolygon, featurePolygon, EnumEditType.Change);

                // With the flag false the original is deleted and its node removed; with it true
                // the original stays in the layer, hidden.
                if (!flag)
                {
                    GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(featurePolygon)?.Remove();
                    featurePolygon.Delete();
                }
                else
                {
                    featurePolygon.Visible = false;
                }
                Globe.Refresh();
            }
            return analysisStat == 3;
        }
    }
}
