/*
 * Models a ribbon toolbar as an IControl container whose children become bar items on a
 * _RibbonControl. addChildItem and insertItem record each child and link it to this parent and to
 * mainCtl. When mainCtl is a _RibbonControl, they also place the child's bar item on the quick
 * access toolbar, the caption bar, or the left or right of the status bar, according to the
 * child's itemLocation. RepositoryItem children are wrapped in a new BarEditItem whose value
 * changes are routed back to the child as clicks. createChildItem and insertChildItem build
 * buttons, drop-downs or edits through plugin factories before adding them.
 */
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
    /// <summary>
    /// Ribbon工具条
    /// </summary>
    public class _RibbonToolbar : IRibbon, IControl
    {
        public string controlKey { get; set; }
        public string tabKey { get; set; }
        /// <summary>
        /// 工具条
        /// </summary>
        public ControlTypeEnum controlType
        {
            // Always Toolbar; the type cannot be changed on this class.
            get { return ControlTypeEnum.Toolbar; }
        }
        /// <summary>
        /// 数据
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 标题
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 复选状态
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 是否可见
        /// </summary>
        public bool itemVisible { get; set; }
        /// <summary>
        /// 是否可用
        /// </summary>
        public bool itemEnable { get; set; }
        /// <summary>
        /// 是否分割
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 显示位置
        /// </summary>
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.QuickAccessToolbarItem;
        /// <summary>
        /// 描述文本
        /// </summary>
        public string tip { get; set; }
        /// <summary>
        /// 主控件
        /// </summary>
        public IControl mainCtl { get; set; }


        /// <summary>
        /// 控件信息
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 父控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 子控件
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 序号
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// 动作键
        /// </summary>
        public string actionKey { get; set; }
        /// <summary>
        /// VIP限制类型
        /// </summary>
        public EnumVipType? VipType { get; set; }
        /// <summary>
        /// VIP限制提示
        /// </summary>
        public string VipMessage { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public string args { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcutKey { get; set; }
        /// <summary>
        /// 检查类型
        /// </summary>
        public bool checkStyle { get; set; }
        /// <summary>
        /// 小图标
        /// </summary>
        public Image itemImage { get; set; }
        /// <summary>
        /// 大图标
        /// </summary>
        public Image itemLargeImage { get; set; }
        /// <summary>
        /// 宽度
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 高度
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 样式类型
        /// </summary>
        public RibbonStyles itemRibbonStyle { get; set; }
        /// <summary>
        /// 购买VIP埋点配置代码
        /// </summary>
        public string BuyVipBuriedCode { get; set; }
        /// <summary>
        /// 单击事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            // Raises ItemMouseClick only when a handler is attached, with this toolbar as Control
            // and the incoming EventArgs as Data.
            if (ItemMouseClick != null)
            {
                ItemMouseClick(sender, new ControlClickArgs { Control = this, Data = e });
            }
        }
        /// <summary>
        /// 插入子项
        /// </summary>
        /// <param name="control"></param>
        public void InsertChildByIndex(IControl control)
        {
            // Appends at the end exactly like addChildItem, and control.index is not consulted;
            // positioned insertion goes through insertChildItem.
            addChildItem(control);
        }
        /// <summary>
        /// 添加子项
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {
            // The child list is created lazily, so childControls stays null until the first child
            // arrives.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            // The child inherits this toolbar's mainCtl, which is what later lets its own children
            // reach the ribbon.
            control.parentControl = this;
            control.mainCtl = mainCtl;
            // If mainCtl is not a _RibbonControl, the child is only recorded in childControls and
            // gets no bar link.
            _RibbonControl mainCtl1 = mainCtl as _RibbonControl;
            if (mainCtl1 != null)
            {
                BarItem barItem = null;
                if (control is BarItem)
                    barItem = control as BarItem;
                else if (control is RepositoryItem)
                {
                    // Editors are not bar items themselves, so each RepositoryItem is hosted in a
                    // new BarEditItem that copies its caption, visibility, enabled state, tip and
                    // size.
                    BarEditItem editItem = new BarEditItem();
                    editItem.Caption = control.itemCaption;
                    editItem.Visibility = control.itemVisible ? BarItemVisibility.Always : BarItemVisibility.Never;
                    editItem.Enabled = control.itemEnable;
                    RepositoryItem edit = control as RepositoryItem;
                    editItem.Edit = edit;
                    barItem = editItem;

                    DevExpress.Utils.ToolTipItem tip = new ToolTipItem();
                    tip.Text = control.tip;
                    editItem.SuperTip = new SuperToolTip();
                    editItem.SuperTip.Items.Add(tip);
                    editItem.EditHeight = control.height;
                    editItem.EditWidth = control.width;
                    // Track bars start at their Minimum, get 2 pixels of top padding, and are
                    // given a reference to their host item.
                    if (edit is _RibbonTrackBar)
                    {
                        editItem.EditValue = ((_RibbonTrackBar)edit).Minimum;
                        editItem.UseEditorPadding = true;
                        editItem.EditorPadding = new Padding(0, 2, 0, 0);
                        ((_RibbonTrackBar)edit).OwnerBarEditItem = editItem;
                    }
                    // Value changes in the hosted editor are forwarded through
                    // Editbarbtn_EditValueChanged to the child's controlMouseClick.
                    editItem.EditValueChanged += Editbarbtn_EditValueChanged;
                }
                // Top and QuickAccessToolbarItem both go to the quick access toolbar. Each
                // location is tested on its own, so any other location adds no link anywhere.
                if (control.itemLocation == BarItemLocation.Top || control.itemLocation == BarItemLocation.QuickAccessToolbarItem)
                    mainCtl1.QuickToolbarItemLinks.Add(barItem);
                if (control.itemLocation == BarItemLocation.RightOfTitle)
                {
                    mainCtl1.CaptionBarItemLinks.Add(barItem);
                    // This switches on item captions for the whole caption bar, not only for this
                    // item.
                    mainCtl1.ShowItemCaptionsInCaptionBar = true;
                }
                if (control.itemLocation == BarItemLocation.BottomLeft)
                {
                    barItem.Alignment = BarItemLinkAlignment.Left;
                    // With no status bar, ?. skips the add; itemBeginGroup starts a new group
                    // before the link.
                    mainCtl1.StatusBar?.ItemLinks.Add(barItem, control.itemBeginGroup);
                }
                if (control.itemLocation == BarItemLocation.BottomRight)
                {
                    barItem.Alignment = BarItemLinkAlignment.Right;
                    mainCtl1.StatusBar?.ItemLinks.Add(barItem, control.itemBeginGroup);
                }
            }
        }
        private void Editbarbtn_EditValueChanged(object sender, EventArgs e)
        {
            // Only BarEditItem senders are handled, and the editor hosted by one must be an
            // IControl to receive the click.
            BarEditItem editBtn = sender as BarEditItem;
            if (editBtn != null)
            {
                IControl ctrl = editBtn.Edit as IControl;
                // The BarEditItem is passed on as sender, which _RibbonTrackBar.controlMouseClick
                // uses to read the new EditValue.
                ctrl.controlMouseClick(sender, e);
            }
        }
        /// <summary>
        /// 转换为控件
        /// </summary>
        /// <returns></returns>
        public IControl convertToControl()
        {
            return this;
        }
        /// <summary>
        /// 移除子项
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {

        }
        /// <summary>
        /// 移除所有子项
        /// </summary>
        public void removeChildItemAll()
        {

        }
        /// <summary>
        /// 移除子项
        /// </summary>
        public void removeItem()
        {

        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {

        }
        /// <summary>
        /// 设置可用
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {

        }
        /// <summary>
        /// 设置描述
        /// </summary>
        /// <param name="tip"></param>
        public void setTip(string tip)
        {

        }
        /// <summary>
        /// 设置可见
        /// </summary>
        /// <param name="flag"></param>
        public void setVisible(bool flag)
        {

        }
        /// <summary>
        /// 刷新状态
        /// </summary>
        public void refreshStatus()
        {

        }

        /// <summary>
        /// 创建子控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <returns></returns>
        public IControl createChildItem(ControlTypeEnum controlType)
        {
            // GetControl returns null for unsupported types; then nothing is added and null is
            // returned.
            IControl control = GetControl(controlType);

            if (control != null)
            {
                addChildItem(control);

            }

            return control;
        }

        /// <summary>
        /// 插入子控件
        /// </summary>
        /// <param name="controlType"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public IControl insertChildItem(ControlTypeEnum controlType, int index)
        {
            IControl control = GetControl(controlType);

            if (control != null)
            {
                // insertItem places the bar link next to the links of neighbouring children
                // instead of at the end.
                insertItem(control, index);
            }

            return control;
        }
        private void insertItem(IControl control, int index)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            // The index is used for the child list; the bar link position is taken from the links
            // of the neighbouring children in the same collection.
            childControls.Insert(index, control);
            // index must be between 0 and the child count inclusive, otherwise List.Insert above
            // throws before any link is added.
            control.parentControl = this;
            control.mainCtl = mainCtl;
            _RibbonControl mainCtl1 = mainCtl as _RibbonControl;
            if (mainCtl1 != null)
            {
                // The child must itself be a BarItem, because it is cast directly rather than
                // wrapped as in addChildItem; any other control makes the cast throw.
                BarItem barItem = (BarItem)control;

                if (control.itemLocation == BarItemLocation.Top || control.itemLocation == BarItemLocation.QuickAccessToolbarItem)
                    mainCtl1.QuickToolbarItemLinks.Insert(GetLinkIndex(mainCtl1.QuickToolbarItemLinks, index), barItem);
                if (control.itemLocation == BarItemLocation.RightOfTitle)
                    mainCtl1.CaptionBarItemLinks.Insert(GetLinkIndex(mainCtl1.CaptionBarItemLinks, index), barItem);
                if (control.itemLocation == BarItemLocation.BottomLeft)
                {
                    barItem.Alignment = BarItemLinkAlignment.Left;
                    // When StatusBar is null, ?. skips the whole call, including the GetLinkIndex
                    // argument that dereferences StatusBar.
                    mainCtl1.StatusBar?.ItemLinks.Insert(GetLinkIndex(mainCtl1.StatusBar.ItemLinks, index), barItem);
                }
                if (control.itemLocation == BarItemLocation.BottomRight)
                {
                    barItem.Alignment = BarItemLinkAlignment.Right;
                    mainCtl1.StatusBar?.ItemLinks.Insert(GetLinkIndex(mainCtl1.StatusBar.ItemLinks, index), barItem);
                }
            }
        }

        /// <summary>
        /// Places the child at index among the links: just after the nearest earlier sibling that
        /// has a link here, else just before the nearest later one, else at the end. Example:
        /// children [A, B, new, C] with links [A, C]. B has no link and A is at 0, so the result is
        /// 1, between A and C.
        /// </summary>
        private int GetLinkIndex(BarItemLinkCollection links, int index)
        {
            for (int i = index - 1; i >= 0; i--)
            {
                int pos = FindLink(links, childControls[i]);
                if (pos >= 0) return pos + 1;
            }
            // Starts at index + 1 because position index holds the control just inserted.
            for (int i = index + 1; i < childControls.Count; i++)
            {
                int pos = FindLink(links, childControls[i]);
                if (pos >= 0) return pos;
            }
            // No sibling has a link in this collection, so the new link is appended.
            return links.Count;
        }

        /// <summary>
        /// A child matches a link either as the bar item itself or as the editor hosted in a
        /// BarEditItem; -1 means no match.
        /// </summary>
        private static int FindLink(BarItemLinkCollection links, IControl child)
        {
            for (int i = 0; i < links.Count; i++)
            {
                BarItem item = links[i].Item;
                BarEditItem editItem = item as BarEditItem;
                // Both sides are compared by reference as objects, because the link holds a
                // BarItem while the child is seen as an IControl.
                if ((object)item == (object)child || (editItem != null && (object)editItem.Edit == (object)child))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Maps Button, DropDown and EDIT to their plugin factories; any other type yields null.
        /// </summary>
        private IControl GetControl(ControlTypeEnum controlType)
        {
            IControl control = null;
            switch (controlType)
            {
                case ControlTypeEnum.Button:
                    control = new PluginButton().CreateItemControl();
                    break;
                case ControlTypeEnum.DropDown:
                    control = new PluginDropDown().CreateItemControl();
                    break;
                case ControlTypeEnum.EDIT:
                    control = new PluginEdit().CreateItemControl();
                    break;
                default:
                    break;
            }

            return control;
        }
        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {

        }
    }
}
