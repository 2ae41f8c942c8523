/*
 * Defines XML-serializable element descriptions for a toolbar, a track bar, and a tab manager, tab
 * control and tab page. It also defines the DevExpress backstage view controls that host buttons,
 * tabs and client panels. Each element builds a fresh control in CreateItemControl. In
 * InitChildElement it initializes its child lists depth first and links each child back to itself
 * in ChildElement. The _Backstage view keeps a selectedTab field in step with its
 * SelectedTabChanged handler, so a tab's click is raised once whether or not the selection
 * actually changed. Its handlers are attached only by _BackstageInit, and its Hiding handler lets
 * SetDialog keep the view open until CloseBackStage releases it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DalnoLin.Core;
using DalnoLin.Controls;
using System.Windows.Forms;

namespace DalnoLin.Frame
{
    /// <summary>
    /// 工具条类
    /// </summary>
    public class PluginToolbar : ElementBase, IElement
    {
        /// <summary>
        /// Returns a new _RibbonToolbar on every call, so each call yields a separate control
        /// instance.
        /// </summary>
        public override IControl CreateItemControl()
        {
            _RibbonToolbar barCtrl = new _RibbonToolbar();
            return barCtrl;
        }

        /// <summary>
        /// 下拉按钮列表
        /// </summary>
        [XmlElement]
        public List<PluginDropDown> DropDown { get; set; }

        /// <summary>
        /// 普通按钮列表
        /// </summary>
        [XmlElement]
        public List<PluginButton> Button { get; set; }

        /// <summary>
        /// 输入框列表
        /// </summary>
        [XmlElement]
        public List<PluginEdit> Edit { get; set; }

        /// <summary>
        /// Track bar children; like the other lists, they are serialized as repeated elements named
        /// after the property.
        /// </summary>
        [XmlElement]
        public List<PluginTrackBar> TrackBar { get; set; }

        /// <summary>
        /// Calls the base first, then each child's InitChildElement before linking it, so
        /// grandchildren are wired depth first. Children land in ChildElement grouped as Edit,
        /// Button, DropDown, TrackBar, whatever order they had in the XML. Each of the four lists
        /// must be non-null here, since each is iterated without a check.
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            foreach (PluginEdit item in Edit)
            {
                item.InitChildElement();
                item.ParentElement = this;
                base.ChildElement.Add(item);
            }
            foreach (PluginButton item in Button)
            {
                item.InitChildElement();
                item.ParentElement = this;
                base.ChildElement.Add(item);
            }
            foreach (PluginDropDown item in DropDown)
            {
                item.InitChildElement();
                item.ParentElement = this;
                base.ChildElement.Add(item);
            }
            foreach (var item in TrackBar)
            {
                item.InitChildElement();
                item.ParentElement = this;
                base.ChildElement.Add(item);
            }
        }
    }

    /// <summary>
    /// Leaf element with no child lists, read from a TrackBar XML root and shown as a
    /// _RibbonTrackBar.
    /// </summary>
    [XmlRoot(ElementName = "TrackBar")]
    public class PluginTrackBar : ElementBase,IElement
    {
        public override IControl CreateItemControl()
        {
            _RibbonTrackBar barCtrl = new _RibbonTrackBar();
            return barCtrl;
        }
    }

    [XmlRoot("TabControl")]
    public class TabControl : ElementBase,IElement
    {
        /// <summary>
        /// Pages of this control; the list may be null after deserialization, which
        /// InitChildElement tolerates.
        /// </summary>
        [XmlElement]
        public List<TabPage> TabPage { get; set; }

        public override IControl CreateItemControl()
        {
            return new _TabControl();
        }

        /// <summary>
        /// Same depth-first wiring as the toolbar; a null TabPage list simply adds no children.
        /// </summary>
        public override void InitChildElement()
        {
            base.InitChildElement();
            if (this.TabPage!=null)
            {
                foreach (var item in this.TabPage)
                {
                    item.InitChildElement();
                    item.ParentElement=this;
                    base.ChildElement.Add(item);
                }
            }
        }

        /// <summary>
        /// Copies the shared element properties by assignment, gives the copy its own page list and
        /// clones each page, so adding or removing pages on the copy does not touch the source
        /// list. TabPage must be non-null on the source.
        /// </summary>
        public TabControl Clone()
        {
            TabControl control = new TabControl
            {
                ActionKey = this.ActionKey,
                Caption = this.Caption,
                Checked = this.Checked,
                CheckStyle = this.CheckStyle,
                Enable = this.Enable,
                Height = this.Height,
                Image = this.Image,
                Index = this.Index,
                Location = this.Location,
                Name = this.Name,
                ShortcutKey = this.ShortcutKey,
                style = this.style,
                TabKey = this.TabKey,
                Tip = this.Tip,
                Visible = this.Visible,
                Width = this.Width,
                Xml = this.Xml,
                TabPage=new List<TabPage>(),
            };
            foreach (var item in this.TabPage)
            {
                control.TabPage.Add(item.Clone());
            }
            // Rebuilds the copy's ChildElement from the cloned pages, so their ParentElement
            // points at the copy rather than at the original control.
            control.InitChildElement();
            return control;
        }
    }

    /// <summary>
    /// Top-level container whose children are TabControl elements, wired the same way TabControl
    /// wires its pages.
    /// </summary>
    [XmlRoot("TabManager")]
    public class TabManager : ElementBase,IElement
    {
        [XmlElement]
        public List<TabControl> TabControl { get; set; }

        public override IControl CreateItemControl()
        {
            return new _TabManager();
        }

        public override void InitChildElement()
        {
            base.InitChildElement();
            if (this.TabControl!=null)
            {
                foreach (var item in this.TabControl)
                {
                    item.InitChildElement();
                    item.ParentElement = this;
                    base.ChildElement.Add(item);
                }
            }
        }
    }

    [XmlRoot("TabPage")]
    public class TabPage:ElementBase, IElement 
    {
        public override IControl CreateItemControl()
        {
            return new _TabPage();
        }

        /// <summary>
        /// Property-for-property copy; a page has no child list, so nothing else is cloned and
        /// ChildElement is not rebuilt here.
        /// </summary>
        public TabPage Clone()
        {
            TabPage control = new TabPage
            {
                ActionKey = this.ActionKey,
                Caption = this.Caption,
                Checked = this.Checked,
                CheckStyle = this.CheckStyle,
                Enable = this.Enable,
                Height = this.Height,
                Image = this.Image,
                Index = this.Index,
                Location = this.Location,
                Name = this.Name,
                ShortcutKey = this.ShortcutKey,
                style = this.style,
                TabKey = this.TabKey,
                Tip = this.Tip,
                Visible = this.Visible,
                Width = this.Width,
                Xml = this.Xml,
            };
            return control;
        }
    }

    /// <summary>
    /// 显示用工作台。
    /// </summary>
    public class _Backstage : BackstageViewControl, IBackstage, IControl
    {
        public string tabKey { get; set; }

        /// <summary>
        /// controlKey is the WinForms Name, so changing either one changes the other.
        /// </summary>
        public string controlKey { get => Name; set => Name = value; }

        public string actionKey { get; set; }

        public string args { get; set; }

        /// <summary>
        /// Fixed type tag for callers that branch on ControlTypeEnum.
        /// </summary>
        public ControlTypeEnum controlType { get { return ControlTypeEnum.Backstage; } }

        public IElement Element { get; set; }
        public object data { get; set; }
        public string itemCaption { get => this.Text; set => setCaption(value); }
        public CheckState itemChecked { get; set; }
        public bool itemVisible { get => this.Visible; set => setVisible(value); }
        public bool itemEnable { get => this.Enabled; set => setEnable(value); }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public BarItemLocation itemLocation { get; set; } = BarItemLocation.none;
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }
        public string shortcutKey { get; set; }
        /// <summary>
        /// When false, the Hiding handler cancels every attempt to hide the view; SetDialog toggles
        /// it.
        /// </summary>
        public bool CanHide { get; set; } = true;

        /// <summary>
        /// Last tab for which a click was raised; compared with the live SelectedTab to tell
        /// whether a selection change already fired the click.
        /// </summary>
        private BackstageViewTabItem selectedTab;
        public _Backstage()
        {

        }
        /// <summary>
        /// Must run before the event-driven behaviour works: it seeds selectedTab with the current
        /// selection and attaches the four handlers.
        /// </summary>
        public void _BackstageInit()
        {
            selectedTab = this.SelectedTab;
            this.ItemPressed += _Backstage_ItemPressed;
            this.Showing += _Backstage_Showing;
            this.Hiding += _Backstage_Hiding;
            this.SelectedTabChanged += _Backstage_SelectedTabChanged;
        }

        /// <summary>
        /// Raises the new tab's click only for _BackstageTab items, and only when the tab differs
        /// from selectedTab. It then records the tab, so the follow-up check in SetSelectedTab sees
        /// the change and does not click a second time.
        /// </summary>
        private void _Backstage_SelectedTabChanged(object sender, BackstageViewItemEventArgs e)
        {
            if (e.Item is _BackstageTab)
            {
                var tab = e.Item as IControl;
                if (!tab.Equals(selectedTab))
                {
                    tab.controlMouseClick(sender, e);
                    selectedTab = this.SelectedTab;
                }
            }
        }

        /// <summary>
        /// Cancels hiding while the view is in dialog mode.
        /// </summary>
        private void _Backstage_Hiding(object sender, CancelEventArgs e)
        {
            if (!CanHide) e.Cancel = true;
        }

        /// <summary>
        /// Only _BackstageButton items forward the press as their own click; tabs are handled
        /// through SelectedTabChanged instead.
        /// </summary>
        private void _Backstage_ItemPressed(object sender, BackstageViewItemEventArgs e)
        {
            if (e.Item is _BackstageButton) (e.Item as _BackstageButton)?.controlMouseClick(sender, e);
        }

        /// <summary>
        /// On every show, each item refreshes its status, so every item is expected to implement
        /// IControl. The currently selected tab is also clicked again, but only when its client
        /// panel already holds controls. A selected tab with an empty panel gets no click here.
        /// </summary>
        private void _Backstage_Showing(object sender, EventArgs e)
        {
            foreach (var item in this.Items)
            {
                var ctl = item as IControl;
                ctl.refreshStatus();
                if (ctl is _BackstageTab)
                {
                    var tab = ctl as _BackstageTab;
                    if (this.SelectedTab == tab)
                    {
                        var client = tab.GetCurrentClient() as BackstageViewClientControl;
                        if (client.Controls.Count > 0)
                        {
                            tab.controlMouseClick(tab, new EventArgs());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Subscribers receive this backstage as Control and the original event args as Data.
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e});
        }
        
        public Image itemImage { get => this.Image; set => this.Image = value; }

        /// <summary>
        /// Records the child and makes this backstage both its parent and its mainCtl. The child is
        /// added to Items only when it is a tab, a separator or a button; any other IControl is
        /// tracked in childControls but not displayed. Buttons get CloseBackstageViewOnClick set to
        /// false, so pressing one leaves the view open.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = this;
            if (control is _BackstageTab)
            {
                var tab = control as _BackstageTab;
                this.Items.Add(tab);
            }
            else if (control is BackstageViewItemSeparator)
            {
                this.Items.Add(control as BackstageViewItemSeparator);
            }
            else if (control is _BackstageButton)
            {
                var button = control as _BackstageButton;
                button.CloseBackstageViewOnClick = false;
                this.Items.Add(control as _BackstageButton);
            }
        }

        /// <summary>
        /// Removes the control from childControls in every case, but from Items only when it is a
        /// tab.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            childControls.Remove(control);
            if (control is _BackstageTab) this.Items?.Remove(control as _BackstageTab);
        }

        public void removeChildItemAll()
        {
            childControls?.Clear();
            this.Items?.Clear();
        }

        /// <summary>
        /// Disposes the whole view rather than detaching from a parent.
        /// </summary>
        public void removeItem()
        {
            this.Dispose();
        }

        public void setCaption(string caption)
        {
            this.Text=caption;
        }

        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public IControl convertToControl()
        {
            return this;
        }

        public IBackstageTab GetSelectedTab()
        {
            return this.SelectedTab as IBackstageTab;
        }

        /// <summary>
        /// Selects the tab, then checks whether the SelectedTabChanged handler moved selectedTab.
        /// If it did not, for example because the tab was already selected, the click is raised
        /// here. Example: with tab A selected, SetSelectedTab(A) raises no change event, so
        /// selectedTab stays A and A's click fires once from the line below.
        /// </summary>
        public void SetSelectedTab(IBackstageTab tab)
        {
            var _tab = tab as _BackstageTab;
            var previous = selectedTab;
            this.SelectedTab = _tab;
            if (selectedTab == previous) _tab?.controlMouseClick(tab, new EventArgs());
        }

        /// <summary>
        /// Same once-only click rule by position; an index that is not below Items.Count is
        /// ignored.
        /// </summary>
        public void SetSelectedTab(int index)
        {
            if (this.Items.Count>index)
            {
                var previous = selectedTab;
                this.SelectedTabIndex = index;
                var _tab = this.SelectedTab as _BackstageTab;
                if (selectedTab == previous) _tab?.controlMouseClick(_tab, new EventArgs());
            }
        }

        /// <summary>
        /// 方便功能测试使用
        /// </summary>
        /// <param name="index"></param>
        public void SetSelectedIndex(int index)
        {
            // Unlike SetSelectedTab(int), no fallback click is raised when the selection does not
            // change; only the SelectedTabChanged handler can raise one.
            if (this.Items.Count > index)
            {
                this.SelectedTabIndex = index;
            }
        }

        public bool SetSelectedTab(string key)
        {
            // Takes the first child whose actionKey equals key. If that first match is not a
            // _BackstageTab, the result is null and the method returns false, even when a later
            // tab has the same key.
            var tab = childControls?.Where(o => o.actionKey == key).FirstOrDefault() as _BackstageTab;
            if (tab!=null)
            {
                SetSelectedTab(tab);
                return true;
            }
            return false;
        }

        public void refreshStatus()
        {

        }

        /// <summary>
        /// Opening goes through the main form rather than through this control.
        /// </summary>
        public void OpenBackStage()
        {
            GarneVex.Instance.MainForm.ShowBackStageView(false);
        }

        /// <summary>
        /// Leaves dialog mode first; otherwise the Hiding handler would cancel the Close call.
        /// </summary>
        public void CloseBackStage()
        {
            SetDialog(false);
            this.Close();
        }

        /// <summary>
        /// Callback for a pending CloseBackStage(Action), held until the Hidden event fires.
        /// </summary>
        Action closeAction;
        /// <summary>
        /// Registers a one-shot Hidden handler, so the action runs after the view is actually
        /// hidden rather than when Close is requested.
        /// </summary>
        public void CloseBackStage(Action action)
        {
            SetDialog(false);
            closeAction = action;
            this.Hidden += _Backstage_Hidden;
            this.Close();
        }

        /// <summary>
        /// Detaches itself and clears closeAction after invoking it, so later hides do not repeat
        /// the action.
        /// </summary>
        private void _Backstage_Hidden(object sender, EventArgs e)
        {
            this.Hidden -= _Backstage_Hidden;
            closeAction?.Invoke();
            closeAction = null;
        }

        /// <summary>
        /// Passing true blocks hiding so the view behaves like a dialog; passing false allows
        /// hiding again.
        /// </summary>
        public void SetDialog(bool flag)
        {
            CanHide = !flag;
        }

        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// 设定选项卡的选择状况。
        /// </summary>
        internal void SetSelectedTab()
        {
            // Picks the first child whose itemChecked is Checked. If there is none, or that child
            // is not an IBackstageTab, it falls back to position 0, which still raises one click
            // when Items is not empty.
            IBackstageTab tab = childControls?.Where(o => o.itemChecked == CheckState.Checked).FirstOrDefault() as IBackstageTab;
            if (tab!=null)
            {
                SetSelectedTab(tab);
            }
            else
            {
                SetSelectedTab(0);
            }
        }

        /// <summary>
        /// A shortcut opens the view the same way OpenBackStage does.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            this.OpenBackStage();
        }
    }

    /// <summary>
    /// 工作台上的普通按钮
    /// </summary>
    public class _BackstageButton : BackstageViewButtonItem, IControl
    {
        public string tabKey { get; set; }
        public string controlKey { get => Name; set => Name = value; }

        public string actionKey { get; set; }

        public string args { get; set; }
        public IElement Element { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.none;
        public ControlTypeEnum controlType { get { return ControlTypeEnum.Button; } }
        public object data { get; set; }
        public string itemCaption { get => this.Caption; set => setCaption(value); }
        public Image itemImage { get => this.Glyph; set => this.Glyph = value; }

        /// <summary>
        /// Stored only; unlike caption, visibility and enabled state, the checked state is not
        /// mapped to any DevExpress property.
        /// </summary>
        private CheckState _itemChecked;

        public CheckState itemChecked
        {
            get
            {
                return _itemChecked;
            }
            set
            {
                _itemChecked = value;
            }
        }

        public bool itemVisible { get => this.Visible; set => setVisible(value); }
        public bool itemEnable { get => this.Enabled; set => setEnable(value); }
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// The tooltip text lives in toolTipItem. A null or empty value falls back to the Caption
        /// at that moment, and later caption changes do not update it.
        /// </summary>
        public string tip
        {
            get => toolTipItem.Text; set
            {
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else
                    toolTipItem.Text = this.Caption;
            }
        }
        public string shortcutKey { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }

        DevExpress.Utils.ToolTipItem toolTipItem;

        /// <summary>
        /// Ensures a SuperTip exists and adds one ToolTipItem to it, which the tip property then
        /// reads and writes.
        /// </summary>
        public _BackstageButton()
        {
            if (this.SuperTip == null)
            {
                this.SuperTip = new DevExpress.Utils.SuperToolTip();
            }

            this.toolTipItem = new DevExpress.Utils.ToolTipItem();
            this.toolTipItem.Text = this.tip;
            this.SuperTip.Items.Add(toolTipItem);
        }

        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// Unlike the other controls here, Data carries the _BackstageClient field rather than the
        /// event args.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = this._BackstageClient });
        }

        /// <summary>
        /// Links the child to this button and passes on the button's own mainCtl.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            control.parentControl = this;
            control.mainCtl = mainCtl;
        }

        public IControl convertToControl()
        {
            return this;
        }
        public void removeChildItem(IControl control)
        {
        }
        public void removeChildItemAll()
        {
            childControls?.Clear();
        }

        public IControl CloneControl()
        {
            return null;
        }
        _BackstageClient _BackstageClient;

        /// <summary>
        /// Detaching goes through the parent, so the parent's removeChildItem decides what leaves
        /// its collections.
        /// </summary>
        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }
        public void setCaption(string caption)
        {
            this.Caption = caption;
        }
        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string _tip)
        {
            tip = _tip;
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        /// <summary>
        /// Status is computed by GarneVex.Instance for this button rather than by the button
        /// itself.
        /// </summary>
        public void refreshStatus()
        {
            GarneVex.Instance.RefreshControlStatus(this);
        }

        /// <summary>
        /// A shortcut behaves like a press and raises the click with empty args.
        /// </summary>
        public void OnShortcutKeyPress()
        {
            this.controlMouseClick(this, EventArgs.Empty);
        }
    }
    /// <summary>
    /// Client panel that hosts WinForms content supplied as child controls.
    /// </summary>
    public class _BackstageClient : BackstageViewClientControl, IControl
    {
        public string tabKey { get; set; }

        public string controlKey { get => Name; set => Name = value; }

        public string actionKey { get; set; }

        public string args { get; set; }

        public IElement Element { get; set; }

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.none;

        public ControlTypeEnum controlType { get { return ControlTypeEnum.BackstageClient; } }

        public object data { get; set; }

        public string shortcutKey { get; set; }
        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        public bool itemVisible { get => this.Visible; set => setVisible(value); }
        public bool itemEnable { get => this.Enabled; set => setEnable(value); }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;

        public void controlMouseClick(object sender, EventArgs e)
        {
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        /// <summary>
        /// Children inherit this client's mainCtl, so they point at the same owner as the client.
        /// Any child that is a WinForms Control is docked to fill and added to Controls; with
        /// several such children, all of them share the full area.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            childControls.Add(control);
            control.parentControl = this;
            control.mainCtl = mainCtl;
            if (control is Control)
            {
                var ctl=control as Control;
                ctl.Dock = DockStyle.Fill;
                this.Controls.Add(ctl);
            }
        }

        public IControl CloneControl()
        {
            return null;
        }

        /// <summary>
        /// Removes the child from both the tracking list and the displayed controls.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            childControls?.Remove(control);
            this.Controls?.Remove(control as Control);
        }
        public void removeChildItemAll()
        {
            childControls?.Clear();
            this.Controls?.Clear();
        }

        public void removeItem()
        {
            parentControl?.removeChildItem(this);
        }
        public void setCaption(string caption)
        {

        }
        public void setEnable(bool flag)
        {
            this.Enabled = flag;
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
            this.Visible = flag;
        }

        public void refreshStatus()
        {
        }

        public void OnShortcutKeyPress()
        {
        }
    }

    /// <summary>
    /// Divider between backstage items; every IControl member here is a stored value or a no-op.
    /// _Backstage.addChildItem shows it because it derives from BackstageViewItemSeparator.
    /// </summary>
    public class _BackstageSeparator:BackstageViewItemSeparator,IControl
    {
        public string tabKey { get; set; }
        public string controlKey { get; set; }
        public string actionKey { get; set; }
        public string args { get; set; }
        public string shortcutKey { get; set; }

        public ControlTypeEnum controlType { get { return ControlTypeEnum.BackstageSeparator; } }
        public object data { get; set; }
        public string itemCaption { get; set; }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        public bool itemVisible { get; set; }
        public bool itemEnable { get; set; }
        public bool itemBeginGroup { get; set; }
        public string tip { get; set; }
        public int width { get; set; }
        public int height { get; set; }
        public IElement Element { get; set; }
        public BarItemLocation itemLocation { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
        public IList<IControl> childControls { get; set; }
        public int index { get; set; }

        /// <summary>
        /// Declared to satisfy IControl; controlMouseClick below never raises it.
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        public void addChildItem(IControl control)
        {
        }

        public void controlMouseClick(object sender, EventArgs e)
        {
        }

        public IControl CloneControl()
        {
            return null;
        }

        public void refreshStatus()
        {
        }

        public void removeChildItem(IControl control)
        {
        }

        public void removeChildItemAll()
        {
        }

        public void removeItem()
        {
        }

        public void setCaption(string caption)
        {
        }

        public void setEnable(bool flag)
        {
        }

        public void setTip(string tip)
        {
        }

        public void setVisible(bool flag)
        {
        }

        public void OnShortcutKeyPress()
        {
        }
    }
}
