/*
 * Wraps one globe feature as a node of the layer tree and keeps the feature's visibility, name,
 * highlight and order in step with actions on that node. The constructor builds the node through
 * the base Init, links the feature back to this handle through its Tag, copies the feature's
 * Visible flag into the check box and then notifies the globe control. Tree callbacks for check,
 * rename, double click, remove, drag and the move up, down, top and bottom commands change the
 * feature, then save its layer and refresh the globe. Reordering works on the data of the parent
 * node, which is either a feature layer or a feature folder; a drop under a different parent
 * pastes a copy through the parent handle and removes the old node. The static flyToLayerOrTerrain
 * flies or jumps to the centre of a longitude/latitude rectangle at a height derived from the
 * rectangle's size.
 */
using GeoScene.Data;
using GeoScene.Globe;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.Core
{
    public class FeatureHandle : BaseHandle, ILayerHandle
    {

        /// <summary>
        /// The wrapped feature. Caption, Name, ImageKey, FlyTo and TreeNodeRemoveCtrAction cope
        /// with it being null; the other members dereference it directly.
        /// </summary>
        public GSOFeature _feature;
        /// <summary>
        /// Not set in this class; the move up, down, top and bottom commands save and rebuild
        /// through it, and a drop as last child reads its tree node as the old parent.
        /// </summary>
        public GSOLayer Layer { get; set; }
        /// <summary>
        /// Target of SaveLayer; while it is null, renames and other saves write nothing.
        /// </summary>
        public LayerHandle LayerHandle { get; set; }
        private List<string> _menuKey = new List<string>() { "FeatureMenuKey" };

        private string _floatMenuKey = "FeatureFloatMenuKey";

        public override bool UpdateWorKSpaceStatus { get; set; } = false;

        /// <summary>
        /// TreeListNode is read only after Init(true), and every use in the constructor is
        /// null-conditional, so a handle without a tree node is still built.
        /// </summary>
        public FeatureHandle(GSOFeature feature, SceneControl globe, ITree parentNode = null, bool refreshNoe = true, bool setNodeIndeZero = true) : base(globe, parentNode)
        {
            _feature = feature;
            Init(true);


            // With setNodeIndeZero the new node becomes the first child of its parent; MoveTo
            // looks for a pasted node in exactly that place.
            if (setNodeIndeZero) TreeListNode?.SetNodeIndex(0);



            // With the Tag set, code that holds only the feature can reach this handle.
            _feature.Tag = this;
            // The check box follows the feature's current visibility, so a hidden feature shows up
            // unchecked.
            if (!_feature.Visible)
            {
                TreeListNode?.SetChecked(CheckState.Unchecked);
            }
            else
            {
                TreeListNode?.SetChecked(CheckState.Checked);
            }
            // Skipped when refreshNoe is false.
            if (refreshNoe) TreeListNode?.RefreshNodeCheckStat();

            #region 处理全景打印
            // A marker whose Description starts with "[Panorama]" gets a new label, replacing any
            // old one, whose text is a single space and whose style has Opaque 0.0 and a
            // white-smoke dotted height traction line of width 1.
            if (feature.Geometry is GSOGeoMarker && feature.Description.StartsWith("[Panorama]"))
            {
                feature.Label = new GSOLabel();

                feature.Label.Text = " ";

                GSOLabelStyle newLabelStyle = new GSOLabelStyle();
                newLabelStyle.HasTracktionLine = true;
                newLabelStyle.TractionLineColor = Color.WhiteSmoke;
                newLabelStyle.TracktionLineType = EnumTracktionLineType.DottedLine;
                newLabelStyle.TracktionLineWidth = 1;
                newLabelStyle.TracktionLineMode = EnumTracktionLineMode.HeightLine;
                newLabelStyle.Opaque = 0.0;
                feature.Label.Style = newLabelStyle;
            }
            #endregion


            // Raised last, after the node, the Tag and the label are in place, so handlers see a
            // finished handle.
            GlobeControl.OnAfterCreateHnadle(this);
        }

        public override string Caption
        {
            get
            {
                return _feature?.Name;

            }
        }

        /// <summary>
        /// The setter also pushes the new keys to the tree node when one exists.
        /// </summary>
        public override List<string> MenuKey
        {
            get
            {
                return _menuKey;
            }
            set
            {
                _menuKey = value;
                if (TreeListNode != null)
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
        /// Reads the feature's ID with no null check.
        /// </summary>
        public override int Id => _feature.ID;
        public override GlobeDataType DataType => GlobeDataType.Feature;

        public override object Data => _feature;




        /// <summary>
        /// Uses the enum name of the geometry type as the key, and "要素" when there is no feature or
        /// no geometry.
        /// </summary>
        public override string ImageKey
        {
            get
            {
                if (_feature != null && _feature.Geometry != null)
                {
                    return _feature.Geometry.Type.ToString();
                }
                else return "要素";
            }
        }

        public override string Name => _feature?.Name;

      
        /// <summary>
        /// A feature holds no groups, so the request goes to the handle of the parent tree node and
        /// the group is created there; this throws if the feature has no tree node.
        /// </summary>
        public override ILayerHandle AddGroup(string caption, bool visible = true)
        {

            var handle = TreeListNode.ParentTreeNode.LayerHandle.AddGroup(caption, visible);
            return handle;
        }

        /// <summary>
        /// An itemChecked of 0 hides the feature; any other value shows it.
        /// </summary>
        public override void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            var clickNode = e.Node as IControl;
            if (clickNode != null)
            {
                var checkBool = clickNode.itemChecked == 0 ? false : true;

                _feature.Visible = checkBool;
            }
        }

        public override void FlyTo()
        {
            if (_feature == null) return;
            GlobeControl.Globe.FlyToFeature(_feature);
        }

        /// <summary>
        /// The highlight is drawn by the refresh before the flight starts, and it is cleared again
        /// in TreeListNodeLostFocusCtrAction.
        /// </summary>
        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            _feature.HighLight = true;
            GlobeControl.Refresh();
            FlyTo();
        }

        /// <summary>
        /// Does nothing unless all four edges of the rectangle are non-zero. The centre comes from
        /// centerPoint where its coordinates are non-zero and otherwise from the rectangle. The
        /// altitude is 1.5 times a range that grows linearly with the larger side of the rectangle,
        /// capped at 10,000,000. Any exception is thrown on to the caller.
        /// </summary>
        public static void flyToLayerOrTerrain(GSOGlobeControl globeControl1, GSORect2d latLonBounds, GSOPoint3d centerPoint = new GSOPoint3d(), bool isJump = false)
        {
            try
            {
                if (!latLonBounds.Left.Equals(0) && !latLonBounds.Bottom.Equals(0) && !latLonBounds.Top.Equals(0) && !latLonBounds.Right.Equals(0))
                {
                    var centerDouble = latLonBounds.Center;
                    var centerPointd = new GSOPoint3d();

                    // A zero coordinate counts as not given, so the default all-zero centerPoint
                    // always falls back to the centre of the rectangle, with Z at 0.
                    centerPointd.X = centerPoint.X != 0 ? centerPoint.X : centerDouble.X;
                    centerPointd.Y = centerPoint.Y != 0 ? centerPoint.Y : centerDouble.Y;
                    centerPointd.Z = centerPoint.Z != 0 ? centerPoint.Z : 0;
                    //无论这条直线距离远近，我想保证两个点都在相距不远的屏幕上
                    //所以根据图斑宽度得知视野相对宽度，乘以子午线(地球半径不同也不受影响)	单位1°(经度，纬度)的长度再除以90°得出合适的1°的长度，在*1.5倍要求视野宽度的1.5倍
                    var xrange = Math.Max(latLonBounds.Width, latLonBounds.Height);

                    // π × 6378137 / 90 is about 222,639 m per degree, twice the length of one
                    // equatorial degree. A span of 0.1° gives about 22,264 m, so the flight
                    // altitude is about 33,396 m.
                    var re = ((xrange * Math.PI * 6378137.0 / 90));

                    double dixian = GSOMath.ComputeVincentyDist(latLonBounds.Left, latLonBounds.Bottom, latLonBounds.Right, latLonBounds.Top);


                    // The cap is reached once the span is about 45° (45 × 222,639 ≈ 10.02
                    // million), and the altitude then stops at 15,000,000.
                    dixian = re > 10000000 ? 10000000 : re;

                    if (!isJump)
                    {
                        globeControl1.Globe.FlyToPosition(centerPointd, EnumAltitudeMode.RelativeToGround, 0, 0, (dixian) * 1.5);


                    }
                    else
                    {
                        // A jump uses centerPoint.Z as the altitude when one is given, and
                        // otherwise the same computed range as a fly.
                        globeControl1.Globe.JumpToPosition(centerPointd, EnumAltitudeMode.RelativeToGround, centerPoint.Z != 0 ? centerPoint.Z : (dixian) * 1.5);

                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }




        /// <summary>
        /// Returns false only when there is no feature; otherwise the feature is deleted unless it
        /// is already marked deleted, and true is returned.
        /// </summary>
        public override bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            if (_feature == null)
            {
                return false;
            }
            else
            {
                if (!_feature.IsDeleted) _feature?.Delete();
                return true;

            }

        }

        /// <summary>
        /// An empty caption leaves the feature untouched, but the globe is refreshed either way.
        /// </summary>
        public override void TreeListNodeRenameCtrAction(object sender, TreeNodeArgs e)
        {
            var name = (e.Node as IControl)?.itemCaption;
            if (!string.IsNullOrEmpty(name))
            {
                if (_feature.Label != null)
                {
                    // The label follows the rename only while its text still equals the old name,
                    // so a label with custom text keeps it.
                    if (_feature.Label.Text == _feature.Name)
                        _feature.Label.Text = name;
                }
                // Marker geometries show their own text, so that text is renamed as well.
                if (_feature.Geometry != null && (_feature.Geometry.Type == EnumGeometryType.Marker3D || _feature.Geometry.Type == EnumGeometryType.MarkerGlobe))
                {
                    (_feature.Geometry as GSOGeoMarker).Text = name;
                }
                _feature.Name = name;
                // The change is flagged as an attribute change before the save, so the save sees
                // the new name.
                _feature.MarkModifyFlag(GeoScene.Data.EnumModifyFlag.Attribute);

                // The save runs on a thread-pool task, so the rename returns before the layer is
                // written.
                Task.Run(() =>
                {

                    SaveLayer();

                });
            }
            GlobeControl.Refresh();
        }

        /// <summary>
        /// Returns false for any handle passed in.
        /// </summary>
        public override bool GetCanDragEnable(ILayerHandle layerHandle)
        {
            return false;
        }

        public override bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            var targetNode = e.TargetNode.LayerHandle;

            return true;
        }

        public override void TreeListNodeLeftClickCtrAction(object sender, ControlClickArgs e)
        {
        }

        /// <summary>
        /// Clears the highlight set by a double click when the node loses focus.
        /// </summary>
        public override void TreeListNodeLostFocusCtrAction(object sender, TreeNodeArgs e)
        {
            _feature.HighLight = false;
            GlobeControl.Refresh();
            base.TreeListNodeLostFocusCtrAction(sender, e);
        }

        public override void TreeListNodeFocusedCtrAction(object sender, TreeNodeArgs e)
        {

            base.TreeListNodeFocusedCtrAction(sender, e);

        }

        /// <summary>
        /// With a tree node the removal goes through the node; without one the feature is deleted
        /// directly.
        /// </summary>
        public override void Remove()
        {
            if (this.TreeListNode != null)
            {
                TreeListNode?.Remove();

            }
            else
            {
                _feature.Delete();
            }
        }

        public override void SaveLayer()
        {
            LayerHandle?.SaveLayer();
        }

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
        /// Drops this feature before or after the target. The parent of the target decides the
        /// container: a feature layer or a feature folder. When the feature already belongs to that
        /// container it is reordered in place; otherwise the parent handle pastes a copy, this node
        /// is removed and the copy is moved. For any other parent type the layer stays null, so
        /// only the refresh runs.
        /// </summary>
        private void MoveTo(TreeNodeArgs e, bool aAfter)
        {
            var targetNode = e.TargetNode.LayerHandle;
            GSOFeature targetFeature = targetNode.Data as GSOFeature;
            var parentNode = e.TargetNode.ParentTreeNode;
            var parentData = parentNode?.LayerHandle?.Data;
            GSOFeatureLayer layer = null;
            if (parentData is GSOFeatureLayer)
            {
                layer = parentData as GSOFeatureLayer;
                var feas = layer.GetAllFeatures();
                // Membership is checked by feature ID among all the features of the layer.
                var target = feas.FindByID(_feature.ID);
                if (target != null)
                {
                    layer.MoveTo(_feature, targetFeature, aAfter);
                }
                else
                {
                    var tlh = parentNode.LayerHandle;
                    // Paste returns the new node; when it returns null the drop changes nothing.
                    var fea = tlh.Paste(TreeListNode);
                    if (fea != null)
                    {
                        TreeListNode.Remove();
                        var feas1 = layer.GetAllFeatures();
                        // The pasted copy is taken to be the last feature of the layer.
                        var ff = feas1[feas1.Length - 1];
                        layer.MoveTo(ff, targetFeature, aAfter);
                        // The pasted node is put at the target's place in the tree as well: it is
                        // the first child, so the target's index counts it, and aAfter (later in
                        // the file) is above the target in the tree.
                        var nodeIndex = e.TargetNode.TreeNodeIndex;
                        fea.SetNodeIndex(aAfter ? nodeIndex - 1 : nodeIndex);
                    }
                }
            }
            else if (parentData is GSOFeatureFolder)
            {
                // The layer is reached through the FeatureFolderHandle of the parent; for any
                // other handle type it stays null, and then nothing is rebuilt or saved.
                layer = (parentNode.LayerHandle as FeatureFolderHandle)?.Layer as GSOFeatureLayer;
                var folder = parentData as GSOFeatureFolder;
                var targetIndex = folder.GetFeatureIndex(targetFeature);
                var currentIndex = folder.GetFeatureIndex(_feature);
                // A negative index means the feature is not in this folder, so it is pasted in.
                if (currentIndex >= 0)
                {
                    // Example: with i = 1 and a target at 4, a before-drop moves to 3 and an
                    // after-drop to 4; with i = 5 and a target at 2, they move to 2 and 3.
                    var i = folder.GetFeatureIndex(_feature);
                    // The target is one slot nearer once this feature is taken out before it; an
                    // after-drop (above the target in the tree) goes one slot past it.
                    folder.MoveTo(i, targetIndex - (i < targetIndex ? 1 : 0) + (aAfter ? 1 : 0));
                }
                else
                {
                    var tlh = parentNode.LayerHandle;
                    var fea = tlh.Paste(TreeListNode);
                    if (fea != null)
                    {
                        TreeListNode.Remove();

                        // The pasted copy is read from the first child of the parent, and its
                        // folder index is where the paste put it.
                        var feature = parentNode.FirstTreeNode.LayerHandle.Data as GSOFeature;

                        if (feature != null)
                        {
                            var pastedIndex = folder.GetFeatureIndex(feature);
                            var nodeIndex = e.TargetNode.TreeNodeIndex;

                            // For an after-drop (later in the folder), the tree index moves one slot
                            // back (above the target) and the folder index one slot forward: folder
                            // order runs opposite to tree order.
                            if (aAfter)
                            {
                                nodeIndex = nodeIndex - 1;
                                targetIndex++;
                            }

                            parentNode.FirstTreeNode.SetNodeIndex(nodeIndex);
                            folder.MoveTo(pastedIndex, targetIndex);
                        }
                    }
                }
                // Rebuilt after either folder branch; skipped when no layer was found.
                layer?.RebuildRenderers();

            }
            // Saving under the layer's own name writes the new order back to the layer; with no
            // layer nothing is saved.
            layer?.SaveAs(layer.Name);
            GlobeControl.Refresh();
        }

        /// <summary>
        /// A drop as last child adds a clone of the feature to the target handle and reports it to
        /// the tree as a cut from the old parent, which is read from Layer, so Layer must be set.
        /// The old node is then removed and the new node, if any, takes the focus.
        /// </summary>
        public override bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
           
                var targetNode = e.TargetNode.LayerHandle;
                var layerFeature = _feature.Clone();
                    var fea = targetNode.AddFeature(layerFeature);
                GarneVex.Instance.MainForm.TreeView.OnTreeNodePaste(new TreeNodePasteArgs { MenuType =NodeMenuType.Cut, Node = fea.TreeListNode, OldParentTreeNode = Layer.GetNode() });
                TreeListNode.Remove();
                
                if (fea.TreeListNode != null)
                {
                    GarneVex.Instance.MainForm.TreeView.FocusNode = fea.TreeListNode;
                }
            

            return true;
        }

        /// <summary>
        /// Runs only when the node has a parent with data, and then saves through Layer, not
        /// through the parent data. It returns true in every case.
        /// </summary>
        public override bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {

            var parentData = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (parentData != null)
            {
                if (parentData is GSOFeatureLayer)
                {
                    GSOFeatureLayer layer = parentData as GSOFeatureLayer;
                   layer.MoveUp(_feature);
                }
                else if (parentData is GSOFeatureFolder)
                {
                    GSOFeatureFolder folder = parentData as GSOFeatureFolder;
                    // Folders reorder by index, so the feature's position is looked up first.
                    var currentIndex = folder.GetFeatureIndex(_feature);

                    folder.MoveUp(currentIndex);

                    var layer = Layer as GSOFeatureLayer;

                    layer?.RebuildRenderers();

                }
                Layer?.SaveAs(Layer.Name);
                GlobeControl.Refresh();
            }
            return true;
        }

        /// <summary>
        /// For a folder the top of the tree is the last index: with 5 features the feature moves to
        /// index 4.
        /// </summary>
        public override bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            var parentData = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (parentData != null)
            {
                if (parentData is GSOFeatureLayer)
                {
                    GSOFeatureLayer layer = parentData as GSOFeatureLayer;
                    layer.MoveTop(_feature);
                }
                else if (parentData is GSOFeatureFolder)
                {
                    GSOFeatureFolder folder = parentData as GSOFeatureFolder;
                    var currentIndex = folder.GetFeatureIndex(_feature);
                    var targetIndex = folder.Features.Length - 1;
                    folder.MoveTo(currentIndex, targetIndex);
                    var layer = Layer as GSOFeatureLayer;
                    layer?.RebuildRenderers();

                }
                Layer?.SaveAs(Layer.Name);
                GlobeControl.Refresh();
            }
            return true;
        }

        /// <summary>
        /// A layer moves the feature itself; a folder moves it by index and then rebuilds the
        /// renderers of Layer.
        /// </summary>
        public override bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            var parentData = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (parentData != null)
            {
                if (parentData is GSOFeatureLayer)
                {
                    GSOFeatureLayer layer = parentData as GSOFeatureLayer;
                    layer.MoveDown(_feature);
                }
                else if (parentData is GSOFeatureFolder)
                {
                    GSOFeatureFolder folder = parentData as GSOFeatureFolder;
                    var currentIndex = folder.GetFeatureIndex(_feature);
                    folder.MoveDown(currentIndex);
                    var layer = Layer as GSOFeatureLayer;
                    layer?.RebuildRenderers();

                }
                Layer?.SaveAs(Layer.Name);
                GlobeControl.Refresh();
            }
            return true;
        }

        /// <summary>
        /// For a folder the bottom of the tree is index 0, the opposite end from MoveTop.
        /// </summary>
        public override bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            var parentData = e.Node?.ParentTreeNode?.LayerHandle?.Data;
            if (parentData != null)
            {
                if (parentData is GSOFeatureLayer)
                {
                    GSOFeatureLayer layer = parentData as GSOFeatureLayer;
                    layer.MoveBottom(_feature);
                }
                else if (parentData is GSOFeatureFolder)
                {
                    GSOFeatureFolder folder = parentData as GSOFeatureFolder;
                    var currentIndex = folder.GetFeatureIndex(_feature);
                    folder.MoveTo(currentIndex, 0);
                    var layer = Layer as GSOFeatureLayer;
                    layer?.RebuildRenderers();

                }
                Layer?.SaveAs(Layer.Name);
                GlobeControl.Refresh();
            }
            return true;
        }
    }
}
