/*
 * Serves as the single top-level record that the flatten tree binds to. The tree's DataSource is a
 * list holding one instance of it, and the tree reads child records from TxNodes and keys rows by
 * NodeId. LoadData clears TxNodes and refills it with the photography layers, so every shown layer
 * hangs off this object.
 */
using System;
using System.ComponentModel;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    public partial class FlattenTreeRoot : ITxNode
    {
        public string NodeCaption { get; set; } = "模型压平面列表";

        public FlattenTreeRoot()
        {
            // A new GUID per instance gives the tree a unique key for this row, because the tree
            // uses NodeId as its key field.
            NodeId = Guid.NewGuid().ToString();
            // Created empty here so that LoadData can clear and add to it; the tree reads children
            // from this property by name.
            TxNodes = new BindingList<ITxNode>();
        }

        public object TreeListNode
        {
            get;
            set;
        }

        public string NodeId
        {
            get;
            set;
        }

        public BindingList<ITxNode> TxNodes
        {
            get;
            set;
        }

        public ITxTree TreeList
        {
            get;
            set;
        }

        public ITxNode ParentNode
        {
            get;
            set;
        }

        public string ImageKey
        {
            get
            {
                // Matches the key registered in the tree's LoadPic, so CreateNode finds this
                // image; an unknown key would fall back to index 0.
                return "rootPic";
            }
        }

        public NodeCheckState TxCheckState
        {
            get;
            set;
        }

        public NodeType TxNodeType
        {
            get
            {
                return NodeType.LayerFolder;
            }
        }

        public DalnoLin.Scene.Layer TxLayer
        {
            get;
            set;
        }

        public string FloatMenuKey
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null unless set, so right-clicking the root opens no menu, because OneNodeClick
        /// skips nodes whose key is null.
        /// </summary>
        public string StripMenuKey
        {
            get;
            set;
        }

        public bool AppendSuccess
        {
            get;
            set;
        }

        public string AppendErrorMsg
        {
            get;
            set;
        }

        public int NodeIndex
        {
            get
            {
                return TreeList.GetTxNodeIndex(this);
            }
        }

        public void Collapse()
        {
            TreeList?.Collapse(this);
        }

        public void DoubleClick()
        {

        }

        public void Expend()
        {
            TreeList?.Expend(this);
        }

        public void Focused()
        {

        }

        /// <summary>
        /// Reports the root as expanded whatever the tree's actual state.
        /// </summary>
        public bool GetExpandedStat()
        {
            return true;
        }

        public void Location()
        {

        }

        public void LostFocused()
        {

        }
    }
}
