/*
 * Tree node that holds other layer nodes and has no engine layer of its own. At run time the
 * children live in TxNodes; for the project file they are copied into Children, whose XmlArrayItem
 * attributes map each element name to its layer class. After deserialization, and once TreeList is
 * set, InitTxNodes rebuilds TxNodes from Children in Index order, and ProjectSave does the
 * reverse. AddChildNode loads a new layer and puts it at the top of the group only when loading
 * succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using DalnoLin;
using DalnoLin.Scene;
using GarneVex;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Interface.WorkSpace;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using DalnoLin.DataProcessingBuilder;
using System.ComponentModel;
using GarneVex.CommonTools;
using System.Data;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxLayerGroup : TxLayerBase, ITxNode
    {
        public TxLayerGroup()
        {
            TxNodes = new BindingList<ITxNode>();
            AppendSuccess = true;
        }
        /// <summary>
        /// Null until first read, when it starts from Visible; after that a value set through the
        /// setter is kept rather than derived again as in TxLayerBase.
        /// </summary>
        NodeCheckState? _txcheckState = null;
        [XmlIgnore]
        public override NodeCheckState TxCheckState
        {
            get
            {
                if (!_txcheckState.HasValue)
                {
                    if (this.Visible) _txcheckState = NodeCheckState.Checked;
                    else _txcheckState = NodeCheckState.Unchecked;
                }
                return _txcheckState.Value;
            }
            set
            {
                _txcheckState = value;
            }
        }
        /// <summary>
        /// 子节点
        /// </summary>
        [XmlArray("Layers"), XmlArrayItem("Txe3DTilesLayer", typeof(TxTxe3DTilesLayer))
           , XmlArrayItem("TerrainLayer", typeof(TxTerrainLayer))
            , XmlArrayItem("ImageryLayer", typeof(TxImageryLayer))
             , XmlArrayItem("FeatureLayer", typeof(TxFeatureLayer))
             , XmlArrayItem("BuiltInFeatureLayer", typeof(TxBuiltInFeatureLayer))
            , XmlArrayItem("LayerGroup", typeof(TxLayerGroup))
            ]
        public List<object> Children { get; set; }
        /// <summary>
        /// TreeList must be set first, since it is passed to each direct child; deeper levels are
        /// not set here. Existing TxNodes are replaced, and a null Children gives an empty group.
        /// </summary>
        public void InitTxNodes()
        {
            if (Children == null) { Children = new List<object>(); }
            var nodes = Children.Select(x => x as ITpz).OrderBy(x => x.Index);
            if (TxNodes.Count > 0) TxNodes.Clear();
            foreach (var item in nodes)
            {
                ITxNode node = item as ITxNode;//这样才不会丢失数据
                node.TreeList = TreeList;
                TxNodes.Add(node);
            }
        }

        protected override void InitTxLayer()
        {

        }
        public override void AddToGlobe()
        {
            // A group has no file to load, so adding one only has TreeList work out the parent's
            // state again.
            TreeList.SetTxParentNodeState(ParentNode);
        }
        /// <summary>
        /// 添加子节点
        /// </summary>
        /// <param name="node"></param>
        public void AddChildNode(ITxNode node)
        {
            node.TreeList = TreeList;
            TxLayerBase txnode = node as TxLayerBase;
            txnode.SceneCtl = this.SceneCtl;
            if (txnode == null) return;
            // The child loads itself; on success it goes to index 0, the top of the group, in both
            // TxNodes and the tree, while a failed child is never inserted and its AppendErrorMsg
            // is shown as a warning.
            txnode.AddToGlobe();
            if (txnode.AppendSuccess)
            {
                TxNodes.Insert(0, node);
                TreeList.SetTxNodeIndex(node, 0);
                if (txnode.TxNodeType == NodeType.FeatureLayer)
                {
                    txnode.ExpendAll();//展开所有的要素
                    txnode.CollapseAll();
                }
                Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            }
            else
            {
                Main.ShowWarningMessageBox(txnode.AppendErrorMsg ?? "");
            }
            // Runs whether or not the load succeeded.
            TreeList.SetTxParentNodeState(node);
        }
        public override void SetCheckState(NodeCheckState checkState)
        {
            // There is no engine layer to show or hide here; only Visible, the stored state and
            // the edited status change, and children are not touched.
            this.Visible = checkState == NodeCheckState.Unchecked ? false : true;
            TxCheckState = checkState;
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
        }
        /// <summary>
        /// 添加节点组
        /// </summary>
        /// <param name="name"></param>
        public override ITxNode AddGroup(string name, bool isShow = true)
        {
            // The new group shares this group's TpzPath and TreeList and is inserted at the top;
            // isShow sets its check state, overriding the Visible = true set just before.
            TxLayerGroup group = new TxLayerGroup();
            group.Caption = name;
            group.ParentNode = this;
            group.TpzPath = this.TpzPath;
            group.Visible = true;
            group.TreeList = TreeList;
            group.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.Unchecked);
            TxNodes.Insert(0, group);
            TreeList.SetTxNodeIndex(group, 0);
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            TreeList.SetTxParentNodeState(this);
            return group;
        }
        public override void SetTxNodeCaption(string caption)
        {
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            Caption = caption;
        }

        public override void DoubleClick()
        {
            TreeList.SetTxNodeRename(this);
        }
        public override void Rename()
        {
            TreeList.SetTxNodeRename(this);
        }
        public override void Remove()
        {
            // The group leaves its parent first, then removes children from index 0 one at a time;
            // each child's Remove takes it out of TxNodes through ParentNode.RemoveChild, so the
            // list shrinks on each pass, which a foreach over it could not allow.
            ParentNode?.RemoveChild(this);
            while (TxNodes != null && TxNodes.Count > 0)
            {
                TxNodes[0].Remove();
            }
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
            TreeList.RePositionFocuseTool();//焦点移位
        }

        public override void SaveLayer()
        {
            // The save is passed down only to feature layers and nested groups; other layer types
            // are skipped.
            foreach (var item in TxNodes)
            {
                if (item.TxNodeType == NodeType.FeatureLayer || item.TxNodeType == NodeType.LayerGroup)
                {
                    item.SaveLayer();
                }
            }
        }
        /// <summary>
        /// 点击向上向下按钮 树序列改变
        /// 在图层里面试序列的改变后 地球图层也需要更改位置
        /// </summary>
        public override void MoveLayer()
        {
            // Each child places its own engine layer from the tree order, and nested groups
            // recurse the same way, so moving a group moves every layer under it.
            foreach (var item in TxNodes)
            {
                var node = item as TxLayerBase;
                node?.MoveLayer();
            }
            Main.WorkSpaceMgr.Status = WorKSpaceStatus.Edit;
        }
        /// <summary>
        /// 保存到文件系统
        /// </summary>
        public override void ProjectSave(bool isSaveAs)
        {
            // The base call stores each child's Index and saves the children recursively before
            // Children is rebuilt, so the ordering below uses fresh indexes. An empty group is
            // saved with Children set to null.
            base.ProjectSave(isSaveAs);
            if (TxNodes.Count == 0)
            {
                Children = null;
            }
            else
            {
                if (Children == null) Children = new List<object>();
                Children.Clear();
            }

            foreach (var item in TxNodes.OrderBy(o => (o as TxLayerBase).Index))
            {
                Children.Add(item);
            }
        }

        #region 右键菜单
        string _menuKey = "LayerGroupMenuKey";
        string _floatMenuKey = "LayerGroupFloatMenuKey";
        [XmlIgnore]
        public override string StripMenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
            }
        }
        [XmlIgnore]
        public override string FloatMenuKey
        {
            get
            {
                return _floatMenuKey;
            }
            set
            {
                _floatMenuKey = value;
            }
        }
        [XmlIgnore]
        public override NodeType TxNodeType
        {
            get
            {
                return NodeType.LayerGroup;
            }

        }
        [XmlIgnore]
        public override string ImageKey
        {
            get
            {
                return LayerImage.图层文件夹key;//"图层文件夹";
            }
        }
        #endregion

    }
}
