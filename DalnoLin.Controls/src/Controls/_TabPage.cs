/*
 * A tab page that joins the control framework as both an IControl and an IUserControl, and shows a
 * tooltip. The generic item properties map onto the page's own text, visibility and enabled state.
 * addChildItem and AddUserControl track each child in childControls and also dock it into the
 * page, so the two collections stay in step. Apply, Save, Cancel and CustomAction pass the call on
 * to each child that is a user control. Apply and CustomAction queue their calls onto the UI
 * thread, while Save and Cancel call each child right away.
 */
using DevExpress.Utils;
using DevExpress.XtraBars.Docking2010;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTab;
using System.Drawing;
using GarneVex.CommonTools;

namespace DalnoLin.Controls
{
    using DalnoLin.Core;
    public class _TabPage : XtraTabPage, IControl, IUserControl
    {
        private DevExpress.Utils.ToolTipItem toolTipItem;


        public BarItemLocation itemLocation { get; set; } = BarItemLocation.RootItemBottom;
        /// <summary>
        /// Reuses an existing SuperTip if one is already set, and appends this page's own tooltip
        /// item to it.
        /// </summary>
        public _TabPage()
        {
            if (SuperTip == null)
            {
                SuperTip = new SuperToolTip();
            }
            this.toolTipItem = new DevExpress.Utils.ToolTipItem();
            this.toolTipItem.Text = tip;
            this.AutoScroll = true;
            SuperTip.Items.Add(this.toolTipItem);
        }


        //控件的唯一标记
        public string tabKey { get; set; }
        //控件的唯一标记
        public string controlKey { get; set; }
        //控件调用Action方法key
        public string actionKey { get; set; }
        public string args { get; set; }

        //控件链接快捷键
        public string shortcutKey { get; set; }
        //控件基于的数据节点
        public IElement Element { get; set; }
        /// <summary>
        /// Fixed for every instance. It reports the page as RibbonPageWrap whatever its contents.
        /// </summary>
        public ControlTypeEnum controlType => ControlTypeEnum.RibbonPageWrap;

        public object data { get; set; }

        /// <summary>
        /// Reads and writes the page's Text, which is the caption shown on the tab header.
        /// </summary>
        public string itemCaption
        {
            get
            {
                return this.Text;
            }
            set { setCaption(value); }
        }
        public Image itemImage { get; set; }
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// Backed by PageVisible, which shows or hides the tab page within its tab control.
        /// </summary>
        public bool itemVisible
        {
            get
            {
                return this.PageVisible;
            }
            set { setVisible(value); }
        }

        public bool itemEnable
        {
            get
            {
                return this.Enabled;
            }
            set { setEnable(value); }
        }
        public bool itemBeginGroup { get; set; }

        /// <summary>
        /// A null or empty value falls back to the page's current Text. The fallback is copied when
        /// the tip is set, so later caption changes do not reach the tooltip.
        /// </summary>
        public string tip
        {
            get
            {
                return toolTipItem.Text;
            }
            set
            {
                if (!string.IsNullOrEmpty(value))
                    toolTipItem.Text = value;
                else
                    toolTipItem.Text = this.Text;
            }
        }

        public int width{ get; set; }
        public int height { get; set; }
        public IControl mainCtl { get; set; }
        public IControl parentControl { get; set; }

        public IList<IControl> childControls { get; set; }

        public event EventHandler<ControlClickArgs> ItemMouseClick;


        public int index
        {
            get; set;
        }

        /// <summary>
        /// The list is created on first use. A control that is not a WinForms Control is ignored,
        /// so it never enters childControls and never gets a parent. The page becomes both parent
        /// and mainCtl of each added child. Each child is docked to Fill, so it takes up the whole
        /// client area.
        /// </summary>
        public void addChildItem(IControl control)
        {
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            var c = control as Control;
            if (c != null)
            {
                childControls.Add(control);
                control.parentControl = this;
                control.mainCtl = this;
                c.Dock = DockStyle.Fill;
                this.Controls.Add(c);
            }
        }

