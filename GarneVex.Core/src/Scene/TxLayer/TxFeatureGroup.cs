/*
 * Wraps a FeatureGroup as a node of a layer tree and keeps three things in step: the node's
 * TxNodes list, the tree control reached through TreeList, and the Group data with its layer. Add
 * and insert methods put a new child into TxNodes (at the top by default), hand its data to Group,
 * then ask the tree to refresh this node's check state and focus. Removal deletes attachment cache
 * files before taking data out of Group. MoveTo copies the group's whole contents to the target
 * through AddChildFeatures and then deletes the source. Tree indexes count from the top while
 * layer positions count from the bottom, so move methods convert between the two.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DalnoLin.Data;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Properties;
using DalnoLin;
using DalnoLin.Scene;
using System.IO;
using Path = System.IO.Path;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxFeatureGroup : ITxNode
    {
        /// <summary>
        /// Default menu keys; FloatMenuKey and StripMenuKey read and replace these fields.
        /// </summary>
        private string _floatMenuKey = "FeatureFolderFloatMenuKey";
        private string _menuKey      = "FeatureFolderMenuKey";

        /// <summary>
        /// Starts as Checked. Assigning this property directly leaves Group.Show unchanged;
        /// SetCheckState or SysDataTodNodeStat is what pushes the state into the data.
        /// </summary>
        public NodeCheckState TxCheckState { get; set; } = NodeCheckState.Checked;

        /// <summary>
        /// Each wrapper gets a fresh GUID, so two wrappers of the same FeatureGroup never share a
        /// NodeId. Group must not be null because its Name is read at once. TreeList, ParentNode
        /// and TxLayer stay null until the caller sets them, as the AddGroup methods do, and most
        /// tree methods below dereference TreeList.
        /// </summary>
        public TxFeatureGroup(FeatureGroup group)
        {
            NodeId = Guid.NewGuid().ToString();
            Group  = group;
            TxNodes = new BindingList<ITxNode>();
            this.Caption = Group.Name;
        }
        #region ITxNode impl
        public FeatureGroup Group { get; set; }

        public string Caption { get; set; }

        public ITxTree TreeList { get; set; }

        public ITxNode ParentNode { get; set; }

        public BindingList<ITxNode> TxNodes { get; set; }

        public int NodeIndex => TreeList.GetTxNodeIndex(this);

        public NodeType TxNodeType => NodeType.FeatureGroup;

        public virtual string ImageKey => "要素文件夹";

        public string NodeId { get; set; }

        public object TreeListNode { get; set; }
        public bool AppendSuccess { get; set; }
        public string AppendErrorMsg { get; set; }
        public string FloatMenuKey { get => _floatMenuKey; set=>_floatMenuKey=value; }
        public string StripMenuKey { get => _menuKey; set=>_menuKey=value; }

        /// <summary>
        /// The getter falls back to Group.Name when Caption is null or empty and stores it. The
        /// setter compares the new value with Group.Name, not with Caption, and does nothing when
        /// they match; otherwise SetTxNodeCaption renames both and saves the layer.
        /// </summary>
        public string NodeCaption
        {
            get
            {
                if (string.IsNullOrEmpty(Caption))
                    Caption = Group.Name;
                return Caption;
            }
            set
            {
                if (Group.Name != value)
                {
                    SetTxNodeCaption(value);
                }
            }
        }

        public Layer TxLayer { get; set; }

        public void Expend()
        {
            TreeList.Expend(this);
        }

        public void ProjectSave(bool isSaveAs)
        {
        }

        public void Location()
        {
        }

        /// <summary>
        /// Every state except UnChecked makes the group shown.
        /// </summary>
        public void SetCheckState(NodeCheckState checkState)
        {
            Group.Show = checkState==NodeCheckState.UnChecked?false:true;
            TxCheckState = checkState;
        }

        /// <summary>
        /// Attaches an existing wrapper: it inherits this node's tree and layer. In a non-empty
        /// list it goes to index 0, the top, and the tree is told that index; in an empty list it
        /// is simply added. Its FeatureGroup is then added to this Group.
        /// </summary>
        public void AddGroup(TxFeatureGroup group,  bool isShow = true)
        {
            group.ParentNode = this;
            group.TreeList = this.TreeList;
            group.TxLayer = this.TxLayer;
            group.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.UnChecked);
            if (TxNodes.Count>0)
            {
                TxNodes.Insert(0, group);
                TreeList.SetTxNodeIndex(group, 0);
            }
           else
                TxNodes.Add(group);

            this.Group.Add(group.Group);
            TreeList.SetTxParentNodeState(this);
            TreeList.RePositionFocuseTool();
        }
        /// <summary>
        /// Same steps as the overload above, but first builds a new empty FeatureGroup named name
        /// and returns its wrapper; MoveTo and AddChildFeatures rely on the top insertion it does.
        /// </summary>
        public ITxNode AddGroup(string name, bool isShow = true)
        {
            FeatureGroup group =new FeatureGroup();
            group.Name = name;
            TxFeatureGroup txGroup = new TxFeatureGroup(group);
            txGroup.Caption = name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;

            txGroup.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.UnChecked);
            if (TxNodes.Count > 0)
            {
                TxNodes.Insert(0, txGroup);
                TreeList.SetTxNodeIndex(txGroup, 0);
            }
            else
                TxNodes.Add(txGroup);

            this.Group.Add(group);
            TreeList.SetTxParentNodeState(this);
            TreeList.RePositionFocuseTool();
            return txGroup;
        }

        /// <summary>
        /// insertIndex is used only when it is below Count; otherwise the node is appended. With 3
        /// children, index 1 inserts at 1 and index 3 appends. The data goes to Group.Add with no
        /// position, so the layer order is set afterwards by MoveFeature in HandleGroupNodeInsert.
        /// </summary>
        public ITxNode InsertGroup(string name,int insertIndex, bool isShow = true)
        {
            FeatureGroup group = new FeatureGroup();
            group.Name = name;
            TxFeatureGroup txGroup = new TxFeatureGroup(group);
            txGroup.Caption = name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;

            txGroup.SetCheckState(isShow ? NodeCheckState.Checked : NodeCheckState.UnChecked);
            if (TxNodes.Count > 0 && insertIndex < TxNodes.Count)
            {
                TxNodes.Insert(insertIndex, txGroup);
                TreeList.SetTxNodeIndex(txGroup, insertIndex);
            }
            else
                TxNodes.Add(txGroup);
            this.Group.Add(group);
            TreeList.SetTxParentNodeState(this);
            TreeList.RePositionFocuseTool();
            return txGroup;
        }
        /// <summary>
        /// Always appends a number to the name: an index of 2 from Tools turns "Road" into "Road3",
        /// while 0 or a negative index gives "Road1". The new node goes to the top of a non-empty
        /// list, the feature is added to Group, and its default name field is filled for this
        /// node's layer (null when the layer is not a FeatureLayer).
        /// </summary>
        public ITxNode AddFeature(Feature feature)
        {
            int index = Tools.GetFeatureNameNumFromSameType(Group, feature);

            string s = index > 0 ? (index +1).ToString() : "1";
            string str = feature.Name + s;
            feature.Name = str;

            TxFeature txGroup = new TxFeature(feature);
            txGroup.Caption = feature.Name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;
            if (TxNodes.Count > 0)
            {
                TxNodes.Insert(0, txGroup);
                TreeList.SetTxNodeIndex(txGroup, 0);
            }
            else
                TxNodes.Add(txGroup);

            this.Group.Add(feature);
            FeatureMethEx.SetDefaultNameFieldValue(feature, this.TxLayer as FeatureLayer);

            TreeList.SetTxParentNodeState(this);
            TreeList.RePositionFocuseTool();
            return txGroup;
        }
        /// <summary>
        /// Renames only when isOverWriteName is set, and with isAddtoLayer false builds just the
        /// tree node, leaving Group as it is. Unlike the overload above it focuses this group
        /// rather than repositioning the focus tool. AddChildFeatures calls it with false and true
        /// so clones keep their names.
        /// </summary>
        public ITxNode AddFeature(Feature feature,bool isOverWriteName,bool isAddtoLayer=true)
        {
            if (isOverWriteName)
            {
                int index = Tools.GetFeatureNameNumFromSameType(Group, feature);

                string s = index > 0 ? (index + 1).ToString() : "1";
                string str = feature.Name + s;
                feature.Name = str;
            }

            TxFeature txGroup = new TxFeature(feature);
            txGroup.Caption = feature.Name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;
            if (TxNodes.Count > 0)
            {
                TxNodes.Insert(0, txGroup);
                TreeList.SetTxNodeIndex(txGroup, 0);
            }
            else
                TxNodes.Add(txGroup);

            if (isAddtoLayer)
                this.Group.Add(feature);

            FeatureMethEx.SetDefaultNameFieldValue(feature, this.TxLayer as FeatureLayer);
            TreeList.SetTxParentNodeState(this);
            TreeList.FocuseNode = this;
            return txGroup;
        }

        /// <summary>
        /// Index rules are the same as in InsertGroup: an index at or past Count appends.
        /// </summary>
        public ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName, bool isAddtoLayer = true)
        {
            if (isOverWriteName)
            {
                int index = Tools.GetFeatureNameNumFromSameType(Group, feature);

                string s = index > 0 ? (index + 1).ToString() : "1";
                string str = feature.Name + s;
                feature.Name = str;
            }

            TxFeature txGroup = new TxFeature(feature);
            txGroup.Caption = feature.Name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;
            if (TxNodes.Count > 0 && insertIndex < TxNodes.Count)
            {
                TxNodes.Insert(insertIndex, txGroup);
                TreeList.SetTxNodeIndex(txGroup, insertIndex);
            }
            else
                TxNodes.Add(txGroup);

            if (isAddtoLayer)
                this.Group.Add(feature);

            FeatureMethEx.SetDefaultNameFieldValue(feature, null);
            TreeList.SetTxParentNodeState(this);
            TreeList.FocuseNode = this;
            return txGroup;
        }
        #endregion
        /// <summary>
        /// Every rename saves the layer right away through SaveLayer.
        /// </summary>
        public void SetTxNodeCaption(string caption)
        {
            Caption = caption;
            Group.Name = caption;
            SaveLayer();
        }

        /// <summary>
        /// Toggles expansion from the state the tree reports.
        /// </summary>
        public void DoubleClick()
        {
            if (GetExpandedStat())
                Collapse();
            else
                Expend();
        }

        public void Rename()
        {
            TreeList.SetTxNodeRename(this);
        }

        /// <summary>
        /// The parent's RemoveChild does the data removal; with no parent nothing is removed, yet
        /// TreeList is still used and must be set.
        /// </summary>
        public void Remove()
        {
            TreeList?.ClearScopeHighlights(this);

            this.ParentNode?.RemoveChild(this);
            TreeList.RePositionFocuseTool();
        }

        /// <summary>
        /// Cache folder named after the layer file without its extension; a layer Url ending in
        /// "roads.shp" gives the "roads" folder under the attachment cache path. Recomputed on each
        /// read and needs TxLayer set.
        /// </summary>
        private string LayerCachPath => Path.Combine(ConfigPath.ConifgAttachmentCachePath, Path.GetFileNameWithoutExtension(this.TxLayer.Url));
        /// <summary>
        /// Takes the node out of the tree list first, then, by node type, deletes its cache files
        /// and removes its data from Group. A failed removal shows a message on the main form
        /// through BeginInvokeTask. A node whose type does not match its class, or of any other
        /// type, only leaves the tree list. The layer is not saved here.
        /// </summary>
        public void RemoveChild(ITxNode txNode)
        {
            if (TxNodes.Contains(txNode))
                TxNodes.Remove(txNode);

            if (txNode.TxNodeType == NodeType.Feature)
            {
                GarneVex.Core.Scene.TxLayer.TxFeature txF = txNode as GarneVex.Core.Scene.TxLayer.TxFeature;
                if (txF != null)
                {
                    Tools.RemoveFeatureCachFile(LayerCachPath, txF.Fture);
                    bool isRemoveSucces = this.Group.Remove(txF.Fture);
                    if (!isRemoveSucces)
                    {
                        VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                        {
                            MessageBox.Show("要素" + txF.Caption + "删除失败");
                        });
                    }
                }
            }
            else if (txNode.TxNodeType == NodeType.FeatureGroup)
            {
                GarneVex.Core.Scene.TxLayer.TxFeatureGroup txF = txNode as GarneVex.Core.Scene.TxLayer.TxFeatureGroup;
                if (txF != null)
                {
                    Tools.RemoveFeatureCachFile(LayerCachPath, txF.Group);
                    bool isRemoveSucces = this.Group.Remove(txF.Group);
                    if (!isRemoveSucces)
                    {
                        VelviVio.Instance.MainForm.BeginInvokeTask(() =>
                        {
                            MessageBox.Show("要素" + txF.Caption + "删除失败");
                        });
                    }
                }
            }
            TreeList.SetTxParentNodeState(this);   
        }

        /// <summary>
        /// Cache files are removed while the group still holds its features, then the data is
        /// emptied and saved, and only then are the tree children cleared.
        /// </summary>
        public void RemoveAll()
        {
            TreeList?.ClearScopeHighlights(this);

            Tools.RemoveFeatureCachFile(LayerCachPath, this.Group);

            this.Group.RemoveAll();

            (this.TxLayer as FeatureLayer)?.Save();

            TxNodes.Clear();
            TreeList.SetTxParentNodeState(this);
        }

        public void Collapse()
        {
            TreeList.Collapse(this);
        }

        //图层根据树状图来更改相应的状态
        public void SysDataTodNodeStat()
        {
            this.Group.Show = TxCheckState ==  NodeCheckState.Checked ? true : false;
        }

        public void RefreshNode()
        {
            TreeList?.RefreshNode(this);
        }

        public bool GetCheckStat()
        {
            return TreeList.GetCheckStat(this);
        }

        public bool GetExpandedStat()
        {
            return TreeList.GetExpandedStat(this);
        }
        /// <summary>
        /// The top of the tree is the highest layer position: with 4 siblings the group moves to
        /// layer index 3. Needs ParentNode set and Group.Layer to be a FeatureLayer.
        /// </summary>
        public void MoveTop()
        {
            if (Group != null)
            {
                this.TreeList.MoveTop(this);
                int i = this.ParentNode.TxNodes.Count;
                (Group.Layer as FeatureLayer).MoveFeature(Group, Group.Parent, i - 1);
            }
        }

        public void MoveUp()
        {
        }

        public void MoveDown()
        {
        }

        /// <summary>
        /// The bottom of the tree is layer position 0.
        /// </summary>
        public void MoveBottom()
        {
            if (Group != null)
            {
                this.TreeList.MoveBottom(this);
                (Group.Layer as FeatureLayer).MoveFeature(Group, Group.Parent, 0);
            }
        }

        public void Focused()
        {
        }

        public void LostFocused()
        {
        }

        /// <summary>
        /// No-op when TxLayer is not a FeatureLayer.
        /// </summary>
        public void SaveLayer()
        {
            (this.TxLayer as FeatureLayer)?.Save();
        }
        /// <summary>
        /// Dropping on a layer or favorites root, or on a group with isAsChild, creates a new child
        /// group at the target's top and copies this group's contents into it. Dropping on a group
        /// as a sibling, or on any feature, inserts above or below the target through
        /// HandleGroupNodeInsert. Other target types create nothing and the method returns null.
        /// </summary>
        public ITxNode MoveTo(ITxNode targetInsertNode, bool insertAbove, bool isAsChild, bool removeSource = true)
        {
            ITxNode targetNode = null;
            // Used for saving and reordering in HandleGroupNodeInsert; null when the target's
            // layer is not a FeatureLayer, and that method then throws.
            FeatureLayer featureLayer = targetInsertNode.TxLayer as FeatureLayer;
            switch (targetInsertNode.TxNodeType)
            {
                case NodeType.Favorites:
                case NodeType.FeatureLayer:
                case NodeType.BuiltInFeatureLayer:
                    {
                        // 添加为目标节点的子节点
                        targetNode = targetInsertNode.AddGroup(Group.Name, Group.Show);
                        AddChildFeatures(targetNode, Group);

                        //移除源节点
                        if (removeSource && targetInsertNode.TxNodes.Contains(this))
                            targetInsertNode.TxNodes.Remove(this);
                        break;
                    }
                case NodeType.FeatureGroup:
                    {
                        if (isAsChild)
                        {
                            // 添加为目标节点的子节点
                            targetNode = targetInsertNode.AddGroup(Group.Name, Group.Show);
                            AddChildFeatures(targetNode, Group);

                            //移除源节点
                            if (removeSource && targetInsertNode.TxNodes.Contains(this))
                                targetInsertNode.TxNodes.Remove(this);
                        }
                        else
                        {
                            //获取插入目标节点的下标位置 
                            targetNode = HandleGroupNodeInsert(targetInsertNode, featureLayer, insertAbove, removeSource);

                        }
                        break;
                    }
                case NodeType.Feature:
                    {
                        targetNode = HandleGroupNodeInsert(targetInsertNode, featureLayer, insertAbove, removeSource);
                        break;
                    }
                default:
                    break;
            }

            //移除源节点的Feature信息
            if (removeSource)
            {
                Group?.Delete();
                if (ParentNode != null && ParentNode.TxNodes.Contains(this))
                    ParentNode.TxNodes.Remove(this);
            }

            return targetNode;
        }

        /// <summary>
        /// The target must have a ParentNode. This node leaves the sibling list first so the
        /// target's index is read without it: with [A, this, B] and target B above, removal gives
        /// [A, B], B is at 1, and the copy goes to 1, giving [A, copy, B].
        /// </summary>
        private ITxNode HandleGroupNodeInsert(ITxNode targetInsertNode, FeatureLayer featureLayer, bool insertAbove, bool removeSource = true)
        {
            //1.先将原来节点移除
            if (removeSource && targetInsertNode.ParentNode.TxNodes.Contains(this))
                targetInsertNode.ParentNode.TxNodes.Remove(this);

            //获取插入目标节点的下标位置 
            int targetIndex = targetInsertNode.ParentNode.TxNodes.IndexOf(targetInsertNode);
            //如果是插入到目标节点下 index+1
            if (!insertAbove)
            {
                // Below the target means one index further; when that equals Count, InsertGroup
                // appends.
                ++targetIndex;
            }

            //插入节点
            FeatureGroup feature = Group;

            var insertTargetNode = targetInsertNode.ParentNode.InsertGroup(feature.Name, targetIndex, feature.Show);
            // 添加子节点
            AddChildFeatures(insertTargetNode, feature);

            //移除源Feature,删除源节点
            if (removeSource)
            {
                // The source data is deleted and the layer saved before the new group is
                // reordered.
                feature.Delete();
                featureLayer.Save();
            }

            //刷新对应Featur数据顺序，非过滤插入
            // The layer position counts from the bottom, so the new group takes the target's own
            // position (below it) or the one above. It is read from the target's group: the other
            // nodes of a drop of several already stand in the tree, not yet in the group.
            Feature targetFeature = (targetInsertNode as TxFeature)?.Fture ?? (targetInsertNode as TxFeatureGroup)?.Group;
            // A target at bottom-based index 2 puts the new group at 3 when inserting above and at
            // 2 when below. targetFeature is null when the target is neither a feature nor a group
            // node.
            int existNodeToBottomSideIndex = targetFeature.Parent.IndexOf(targetFeature) + (insertAbove ? 1 : 0);
            featureLayer.MoveFeature((insertTargetNode as GarneVex.Core.Scene.TxLayer.TxFeatureGroup).Group, (insertTargetNode as GarneVex.Core.Scene.TxLayer.TxFeatureGroup).Group.Parent, existNodeToBottomSideIndex);

            return insertTargetNode;
        }
        /// <summary>
        /// 添加节点，这里需要处理节点(复制节点数据)
        /// </summary>
        /// <param name="groupNode"></param>
        /// <param name="group"></param>
        private void AddChildFeatures(ITxNode groupNode, FeatureGroup group)
        {
            // Children are copied into a list and reversed because each AddFeature and AddGroup
            // call puts its node at the top of a non-empty list. Children X, Y, Z are added as Z,
            // Y, X and end up as X, Y, Z again. Features are cloned; subgroups are new groups with
            // the same name and Show, filled recursively when not empty.
            List<Feature> reverseList = new List<Feature>();
            foreach (var item in group)
            {
                reverseList.Add(item);
            }
            // 反转集合
            reverseList.Reverse();
            foreach (var item in reverseList)
            {
                if (item.Type == FeatureType.Feature)
                {
                    var itemClone = item.Clone();
                    // Attributes are converted only when the copy lands in a different layer.
                    if (!groupNode.TxLayer.Equals(this.TxLayer))
                        itemClone.ChangeAttributeToDestLayer(groupNode.TxLayer as FeatureLayer, this.TxLayer as FeatureLayer);

                    groupNode.AddFeature(itemClone,false, true);
                }
                else if (item.Type == FeatureType.Group)
                {
                    FeatureGroup childGroup = item as FeatureGroup;
                    var childNode = groupNode.AddGroup(childGroup.Name, childGroup.Show);
                    if (childGroup.Length > 0)
                    {
                        AddChildFeatures(childNode, childGroup);
                    }
                }
            }
        }
        /// <summary>
        /// Tree index index maps to layer index i - index, with i the last sibling index: with 5
        /// siblings (i = 4), index 1 gives layer index 3. An index past the last sibling returns
        /// with nothing moved.
        /// </summary>
        public void MoveUpTo(int index)
        {
            if (Group != null)
            {
                int i = this.ParentNode.TxNodes.Count - 1;
                if (index > i) 
                    return;

                this.TreeList.MoveTo(this, index);
                (Group.Layer as FeatureLayer).MoveFeature(Group, Group.Parent,i - index);
            }
        }
        /// <summary>
        /// Same mapping as MoveUpTo: with i = 4, index 4 gives layer index 0.
        /// </summary>
        public void MoveDownTo(int index)
        {
            if (Group != null)
            {
                int i = this.ParentNode.TxNodes.Count - 1;
                this.TreeList.MoveTo(this, index);
                (Group.Layer as FeatureLayer).MoveFeature(Group, Group.Parent, i - index);
            }
        }

        /// <summary>
        /// 添加纯要素节点
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public ITxNode AddFeatureCus(Feature feature)
        {
            // Unlike AddFeature, this appends at the end of TxNodes without renaming, without
            // telling the tree an index, and without refreshing the parent state or focus.
            TxFeature txGroup = new TxFeature(feature);
            txGroup.Caption = feature.Name;
            txGroup.ParentNode = this;
            txGroup.TreeList = this.TreeList;
            txGroup.TxLayer = this.TxLayer;

            TxNodes.Add(txGroup);
            this.Group.Add(feature);
            FeatureMethEx.SetDefaultNameFieldValue(feature, this.TxLayer as FeatureLayer);

            return txGroup;
        }
    }

    /// <summary>
    /// Looks for a feature by Id among the items the group enumerates, stopping at the first match;
    /// an empty group gives false.
    /// </summary>
    public static class FeatureGroupMethEx
    {
        public static bool Contains(this FeatureGroup fg, Feature f)
        {
            bool isContain = false;
            foreach (var item in fg)
            {
                if (item.Id == f.Id)
                {
                    isContain = true;
                    break;
                }
            }
            return isContain;
        }
    }
}
