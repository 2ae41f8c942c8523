/*
 * Groups the EventArgs subclasses passed with dock bar, tree node, ribbon setup, permission,
 * control click and logging events. Each is a plain property bag. Several carry a writable Cancel
 * or IsCancel flag that a handler sets to send a decision back to the code that raised the event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GarneVex.Core.Interface;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core
{
    public class DockBarArgs : EventArgs
    {
        public object Args { get; set; }
    }


    public class DockBarCancelArgs : EventArgs
    {
        public object Args { get; set; }

        /// <summary>
        /// A handler sets this to true to ask the sender to stop; Dockbar identifies the bar
        /// concerned.
        /// </summary>
        public bool Cancel { get; set; }

        public IDockbar Dockbar { get; set;}


    }

    public class DockBarClickArgs : EventArgs
    {
        public MouseEventArgs Args { get; set; }

    }

    public class TreeNodeArgs : EventArgs
    {
        public string newCaption { get; set; }
        public GarneVex.Core.Interface.Control.TreeView.ITxNode TargetNode { get; set; }
        public GarneVex.Core.Interface.Control.TreeView.ITxNode Node { get; set; }

        public object Data { get; set; }

        public Action AfterAction { get; set; }

        public Point Location { get; set; }

        public List<GarneVex.Core.Interface.Control.TreeView.ITxNode> UpperNodes { get; set; }

        public string OldCaption { get; set; }
    }

    /// <summary>
    /// 自定义PlugInBar初始化事件
    /// 用于组装Bar中的Item
    /// </summary>
    public class BeforeInitRibbonControlsEventArgs : EventArgs
    {
        public object Data { get; set; }
    }

    /// <summary>
    /// 自定义菜单项显示前鉴权事件
    /// 用于根据权限显示
    /// </summary>
    public class FunctionPermitEventArgs : EventArgs
    {
        public IElement Element { get; set; }
        /// <summary>
        /// Starts false, which means permitted; a handler sets it to true to withhold the element.
        /// </summary>
        public bool IsCancel { get; set; }
    }

    public class ClickControlEventArgs : EventArgs
    {
        public IControl Control { get; set; }
        /// <summary>
        /// A handler sets this to true to signal that the click should not proceed.
        /// </summary>
        public bool IsCancel { get; set; }
    }

    public class RecordLogArgs : EventArgs
    {
        public EnumRecordLogType RecordLogType { get; set; }
        /// <summary>
        /// Message defaults to an empty string, so it can be concatenated without a null check;
        /// ExceptionInfo stays null for entries without an exception.
        /// </summary>
        public string Message { get; set; } = "";
        public Exception ExceptionInfo { get; set; } = null;
    }
}
