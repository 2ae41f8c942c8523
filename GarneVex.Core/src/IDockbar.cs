/*
 * A single dockable panel hosting one Control, with its own docked and floating positions and
 * sizes, header buttons, and options for auto-hide, close and floating. Each bar holds a settable
 * link to its IDockBarManager. Expanding and closing each raise an -ing event with
 * DockBarCancelArgs and an -ed event with DockBarArgs, while both collapse events carry plain
 * DockBarArgs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GarneVex.Core
{
    /// <summary>
    /// 停靠面板接口
    /// </summary>
    public interface IDockbar
    {
        //停靠位置
        DockStyle DockStyle { get; set; }
        //停靠状态
        UIPanelDockState DockState { get; set; }

        /// <summary>
        /// Docked and floating locations are kept apart; BarFloatSize is the floating counterpart
        /// of BarHeight and BarWidth.
        /// </summary>
        Point DockLocation { get; set; }

        Point FloatDockLocation { get; set; }

        //面板承载的控件
        Control Control { get; set; }

        int BarHeight { get; set; }

        int BarWidth { get; set; }

        Size BarFloatSize { get; set; }

        string Title { get; set; }

        /// <summary>
        /// Has no setter, so the list itself cannot be replaced through this interface;
        /// AddHeaderButton also takes a HeaderButton.
        /// </summary>
        List<HeaderButton> HeaderButtons { get; }

        bool IsTabled { get; set; }

        bool IsEnabled { get; set; }

        /// <summary>
        /// Read-only; the same kind of string IDockBarManager.GetDockbarByControlName takes.
        /// </summary>
        string ControlName { get; }

        bool AutoHide { get; set; }

        bool ShowAutoHideButton { get; set; }

        bool ShowCloseButton { get; set; }

        bool AllowFloating { get; set; }

        IDockBarManager DockBarManager { get; set; }

        void AddHeaderButton(HeaderButton button);

        /// <summary>
        /// Takes a Control, the same type as the Control property above.
        /// </summary>
        void BarBuild(Control control);

        /// <summary>
        /// Paired by name with the Loaded event.
        /// </summary>
        void TriggerLoad();

        void SetSizeMode(BarSizeMode sizeMode);

        void BarShow();

        void BarHide();

        void Remove();

        void Actived();

        /// <summary>
        /// Takes another bar as its base; IsTabled is the flag that matches this call by name.
        /// </summary>
        void SetAsTable(IDockbar baseRightBar);

        event EventHandler<DockBarArgs> Loaded;

        event EventHandler<DockBarCancelArgs> BarExpanding;

        event EventHandler<DockBarArgs> BarExpanded;

        event EventHandler<DockBarCancelArgs> BarClosing;

        event EventHandler<DockBarArgs> BarClosed;

        event EventHandler<DockBarArgs> BarCollapsed;

        event EventHandler<DockBarArgs> BarCollapsing;

        event EventHandler<DockBarClickArgs> BarMouseClick;

        event EventHandler<DockBarArgs> BarActived;
    }
}
