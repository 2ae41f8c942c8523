using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace DalnoLin.Core
{
    /// <summary>
    /// Creates, finds and removes dock panels. Lookup is by control type through the indexer, by
    /// position in Dockbars, or by ControlName.
    /// </summary>
    public interface IDockBarManager
    {
        /// <summary>
        /// 根据控件类型获取容器
        /// </summary>
        /// <param name="controlType"></param>
        IDockbar this[Type controlType]
        {
            get;
        }

        /// <summary>
        /// 当前容器集合 
        /// </summary>
        IList<IDockbar> Dockbars
        {
            get;
        }

        IDockbar GetDockbarByIndex(int index);

        /// <summary>
        /// ControlName is a bar's unique identifier, so this finds at most one bar.
        /// </summary>
        IDockbar GetDockbarByControlName(string controlName);

        /// <summary>
        /// 创建容器
        /// </summary>
        /// <param name="dockStyle"></param>
        /// <param name="dockState"></param>
        IDockbar CreateDockBar(DockStyle  dockStyle , UIPanelDockState dockState = UIPanelDockState.Docked);

        /// <summary>
        /// Right 
        /// </summary>
        /// <param name="title"></param>
        IDockbar CreateRightTabDockBar(string title = "");

        /// <summary>
        /// Left 
        /// </summary>
        /// <param name="title"></param>
        IDockbar CreateLeftDockBar(string title = "");

        /// <summary>
        /// 移除DOCKBAR
        /// </summary>
        void RemoveDockBar(IDockbar dockbar);
    }
    /// <summary>
    /// 工具栏容器接口定义
    /// </summary>
    public interface IDockbar
    {
        /// <summary>
        /// 控件位置
        /// </summary>
        DockStyle DockStyle { get; set; }

        /// <summary>
        /// 是否为浮动窗体
        /// </summary>
        UIPanelDockState DockState { get; set; }

        /// <summary>
        /// 停靠位置
        /// </summary>
        Point DockLocation { get; set; }

        /// <summary>
        /// 浮动位置
        /// </summary>
        Point FloatDockLocation { get; set; }

        /// <summary>
        /// 展示窗体
        /// </summary>
        Control Control { get; set; }

        /// <summary>
        /// 控件停靠高度
        /// </summary>
        int BarHeight { get; set; }

        /// <summary>
        /// 控件停靠宽度
        /// </summary>
        int BarWidth { get; set; }

        /// <summary>
        /// 浮动窗体大小
        /// </summary>
        Size BarFloatSize { get; set; }

        /// <summary>
        /// 标题
        /// </summary>
        string Title { get; set; }

        /// <summary>
        /// 标题头按钮集合
        /// </summary>
        List<HeaderButton> HeaderButtons { get; }

        /// <summary>
        /// 是否以选项卡形式插入到指定的容器中
        /// </summary>
        bool IsTabled { get; set; }

        /// <summary>
        /// 是否启用
        /// </summary>
        bool IsEnabled { get; set; }

        /// <summary>
        /// 唯一标识
        /// </summary>
        string ControlName { get; }

        /// <summary>
        /// 是否允许隐藏
        /// </summary>
        bool AutoHide { get; set; }

        /// <summary>
        /// 是否显示自动隐藏按钮
        /// </summary>
        bool ShowAutoHideButton { get; set; }

        /// <summary>
        /// 显示关闭按钮
        /// </summary>
        bool ShowCloseButton { get; set; }

        /// <summary>
        /// 允许浮动
        /// </summary>
        bool AllowFloating { get; set; }

        /// <summary>
        /// Manager that owns this bar; IDockBarManager.RemoveDockBar takes the bar back.
        /// </summary>
        IDockBarManager DockBarManager { get; set; }


        /// <summary>
        /// 添加标题头按钮
        /// </summary>
        /// <param name="button">按钮</param>
        void AddHeaderButton(HeaderButton button);

        /// <summary>
        /// 构建bar
        /// </summary>
        /// <param name="control">控件</param>
        void BarBuild(Control control);

        /// <summary>
        /// 触发加载方法 
        /// </summary>
        void TriggerLoad();

        /// <summary>
        /// 控件显示方式 
        /// </summary>
        /// <param name="sizeMode">全显示，半显示，显示</param>
        void SetSizeMode(BarSizeMode sizeMode);

        /// <summary>
        /// BAR显示
        /// </summary>
        void BarShow();
        
        /// <summary>
        /// BAR隐藏
        /// </summary>
        void BarHide();

        /// <summary>
        /// 移除
        /// </summary>
        void Remove();

        /// <summary>
        /// 激活
        /// </summary>
        void Actived();

        /// <summary>
        /// 设置为灵活选项卡
        /// </summary>
        /// <param name="baseRightBar"></param>
        void SetAsTable(IDockbar baseRightBar);

        /// <summary>
        /// Loaded pairs with TriggerLoad, which triggers loading.
        /// </summary>
        event EventHandler<DockBarArgs> Loaded;

        /// <summary>
        /// BarExpanding and BarClosing carry DockBarCancelArgs, so handlers can veto those steps.
        /// BarCollapsing carries plain DockBarArgs and offers no cancel.
        /// </summary>
        event EventHandler<DockBarCancelArgs> BarExpanding;

        event EventHandler<DockBarArgs> BarExpanded;

        event EventHandler<DockBarCancelArgs> BarClosing;

        event EventHandler<DockBarArgs> BarClosed;

        event EventHandler<DockBarArgs> BarCollapsed;

        event EventHandler<DockBarArgs> BarCollapsing;

        /// <summary>
        /// 标题按钮鼠标单击
        /// </summary>
        event EventHandler<DockBarClickArgs> BarMouseClick;

        /// <summary>
        /// Raised on activation; Actived() is the matching method.
        /// </summary>
        event EventHandler<DockBarArgs> BarActived;
    }
}
