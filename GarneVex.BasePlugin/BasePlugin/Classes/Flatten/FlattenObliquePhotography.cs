/*
 * Represents a flatten manager's 3D layer as a node in the layer tree, with one child node per
 * flatten entry that the manager holds. The constructor takes the manager and its Tx3dLayer.
 * LoadTxNodes or AddFlatten fill TxNodes with TxFlatten children whose ParentNode points back
 * here, and RemoveChild drops them again. Double-clicking flies the globe to the manager's current
 * layer. Most other tree operations throw NotSupportedException, and focus changes are ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Classes.Flatten;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Controls;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Utility;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    public class FlattenObliquePhotography : ITxNode
    {
        /// <summary>
        /// This field is kept alongside the public FlattManager property. LoadTxNodes and Location
        /// read this field, so assigning a different manager to FlattManager later does not change
        /// the manager they use.
        /// </summary>
        private FlattenManager _flattManager;

        /// <summary>
        /// Resolved from the main form's globe control when the node is constructed, so the main
        /// form must already exist at that point.
        /// </summary>
        public TxSceneControl SceneCtl { get; set; } = VelviVio.Instance.MainForm.GlobeControl;

        public Core.Interface.Control.TreeView.NodeType TxNodeType { get; set; } = Core.Interface.Control.TreeView.NodeType.None;

        public FlattenObliquePhotography(FlattenManager flattManager)
        {
            FlattManager = _flattManager = flattManager;
            NodeId = Guid.NewGuid().ToString();
            TxNodes = new BindingList<ITxNode>();
            // The layer is copied once here. Location instead reads the manager's Tx3dLayer each
            // time it runs, so a later change on the manager affects flying but not TxLayer.
            TxLayer = flattManager.Tx3dLayer;
        }

        public FlattenManager FlattManager { get; set; }


        public object TreeListNode { get; set; }

        public string NodeId { get; set; }

        public BindingList<ITxNode> TxNodes { get; set; }

        public string NodeCaption { get; set; }

        public ITxTree TreeList { get; set; }

        public ITxNode ParentNode { get; set; }

        public string ImageKey { get; set; }

        public NodeCheckState TxCheckState { get; set; }

        public Layer TxLayer { get; set; }

        public string FloatMenuKey { get; set; }

        public string StripMenuKey { get; set; }

        public bool AppendSuccess { get; set; }

        public string AppendErrorMsg { get; set; }

        public int NodeIndex { get ; set ; }

        public void AddFlatten(TxFlatten txFlatten)
        {
            // The child is added to the binding list before its ParentNode is set, so ListChanged
            // handlers see it while ParentNode still holds its earlier value.
            TxNodes.Add(txFlatten);
            txFlatten.ParentNode = this;
        }

        public void LoadTxNodes()
        {
            // TxNodes is not cleared first, so each call appends another TxFlatten for every entry
            // in FlattenInfos, and a second call leaves duplicates.
            foreach (var info in _flattManager.FlattenInfos)
            {
                TxFlatten tx = new TxFlatten(info);
                // Here the parent link is set before the child is added to the list, unlike in
                // AddFlatten.
                tx.ParentNode = this;
                TxNodes.Add(tx);
            }
        }

        public ITxNode AddFeature(Feature feature)
        {
            throw new NotSupportedException();
        }

        public ITxNode AddGroup(string name, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        public void Collapse()
        {
            throw new NotSupportedException();
        }

        public void DoubleClick()
        {
            // Delegates to Location, so it does nothing when the manager has no 3D layer.
            Location();
        }

        public void Expend()
        {
            throw new NotSupportedException();
        }

        public void Focused()
        {
        }

        public bool GetCheckStat()
        {
            throw new NotSupportedException();
        }

        public bool GetExpandedStat()
        {
            throw new NotSupportedException();
        }

        public void Location()
        {
            if (_flattManager.Tx3dLayer != null)
                SceneCtl.GlobeManipulator.FlyTo(_flattManager.Tx3dLayer);
        }

        public void LostFocused()
        {
        }

        public void MoveBottom()
        {
            throw new NotSupportedException();
        }

        public void MoveDown()
        {
            throw new NotSupportedException();
        }

        public void MoveTop()
        {
            throw new NotSupportedException();
        }

        public void MoveUp()
        {
            throw new NotSupportedException();
        }

        public void ProjectSave(bool isSaveAs)
        {
            throw new NotSupportedException();
        }

        public void Remove()
        {
            throw new NotSupportedException();
        }

        public void RemoveChild(ITxNode node)
        {
            // BindingList.Remove ignores a node that is not a child, and the removed node keeps
            // its ParentNode reference.
            TxNodes.Remove(node);
        }

        public void Rename()
        {
            throw new NotSupportedException();
        }

        public void SaveLayer()
        {
            throw new NotSupportedException();
        }

        public void SetCheckState(NodeCheckState checkState)
        {
            throw new NotSupportedException();
        }

        public void SetTxNodeCaption(string caption)
        {
            throw new NotSupportedException();
        }

        public void SysDataTodNodeStat()
        {
            throw new NotSupportedException();
        }

        public ITxNode AddFeature(Feature feature, bool isOverWriteName, bool isAddtoLayer = true)
        {
            throw new NotSupportedException();
        }

        public void AddGroup(TxFeatureGroup group, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        public void RefreshNode()
        {
            throw new NotSupportedException();
        }

        public ITxNode InsertGroup(string name, int insertIndex, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        public ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true)
        {
            throw new NotSupportedException();
        }

        public void MoveUpTo(int index)
        {
            throw new NotSupportedException();
        }

        public void MoveDownTo(int index)
        {
            throw new NotSupportedException();
        }
    }
}
