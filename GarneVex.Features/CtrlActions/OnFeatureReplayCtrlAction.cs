/*
 * Resolves one tree node and restarts its animation. A feature node is replayed directly. Group
 * and layer nodes hand a FeatureGroup to a recursive walk that replays each nested feature.
 * Visible decides whether the item shows from the node type in ControlCall.data, not from Run's
 * arguments.
 */
using System;
using System.Windows.Forms;
using ActionAttr = GarneVex.Core.ActionAttr;
using _CtrlAction = GarneVex.Core._CtrlAction;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;

namespace GarneVex.Features.CtrlActions
{
    /// <summary>
    /// Restarts motion along lines and line growth for one feature or for every feature below a
    /// group or layer.
    /// </summary>
    [ActionAttr("要素重新播放", "要素的沿线运动，线的生长重新开始")]
    public class OnFeatureReplayCtrlAction : _CtrlAction
    {
        public override void Run(params object[] data)
        {
            ITxNode node = null;
            if (data.Length > 0)
            {
                node = data[0] as ITxNode;
            }

            // An empty argument list, or a first argument that is not an ITxNode, falls back to
            // the focused tree node; if that is also null, Run does nothing.
            if (node == null)
            {
                node = TreeView.FocuseNode;
            }


            if (node != null)
            {
                if (node is TxFeature tfeat)
                {
                    var feat = tfeat as TxFeature;
                    if (feat == null)
                    {
                        return;
                    }
                    var fsrc = feat.Fture;
                    if (fsrc == null)
                    {
                        return;
                    }
                    // Only features with a non-null source are replayed; other nodes are skipped
                    // without a message.
                    FeatureMethEx.Replay(fsrc);
                }
                else if (node is TxFeatureGroup feateGroup)
                {
                    var txGroup = node as TxFeatureGroup;
                    // A group node passes its own group, so only features beneath that group are
                    // replayed.
                    SetFeatureReplay(txGroup.Group);
                }
                else if (node is TxFeatureLayer feateLayer)
                {
                    var txLayer = node as TxFeatureLayer;
                    // For a layer the walk starts at its root group; a null layer or root passes
                    // null, which SetFeatureReplay treats as nothing to replay.
                    SetFeatureReplay(txLayer?.FteLayer?.Root);
                }
            }
        }

        /// <summary>
        /// Walks the tree depth first; Default features are replayed, Group children are entered,
        /// and every other type is ignored.
        /// </summary>
        private void SetFeatureReplay(FeatureGroup group)
        {
            if (group != null)
            {
                // Recursion depth follows group nesting: a root holding group A holding feature F
                // replays F one call down.
                foreach (var featureSrc in group)
                {
                    if (featureSrc.Type == DalnoLin.Data.FeatureType.Feature)
                        FeatureMethEx.Replay(featureSrc);
                    else if (featureSrc.Type == DalnoLin.Data.FeatureType.Group)
                        SetFeatureReplay(featureSrc as FeatureGroup);
                }
            }
        }

        public override bool Visible()
        {
            ITxNode node = ControlCall.data as ITxNode;
            if (node != null)
            {
                // Any other node type, or data that is not an ITxNode, hides the item.
                return node.TxNodeType == NodeType.LayerFolder
                    || node.TxNodeType == NodeType.Feature
                    || node.TxNodeType == NodeType.RootGroup
                    || node.TxNodeType == NodeType.LayerFolder
                    || node.TxNodeType == NodeType.FeatureGroup;
            }
            else
                return false;
        }
    }
}
