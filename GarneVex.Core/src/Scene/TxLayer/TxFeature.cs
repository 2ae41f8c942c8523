/*
 * Wraps one Feature as a leaf node of the scene tree and turns tree actions into changes on that
 * feature and its FeatureLayer. The check state is cached in a nullable field that is seeded
 * lazily from Feature.Show. SetCheckState and SysDataTodNodeStat write it back, and both restart
 * polyline path animation when the feature is shown. Reordering calls first move the node through
 * TreeList and then move the feature inside its layer, where positions count from the opposite end
 * of the tree order. MoveTo inserts a clone of the feature at the target and then deletes the
 * source. Group and child operations are empty or return null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalnoLin.Data;
using GarneVex.Core.Interface.Control.TreeView;
using System.Windows.Forms;
using DalnoLin.Scene;
using GarneVex.Core.Scene.FeatureAnalysis;
using GarneVex.Core.Scene.FeatureAnalysis.UserDefine;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxFeature : ITxNode
    {
        /// <summary>
        /// Stays null until TxCheckState is first read, which then fills it from Fture.Show; after
        /// that the feature's visibility is no longer consulted.
        /// </summary>
        private NodeCheckState? _txcheckState;
        /// <summary>
        /// Written by the FeatureType setter, but the getter reads the type from the feature's
        /// user-defined info instead.
        /// </summary>
        private TxFeatureType txFeatureType = TxFeatureType.None;
        /// <summary>
        /// Read from the main form's globe control when the node is constructed, so
        /// VelviVio.Instance.MainForm must already exist by then.
        /// </summary>
        public TxSceneControl SceneCtl { get; set; } = VelviVio.Instance.MainForm.GlobeControl;
        private string _menuKey = "FeatureMenuKey";
        public string ScenStripMenuKey { get; set; } = "ScenFeatureMenuKey";
        private string _floatMenuKey = "FeatureFloatMenuKey";
        /// <summary>
        /// Each instance gets a fresh GUID, so two nodes wrapping the same feature have different
        /// NodeId values; the caption starts as the feature's name.
        /// </summary>
        public TxFeature(Feature feature)
        {
            NodeId = Guid.NewGuid().ToString();

            Fture = feature;
            Caption = Fture.Name;
        }

        public Feature Fture { get; set; }

        public TxFeatureType FeatureType
        {
            get
            {
                return Fture.GetUserDefineNodeType();
            }
            // Converts the type to a kind string through the feature, stores it in the
            // user-defined info and saves that info at once.
            set
            {
                txFeatureType = value;
                string featureKind = GetFeatureKind(value);
                UserDefineInfo info = Fture.GetUserDefineInfo();
                info.FeatureKind = featureKind;
                info.Save();
            }
        }

        private string GetFeatureKind(TxFeatureType featureType)
        {
            return Fture.GetFeatureKind(featureType);
        }

        public string Caption { get; set; }

        public ITxTree TreeList { get; set; }
        public ITxNode ParentNode { get; set; }
        /// <summary>
        /// The getter refills an empty caption from the feature name. The setter acts only when the
        /// value differs from the feature name; it then updates the caption, the name and the name
        /// attribute, and saves the layer.
        /// </summary>
        public string NodeCaption
        {
            get
            {
                if (string.IsNullOrEmpty(Caption))
                    Caption = Fture.Name;
                return Caption;
            }
            set
            {                
                if (Fture.Name != value)
                {
                    Caption = value;
                    Fture.Name = value;
                    Fture.SyncNameFieldAttributeFromDisplayName(value);
                    SaveLayer();
                }
            }
        }

        public BindingList<ITxNode> TxNodes { get; set; }

        public int NodeIndex
        {
            get
            {
                // Asked of the tree on each read, not stored on the node.
                return TreeList.GetTxNodeIndex(this);
            }
        }

        public NodeType TxNodeType
        {
            get
            {
                return NodeType.Feature;
            }
        }

        public NodeCheckState TxCheckState
        {
            get
            {

                if (!_txcheckState.HasValue)
                {
                    if (Fture.Show)
                        _txcheckState = NodeCheckState.Checked;
                    else
                        _txcheckState = NodeCheckState.Unchecked;
                }
                return _txcheckState.Value;
            }
            // Changes only the cached state; SetCheckState also changes the feature's visibility.
            set
            {
                _txcheckState = value;

            }

        }

        public virtual string ImageKey
        {
            get
            {
                // The key is the text of the geometry's Type; a feature without geometry gets a
                // fixed fallback key.
                if (Fture.Geometry != null)
                    return Fture.Geometry.Type.ToString();
                else
                    return "要素";
            }
        }

        public string StripMenuKey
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
        public string FloatMenuKey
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
        public Layer TxLayer
        {
            get;
            set;
        }

        public string NodeId { get; set; }
        public object TreeListNode { get; set; }
        
        public bool AppendSuccess { get; set; }
        public string AppendErrorMsg { get; set; }

        public void Expend()
        {

        }

        public void ProjectSave(bool isSaveAs)
        {
        }

        public void Location()
        {
            // Does nothing without a scene control; otherwise the globe manipulator flies to the
            // feature.
            if (SceneCtl == null)
                return;

            SceneCtl.GlobeManipulator.FlyTo(Fture);
        }

        public void SetCheckState(NodeCheckState checkState)
        {
            // Any state other than Unchecked shows the feature, so an indeterminate state also
            // makes it visible.
            Fture.Show = checkState == NodeCheckState.Unchecked ? false : true;
            _txcheckState = checkState;
            SetFtureRestart();
        }

        public void SetFtureRestart()
        {
            // Only a visible feature with a PolylineStyle is restarted; the line symbol and the
            // overlay symbol each restart their path when present.
            if (Fture.Show)
            {
                if (!(Fture.Style is PolylineStyle polyStyle))
                {
                    return;
                }

                polyStyle.LineSymbol?.RestartPath();

                if (polyStyle.OverlayLineSymbol != null)
                    polyStyle.OverlayLineSymbol.RestartPath();
            }
        }

        //插入属性组(不建议)
        public ITxNode InsertGroup(string name, int insertIndex, bool isShow = true)
        {
            return null;
        }

        // A feature node holds no groups, like InsertGroup above.
        public ITxNode AddGroup(string name, bool isShow = true)
        {
            return null;
        }

        public void AddGroup(TxFeatureGroup group, bool isShow = true)
        {
        }

        /// <summary>
        /// Unlike the NodeCaption setter, this neither checks for a change nor saves the layer.
        /// </summary>
        public void SetTxNodeCaption(string caption)
        {
            this.Caption = caption;
            this.Fture.Name = caption;
            Fture.SyncNameFieldAttributeFromDisplayName(caption);
        }

        public void DoubleClick()
        {
            Location();
        }

        public void Rename()
        {
            TreeList.SetTxNodeRename(this);
        }        

        public void Remove()
        {
            try
            {
                // The highlight is cleared only when it refers to this feature; if the comparison
                // throws, the highlight is cleared anyway and the error is logged.
                if (SceneCtl.HighLightFeature != null && Fture.Id.Equals(SceneCtl.HighLightFeature.Id))
                {
                    SceneCtl.HighLightFeature = null;
                }
            }
            catch (Exception ex)
            {
                SceneCtl.HighLightFeature = null;
                VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            // The feature itself is not deleted; only this node leaves its parent, and the tree
            // repositions its focus tool.
            ParentNode?.RemoveChild(this);
            this.TreeList.RePositionFocuseTool();
        }

        public void RemoveChild(ITxNode txLayerBase)
        {
        }

        public void Collapse()
        {
        }

        public void SysDataTodNodeStat()
        {
            // Unlike SetCheckState, only Checked shows the feature; an unset cache or any other
            // state hides it.
            Fture.Show = _txcheckState == NodeCheckState.Checked ? true : false;
            SetFtureRestart();
        }

        public bool GetCheckStat()
        {
            return TreeList.GetCheckStat(this);
        }

        public bool GetExpandedStat()
        {
            return false;
        }

        public void MoveTop()
        {
            if (Fture != null)
            {

                TreeList.MoveTop(this);
                // With n siblings the tree top maps to layer position n-1, so 5 siblings give
                // position 4.
                int fetureCount = ParentNode.TxNodes.Count;
                (Fture.Layer as FeatureLayer).MoveFeature(Fture, Fture.Parent, (fetureCount - 1));

            }
        }

        public void MoveUp()
        {
        }

        public void MoveDown()
        {
        }

        public void MoveBottom()
        {
            if (Fture != null)
            {
                // The tree bottom maps to layer position 0.
                TreeList.MoveBottom(this);
                (Fture.Layer as FeatureLayer).MoveFeature(Fture, Fture.Parent, 0);

            }
        }

        public void Focused()
        {
            // Also makes the feature the scene's highlight feature; LostFocused clears only the
            // flag and leaves SceneCtl.HighLightFeature pointing at it.
            this.Fture.Highlight = true;
            SceneCtl.HighLightFeature = this.Fture;
        }

        public void LostFocused()
        {
            this.Fture.Highlight = false;
        }

        public ITxNode AddFeature(Feature feature)
        {
            return null;
        }

        public ITxNode InserFeature(Feature feature, int insertIndex, bool isOverWriteName,bool isAddtoLayer=true)
        {
            return null;
        }
        /// <summary>
        /// Saves only when TxLayer is a FeatureLayer and does nothing otherwise.
        /// </summary>
        public void SaveLayer()
        {
            (TxLayer as FeatureLayer)?.Save();
        }

        public ITxNode AddFeature(Feature feature, bool isOverWriteName, bool isAddtoLayer = true)
        {
            return null;
        }

        public ITxNode MoveTo(ITxNode targetInsertNode, bool insertAbove, bool isAsChild, bool removeSource = true)
        {
            ITxNode insertNode = null;
            // Works on a clone; when the target lies in another layer, the clone's attributes are
            // converted from the source layer to the target's.
            Feature newData = Fture.Clone();
            FeatureLayer featureLayer = targetInsertNode.TxLayer as FeatureLayer;
            if (!(targetInsertNode.TxLayer.Equals(TxLayer)))
            {
                newData.ChangeAttributeToDestLayer(targetInsertNode.TxLayer as FeatureLayer, Fture.Layer as FeatureLayer);
            }
            // Layer and favorites targets, and groups dropped as a child, append the clone; a
            // group dropped beside, or a feature target, goes through HandleNodeInsert. Any other
            // node type inserts nothing and returns null, but the source is still removed when
            // removeSource is set.
            switch (targetInsertNode.TxNodeType)
            {
                case NodeType.Favorites:
                case NodeType.FeatureLayer:
                case NodeType.BuiltInFeatureLayer:
                    insertNode = targetInsertNode.AddFeature(newData, false, true);
                    //添加完成后，移除源数据,添加失败也视为移除
                    if (removeSource && targetInsertNode.TxNodes.Contains(this))
                        targetInsertNode.TxNodes.Remove(this);
                    break;
                case NodeType.FeatureGroup:
                    if (isAsChild)
                    {
                        //调用树结构的方法添加
                        insertNode = targetInsertNode.AddFeature(newData, false, true);
                        if (removeSource && targetInsertNode.TxNodes.Contains(this))
                            targetInsertNode.TxNodes.Remove(this);
                    }
                    else
                    {
                        insertNode = HandleNodeInsert(targetInsertNode, newData, featureLayer, insertAbove, removeSource);

                    }
                    break;
                case NodeType.Feature:
                    insertNode = HandleNodeInsert(targetInsertNode, newData, featureLayer, insertAbove, removeSource);
                    break;
            }
            //删除数据操作放在最后
            if (removeSource)
            {
                Fture?.Delete();
                if (ParentNode != null && ParentNode.TxNodes.Contains(this))
                    ParentNode.TxNodes.Remove(this);
            }
            return insertNode;
        }

        private ITxNode HandleNodeInsert(ITxNode targetInsertNode, Feature newData, FeatureLayer featureLayer, bool insertAbove, bool removeSource = true)
        {
            // This node is taken out of the target's sibling list first, so the target's index is
            // read without it.
            if (removeSource
                && (targetInsertNode.ParentNode?.TxNodes.Contains(this)) == true)
                targetInsertNode.ParentNode.TxNodes.Remove(this);
            // A target at index 2 gives insert index 2 above it or 3 below it; the parent creates
            // the node without overwriting the name.
            int srcIndex = targetInsertNode.ParentNode.TxNodes.IndexOf(targetInsertNode);
            // Inserting below the target moves the tree index one step down.
            if (!insertAbove)
            {
                ++srcIndex;
            }
            ITxNode insertNode = targetInsertNode.ParentNode.InserFeature(newData, srcIndex, false);
            // The source is deleted and the target layer saved before the clone is repositioned
            // inside the layer.
            if (removeSource)
            {
                Fture.Delete();
                featureLayer.Save();
            }
            // The layer position counts from the bottom, so the new feature takes the target's own
            // position (below it) or the one above. It is read from the target's group: the other
            // nodes of a drop of several already stand in the tree, not yet in the group.
            Feature targetFeature = (targetInsertNode as TxFeature)?.Fture ?? (targetInsertNode as TxFeatureGroup)?.Group;
            // For a target at group position 3, inserting above gives position 4 and inserting
            // below gives position 3.
            int calCount = targetFeature.Parent.IndexOf(targetFeature) + (insertAbove ? 1 : 0);
            featureLayer.MoveFeature(((insertNode as TxFeature).Fture), (insertNode as TxFeature).Fture.Parent, calCount);
            return insertNode;
        }

        /// <summary>
        /// Returns the sibling just before this node in the parent's list, or null when this node
        /// is first; when this node is absent, it returns the last sibling.
        /// </summary>
        private ITxNode GetInsertNodeInParentNode(ITxNode parentNode)
        {
            List<ITxNode> childNodes = new List<ITxNode>();
            foreach (var item in parentNode.TxNodes)
            {
                if (item == this)
                {
                    break;
                }
                childNodes.Add(item);
            }

            return childNodes.LastOrDefault();
        }

        public void RefreshNode()
        {
            // Does nothing while the node has no tree.
            TreeList?.RefreshNode(this);
        }

        public void MoveUpTo(int index)
        {
            if (Fture != null)
            {
                // An index past the last sibling is ignored. Tree index i maps to layer position
                // (n-1)-i, so 4 siblings and index 1 give position 2.
                int fetureCount = ParentNode.TxNodes.Count - 1;
                if (index > fetureCount) return;
                TreeList.MoveTo(this, index);
                (Fture.Layer as FeatureLayer).MoveFeature(Fture, Fture.Parent, (fetureCount - index));

            }
        }

        public void MoveDownTo(int index)
        {
            if (Fture != null)
            {
                // Uses the same mapping as MoveUpTo, so with 4 siblings index 3 gives layer
                // position 0.
                int fetureCount = ParentNode.TxNodes.Count - 1;
                TreeList.MoveTo(this, index);
                (Fture.Layer as FeatureLayer).MoveFeature(Fture, Fture.Parent, (fetureCount - index));
            }
        }
    }
}
