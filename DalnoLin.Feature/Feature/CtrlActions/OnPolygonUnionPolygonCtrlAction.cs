/*
 * Merges polygons, or polylines, either from the current selection or from polygons found under a
 * user-drawn polygon. With two or more selected objects, Run sorts them into polygon and polyline
 * lists, requiring all of them to share one layer, and folds each list into its first element.
 * With fewer, it registers a polygon-drawing action, and drawPolygonEnd merges the destination
 * layer's polygons inside the drawn shape into the first one found. Each merge records a Change on
 * the kept feature and a Delete on the absorbed one, removes the absorbed feature's tree node and
 * deletes it.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Core;
using static System.Net.Mime.MediaTypeNames;

namespace DalnoLin.Feature.CtrlActions
{
    [ActionAttr("面融合", "面融合")]
    class OnPolygonUnionPolygonCtrlAction : _CtrlAction
    {
        GSOFeature featureDrawAdd = null;

        public override void Run(params object[] data)
        {
            // Two or more selected objects are merged directly; with fewer, the user draws a
            // polygon to pick the targets.
            if (Globe.Globe.SelObjectCount >= 2)
            {
                GSOLayer layerSelect = null;
                List<GSOFeature> listSelectPoly = new List<GSOFeature>();
                List<GSOFeature> listSelectLine = new List<GSOFeature>();
                for (int i = 0; i < Globe.Globe.SelObjectCount; i++)
                {
                    GSOLayer layer;
                    GSOFeature feature;
                    Globe.Globe.GetSelectObject(i, out feature, out layer);

                    if (feature.Geometry is GSOGeoPolygon3D)
                    {
                        // The first polygon or polyline sets the layer for both lists; any later
                        // one from another layer aborts the run before any merge, so nothing is
                        // changed.
                        if (layerSelect == null)
                        {
                            layerSelect = layer;
                        }
                        else if (!layerSelect.IsSameInnerObject(layer))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("选中的面不是同一个图层中的要素，请重新选择！", "提示");
                            return;
                        }
                        listSelectPoly.Add(feature);
                    }
                    else if (feature.Geometry is GSOGeoPolyline3D)
                    {
                        if (layerSelect == null)
                        {
                            layerSelect = layer;
                        }
                        else if (!layerSelect.IsSameInnerObject(layer))
                        {
                            DevExpress.XtraEditors.XtraMessageBox.Show("选中的面不是同一个图层中的要素，请重新选择！", "提示");
                            return;
                        }
                        listSelectLine.Add(feature);
                    }
                }

                // Each list needs at least two members, so a single polygon selected with lines is
                // left alone. With polygons A, B and C, A absorbs B and then C, because the first
                // feature's geometry is replaced in place.
                if (listSelectPoly.Count > 1)
                {
                    GSOFeature objSr = listSelectPoly[0];

                    for (int i = 1; i < listSelectPoly.Count; i++)
                    {
                        GSOFeature objTa = listSelectPoly[i];
                        // A failed union leaves both features unchanged, and the loop goes on with
                        // the next polygon.
                        polygonUnionPolygon(objSr, objTa, layerSelect);
                    }
                }

                if (listSelectLine.Count > 1)
                {
                    GSOFeature objSr = listSelectLine[0];

                    for (int i = 1; i < listSelectLine.Count; i++)
                    {
                        GSOFeature objTa = listSelectLine[i];
                        polylineUnionPolyline(objSr, objTa, layerSelect);
                    }
                }
            }
            else
            {
                DalnoLin.Core.MouseActionType.ActionType.AddAction(EnumMouseAction.DrawPolygon, drawPolygonEnd);
            }
        }

        private void drawPolygonEnd(MouseActionEventArgs e)
        {
            GSOFeature apolygonFeature = e.Feature;
            GSOLayer alayer = Globe.Globe.DestLayerFeatureAdd;
            GSOFeatures features = alayer.FindFeaturesInPolygon(apolygonFeature.Geometry as GSOGeoPolygon3D, false, false);
            // The loop runs backwards so that removing an index does not shift entries not yet
            // checked.
            for (int i = features.Length - 1; i > -1; i--)
            {
                if (features[i].Geometry.Type != EnumGeometryType3D.Polygon)
                {
                    features.Remove(i);
                }
            }

            // Reached when no polygon lies inside the drawn shape or when every feature found was
            // another type.
            if (features.Length < 1)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("融合失败，未找到可以融合的面对象！");
            }
            else
            {

                GSOFeature ffMerge = features[0];
                // The drawn polygon is absorbed first, so on success it is deleted like any other
                // absorbed feature and the merged area includes it.
                polygonUnionPolygon(ffMerge, apolygonFeature, alayer);

                for (int i = 1; i < features.Length; i++)
                {
                    polygonUnionPolygon(ffMerge, features[i], alayer);
                }

            }
        }

        /// <summary>
        /// Returns true only when the analysis status is 3. A status of 3 with other than exactly
        /// one result changes nothing, but the globe is still refreshed and true is returned.
        /// </summary>
        private bool polygonUnionPolygon(GSOFeature featureOne, GSOFeature featureTwo, GSOLayer layerPolygon) 
        {
            if (featureOne == null || featureTwo == null || layerPolygon == null) return false;
            GSOFeatures resultFeatures = new GSOFeatures();
            int analysisStat = -1;
            GSODataEngineUtility.PolygonUnionPolygon(featureOne, featureTwo, out resultFeatures, out analysisStat);
            if (analysisStat == 3)
            {
                if (resultFeatures.Length == 1)
                {
                    // The Change entry for the kept feature is added before its geometry is
                    // replaced, and the Delete entry before the second feature is deleted.
                    Globe.Globe.AddToEditHistroy(layerPolygon, featureOne, EnumEditType.Change);
                    // The altitude mode is saved and restored, so the merged feature keeps the
                    // first feature's mode instead of the one on the cloned result geometry.
                    EnumAltitudeMode atdMode = featureOne.Geometry.AltitudeMode;
                    featureOne.Geometry = resultFeatures[0].Geometry.Clone();
                    featureOne.Geometry.AltitudeMode = atdMode;
                    Globe.Globe.AddToEditHistroy(layerPolygon, featureTwo, EnumEditType.Delete);
                    GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(featureTwo)?.Remove();
                    featureTwo.Delete();
                }
                Globe.Refresh();
            }
            return analysisStat == 3;
        }

        /// <summary>
        /// Joins two lines by appending the second line's first part to the first line's first
        /// part, with no geometric union and no check of direction or gap. Example: P1,P2 plus
        /// Q1,Q2 gives P1,P2,Q1,Q2. Parts after index 0 are ignored.
        /// </summary>
        private void polylineUnionPolyline(GSOFeature featureOne, GSOFeature featureTwo, GSOLayer layerPolygon)
        {
            if (featureOne == null || featureTwo == null || layerPolygon == null) return;
            GSOGeoPolyline3D line2 = featureTwo.Geometry as GSOGeoPolyline3D;
            GSOGeoPolyline3D line1 = featureOne.Geometry as GSOGeoPolyline3D;
            if (line2 != null && line1 != null)
            {
                Globe.Globe.AddToEditHistroy(layerPolygon, featureOne, EnumEditType.Change);
                var secondPart = line2[0];
                var firstPart = line1[0];
                firstPart.AddRange(secondPart.ToArray());
                // The extended point list is written back to part 0 of the first line.
                line1[0] = firstPart;

                Globe.Globe.AddToEditHistroy(layerPolygon, featureTwo, EnumEditType.Delete);
                GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(featureTwo)?.Remove();
                featureTwo.Delete();
            }
        }
    }
}
