using System;

namespace GarneVex.Core.Interface.Control.TreeView
{
    /// <summary>
    /// The layer node that was added, removed or checked in the tree.
    /// </summary>
    public class LayerNodeArgs : EventArgs
    {
        public ITxNode Node { get; set; }
    }
}
