using System;
using System.Windows.Forms;

namespace DalnoLin.Core
{
    public class ControlClickArgs : EventArgs
    {
        public IControl Control { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// The mouse event of a tree-node click; other controls put their raw event arguments in
        /// Data instead.
        /// </summary>
        public MouseEventArgs Mouse { get; set; }
    }
}
