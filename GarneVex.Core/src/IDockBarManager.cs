/*
 * Creates, finds and removes dock bars: lookup by hosted control Type, by position or by control
 * name, and creation by dock side and state or as a titled right-tab or left bar.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GarneVex.Core
{
    /// <summary>
    /// 停靠面板管理接口
    /// </summary>
    public interface IDockBarManager
    {
        IDockbar this[Type controlType] { get; }

        IList<IDockbar> Dockbars { get; }

        IDockbar GetDockbarByIndex(int index);

        IDockbar GetDockbarByControlName(string controlName);

        IDockbar CreateDockBar(DockStyle dockStyle, UIPanelDockState dockState);

        /// <summary>
        /// title defaults to an empty string when omitted, here and in CreateLeftDockBar.
        /// </summary>
        IDockbar CreateRightTabDockBar(string title = "");

        IDockbar CreateLeftDockBar(string title = "");

        void RemoveDockBar(IDockbar dockbar);
    }
}
