/*
 * Hosts a backstage view built from IControl children. addChildItem places tabs, separators and
 * buttons into the DevExpress Items collection. _BackstageInit wires the view's events so that tab
 * switches and button presses are forwarded as controlMouseClick calls and, through them, as
 * ItemMouseClick events. CanHide gates hiding: SetDialog flips it, and the open and close methods
 * reset it to hideable before acting. _BackstageInit also records the current SelectedTab as the
 * baseline for later tab-change comparisons.
 */
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;
using GarneVex.Core.Interface.Authority;

namespace GarneVex.Frame
{
	public class _Backstage: BackstageViewControl, IBackstage, IControl
	{
		#region 属性
		/// <summary>
		/// 用于判断是隐藏还是销毁backstageView,如果为true则执行隐藏，false则执行销毁。
		/// </summary>
		public bool CanHide { get; set; } = true;

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RighTop;

        #endregion 属性

        #region 方法
        /// <summary>
        /// Holds the last tab for which a click was forwarded. _Backstage_SelectedTabChanged
        /// compares against it so that a change event on the same tab does not re-run its action.
        /// </summary>
        BackstageViewTabItem selectedTab = null;
		public _Backstage() : base()
		{
		}

		/// <summary>
		/// Call this once: each call adds another subscription, so a second call would forward
		/// every click twice.
		/// </summary>
		public void _BackstageInit()
		{
			selectedTab = SelectedTab;

			ItemPressed += _Backstage_ItemPressed;
			Showing += _Backstage_Showing;
			Hiding += _Backstage_Hiding;
			SelectedTabChanged += _Backstage_SelectedTabChanged;
		}
		private void _Backstage_SelectedTabChanged(object sender, BackstageViewItemEventArgs e)
		{
			if(e.Item is _BackstageTab)
			{
				// A click is forwarded only when the new tab differs from the remembered one, and
				// then the memory is updated. For example, switching from A to B fires B's click,
				// and a later change event still on B fires nothing.
				IControl ctl = e.Item as IControl;
				//切换到指定的工作页，执行方法
				if(!ctl.Equals(selectedTab))
				{
					ctl.controlMouseClick(sender, e);
					selectedTab = SelectedTab;
				}
			}
		}

		/// <summary>
		/// While CanHide is false (dialog mode), cancelling here keeps the view open.
		/// </summary>
		private void _Backstage_Hiding(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(!CanHide)
				e.Cancel = true;
		}

		private void _Backstage_ItemPressed(object sender, BackstageViewItemEventArgs e)
		{
			// Only _BackstageButton items are forwarded here; tabs are handled through
			// SelectedTabChanged instead.
			if(e.Item is _BackstageButton)
				((e.Item as _BackstageButton))?.controlMouseClick(sender, e);
		}

		private void _Backstage_Showing(object sender, EventArgs e)
		{
			// Each opening refreshes every item's status. The selected tab also re-fires its
			// click, but only when its client control already contains child controls.
			foreach(var ctl in base.Items)
			{
				var item = ctl as IControl;
				item.refreshStatus();
				if(item is _BackstageTab)
				{
					var backstageTab = item as _BackstageTab;
					if(SelectedTab == backstageTab)
					{
						var client = backstageTab.GetCurrentClient() as BackstageViewClientControl;
						if(client.Controls.Count > 0)
						{
							backstageTab.controlMouseClick(backstageTab, new EventArgs());
						}
					}
				}
			}
		}

        #region IControl 接口实现
        public string tabKey { get; set; }
		public string controlKey { get => Name; set => Name = value; }
		public string actionKey { get; set; }

        public EnumVipType? VipType { get; set; }
        public string VipMessage { get; set; }

		public string args { get; set; }
        public ControlTypeEnum controlType => ControlTypeEnum.BackStage;

        public IElement Element { get; set; }
		public object data { get; set; }


		public string itemCaption { get => this.Text; set => this.setCaption(value); }

		/// <summary>
		/// Raised by controlMouseClick with this view as Control and the original event args as
		/// Data.
		/// </summary>
		public event EventHandler<ControlClickArgs> ItemMouseClick;

		public void controlMouseClick(object sender, EventArgs e)
		{
			ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
		}

		public System.Drawing.Image itemImage { get => base.Image; set => base.Image = value;	}
		public CheckState itemChecked { get; set; } = CheckState.Unchecked;

		public bool itemVisible { get => Visible; set => this.setVisible(value); }

		public bool IsShow
		{
			get { return Visible; }
		}

		public bool itemEnable { get => Enabled; set => this.setEnable(value); }
		public bool itemBeginGroup { get; set; } = false;
		public string tip { get; set; }
		public string shortcutKey { get; set; }
		public int width { get; set; }
		public int height { get; set; }

        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }
		public IList<IControl> childControls { get; set; }
		public int index { get; set; }
		public string BuyVipBuriedCode { get; set; }

