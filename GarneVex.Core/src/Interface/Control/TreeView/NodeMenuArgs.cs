using System;

namespace GarneVex.Core.Interface.Control.TreeView
{
    /// <summary>
    /// A pending copy or cut of a tree node, kept until it is pasted.
    /// </summary>
    public class NodeMenuArgs : EventArgs
    {
        public NodeMenuType MenuType { get; set; }

        public ITxNode Node { get; set; }
    }
}
