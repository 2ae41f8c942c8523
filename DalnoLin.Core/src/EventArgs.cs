using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    public class DockBarArgs : EventArgs
    {
        public object Args { get; set; }
    }


    public class DockBarCancelArgs : EventArgs
    {
        public object Args { get; set; }

        /// <summary>
        /// A handler sets Cancel to true to ask the raiser to stop the dockbar operation.
        /// </summary>
        public bool Cancel { get; set; }

        public IDockbar Dockbar { get; set; }
    }

    public class DockBarClickArgs : EventArgs
    {
        public MouseEventArgs Args { get; set; }
    }

    public class TreeNodeArgs : EventArgs
    {
        public string newCaption { get; set; }
        public ITreeNode TargetNode { get; set; }
        public ITreeNode Node { get; set; }

        public object Data { get; set; }

        /// <summary>
        /// AfterAction is an optional callback that the raiser may invoke after handling the node
        /// event.
        /// </summary>
        public Action AfterAction { get; set; }

        public Point Location { get; set; }

        public List<ITreeNode> UpperNodes { get; set; }

        public string OldCaption { get; set; }
    }

    /// <summary>
    /// The nodes selected together in the tree, with the mouse event that selected them.
    /// </summary>
    public class MultiNodeArgs : EventArgs
    {
        public List<ITreeNode> Nodes { get; set; }

        public MouseEventArgs MouseArgs { get; set; }
    }

    /// <summary>
    /// The node added to the tree and the tree or node it was added under.
    /// </summary>
    public class NodeAddedArgs : EventArgs
    {
        public ITreeNode Node { get; set; }

        public ITree ParentNode { get; set; }
    }

    /// <summary>
    /// A pending copy or cut of a tree node, kept until it is pasted.
    /// </summary>
    public class NodeMenuArgs : EventArgs
    {
        public NodeMenuType MenuType { get; set; }

        public ITreeNode Node { get; set; }
    }

    /// <summary>
    /// A pasted node, with the kind of paste and the parent it came from.
    /// </summary>
    public class TreeNodePasteArgs : EventArgs
    {
        public NodeMenuType MenuType { get; set; }

        public ITreeNode Node { get; set; }

        public ITreeNode OldParentTreeNode { get; set; }
    }
}
