/*
 * Extends the DevExpress RibbonControl so it can sit at the root of the project's IControl tree.
 * Children are kept in childControls, and the _RibbonPage ones are mirrored into the ribbon's
 * Pages collection in matching order, while toolbars and headers stay only in the list. GetControl
 * is the factory behind createChildItem and insertChildItem. Page switching goes through
 * SelectedPageChanging, which blocks disabled pages and raises RibbonPageChanging.
 * SelectedPageChanged then raises RibbonPageChanged and passes focus notifications along through
 * CurrentSelectedPage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DalnoLin.Core;
using DalnoLin.Core.Interface.Control.Ribbon;
using DalnoLin.Frame;


namespace DalnoLin.Frame
{
    public class _RibbonControl : RibbonControl, IRibbon, IRibbonControl, IControl
    {

        /// <summary>
        /// Defaults to Ribbon; nothing in this class reads it.
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Ribbon;


        #region 构造函数
        public _RibbonControl()
        {
            // 右键
            this.MouseClick += _RibbonControl_MouseClick;
            //页面切换之前
            this.SelectedPageChanging += _RibbonControl_SelectedPageChanging;
            //页面切换
            this.SelectedPageChanged += _RibbonControl_SelectedPageChanged;
        }


        #endregion

        #region 属性
        /// <summary>
        /// 选项卡索引，Ribbon控件二级菜单有
        /// </summary>
        public string tabKey { get; set; }

        /// <summary>
        /// 选项是否按压,控件为false
        /// </summary>
        public CheckState itemChecked { get; set; }

        /// <summary>
        /// 里面控件(暂时为空)
        /// </summary>
        public IElement Element { get; set; }

        /// <summary>
        /// 浏览器的是否可用
        /// </summary>
        public bool itemEnable
        {
            get
            {
                // Maps to the ribbon's own Enabled; writes go through setEnable.
                return this.Enabled;
            }
            set
            {
                setEnable(value);
            }
        }

        /// <summary>
        /// 是否在最前
        /// </summary>
        public bool itemBeginGroup { get; set; }

        /// <summary>
        /// 是否是最原来的按钮，有，子菜单为空
        /// </summary>
        public IControl mainCtl { get; set; }

        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }

        /// <summary>
        /// 里面控件(此处暂时为空)
        /// </summary>
        public object data { get; set; }

        /// <summary>
        /// 是否可见
        /// </summary>
        public bool itemVisible
        {
            get
            {
                // Maps to the ribbon's own Visible; writes go through setVisible.
                return this.Visible;
            }
            set
            {
                setVisible(value);
            }
        }

        /// <summary>
        /// 父元素
        /// </summary>
        public IControl parentControl { get; set; }

        /// <summary>
        /// 浏览器的索引
        /// </summary>
        public string controlKey
        {
            get
            {
                // The key is the control's Name, so the two always agree.
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        /// <summary>
        /// 桌面模块Windows验证特性动作
        /// </summary>
        public string actionKey { get; set; }

        /// <summary>
        /// 快捷键的索引
        /// </summary>
        public string args { get; set; }

        /// <summary>
        /// 快捷键的命令
        /// </summary>
        public string shortcutKey { get; set; }

        /// <summary>
        /// 控件类型是Ribbon的类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get
            {
                // Fixed to RibbonControl for every instance.
                return ControlTypeEnum.RibbonControl;
            }
        }

        /// <summary>
        /// 没用，Ribbon控件没这个
        /// </summary>
        public Color CheckedColor { get; set; }

        /// <summary>
        /// tip
        /// </summary>
        public string tip { get; set; }

        /// <summary>
        /// Ribbon浏览器的名称
        /// </summary>
        public string itemCaption { get; set; }

        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// Ribbon浏览器的图片
        /// </summary>
        public Image itemImage { get; set; }

        /// <summary>
        /// Ribbon浏览器的大图片
        /// </summary>
        public Image itemLargeImage { get; set; }

        /// <summary>
        /// 其实这个属性也没啥用，主要是为了实现控件所有接口
        /// 是否带有按压属性
        /// </summary>
        public bool checkStyle { get; set; }

        /// <summary>
        /// 宽
        /// </summary>
        public int width { get; set; }

        /// <summary>
        /// 高
        /// </summary>
        public int height { get; set; }

        /// <summary>
        /// Ribbon的类型，三种类型的Ribbon
        /// </summary>
        public RibbonStyles itemRibbonStyle { get; set; }

        #endregion

        #region 事件
        public event System.EventHandler<ControlClickArgs> ItemMouseClick;

        public event System.EventHandler<RibbonChangedArgs> RibbonPageChanged;

        public event System.EventHandler<RibbonChangingArgs> RibbonPageChanging;
        /// <summary>
        /// Ribbon控件的Ribbon
        /// </summary>
        public void controlMouseClick(object sender, System.EventArgs e)
        {
            // Nothing in this class calls this; when called, it raises ItemMouseClick with this
            // ribbon as the control.
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
            }
        }
        #endregion

        #region 函数
        /// <summary>
        /// 右键事件
        /// </summary>
        private void _RibbonControl_MouseClick(object sender, MouseEventArgs e)
        {

        }
        /// <summary>
        /// The last _RibbonPage that SelectedPageChanged accepted. It starts null, so the first
        /// change reports OldPage as null.
        /// </summary>
        IRibbonPage _currentSelectedPage;
        /// <summary>
        /// 选中页签
        /// </summary>
        public IRibbonPage CurrentSelectedPage
        {
            get
            {
                return _currentSelectedPage;
            }
            set
            {
                // Reassigning the same page returns early, so no LostFocused/Focused pair fires
                // for a page that did not change.
                if (_currentSelectedPage == value)
                {
                    return;
                }
                // The old page loses focus before the new one gains it, and the field is updated
                // last. A null on either side is skipped.
                _currentSelectedPage?.LostFocusedInvoke();
                value?.FocusedInvoke();
                _currentSelectedPage = value;
            }
        }
        /// <summary>
        /// 页签改变后
        /// </summary>
        private void _RibbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            // Pages that are not a _RibbonPage, and a null selection, raise nothing and leave
            // CurrentSelectedPage on the last _RibbonPage.
            _RibbonPage selectpage = this.SelectedPage as _RibbonPage;
            if (selectpage != null)
            {
                // Raised before CurrentSelectedPage is reassigned, so OldPage still holds the
                // previous page. Swapping these two steps would report the new page as both old
                // and new.
                RibbonPageChanged?.Invoke(this, new RibbonChangedArgs()
                {
                    OldPage = CurrentSelectedPage,
                    NewPage = selectpage
                });
                CurrentSelectedPage = selectpage;
            }
        }


        /// <summary>
        /// 页签改变前
        /// </summary>
        private void _RibbonControl_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {

            _RibbonPage selecPage = e.Page as _RibbonPage;
            // A disabled _RibbonPage cancels the switch. An enabled one, or a target that is not a
            // _RibbonPage, leaves e.Cancel as it came in.
            if (selecPage != null && !selecPage.itemEnable)
                e.Cancel = !selecPage.itemEnable;
            // When the switch goes ahead, subscribers see the current page and the target before
            // the selection moves. TargetPage is null for a plain RibbonPage.
            if (!e.Cancel)
            {
                RibbonPageChanging?.Invoke(this, new RibbonChangingArgs()
                {
                    CurrentPage = CurrentSelectedPage,
                    TargetPage = selecPage
                });
                // The target page's controlMouseClick is called with this ribbon as sender and the
                // changing args as data, so a page switch doubles as a click on the page.
                selecPage?.controlMouseClick(this, e);
            }

        }

        /// <summary>
        /// 增加数据行
        /// </summary>
        public void addChildItem(IControl control)
        {
            // The list is created lazily, so childControls stays null until the first child
            // arrives.
            if (this.childControls == null)
            {
                this.childControls = new List<IControl>();
            }
            this.childControls.Add(control);
            // Children record the ribbon as mainCtl, and parentControl is cleared, so code
            // reaching the ribbon from a child has to use mainCtl.
            control.parentControl = null;
            control.mainCtl = this;
            // Only pages enter the ribbon's Pages; toolbars, headers and any other controls are
            // tracked in childControls alone.
            if (control is _RibbonPage)
                this.Pages.Add(control as _RibbonPage);

        }

        /// <summary>
        /// 删除数据行
        /// </summary>
        public void removeChildItem(IControl control)
        {
            // Removes the first matching entry from each collection; a control that is not present
            // is ignored.
            this.childControls?.Remove(control);
            if (control is _RibbonPage)
                this.Pages?.Remove(control as _RibbonPage);

        }
        /// <summary>
        /// 删除子控件
        /// </summary>
        public void removeChildItemAll()
        {
            // Clears both collections, including any pages that were added to Pages directly and
            // not through addChildItem.
            this.childControls?.Clear();
            this.Pages?.Clear();
        }
        /// <summary>
        /// 移除控件
        /// </summary>
        public void removeItem()
        {
            // Removing the ribbon disposes it outright; no parent is asked to detach it first.
            this.Dispose();
        }
        /// <summary>
        /// 设置控件标题
        /// </summary>
        public void setCaption(string caption)
        {
        }
        /// <summary>
        /// 设置被选中状态
        /// </summary>
        public void setChecked(bool flag)
        {
        }

        /// <summary>
        /// 设置是否可用
        /// </summary>
        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        /// <summary>
        /// 帮助提示
        /// </summary>
        public void setTip(string _tip)
        {
            // Only stores the text; nothing in this class reads tip.
            this.tip = _tip;
        }

        /// <summary>
        /// 设置是否可见
        /// </summary>
        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        /// <summary>
        /// 转换为控件
        /// </summary>
        public IControl convertToControl()
        {

            return this;
        }

        /// <summary>
        /// 界面刷新
        /// </summary>
        public void refreshStatus()
        {
        }

        /// <summary>
        /// 设置Ribbon中所有的页面的可编辑属性
        /// </summary>
        /// <param name="flag"></param>
        public void SetPagesEnabled(bool flag)
        {
            // Enables or disables every group on every page; the pages' own Enabled is left as it
            // is.
            var result = this.Pages.SelectMany(o => o.Groups);
            result.ForEach(n => n.Enabled = flag);
        }

        /// <summary>
        /// 新建子菜单(IMenuButton空函数，Ribbon需要重写此方法)
        /// </summary>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // Types that GetControl does not build give null and nothing is added. For example,
            // PushButton returns null here.
            IControl control = GetControl(controlType);
            if (control != null)
            {
                this.addChildItem(control);
            }
            return control;
        }
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            IControl control = GetControl(controlType);
            if (control != null)
            {
                // Same factory as createChildItem, but the new child is placed at index among the
                // existing children.
                insertItem(control, index);
            }
            return control;
        }
        /// <summary>
        /// 得到子控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl control = null;
            // Only RibbonPage, RibbonToolbar and RibbonHeader are built; every other type falls
            // through and yields null.
            switch (controlType)
            {
                case ControlTypeEnum.RibbonPage:
                    control = new _RibbonPage();
                    break;
                case ControlTypeEnum.RibbonToolbar:
                    control = new _RibbonToolbar();
                    break;
                case ControlTypeEnum.RibbonHeader:
                    control = new _RibbonHeader();
                    break;
            }
            return control;
        }
        /// <summary>
        /// 插入
        /// </summary>
        /// <param name="control"></param>
        /// <param name="index"></param>
        private void insertItem(IControl control, int index)
        {
            if (this.childControls == null)
            {
                this.childControls = new List<IControl>();
            }
            // The index refers to childControls and must lie between 0 and its count, or List.Insert
            // throws. A page goes into Pages after the pages that precede it in childControls.
            this.childControls.Insert(index, control);
            control.parentControl = null;
            control.mainCtl = this;
            // Example: with childControls [page A, toolbar T, page B], inserting page P at 2 gives
            // [A, T, P, B]. Take(2) holds one page, so P goes to Pages index 1, giving [A, P, B].
            if (control is _RibbonPage)
                this.Pages.Insert(this.childControls.Take(index).Count(c => c is _RibbonPage), control as _RibbonPage);
        }

        /// <summary>
        /// 拷贝控件
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            // Cloning is not offered; callers get null.
            return null;
        }
        /// <summary>
        /// 选中第一个页签
        /// </summary>
        public void SetSelectedPage()
        {
            // Selects the first page in Pages, or null when the ribbon has no pages.
            this.SelectedPage = this.Pages.FirstOrDefault();
        }
        /// <summary>
        /// 执行预留快捷键功能
        /// </summary>
        public void OnShortcutKeyPress()
        {
        }
        #endregion
        #region  字段


        #endregion

    }
}
