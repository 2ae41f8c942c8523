/*
 * Menu action that simplifies the geometry of one polyline, polygon or Multi feature. It inserts
 * the result as a new feature right after the original in the same folder. Run finds the feature,
 * reads the strength level from ControlCall.args and gets the new geometry from
 * GeometrySimplifyHelper. It then stops active model, polyline and polygon editing, clones the
 * feature and gives the clone a unique name. Finally it inserts the clone through the parent tree
 * node, moves it within the layer and saves. Visible and Enable look only at ControlCall.data;
 * Enable also requires a minimum vertex count.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Controls;
using DalnoLin.DataProcessingBuilder.Class.Analysis;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Core;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// 只在选中单个线、面、Multi（线/面）要素时启用；完成简化后在图层中生成新要素，不修改原要素。
    /// </summary>
    [GarneVex.Core.ActionAttr("要素简化", "对线/面/Multi 线面抽稀并生成新要素")]
    public class OnFeatureSimplifyCtrlAction : _CtrlAction
    {
        /// <summary>
        /// 执行简化，档位取自 args，缺省为「中」。
        /// </summary>
        public override void Run(params object[] data)
        {
            TxFeature txFeature = null;
            // The feature comes from data[0], or else from the tree's focused node;
            // ControlCall.data is not used here.
            if (data != null && data.Length > 0)
            {
                txFeature = data[0] as TxFeature;
            }

            if (txFeature == null)
                txFeature = TreeView.FocuseNode as TxFeature;

            // Returns silently when there is no feature or the feature has no geometry.
            if (txFeature?.Fture?.Geometry == null) return;

            GeometrySimplifyHelper.SimplifyLevel level;
            // Empty args mean Medium. Unrecognised text reports a warning and stops before
            // anything is changed.
            if (!TryParseLevel(ControlCall?.args, out level))
            {
                this.Main.Output("未识别的简化档位。", InfoType.Warning);
                return;
            }

            var feature = txFeature.Fture;
            Geometry newGeom;
            string msg;
            int vIn, vOut;
            int approxBytesAfter;
            // msg is also used as the final success report, and approxBytesAfter sets its
            // severity.
            if (!GeometrySimplifyHelper.TryCreateSimplifiedGeometry(
                    feature.Geometry, level, out newGeom, out msg,
                    out vIn, out vOut, out approxBytesAfter))
            {
                this.Main.Output(msg ?? "要素简化失败。", InfoType.Warning);
                return;
            }

            // Active editors are stopped before the clone is made; errors while stopping are
            // ignored and the action carries on.
            try
            {
                ((SceneControl)this.Globe).ModelEditor.StopEditing();
                ((SceneControl)this.Globe).PolylineEditor?.StopEditing(true);
                ((SceneControl)this.Globe).PolygonEditor?.StopEditing(true);
            }
            catch
            {
            }

            Feature clonedFeature;
            try
            {
                // Only the clone gets the new geometry and name, so the original feature keeps its
                // own.
                clonedFeature = feature.Clone();
            }
            catch (Exception ex)
            {
                VelviVio.Instance?.LogManager?.Logger?.Error("要素简化：克隆要素失败", ex);
                this.Main.Output("克隆要素失败，无法生成简化结果。", InfoType.Error);
                return;
            }
            clonedFeature.Geometry = newGeom;
            // The name is checked against the features already in the parent folder.
            clonedFeature.Name = ResolveSimplifiedFeatureName(feature.Name, txFeature.ParentNode);

            var parent = txFeature.ParentNode;
            if (parent == null)
            {
                this.Main.Output("无法确定要素所在文件夹。", InfoType.Error);
                return;
            }

            // The insert position is one past the original, or the end of the folder if the
            // original is not among its nodes.
            int oldIndex = parent.TxNodes.IndexOf(txFeature);
            if (oldIndex < 0) oldIndex = parent.TxNodes.Count;
            else oldIndex++; // 紧邻原始要素之后

            int totalBefore = parent.TxNodes.Count;
            // moveIndex counts back from the end, using the node count before insertion. With 5
            // nodes and the original at index 1, oldIndex is 2 and moveIndex is 3.
            int moveIndex = Math.Max(0, totalBefore - oldIndex); // MoveFeature index 为非正序下标

            // 经树节点统一入口插入，保留与其它操作一致的树/视口同步逻辑。
            var inserted = parent.InserFeature(clonedFeature, oldIndex, isOverWriteName: false);
            var insertedFeature = inserted as TxFeature;
            // If the inserted node is not a TxFeature on a FeatureLayer, nothing is moved and the
            // layer is saved through the original node instead.
            var layer = insertedFeature?.Fture?.Layer as DalnoLin.Scene.FeatureLayer;
            if (layer != null)
            {
                try
                {
                    layer.MoveFeature(insertedFeature.Fture, insertedFeature.Fture.Parent, moveIndex);
                }
                catch (Exception ex)
                {
                    // A failed move is only logged; the layer is still saved afterwards.
                    VelviVio.Instance?.LogManager?.Logger?.Warn("要素简化：MoveFeature 异常", ex);
                }
                layer.Save();
            }
            else
            {
                txFeature.SaveLayer();
            }

            // The folder node and the globe are both refreshed so the new feature shows in the
            // tree and in the view.
            parent.RefreshNode();
            this.Globe.Refresh();

            // The report becomes a warning when the estimated size after simplification is over
            // 102400 bytes and the original geometry type is Polygon. Otherwise it is
            // informational.
            var infoLevel = approxBytesAfter > 102400 && IsPolygonLike(feature.Geometry.Type)
                ? InfoType.Warning : InfoType.Info;
            this.Main.Output(msg, infoLevel);
        }

        public override bool Visible()
        {
            var node = ControlCall?.data as ITxNode;
            var txFeature = node as TxFeature;
            if (txFeature != null)
                return IsSimplifiableGeometry(txFeature.Fture?.Geometry);
            return false;
        }

        public override bool Enable()
        {
            var node = ControlCall?.data as ITxNode;
            var txFeature = node as TxFeature;
            if (txFeature == null || txFeature.Fture?.Geometry == null) return false;
            // Polylines and Multi geometries need more than 2 vertices, and polygons more than 3.
            // At or below that count the item stays visible but disabled.
            int vc = GeometrySimplifyHelper.CountVertices(txFeature.Fture.Geometry);
            switch (txFeature.Fture.Geometry.Type)
            {
                case GeometryType.Polyline:
                case GeometryType.Multi:
                    return vc > 2;
                case GeometryType.Polygon:
                    return vc > 3;
                default:
                    return false;
            }
        }

        private static bool IsSimplifiableGeometry(Geometry geometry)
        {
            if (geometry == null) return false;
            switch (geometry.Type)
            {
                case GeometryType.Polyline:
                case GeometryType.Polygon:
                case GeometryType.Multi:
                    return true;
                default:
                    return false;
            }
        }

        private static bool IsPolygonLike(GeometryType type)
        {
            return type == GeometryType.Polygon || type == GeometryType.Polygon;
        }

        private static bool TryParseLevel(string args, out GeometrySimplifyHelper.SimplifyLevel level)
        {
            level = GeometrySimplifyHelper.SimplifyLevel.Medium;
            // Trims the text, then accepts a Chinese or English name for each level; for example
            // "Strong" gives High. When false is returned, level stays at Medium.
            if (string.IsNullOrWhiteSpace(args)) return true;
            switch (args.Trim())
            {
                case "强":
                case "高":
                case "High":
                case "Strong":
                    level = GeometrySimplifyHelper.SimplifyLevel.High;
                    return true;
                case "中":
                case "Medium":
                    level = GeometrySimplifyHelper.SimplifyLevel.Medium;
                    return true;
                case "弱":
                case "低":
                case "Low":
                case "Weak":
                    level = GeometrySimplifyHelper.SimplifyLevel.Low;
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>为简化结果要素生成文件夹内唯一的名称：基线「{原名}_简化」，已存在时追加 1、2…</summary>
        internal static string ResolveSimplifiedFeatureName(string baseName, ITxNode parentFolder)
        {
            // A null or empty base name falls back to a default word.
            if (string.IsNullOrEmpty(baseName)) baseName = "要素";
            string prefix = baseName + "_简化";

            // 收集同文件夹下已有的矢量要素的名称。
            var existing = parentFolder?.TxNodes
                ?.OfType<TxFeature>()
                ?.Select(f => f.Fture?.Name)
                ?.Where(n => !string.IsNullOrEmpty(n))
                ?.ToList();

            if (existing == null || existing.Count == 0)
                return prefix;

            // If no existing name starts with the prefix, the prefix is free. If names start with
            // it but none equals it, such as only "Road_简化1", the plain prefix is also returned.
            if (!existing.Any(n => string.Equals(n, prefix, StringComparison.Ordinal)
                                || n.StartsWith(prefix, StringComparison.Ordinal)))
            {
                return prefix;
            }

            // 若 prefix 已存在，则从 1 开始递增到不冲突为止。
            if (!existing.Contains(prefix))
                return prefix;

            // Example: with base "Road" and both "Road_简化" and "Road_简化1" taken, the result is
            // "Road_简化2". The number is appended without a separator. Once 1 to 9999 are all
            // taken, six hex characters from a new GUID are appended instead.
            for (int i = 1; i < 10000; i++)
            {
                string candidate = prefix + i.ToString();
                if (!existing.Contains(candidate))
                    return candidate;
            }
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 6);
        }
    }
}
