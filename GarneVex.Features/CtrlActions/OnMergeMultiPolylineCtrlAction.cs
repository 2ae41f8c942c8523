/*
 * Merges the polyline features selected in the tree into one new feature by chaining them in
 * nearest-endpoint order. Run clones the first polyline feature and passes its geometry, along
 * with the other features, to MergePolylinesByEndpoints. That loop repeatedly asks
 * FindNearestPolylineIndex for the remaining line with an endpoint closest to either end of the
 * growing target, then hands it to FeatureMethEx.PolylineMergePolyline. Run never reassigns the
 * geometry, so the saved feature holds whatever PolylineMergePolyline leaves in that target
 * object. The merged clone gets a "_合并" suffix, the sources are unchecked, and the parent layer is
 * saved. Visible mirrors the polygon merge action but counts polyline features.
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
    /// 选中多个节点数据进行合并线要素 -- 用于显示右键菜单
    /// </summary>
    [ActionAttr("选中多个节点是线合并", "线合并")]
    public class OnMergeMultiPolylineCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            List<ITxNode> txNodes = null;
            try
            {
                Globe.Cursor= System.Windows.Forms.Cursors.WaitCursor;
                if (data.Length > 0)
                {
                    txNodes = data[0] as List<ITxNode>;
                }
                if (txNodes != null)
                {
                    var txFeatures = txNodes.Select(o => o as TxFeature).Where(o => o.Fture.Geometry.Type == GeometryType.Polyline).ToList();
                    var firstNode = txFeatures.FirstOrDefault();
                    var firstFeatureData = firstNode?.Fture?.Clone();
                    // 使用端点最近邻排序后合并
                    var firstPolyline = firstFeatureData?.Geometry as PolylineGeometry;
                    if (firstPolyline != null)
                    {
                        // Removing the first entry keeps the target from being merged with itself.
                        // The shortened list is both the merge input and the set of nodes
                        // unchecked below.
                        txFeatures.RemoveAt(0);
                        // This call has no return value. The merged shape ends up in
                        // firstPolyline, which is still the geometry of firstFeatureData.
                        MergePolylinesByEndpoints(firstPolyline, txFeatures);
                        foreach (var txFeature in txFeatures)
                        {
                            TreeView.SetNodeCheck(txFeature, false);
                        }
                        TreeView.SetNodeCheck(firstNode, false);

                        var newLayerName = firstFeatureData.Name + "_合并";
                        firstFeatureData.Name = newLayerName;
                        firstNode.ParentNode.AddFeature(firstFeatureData,false,true);
                        firstNode.ParentNode.SaveLayer();
                    }
                }
            }
            finally
            {
                Globe.SetDefaultCur();
            }

            VelviVio.Instance.BuriedMgr?.CatchBuriedException(() =>
            {
                VelviVio.Instance.BuriedMgr.BuriedInfo(5082);
            });
        }

        /// <summary>
        /// 采用端点最近邻算法合并折线：从起始段出发，每次选距离任意端点最短的段拼接
        /// </summary>
        private void MergePolylinesByEndpoints(PolylineGeometry target, List<TxFeature> remainingNodes)
        {
            // With no other lines, the target is left as the cloned first polyline.
            if (target == null || remainingNodes == null || remainingNodes.Count == 0)
                return;

            // Only lines with at least one position are kept, so FindNearestPolylineIndex can
            // always read a head and a tail.
            var remaining = new List<PolylineGeometry>();
            foreach (var node in remainingNodes)
            {
                var polyline = node?.Fture?.Geometry as PolylineGeometry;
                if (polyline != null && polyline.Positions != null && polyline.Positions.Length > 0)
                    remaining.Add(polyline);
            }

            // Each pass merges and removes exactly one line. The loop ends when the list is empty,
            // or early if the target has no positions and the search returns -1.
            while (remaining.Count > 0)
            {
                int nearestIndex = FindNearestPolylineIndex(target, remaining);
                if (nearestIndex < 0)
                    break;

                FeatureMethEx.PolylineMergePolyline(target, remaining[nearestIndex]);
                remaining.RemoveAt(nearestIndex);
            }
        }

        /// <summary>
        /// 寻找与当前合并结果端点距离最近的折线（含正序或反序拼接）
        /// </summary>
        private int FindNearestPolylineIndex(PolylineGeometry target, List<PolylineGeometry> remaining)
        {
            // Positions is read again on every call because the target grows after each merge,
            // which moves its head and tail.
            var targetPoints = target.Positions;
            if (targetPoints == null || targetPoints.Length == 0 || remaining == null || remaining.Count == 0)
                return -1;

            var targetHead = targetPoints[0];
            var targetTail = targetPoints[targetPoints.Length - 1];
            int bestIndex = -1;
            double bestMinDist = double.MaxValue;
            double bestTieDist = double.MaxValue;

            for (int i = 0; i < remaining.Count; i++)
            {
                var positions = remaining[i].Positions;
                if (positions == null || positions.Length == 0)
                    continue;

                var head = positions[0];
                var tail = positions[positions.Length - 1];

                // The distance between a candidate's own ends is the tie-breaker. When two lines
                // touch the target equally closely, the one whose ends lie closer together wins.
                double tieDist = LonLatDist2(head, tail);
                // The smallest of the four head/tail pairings is taken, so a line can attach at
                // either end of the target and in either direction. Example: target (0,0)→(1,0),
                // candidate head (1,0.1), tail (3,0): the target tail to head pairing gives 0.01.
                double minDist = LonLatDist2(targetTail, head);
                double d = LonLatDist2(targetTail, tail); if (d < minDist) minDist = d;
                d = LonLatDist2(targetHead, tail); if (d < minDist) minDist = d;
                d = LonLatDist2(targetHead, head); if (d < minDist) minDist = d;

                // The first valid candidate is always accepted. Because the comparisons are
                // strict, a full tie keeps the earliest index.
                if (bestIndex < 0 || minDist < bestMinDist || (minDist == bestMinDist && tieDist < bestTieDist))
                {
                    bestMinDist = minDist;
                    bestTieDist = tieDist;
                    bestIndex = i;
                }
            }

            return bestIndex;
        }

        /// <summary>
        /// 计算两个经纬度点之间的平方距离（度做单位，用于比较大小即可）
        /// </summary>
        private double LonLatDist2(GeoPoint a, GeoPoint b)
        {
            double dLon = a.Longitude - b.Longitude;
            double dLat = a.Latitude - b.Latitude;
            return dLon * dLon + dLat * dLat;
        }
        /// <summary>
        /// The entry is shown only when all selected nodes share one node type and more than one of
        /// them is a polyline feature. Any exception hides it.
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
                            var txFeatures = btxFeatures.Where(o => o.Fture.Geometry.Type == GeometryType.Polyline)?.ToList();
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
