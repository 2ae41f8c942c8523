/*
 * Merges the polygon features selected in the tree into one new feature. Run keeps only the
 * polygon features from the passed node list and clones the first one. It then folds every other
 * polygon into that clone's geometry with PolygonUnionPolygon. If any union returns null, it shows
 * a message and returns before the layer is touched. On success it unchecks all source nodes, adds
 * the clone with the merged geometry and a "_合并" suffix to the first node's parent layer, and
 * saves that layer. Visible shows the entry only when the selection has one node type and more
 * than one polygon feature.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Utility;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 选中多个节点数据进行合并面要素 -- 用于显示右键菜单
    /// </summary>
    [ActionAttr("选中多个节点是面合并", "面合并")]
    public class OnMergeMultiPolygonCtrlAction : _CtrlAction
    {
        /// <summary>
        /// data[0] must be a List&lt;ITxNode&gt;. Any other value leaves txNodes null, so nothing
        /// is merged, but the cursor reset and the report at the end still run.
        /// </summary>
        public override void Run(params object[] data)
        {
            List<ITxNode> txNodes = null;
            try
            {
                Globe.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (data.Length > 0)
                {
                    txNodes = data[0] as List<ITxNode>;
                }
                if (txNodes != null)
                {
                    var txFeatures = txNodes.Select(o => o as TxFeature).Where(o => o.Fture.Geometry.Type == GeometryType.Polygon).ToList();
                    var firstNode = txFeatures?.FirstOrDefault();
                    // The clone of the first polygon feature becomes the merged result. Its name
                    // and geometry are overwritten before it is added to the layer.
                    var firstFeatureData = firstNode?.Fture?.Clone();
                    var firstPolygon = firstFeatureData?.Geometry as PolygonGeometry;
                    if (firstPolygon != null)
                    {
                        // The first entry is dropped so it is not unioned with itself. For a
                        // selection A, B, C the result is (A ∪ B) ∪ C, and the list left over is
                        // what gets unchecked below.
                        txFeatures.RemoveAt(0);
                        foreach (var txFeature in txFeatures)
                        {
                            if (txFeature == null)
                                continue;
                            var currentPolygon = txFeature.Fture.Geometry as PolygonGeometry;
                            if (currentPolygon == null)
                                continue;
                            var newPolygon = firstPolygon.PolygonUnionPolygon(currentPolygon);
                            if (newPolygon == null)
                            {
                                // Returning here leaves every node checked and the layer
                                // unchanged. The finally block still restores the cursor, but the
                                // report after it is skipped.
                                XtraMessageBox.Show(Main as System.Windows.Forms.Form, "合并失败！", "提示");
                                return;
                            }
                            firstPolygon = newPolygon;
                        }
                        foreach (TxFeature item in txFeatures)
                        {
                            TreeView.SetNodeCheck(item, false);
                        }
                        // The first node is unchecked on its own because it was removed from
                        // txFeatures.
                        TreeView.SetNodeCheck(firstNode, false);

                        var newLayerName = firstFeatureData.Name + "_合并";
                        firstFeatureData.Name = newLayerName;
                        firstFeatureData.Geometry = firstPolygon;
                        firstNode.ParentNode.AddFeature(firstFeatureData,false,true);
                        firstNode.ParentNode.SaveLayer();
                    }
                }
            }
            finally
            {
                Globe.SetDefaultCur();
            }

            // This report is reached only when Run does not return early from a failed union.
            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5086);
            });
        }

        /// <summary>
        /// Types compares node types, not geometry types. Two polygon features and one polyline
        /// feature share one node type, so the entry is shown, and Run then merges only the two
        /// polygons. Any exception hides the entry.
        /// </summary>
        public override bool Visible()
        {
            try
            {
                var txNodes = ControlCall.data as IList<ITxNode>;
                if (txNodes != null)
                {
                    var types = txNodes.Select(o => o.TxNodeType).Distinct().ToList();
                    if (types.Count == 1)
                    {
                        var btxFeatures = txNodes.Select(o => o as TxFeature).Where(o => o != null).ToList();
                        if (btxFeatures != null)
                        {
                            var txFeatures = btxFeatures.Where(o => o.Fture.Geometry.Type == GeometryType.Polygon)?.ToList();
                            if (txFeatures != null)
                            {
                                if (txFeatures.Count > 1)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception) { return false; }
            return false;
        }
    }
}
