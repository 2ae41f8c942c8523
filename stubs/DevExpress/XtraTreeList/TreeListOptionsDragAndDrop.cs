// Stand-in for DevExpress.XtraTreeList.TreeListOptionsDragAndDrop (DevExpress is not served): whether nodes of a TreeList can be dragged and how they drop.
using System;

namespace DevExpress.XtraTreeList
{
    public class TreeListOptionsDragAndDrop
    {
        private DragNodesMode dragNodesMode = DragNodesMode.None;
        internal event EventHandler Changed;

        public DragNodesMode DragNodesMode { get { return dragNodesMode; } set { dragNodesMode = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public DropNodesMode DropNodesMode { get; set; } = DropNodesMode.Default;
        public bool ExpandNodeOnDrag { get; set; } = true;
        public bool AcceptOuterNodes { get; set; }
    }
}
