/*
 * A DevExpress RibbonControl that serves as the root IControl of the ribbon, keeping childControls
 * and the ribbon's Pages collection in step as pages are added, inserted and removed. Page
 * switching passes through two handlers. SelectedPageChanging can cancel a move to a disabled
 * _RibbonPage; otherwise it raises RibbonPageChanging and calls the target page's
 * controlMouseClick. SelectedPageChanged raises RibbonPageChanged and then updates
 * CurrentSelectedPage, which calls the lost-focus and focus methods on the old and new pages.
 * createChildItem and insertChildItem build pages, toolbars or headers from a ControlTypeEnum.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;
using GarneVex.Core.Interface.Control.Ribbon;

namespace GarneVex.Frame
{
    public class _RibbonControl : RibbonControl, IRibbon, IRibbonControl, IControl
    {
        #region private
        /// <summary>
        /// Holds the last page recorded by SelectedPageChanged. It is the OldPage and CurrentPage
        /// that the page events report.
        /// </summary>
        private IRibbonPage _currentSelectedPage;
        #endregion
        #region public
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.Default;
        #endregion

        #region constructor
        public _RibbonControl()
        {
            this.MouseClick += _RibbonControl_MouseClick;
            this.SelectedPageChanging += _RibbonControl_SelectedPageChanging;
            this.SelectedPageChanged += _RibbonControl_SelectedPageChanged;
        }
        #endregion

        /// <summary>
        /// tab页标识
        /// </summary>
        public string tabKey { get; set; }
       
        /// <summary>
        /// 选中状态
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 对应的操作元素
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool itemEnable
        {
            get { return this.Enabled; }
            set { setEnable(value); }
        }
       
        /// <summary>
        /// 是否分组
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 主组件
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 控件绑定的对象
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 可见性
        /// </summary>
        public bool itemVisible
        {
            get { return this.Visible; }
            set { setVisible(value); }
        }
        /// <summary>
        /// 父级控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 控件的键值
        /// </summary>
        public string controlKey
        {
            get { return this.Name; }
            set { this.Name = value; }
        }
        /// <summary>
        /// 控件调用的功能
        /// </summary>
        public string actionKey { get; set; }
        /// <summary>
        /// 会员身份
        /// </summary>
        public EnumVipType? VipType { get; set; }
        /// <summary>
        /// 付费提示内容
        /// </summary>
        public string VipMessage { get; set; }
        /// <summary>
        /// 启动参数
        /// </summary>
        public string args { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcutKey { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        public ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.RibbonControl; }
        }
        public Color CheckedColor { get; set; }
        /// <summary>
        /// 控件的提示信息
        /// </summary>
        public string tip { get; set; }
        /// <summary>
        /// 控件名称
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 控件在二级菜单的位置
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 控件图片
        /// </summary>
        public Image itemImage { get; set; }
        /// <summary>
        /// 控件图片
        /// </summary>
        public Image itemLargeImage { get; set; }
        public bool checkStyle { get; set; }
       
        /// <summary>
        /// 控件宽度
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 控件高度
        /// </summary>
        public int height { get; set; }

        public RibbonStyles itemRibbonStyle { get; set; }
        #region event
        /// <summary>
        /// 鼠标事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public event EventHandler<RibbonChangedArgs> RibbonPageChanged;
        public event EventHandler<RibbonChangingArgs> RibbonPageChanging;
        #endregion

        /// <summary>
        /// 鼠标点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick != null)
                ItemMouseClick(sender, new ControlClickArgs() { Control = this, Data = e });
        }
        private void _RibbonControl_MouseClick(object sender, MouseEventArgs e)
        {

        }

        /// <summary>
        /// Setting the same page is a no-op. Otherwise the old page gets LostFocusedInvoke before
        /// the new page gets FocusedInvoke, and null is allowed on either side.
        /// </summary>
        public IRibbonPage CurrentSelectedPage
        {
            get { return _currentSelectedPage; }
            set
            {
                if (_currentSelectedPage == value)
                    return;
                _currentSelectedPage?.LostFocusedInvoke();
                value?.FocusedInvoke();
                _currentSelectedPage = value;
            }
        }
        /// <summary>
        /// 付费弹窗埋点编码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }

        /// <summary>
        /// 触发界面操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _RibbonControl_SelectedPageChanged(object sender, EventArgs e)
        {
            // OldPage is filled before CurrentSelectedPage is updated, so it holds the previous
            // page. A selected page that is not a _RibbonPage raises nothing and leaves
            // CurrentSelectedPage as it was.
            var page = this.SelectedPage as _RibbonPage;
            if (page != null)
            {
                RibbonPageChanged?.Invoke(this, new RibbonChangedArgs() {OldPage=CurrentSelectedPage,NewPage=page });
                CurrentSelectedPage = page;
            }
        }

        private void _RibbonControl_SelectedPageChanging(object sender, RibbonPageChangingEventArgs e)
        {
            var newPage = e.Page as _RibbonPage;
            // Only a _RibbonPage whose itemEnable is false cancels the switch. A Cancel already
            // set by another handler also skips the event and the call below.
            if (newPage != null && !newPage.itemEnable) e.Cancel = !newPage.itemEnable;

            if (!e.Cancel)
            {
                RibbonPageChanging?.Invoke(this, new RibbonChangingArgs() { CurrentPage = CurrentSelectedPage, TargetPage = newPage});
                // The target page's controlMouseClick is called here, during the change, with this
                // ribbon as sender and the changing args. The call is skipped when the target is
                // not a _RibbonPage.
                newPage?.controlMouseClick(this, e);
            }
        }
        /// <summary>
        /// An empty or missing list goes through addChildItem, which sets mainCtl to this ribbon.
        /// The ordered path below gives the control this ribbon's own mainCtl instead.
        /// </summary>
        public void InsertChildByIndex(IControl control)
        {
            if (this.childControls == null||this.childControls.Count==0)
            {
                this.addChildItem(control);
            }
            else
            {
                control.parentControl = this;
                control.mainCtl = this.mainCtl;
                // Finds the last page whose index is lower and inserts after it, in both
                // childControls and Pages.
                var waitDealChild=this.childControls.Where(o => o is _RibbonPage).Where(o=>o.index<control.index)?.OrderBy(o=>o.index)?.LastOrDefault();
                // Only _RibbonPage children are compared. With pages at index 1, 3 and 5 and
                // control.index 4, pages 1 and 3 qualify, the last by index is 3, and the control
                // goes right after it. With control.index 0 no page qualifies, and the control
                // goes first.
                if (waitDealChild!=null)
                {
                    var index=this.childControls.IndexOf(waitDealChild);
                    this.childControls.Insert(index+1, control);
                    Pages.Insert(Pages.IndexOf(waitDealChild as _RibbonPage)+1, control as _RibbonPage);
                }
                else
                {
                    this.childControls.Insert(0, control);
                    Pages.Insert(0, control as _RibbonPage);
                }
            }
        }
        /// <summary>
        /// Creates the list on first use, then wires the parent and the main control to this
        /// ribbon. Only a _RibbonPage is also added to Pages, so childControls can hold items that
        /// Pages does not.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (this.childControls == null) this.childControls = new List<IControl>();
            this.childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = this;
            if (control is _RibbonPage)
                this.Pages.Add(control as _RibbonPage);
        }

        public void removeChildItem(IControl control)
        {
            this.childControls?.Remove(control);
            if (control is _RibbonPage)
                this.Pages?.Remove(control as _RibbonPage);
        }

        public void removeChildItemAll()
        {
            // Clears both lists in one step. The removed children keep their parentControl and
            // mainCtl references.
            this.childControls?.Clear();
            this.Pages?.Clear();
        }

        /// <summary>
        /// Unlike the buttons, which ask their parent to remove them, the ribbon removes itself by
        /// disposing the whole control.
        /// </summary>
        public void removeItem()
        {
            this.Dispose();
        }

        public void setCaption(string caption)
        {
        }

        public void setChecked(bool flag)
        {

        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }
        public void setTip(string _tip)
        {
            this.tip = _tip;
        }
        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public IControl convertToControl()
        {
            return this;
        }

        public void refreshStatus()
        {

        }
        /// <summary>
        /// Enables or disables every group of every page rather than the pages themselves, so the
        /// pages' own Enabled values are not changed.
        /// </summary>
        public void SetPagesEnabled(bool flag)
        {
            var groups = this.Pages.SelectMany(o => o.Groups);
            groups.ForEach(n => { n.Enabled = flag; });
        }
        /// <summary>
        /// 在子项添加新的控件
        /// </summary>
        /// <param name="controlType"></param>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // GetControl returns null for types it does not build; in that case nothing is added
            // and null is returned.
            IControl control = GetControl(controlType);
            if (control != null)
            {
                this.addChildItem(control);
            }
            return control;
        }
        /// <summary>
        /// 在子项指定位置添加新的控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="index"></param>
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            IControl control = GetControl(controlType);
            if (control != null)
            {
                this.insertItem(control, index);
            }
            return control;
        }


        /// <summary>
        /// RibbonMenu builds a _RibbonHeader, and every type other than the three cases yields
        /// null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl control = null;
            switch (controlType)
            {
                case ControlTypeEnum.RibbonPage:
                    control = new _RibbonPage();
                    break;
                case ControlTypeEnum.RibbonToolbar:
                    control = new _RibbonToolbar();
                    break;
                case ControlTypeEnum.RibbonMenu:
                    control = new _RibbonHeader();
                    break;
            }
            return control;
        }
        /// <summary>
        /// The same index is used for childControls and Pages, so positions match only while every
        /// child is a page. For a List, index must lie between 0 and the child count, or Insert
        /// throws ArgumentOutOfRangeException. Here parentControl is cleared, while mainCtl becomes
        /// this ribbon.
        /// </summary>
        private void insertItem(IControl control, int index)
        {
            if (this.childControls == null)
            {
                this.childControls = new List<IControl>();
            }
            this.childControls.Insert(index, control);
            control.parentControl = null;
            control.mainCtl = this;
            if (control is _RibbonPage)
                this.Pages.Insert(index, control as _RibbonPage);
        }

        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// Selects the first page, or sets null when there are no pages.
        /// </summary>
        public void SetSelectedPage()
        {
            this.SelectedPage = this.Pages.FirstOrDefault();
        }

        public void OnShortcutKeyPress()
        {

        }
    }
}