		/// <summary>
		/// The child is recorded, parented to this view and given this view as its mainCtl. Only
		/// tabs, separators and buttons go into Items; other kinds are tracked in childControls but
		/// not shown.
		/// </summary>
		public void addChildItem(IControl control)
		{
			if(childControls == null)
			{
				childControls = new List<IControl>();
			}
			childControls.Add(control);
			control.parentControl = this;
			control.mainCtl = this;

			if(control is _BackstageTab)
			{
				_BackstageTab tab = control as _BackstageTab;
				base.Items.Add(tab);
			}
			else if(control is BackstageViewItemSeparator)
				base.Items.Add(((BackstageViewItemSeparator)control));
			else if(control is _BackstageButton)
			{
				_BackstageButton button = control as _BackstageButton;
				// Buttons are set not to close the backstage when clicked, so closing is left to
				// CloseBackStage.
				button.CloseBackstageViewOnClick = false;
				base.Items.Add((_BackstageButton)control);
			}
		}

		public void removeChildItem(IControl control)
		{
			childControls.Remove(control);
			if(control is _BackstageTab)
				base.Items?.Remove((_BackstageTab)control);
		}

		public void removeChildItemAll()
		{
			childControls?.Clear();
			base.Items?.Clear();
		}

		/// <summary>
		/// Disposes the whole view instead of detaching it from a parent, unlike the item-level
		/// removeItem methods.
		/// </summary>
		public void removeItem()
		{
			base.Dispose();
		}

		public void setCaption(string caption)
		{
			Text = caption;
		}

		public void setEnable(bool flag)
		{
			Enabled = flag;
		}

		public void setTip(string tip)
		{
		}

		public void setVisible(bool flag)
		{
			Visible = flag;
		}

		public IControl convertToControl()
		{
			return this;
		}

        public IBackstageTab GetSelectedTab()
        {
            return SelectedTab as IBackstageTab;
        }

        /// <summary>
        /// The tab's click is forwarded only when nothing was selected before, that is on first
        /// selection; later switches rely on SelectedTabChanged. An argument that is not a
        /// _BackstageTab clears the selection.
        /// </summary>
        public void SetSelectedTab(IBackstageTab tab)
        {
            bool isNull = SelectedTab == null;
            _BackstageTab page = tab as _BackstageTab;
            SelectedTab = page;
            if (isNull)
                page?.controlMouseClick(tab, new EventArgs());
        }

        /// <summary>
        /// Items includes separators and buttons, so the index counts them too. An index at or
        /// beyond Items.Count is ignored; for example, with 3 items an index of 3 does nothing.
        /// </summary>
        public void SetSelectedTab(int index)
        {
            if (Items.Count > index)
            {
                bool isNull = SelectedTab == null;
                SelectedTabIndex = index;
                if (isNull)
                {
                    _BackstageTab page = SelectedTab as _BackstageTab;
                    page?.controlMouseClick(page, new EventArgs());
                }
            }
        }

        public bool SetSelectedTab(string key)
        {
            // Takes the first child whose actionKey equals key. A match that is not a
            // _BackstageTab counts as not found and yields false.
            _BackstageTab tab = childControls.Where(o => { return o.actionKey == key; }).FirstOrDefault() as _BackstageTab;
            if (tab != null)
            {
                SetSelectedTab(tab);
                return true;
            }
            return false;
        }
        public void refreshStatus()//刷新当前子项状态
		{

		}

        /// <summary>
        /// Shows the view, then clears dialog mode so it can be hidden again.
        /// </summary>
        public void OpenBackStage()
        {
            Show();
            SetDialog(false);
        }
        public void CloseBackStage()
        {
            SetDialog(false);
            Close();
        }

        private Action closeAction = null;
        /// <summary>
        /// Runs action once after the view has hidden: the Hidden handler unsubscribes itself,
        /// invokes the action and clears it. SetDialog(false) comes first so the Hiding handler
        /// does not cancel the close.
        /// </summary>
        public void CloseBackStage(Action action)
        {
            SetDialog(false);
            this.closeAction = action;
            this.Hidden += _Backstage_Hidden;
            this.Close();
        }

        private void _Backstage_Hidden(object sender, EventArgs e)
        {
            this.Hidden -= _Backstage_Hidden;
            this.closeAction?.Invoke();
            this.closeAction = null;
        }

        public void SetDialog(bool flag)
        {
            // Passing true puts the view in dialog mode, where Hiding is cancelled; passing false
            // allows hiding.
            CanHide = !flag;
        }

        public IControl CloneControl()
        {
            return null;
        }
        #endregion IControl 接口实现

        #region 快捷键实现
        /// <summary>
        /// 设置当前选中的项
        /// </summary>
        internal void SetSelectedTab()
        {
            // Prefers the first child whose itemChecked is Checked. It falls back to index 0 when
            // there is none or when that child is not an IBackstageTab.
            var tab = this.childControls?.Where(o => o.itemChecked == CheckState.Checked)?.FirstOrDefault() as IBackstageTab;
            if(tab != null)
            {
                this.SetSelectedTab(tab);
            }
            else
            {
                this.SetSelectedTab(0);
            }
        }

        public void OnShortcutKeyPress()
        {
            // A shortcut opens the view through OpenBackStage, leaving it hideable.
            this.OpenBackStage();
        }
        #endregion
    }
    #endregion 方法
}
