/*
 * Presents a GSOFeatureFolder as a node in the scene's layer tree and turns tree actions (check,
 * rename, remove, drag, move up, down, top or bottom, add child) into edits on the folder and on
 * the GSOLayer that holds it. The constructor finds that layer from the parent node chain. It then
 * fetches the folder again from the layer by ID and builds child nodes for its features through
 * InitFeature. Most edits go through the parent feature layer or folder, then save the layer with
 * SaveAs under its own name and refresh the globe. Layer and LayerHandle are passed to every child
 * handle this class builds.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.Core
{
    public class FeatureFolderHandle : BaseHandle, ILayerHandle
    {
        /// <summary>
        /// Held folder; IsParenNode and the expand handler swap it for the instance that Layer
        /// returns for the same ID, so it may not be the object given to the constructor.
        /// </summary>
        public GSOFeatureFolder _featureFolder;
        /// <summary>
        /// Owning layer, resolved in the constructor from the parent chain; it stays null when no
        /// ancestor holds a LayerHandle, and then AddGroup and AddFeature return null.
        /// </summary>
        public GSOLayer Layer { get; set; }

        /// <summary>
        /// SaveLayer calls through this handle, so rename saves need it to be non-null.
        /// </summary>
        public LayerHandle LayerHandle { get; set; }
        List<string> _menuKey = new List<string>() { "FeatureFolderMenuKey" };
        string _floatMenuKey = "FeatureFolderFloatMenuKey";
        public override bool UpdateWorKSpaceStatus { get; set; } = false;
        /// <summary>
        /// refreshNoe controls the final check-state refresh, and setNodeIndeZero puts the new node
        /// first among its siblings.
        /// </summary>
        public FeatureFolderHandle(GSOFeatureFolder featureFolder, SceneControl globe, LayerHandle layerHandle, ITree parentNode = null, bool refreshNoe = true, bool setNodeIndeZero = true, bool AppendFeatures = false)
            : base(globe, parentNode)
        {
            _featureFolder = featureFolder;
            LayerHandle = layerHandle;
            Init(true);
            // Without a parent node the folder is tied to the globe's DestLayerFeatureAdd layer.
            if (parentNode == null)
            {
                Layer = GlobeControl.Globe.DestLayerFeatureAdd;
            }
            else
            {
                var parent = parentNode as ITreeNode;
                // Checks the direct parent first; a folder straight under a layer node takes that
                // layer's Data.
                if (parent.LayerHandle is LayerHandle)
                {
                    Layer = (parent.LayerHandle as LayerHandle).Data as GSOLayer;
                }
                else
                {
                    // Climbs ancestors until one holds a LayerHandle. Example: folder B inside
                    // folder A inside layer L; B's parent is A's handle, and A's ParentTreeNode
                    // holds L, so Layer = L. If the root is reached without a match, Layer keeps
                    // its earlier value.
                    while (parent.ParentTreeNode != null)
                    {
                        if (parent.ParentTreeNode.LayerHandle is LayerHandle)
                        {
                            Layer = (parent.ParentTreeNode.LayerHandle as LayerHandle).Data as GSOLayer;
                            break;
                        }
                        parent = parent.ParentTreeNode;
                    }
                }
            }

            if (setNodeIndeZero) TreeListNode?.SetNodeIndex(0);
            // The checkbox mirrors the folder's stored visibility before children are built.
            if (!_featureFolder.Visible)
            {
                TreeListNode?.SetChecked(System.Windows.Forms.CheckState.Unchecked);
            }
            else
            {
                TreeListNode?.SetChecked(System.Windows.Forms.CheckState.Checked);
            }
            // Children are built eagerly here, so the expand handler only loads them when this
            // left the node empty.
            IsParenNode();
            // Runs after the children are added, so the folder's check state reflects them.
            if (refreshNoe)  TreeListNode?.RefreshNodeCheckStat();
        }

        /// <summary>
        /// Loads this folder's children into the tree. With a null Layer the folder passed in is
        /// used as is; otherwise the layer's copy replaces it before its Features are read.
        /// </summary>
        void IsParenNode()
        {
            if (Layer != null)
                _featureFolder = Layer.GetFeatureByID(_featureFolder.ID) as GSOFeatureFolder;

            var features = _featureFolder.Features;
            if (features.Length > 0)
            {
                InitFeature(features, TreeListNode as ITree, Layer, LayerHandle, false);
                TreeListNode.RefreshNodeCheckStat();
            }
            else
            {
                // Logs the empty folder instead of adding children; a null Layer logs an empty
                // layer name.
                GarneVex.Instance.LogManager.Logger.Info($"图层：{Layer?.Name},文件夹：{_featureFolder?.Name}下无要素");
            }
        }

        public override string Caption
        {
            get
            {
                return _featureFolder.Name;
            }
        }
        public override List<string> MenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
                TreeListNode.MenuKey = value;
            }
        }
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

        public override string TableGroupKey { get; set; }

        /// <summary>
        /// Other handles read this to tell folders from features, for example GetCanDragEnable and
        /// MoveTo.
        /// </summary>
        public override object Data
        {
            get
            {
                return _featureFolder;
            }
        }

        public override int Id
        {
            get
            {
                return _featureFolder.ID;
            }
        }
        public override string ImageKey { get { return "要素文件夹"; } }

        public override string Name
        {
            get
            {
                return _featureFolder?.Name;
            }
        }

        public override GlobeDataType DataType
        {
            get
            {
                return GlobeDataType.FeatureFolder;
            }
        }

        /// <summary>
        /// Lazy load on expand: it acts only when the node has no children and Layer is set. The
        /// folder is fetched again by ID, and a miss yields null, hence the null-conditional on
        /// Features.
        /// </summary>
        public override void TreeListNodeBeforeExpandCtrAction(object sender, TreeNodeArgs e)
        {

            if (TreeListNode.ChildNodes == null || TreeListNode.ChildNodes?.Count == 0)
            {
                if (Layer != null)
                {
                    _featureFolder = Layer.GetFeatureByID(_featureFolder.ID) as GSOFeatureFolder;
                    InitFeature(_featureFolder?.Features, TreeListNode as ITree, Layer, LayerHandle, false);
                    TreeListNode.RefreshNodeCheckStat();
                }
            }
        }

        /// <summary>
        /// The base check handling runs first; an itemChecked of 0 hides the folder and any other
        /// value shows it.
        /// </summary>
        public override void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            var node = e.Node as IControl;
            if (node != null)
            {
                base.TreeNodeAfterCheckCtrAction(sender, e);
                bool visiable = (int)node.itemChecked != 0;
                _featureFolder.SetVisibleDirectly(visiable);
            }
        }

        /// <summary>
        /// Returns false only when no folder is held; otherwise deletes it from its data and
        /// reports success.
        /// </summary>
        public override bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            if (_featureFolder == null)
            {
                return false;
            }
            _featureFolder.Delete();
            return true;
        }

        /// <summary>
        /// An empty or missing caption is ignored. The Name modify flag is set before saving, and
        /// the save runs through Task.Run, so it finishes after this method returns.
        /// </summary>
        public override void TreeListNodeRenameCtrAction(object sender, TreeNodeArgs e)
        {
            var newText = (e.Node as IControl)?.itemCaption;
            if (!string.IsNullOrEmpty(newText))
            {
                _featureFolder.Name = newText;
                _featureFolder.MarkModifyFlag(EnumModifyFlag.Name);
                Task.Run(() => { SaveLayer(); });
            }
        }
        /// <summary>
        /// Builds a new folder with the caption and visibility, adds it inside this folder through
        /// the feature layer, then wraps it in a handle under this node. Returns null if Layer is
        /// not a GSOFeatureLayer or this node is not an ITree, though in the second case the data
        /// folder has already been added.
        /// </summary>
        public override ILayerHandle AddGroup(string caption, bool visible = true)
        {
            var fd = new GSOFeatureFolder();
            fd.Name = caption;
            fd.SetVisibleDirectly(visible);
            var fds = Layer as GSOFeatureLayer;
            if (fds == null) return null;
            var issc = fds.AddFeatureToFolder(_featureFolder,fd);
            var parent = TreeListNode as ITree;
            if (parent != null)
            {
                // setNodeIndeZero is true, so the new group shows first under this node; Layer and
                // LayerHandle are then set to this handle's values, replacing whatever the
                // constructor found.
                FeatureFolderHandle ds = new FeatureFolderHandle(fd, GlobeControl, LayerHandle, parent, true, true, false);
                ds.Layer = Layer;
                ds.LayerHandle = LayerHandle;
                (TreeListNode as ITree)?.Expend();
                return ds;
            }
            else return null;
        }

        /// <summary>
        /// A tree node is built only when AddFeatureToFolder reports success and this node is an
        /// ITree; every other path returns null.
        /// </summary>
        public override ILayerHandle AddFeature(GSOFeature feature)
        {
            if (_featureFolder != null && Layer is GSOFeatureLayer)
            {
                var fds = Layer as GSOFeatureLayer;
               var ok= fds.AddFeatureToFolder(_featureFolder, feature);
                if (ok)
                {
                    if (TreeListNode is ITree parent)
                    {
                        FeatureHandle fh = new FeatureHandle(feature, GlobeControl, parent, true, true);
                        fh.Layer = fds;
                        fh.LayerHandle = LayerHandle;
                        (TreeListNode as ITree)?.Expend();
                        return fh;
                    }
                }
               
            }
            return null;
        }

        /// <summary>
        /// Double-clicking starts an in-place rename, which ends in TreeListNodeRenameCtrAction.
        /// </summary>
        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            TreeListNode?.Rename();
        }

        public override bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            var lyr = e.TargetNode.LayerHandle;
            return true;
        }
        /// <summary>
        /// With a tree node, removal goes through the tree; only a handle without a node deletes
        /// the folder data directly.
        /// </summary>
        public override void Remove()
        {
            if (TreeListNode != null)
            {
                TreeListNode?.Remove();
            }
            else
            {
                _featureFolder.Delete();
            }
        }
        /// <summary>
        /// Only folders and features may be dropped here; any other Data is refused before the base
        /// check runs.
        /// </summary>
        public override bool GetCanDragEnable(ILayerHandle layerHandle)
        {
            var rec = layerHandle.Data;
            if (rec is GSOFeatureFolder || rec is GSOFeature)
            {
                return base.GetCanDragEnable(layerHandle);

            }
            return false;
        }
        public override void FlyTo()
        {
            
        }

        public override void SaveLayer()
        {

            LayerHandle.SaveLayer();
        }

        /// <summary>
        /// Drop after the target; shares MoveTo with the before case, passing true.
        /// </summary>
        public override bool TreeListNodeMoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTo(e, true);

            return true;
        }
        public override bool TreeListNodeMoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveTo(e, false);
            return true;
        }
        /// <summary>
        /// Places this folder next to the dropped-on feature, handled per parent kind. Under a
        /// layer: if the folder is already among the layer's features it is moved directly.
        /// Otherwise the node is pasted into the parent handle, the original node is removed, and
        /// the pasted copy is moved. Under a folder the same split is made using child indexes, and
        /// renderers are rebuilt. Then the layer is saved and the globe refreshed.
        /// </summary>
        void MoveTo(TreeNodeArgs e, bool aAfter)
        {
            var lyr = e.TargetNode.LayerHandle;
            var feature = lyr.Data as GSOFeature;
            var parentNode = e.TargetNode.ParentTreeNode;
            var parentLyr = parentNode?.LayerHandle?.Data;
            GSOFeatureLayer features = null;
            if (parentLyr is GSOFeatureLayer)
            {
                features = parentLyr as GSOFeatureLayer;
                var nfs = features.GetAllFeatures();
                // Finds the folder by ID to tell whether it already lives in this layer or came
                // from elsewhere.
                var  nfd= nfs.FindByID(_featureFolder.ID);
                if (nfd != null)
                {
                    features.MoveTo(_featureFolder, feature, aAfter);
                }
                else
                {
                    var parent = parentNode.LayerHandle;
                    var norok = parent.Paste(TreeListNode) != null;
                    if (norok)
                    {
                        TreeListNode.Remove();
                        var newFeatures = features.GetAllFeatures();
                        // The pasted copy is taken to be the last entry of GetAllFeatures.
                        var fe = newFeatures[newFeatures.Length - 1];
                        features.MoveTo(fe, feature, aAfter);
                    }
                }
               
            }
            else if (parentLyr is GSOFeatureFolder)
            {
                features = (parentNode.LayerHandle as FeatureFolderHandle)?.Layer as GSOFeatureLayer;
                var parent = parentLyr as GSOFeatureFolder;
                var tFeatureIndex = parent.GetFeatureIndex(feature);
                var sFeatureIndex = parent.GetFeatureIndex(_featureFolder);
                // A non-negative index means the folder is already a child of the target's parent
                // folder, so a plain index move is enough.
                if (sFeatureIndex >= 0)
                {
                    var sIndex = parent.GetFeatureIndex(_featureFolder);
                    parent.MoveTo(sIndex, tFeatureIndex);
                }
                else
                {
                    var localFeatureIndex = -1;
                    var parentHolder = parentNode.LayerHandle;
                    var localok = parentHolder.Paste(TreeListNode) != null;
                    if (localok)
                    {
                        TreeListNode.Remove();
                        // The pasted node is taken to be the parent's first tree node, matching
                        // AddGroup placing new groups at index 0.
                        var curfea = parentNode.FirstTreeNode.LayerHandle.Data as GSOFeature;
                        if (curfea != null)
                        {
                            localFeatureIndex = parent.GetFeatureIndex(curfea);
                            int newIndex = e.TargetNode.TreeNodeIndex;
                            // For a drop before the target, the tree index moves down one and the
                            // data index up one. Example: target at tree index 3 and data index 5
                            // gives node index 2 and data index 6.
                            if (!aAfter)
                            {
                                newIndex--;
                                tFeatureIndex++;
                            }
                            parentNode.FirstTreeNode.SetNodeIndex(newIndex);
                            parent.MoveTo(localFeatureIndex, tFeatureIndex);
                        }
                    }
                }
                features?.RebuildRenderers();
            }
            if (features != null)
            {
                // Only reached when the parent resolved to a feature layer; a drop under a folder
                // handle without one skips the save.
                features.SaveAs(features.Name);
            }
            GlobeControl.Refresh();
        }
        /// <summary>
        /// Moves this folder to become the target's child by rebuilding it: a group with the same
        /// name and visibility is added under the target, the layer's current children are copied
        /// into it, and the cut-paste event is raised with this layer's node as the old parent.
        /// This node is then removed and focus goes to the new one. Layer must be set, since it is
        /// read without a check.
        /// </summary>
        public override bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            var parentNode = e.TargetNode.LayerHandle;
            var parent = parentNode.AddGroup(_featureFolder.Name, _featureFolder.Visible);
            var newFeatrueFoler = Layer.GetFeatureByID(_featureFolder.ID) as GSOFeatureFolder;
            AddChildFeatures(parent, newFeatrueFoler.Features);
            GarneVex.Instance.MainForm.TreeView.OnTreeNodePaste(new TreeNodePasteArgs() { MenuType = NodeMenuType.Cut, Node = parent.TreeListNode, OldParentTreeNode = Layer.GetNode() });
            TreeListNode.Remove();
            if (parent.TreeListNode != null)
            {
                GarneVex.Instance.MainForm.TreeView.FocusNode = parent.TreeListNode;
            }
            return true;
        }
        /// <summary>
        /// Copies a feature list into a handle recursively. Plain features are cloned and added;
        /// folders are rebuilt with AddGroup, and their children are read from the layer's instance
        /// with the same ID. Other feature types are skipped, and the recursion is as deep as the
        /// folder nesting.
        /// </summary>
        private void AddChildFeatures(ILayerHandle flodHander, GSOFeatures features)
        {
            if (features != null)
            {
                for (int i = 0; i < features.Length; i++)
                {
                    GSOFeature feature = features[i];
                    if (feature.Type == EnumFeatureType.Feature)
                    {
                        GSOFeature fea = feature.Clone();
                        FeatureHandle feaHandle = flodHander.AddFeature(fea) as FeatureHandle;
                    }
                    else if (feature.Type == EnumFeatureType.FeatureFolder)
                    {
                        var newFea = feature as GSOFeatureFolder;
                        var newFeaFoler = flodHander.AddGroup(newFea.Name,newFea.Visible) as FeatureFolderHandle;
                        var gfd = Layer.GetFeatureByID(newFea.ID) as GSOFeatureFolder;
                        if (newFea.Features != null && newFea.Features.Length > 0)
                        {
                            AddChildFeatures(newFeaFoler, gfd.Features);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Moves the folder one step up in its parent: a layer parent moves it by object, a folder
        /// parent by index followed by a renderer rebuild. Always returns true, even when the
        /// parent has no data and nothing moved.
        /// </summary>
        public override bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            var dataObject = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (dataObject != null)
            {
                if (dataObject is GSOFeatureLayer)
                {
                    var fe = dataObject as GSOFeatureLayer;
                    fe.MoveUp(_featureFolder);
                }
                else if (dataObject is GSOFeatureFolder)
                {
                    var fe = dataObject as GSOFeatureFolder;
                    var tFeatureIndex = fe.GetFeatureIndex(_featureFolder);
                    fe.MoveUp(tFeatureIndex);
                    var fes = Layer as GSOFeatureLayer;
                    fes?.RebuildRenderers();
                }
                if (Layer != null)
                {
                    Layer.SaveAs(Layer.Name);
                }
                GlobeControl.Refresh();
            }

            return true;
        }
        /// <summary>
        /// Inside a folder, "top" means the end of the list. Example: four children with this
        /// folder at index 1 gives MoveTo(1, 4), while the bottom action moves it to 0.
        /// </summary>
        public override bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            var dataObject = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (dataObject != null)
            {
                if (dataObject is GSOFeatureLayer)
                {
                    var fe = dataObject as GSOFeatureLayer;
                    fe.MoveTop(_featureFolder);
                }
                else if (dataObject is GSOFeatureFolder)
                {
                    var fe = dataObject as GSOFeatureFolder;
                    var index = fe.GetFeatureIndex(_featureFolder);
                    var globalIndex = fe.Features.Length;
                    fe.MoveTo(index, globalIndex);
                    var fes = Layer as GSOFeatureLayer;
                    fes?.RebuildRenderers();
                }
                if (Layer != null)
                {
                    Layer.SaveAs(Layer.Name);
                }
                GlobeControl.Refresh();
            }
            return true;
        }

        /// <summary>
        /// Mirror of the move-up action: a layer parent moves the folder by object, a folder parent
        /// by index, then renderers are rebuilt and the layer saved.
        /// </summary>
        public override bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            var dataObject = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (dataObject != null)
            {
                if (dataObject is GSOFeatureLayer)
                {
                    var fe = dataObject as GSOFeatureLayer;
                    fe.MoveDown(_featureFolder);
                }
                else if (dataObject is GSOFeatureFolder)
                {
                    var fe = dataObject as GSOFeatureFolder;
                    var index = fe.GetFeatureIndex(_featureFolder);
                    fe.MoveDown(index);
                    var fes = Layer as GSOFeatureLayer;
                    fes?.RebuildRenderers();
                }
                if (Layer != null)
                {
                    Layer.SaveAs(Layer.Name);
                }
                GlobeControl.Refresh();
            }

            return true;
        }

        /// <summary>
        /// Inside a folder, "bottom" is index 0, the opposite end from the top action; a layer
        /// parent uses its own MoveBottom.
        /// </summary>
        public override bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            var dataObject = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (dataObject != null)
            {
                if (dataObject is GSOFeatureLayer)
                {
                    var fe = dataObject as GSOFeatureLayer;
                    fe.MoveBottom(_featureFolder);
                }
                else if (dataObject is GSOFeatureFolder)
                {
                    var fe = dataObject as GSOFeatureFolder;
                    var index = fe.GetFeatureIndex(_featureFolder);
                    fe.MoveTo(index, 0);
                    var fes = Layer as GSOFeatureLayer;
                    fes?.RebuildRenderers();
                }
                if (Layer != null)
                {
                    Layer.SaveAs(Layer.Name);
                }
                GlobeControl.Refresh();
            }
            return true;
        }
    }
}