        /// <summary>
        /// The event args carry this page as Control. Data comes from the parent's data, not from
        /// the page's own data.
        /// </summary>
        public void controlMouseClick(object sender, EventArgs e)
        {
            if (ItemMouseClick!=null)
            {
                ItemMouseClick(sender, new ControlClickArgs()
                {
                    Control = this,
                    Data=this.parentControl.data
                });
            }
        }

        public void refreshStatus()
        {
            
        }

        /// <summary>
        /// Non-Control arguments are ignored. Otherwise the child is taken out of both the tracking
        /// list and the WinForms Controls collection.
        /// </summary>
        public void removeChildItem(IControl control)
        {
            var c = control as Control;
            if (c != null)
            {
                childControls?.Remove(control);
                this.Controls?.Remove(c);
            }
        }

        /// <summary>
        /// Clears both collections, including any WinForms controls that were added to the page
        /// some other way.
        /// </summary>
        public void removeChildItemAll()
        {
            childControls?.Clear();
            this.Controls?.Clear();
        }

        /// <summary>
        /// Detaches this page through its parent's removeChildItem. Nothing happens when there is
        /// no parent.
        /// </summary>
        public void removeItem()
        {
            this.parentControl?.removeChildItem(this);
        }

        #region 设置属性
        public void setCaption(string caption)
        {
            this.Text = (caption);
        }
        public void setEnable(bool flag)
        {
            base.Enabled=(flag);
        }
        public void setTip(string _tip)
        {
            this.tip = _tip;
        }
        public void setVisible(bool flag)
        {
            this.PageVisible=(flag);
        }
        #endregion



        #region IUserControl相关方法
        /// <summary>
        /// 添加用户控件
        /// </summary>
        /// <param name="userControl">用户控件</param>
        public void AddUserControl(IUserControl userControl)
        {
            // Only user controls that are also IControl are added. They then follow the same rules
            // as addChildItem.
            var uc=userControl as IControl;
            if (uc!=null)
            {
                addChildItem(uc);
            }
        }

        /// <summary>
        /// 子类重写
        /// </summary>
        public virtual void Apply()
        {
            // Each child's Apply is posted with BeginInvoke, so this method returns before any
            // child has applied. uc is declared inside the loop, so each queued delegate uses its
            // own child. Children that are not IUserControl become null and are skipped when the
            // delegate runs.
            if (childControls != null)
            {
                foreach (var childControl in childControls)
                {
                    var uc = (childControl as IUserControl);
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        uc?.Apply();
                    }));

                }
            }
        }

        /// <summary>
        /// 管理器准备工作触发
        /// </summary>
        public virtual void Save()
        {
            // Runs synchronously in list order. Children that are not IUserControl are skipped.
            if (childControls != null)
            {
                foreach (var childControl in childControls)
                {
                    if (!(childControl is IUserControl uc))
                        continue;
                    uc.Save();
                }
            }
        }
        /// <summary>
        /// 窗体关闭时触发
        /// </summary>
        public virtual void Cancel()
        {
            // Calls Cancel on each child that is an IUserControl, synchronously and in list order.
            if (childControls != null)
            {
                foreach (var childControl in childControls)
                {
                    if (!(childControl is IUserControl uc))
                        continue;
                    uc.Cancel();
                }
            }
        }
        /// <summary>
        /// 自定义事件
        /// </summary>
        public void CustomAction(string actionKey, object data)
        {
            // Like Apply, each child's call is queued onto the UI thread. The actionKey and data
            // are captured by every delegate.
            if (childControls != null)
            {
                foreach (var childControl in childControls)
                {
                    var uc = (childControl as IUserControl);
                    this.BeginInvoke((MethodInvoker)(() =>
                    {
                        uc?.CustomAction(actionKey, data);
                    }));

                }
            }
        }
        public IControl CloneControl()
        {
            return null;
        }
        #endregion
        /// <summary>
        /// 快捷键触发
        /// </summary>
        public void OnShortcutKeyPress()
        {
            
        }
    }
}
