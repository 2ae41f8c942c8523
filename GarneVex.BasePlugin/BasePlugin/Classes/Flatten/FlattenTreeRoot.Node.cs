// The rest of FlattenTreeRoot's tree-node members, missing from the tree (the class is partial): the root of the
// flatten list only holds the model nodes; it is always shown, cannot be removed, renamed or moved, and its
// children are added through TxNodes.
using System;
using System.Linq;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    public partial class FlattenTreeRoot
    {
        public ITxNode AddFeature(Feature feature)
        {
            throw new NotSupportedException();
        }

        public ITxNode AddFeature(Feature feature, bool isOverWriteName, bool isAddtoLayer = true)
        {
            throw new NotSupportedException();
        }

        public ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true)
        {
            throw new NotSupportedException();
        }

        public ITxNode AddGroup(string name, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        public ITxNode InsertGroup(string name, int insertIndex, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        public void AddGroup(TxFeatureGroup group, bool isShow = true)
        {
            throw new NotSupportedException();
        }

        /// <summary>Takes a model node out of the list.</summary>
        public void RemoveChild(ITxNode txLayerBase)
        {
            TxNodes.Remove(txLayerBase);
        }

        /// <summary>Checked when any model node under it is.</summary>
        public bool GetCheckStat()
        {
            return TxNodes.Any(n => n.TxCheckState == NodeCheckState.Checked);
        }

        public void SetCheckState(NodeCheckState checkState)
        {
            TxCheckState = checkState;
        }

        public void SysDataTodNodeStat()
        {
        }

        public void SetTxNodeCaption(string caption)
        {
            NodeCaption = caption;
        }

        public void RefreshNode()
        {
            TreeList?.RefreshNode(this);
        }

        public void Remove()
        {
            throw new NotSupportedException();
        }

        public void Rename()
        {
            throw new NotSupportedException();
        }

        public void SaveLayer()
        {
            throw new NotSupportedException();
        }

        public void ProjectSave(bool isSaveAs)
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

        public void MoveUpTo(int index)
        {
            throw new NotSupportedException();
        }

        public void MoveDown()
        {
            throw new NotSupportedException();
        }

        public void MoveDownTo(int index)
        {
            throw new NotSupportedException();
        }

        public void MoveBottom()
        {
            throw new NotSupportedException();
        }
    }
}
