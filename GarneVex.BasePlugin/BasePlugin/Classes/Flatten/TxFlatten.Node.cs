// The rest of TxFlatten's tree-node members, missing from the tree (the class is partial): a flatten region is a
// leaf of the flatten list, so it takes no children and keeps its place; its check box turns the flattening on
// and off, and a new caption renames the region.
using System;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using DalnoLin.Data;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    public partial class TxFlatten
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

        public void RemoveChild(ITxNode txLayerBase)
        {
            throw new NotSupportedException();
        }

        public void Collapse()
        {
        }

        public void Expend()
        {
        }

        /// <summary>A leaf is never expanded.</summary>
        public bool GetExpandedStat()
        {
            return false;
        }

        /// <summary>Checked while the region flattens the model.</summary>
        public bool GetCheckStat()
        {
            return FlattenInfo.Flatten.Enabled;
        }

        /// <summary>Checked turns the flattening on, anything else turns it off.</summary>
        public void SetCheckState(NodeCheckState checkState)
        {
            TxCheckState = checkState;
            FlattenInfo.Flatten.Enabled = checkState == NodeCheckState.Checked;
        }

        /// <summary>Shows the region's state in the check box.</summary>
        public void SysDataTodNodeStat()
        {
            TxCheckState = FlattenInfo.Flatten.Enabled ? NodeCheckState.Checked : NodeCheckState.Unchecked;
        }

        /// <summary>Renames the region and its outline, and saves the list.</summary>
        public void SetTxNodeCaption(string caption)
        {
            NodeCaption = caption;
            FlattenInfo.FlattenManager?.SaveFlatten();
        }

        public void Rename()
        {
            TreeList?.SetTxNodeRename(this);
        }

        public void RefreshNode()
        {
            TreeList?.RefreshNode(this);
        }

        /// <summary>The flatten list is saved with its manager, not per region.</summary>
        public void SaveLayer()
        {
            FlattenInfo.FlattenManager?.SaveFlatten();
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
