/*
 * Wraps one flatten polygon as a tree leaf. It shows the polygon's name, carries the menu key that
 * the tree's right-click handler looks up, and drives the scene when focused, double-clicked or
 * removed. A cloned Feature keeps a snapshot of the name and polygon shape. UpdateRecover
 * refreshes that snapshot from the live feature, and Recover writes it back, so an edit can be
 * undone to the last snapshot.
 */
using System;
using System.ComponentModel;
using GarneVex.Core;
using GarneVex.Core.Classes.Flatten;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using DalnoLin.Data;
using DalnoLin.Scene;
using DalnoLin.Controls;

namespace GarneVex.BasePlugin.Classes.Flatten
{
    public partial class TxFlatten : ITxNode
    {
        /// <summary>
        /// 场景控件
        /// </summary>
        public TxSceneControl SceneCtl { get; set; } = VelviVio.Instance.MainForm.GlobeControl;

        private FlattenInfo _flatteninfo = null;
        /// <summary>
        /// Defaults to the key under which the tree registers its delete and edit menu, so
        /// right-clicking a flatten opens that menu.
        /// </summary>
        private string _menuKey = "FlattenMenus";
        private Feature recoverFt;
        public TxFlatten(FlattenInfo flattenInfo)
        {
            FlattenInfo = _flatteninfo = flattenInfo;
            // Cloned at construction, so the snapshot starts as the state before any edit; later
            // only its Name and polygon hierarchy are synced.
            recoverFt = _flatteninfo.Fture.Clone();
            NodeId = System.Guid.NewGuid().ToString();

        }
        public FlattenInfo FlattenInfo
        {
            get; set;
        }
        public object TreeListNode { get; set; }
        public string NodeId { get; set; }

        public BindingList<ITxNode> TxNodes { get; set; }

        /// <summary>
        /// Reads and writes the name on the wrapped FlattenInfo, so the tree's caption column
        /// shows, and renames, the flatten data itself.
        /// </summary>
        public string NodeCaption
        {
            get
            {
                return _flatteninfo.Name;
            }
            set
            {
                _flatteninfo.Name = value;
            }
        }

        public ITxTree TreeList { get; set; }

        public ITxNode ParentNode { get; set; }
        public string ImageKey
        {
            get { return "flattenPolygon"; }
        }

        public NodeCheckState TxCheckState { get; set; }
        public NodeType TxNodeType
        {
            get { return NodeType.Flatten; }
        }

        public Layer TxLayer { get; set; }

        public string FloatMenuKey { get; set; }

        public string StripMenuKey { get { return _menuKey; } set { _menuKey = value; } }

        public bool AppendSuccess { get; set; }

        public string AppendErrorMsg { get; set; }

        public int NodeIndex
        {
            get
            {
                return TreeList.GetTxNodeIndex(this);
            }
        }
        /// <summary>
        /// 鼠标点击Flatten更新recover数据
        /// </summary>
        public void UpdateRecover()
        {
            (this.recoverFt.Geometry as PolygonGeometry).Hierarchy = (this._flatteninfo.Fture.Geometry as PolygonGeometry).Hierarchy;
            // The snapshot name is taken from the feature, while Recover restores it onto
            // FlattenInfo.Name, which NodeCaption displays.
            this.recoverFt.Name = this._flatteninfo.Fture.Name;
        }
        /// <summary>
        /// FlattenInfo弹窗点击取消时回复数据
        /// </summary>
        public void Recover()
        {
            _flatteninfo.Name = recoverFt.Name;
            (_flatteninfo.Fture.Geometry as PolygonGeometry).Hierarchy = (recoverFt.Geometry as PolygonGeometry).Hierarchy;
            // The hierarchy is copied to both the feature and the flatten, so the drawn outline
            // and the flattened region revert together.
            _flatteninfo.Flatten.Hierarchy = (recoverFt.Geometry as PolygonGeometry).Hierarchy;
        }

        public void DoubleClick()
        {
            // Reached through the tree's double-click handler, so double-clicking a flatten flies
            // the camera to it.
            Location();
        }

        public void Focused()
        {
            this._flatteninfo.Fture.Style.LabelSymbol.Enabled = true;
            this._flatteninfo.Fture.Show = true;
        }

        public void Location()
        {
            GeoPoint[] points = ((PolygonGeometry)this._flatteninfo.Fture.Geometry).Hierarchy.Positions;
            // The camera flies to the bounding region over all polygon vertices, which frames the
            // whole outline.
            BoundingRegion region = BoundingRegion.FromPoints(points);
            SceneCtl.GlobeManipulator.FlyTo(region);
        }

        public void LostFocused()
        {
            // The tree calls this on the previously focused node when focus moves, so the old
            // polygon is hidden as another takes focus.
            this._flatteninfo.Fture.Show = false;
        }

        public void Remove()
        {
            // Detaches from the parent first, then deletes the flatten data and saves through its
            // manager, so the saved list no longer holds it.
            ParentNode.RemoveChild(this);
            _flatteninfo?.Delete();
            this._flatteninfo.FlattenManager.SaveFlatten();
        }
    }
}
