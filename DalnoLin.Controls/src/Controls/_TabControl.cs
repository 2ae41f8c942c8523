/*
 * Wraps a DevExpress tab control so it can sit in the application's control tree through IControl
 * and IUserControl. Tab pages are added and removed as child controls; each page is docked to fill
 * and linked back to this control as both parent and main control. Selecting a page that is a
 * _TabPage calls that page's controlMouseClick. Apply, Save and Cancel call every _TabPage in tab
 * order and return when they are done, while CustomAction queues each page's call on the UI thread
 * and returns at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DalnoLin.Core;

namespace DalnoLin.Controls
{
    public class _TabControl : DevExpress.XtraTab.XtraTabControl, IControl, IUserControl
    {
        #region IControl 成员

        public BarItemLocation itemLocation { get; set; } = BarItemLocation.content;

        public _TabControl()
        {
            // Subscribed once here, so every page switch, including one made from code, reaches
            // the handler.
            this.SelectedPageChanged += _TabControl_SelectedPageChanged;
        }

        private void _TabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            _TabPage obj = e.Page as _TabPage;
            if (obj != null)
            {
                // The selected page itself is passed as sender; a page that is not a _TabPage is
                // ignored.
                obj?.controlMouseClick(obj, new EventArgs());
            }
        }

        /// <summary>
        /// 元素对象
        /// </summary>
        public IElement Element { get; set; }
        /// <summary>
        /// 标签项
        /// </summary>
        public string tabKey { get; set; }
        /// <summary>
        /// 控件键
        /// </summary>
        public string controlKey { get; set; }
        /// <summary>
        /// 操作键
        /// </summary>
        public string actionKey { get; set; }
        /// <summary>
        /// 参数
        /// </summary>
        public string args { get; set; }
        /// <summary>
        /// 快捷键
        /// </summary>
        public string shortcutKey { get; set; }
        /// <summary>
        /// 控件类型
        /// </summary>
        public ControlTypeEnum controlType => ControlTypeEnum.userControl;
        /// <summary>
        /// 数据对象
        /// </summary>
        public object data { get; set; }
        /// <summary>
        /// 控件标题
        /// </summary>
        public string itemCaption { get; set; }
        /// <summary>
        /// 控件图标
        /// </summary>
        public Image itemImage { get; set; }
        /// <summary>
        /// 条目选中状态
        /// </summary>
        public CheckState itemChecked { get; set; }
        /// <summary>
        /// 条目是否可见
        /// </summary>
        public bool itemVisible { get => Visible; set => setVisible(value); }
        /// <summary>
        /// 条目是否可用
        /// </summary>
        public bool itemEnable { get => Enabled; set => setEnable(value); }
        /// <summary>
        /// 开始分组
        /// </summary>
        public bool itemBeginGroup { get; set; }
        /// <summary>
        /// 条目说明
        /// </summary>
        public string tip { get; set; }
        /// <summary>
        /// 控件宽
        /// </summary>
        public int width { get; set; }
        /// <summary>
        /// 控件高
        /// </summary>
        public int height { get; set; }
        /// <summary>
        /// 主控件
        /// </summary>
        public IControl mainCtl { get; set; }
        /// <summary>
        /// 父控件
        /// </summary>
        public IControl parentControl { get; set; }
        /// <summary>
        /// 子控件集合
        /// </summary>
        public IList<IControl> childControls { get; set; }
        /// <summary>
        /// 索引
        /// </summary>
        public int index { get; set; }

        /// <summary>
        /// 子条目鼠标单击事件
        /// </summary>
        public event EventHandler<ControlClickArgs> ItemMouseClick;
        /// <summary>
        /// 新建子条目
        /// </summary>
        /// <param name="control"></param>
        public void addChildItem(IControl control)
        {
            // The child list is created on the first add and stays null until then.
            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            // Only XtraTabPage instances are accepted; any other IControl is ignored and is
            // neither listed nor linked.
            DevExpress.XtraTab.XtraTabPage obj = control as DevExpress.XtraTab.XtraTabPage;
            if (obj != null)
            {
                childControls.Add(control);
                // Both links point here, so a page's own removeItem finds this control through
                // parentControl.
                control.parentControl = this;
                control.mainCtl = this;
                obj.Dock = DockStyle.Fill;
                TabPages.Add(obj);
            }
        }
        /// <summary>
        /// 控件单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void controlMouseClick(object sender, EventArgs e)
        {
            // Passes the original sender on, with this control as Control and the incoming event
            // args as Data.
            ItemMouseClick?.Invoke(sender, new ControlClickArgs { Control = this, Data = e });
        }
        /// <summary>
        /// 刷新条目开启状态
        /// </summary>
        public void refreshStatus()
        {
            
        }
        /// <summary>
        /// 移除子条目
        /// </summary>
        /// <param name="control"></param>
        public void removeChildItem(IControl control)
        {
            // As in addChildItem, a control that is not a tab page is ignored.
            DevExpress.XtraTab.XtraTabPage obj = control as DevExpress.XtraTab.XtraTabPage;
            if (obj != null)
            {
                childControls?.Remove(control);
                TabPages?.Remove(obj);
            }
        }
        /// <summary>
        /// 移除所有子条目
        /// </summary>
        public void removeChildItemAll()
        {
            // Clears the list and all pages but leaves the removed pages' parent links as they
            // were.
            childControls?.Clear();
            TabPages?.Clear();
        }
        /// <summary>
        /// 移除条目
        /// </summary>
        public void removeItem()
        {
            // With no parent this does nothing.
            parentControl?.removeChildItem(this);
        }
        /// <summary>
        /// 设置标题
        /// </summary>
        /// <param name="caption"></param>
        public void setCaption(string caption)
        {
            
        }
        /// <summary>
        /// 设置可用状态
        /// </summary>
        /// <param name="flag"></param>
        public void setEnable(bool flag)
        {
            Enabled = flag;
        }
        /// <summary>
        /// 设置提示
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
            Visible = flag;
        }

        #endregion IControl 成员

        #region IUserControl 成员

        public virtual void Apply()
        {
            // Runs in tab order and skips entries that are not _TabPage; Save and Cancel follow
            // the same pattern.
            foreach (var record in TabPages)
            {
                _TabPage page = record as _TabPage;
                if (page == null)
                {
                    continue;
                }
                page.Apply();
            }
        }

        public virtual void Save()
        {
            foreach (var record in TabPages)
            {
                _TabPage page = record as _TabPage;
                if (page == null)
                {
                    continue;
                }
                page.Save();
            }
        }

        public virtual void Cancel()
        {
            foreach (var record in TabPages)
            {
                _TabPage page = record as _TabPage;
                if (page == null)
                {
                    continue;
                }
                page.Cancel();
            }
        }
        /// <summary>
        /// 自定义操作
        /// </summary>
        /// <param name="actionKey">操作键</param>
        /// <param name="data">数据对象</param>
        public void CustomAction(string actionKey, object data)
        {
            foreach (var record in TabPages)
            {
                _TabPage page = record as _TabPage;
                // BeginInvoke only queues the call, so CustomAction returns before any page has
                // run it. The queued calls run later on the UI thread in tab order, each lambda
                // holding its own page, and an entry that is not a _TabPage does nothing.
                this.BeginInvoke((System.Windows.Forms.MethodInvoker)(() =>
                {
                    page?.CustomAction(actionKey, data);
                }));
            }
        }

        #endregion IUserControl 成员

        /// <summary>
        /// 克隆控件
        /// </summary>
        /// <returns></returns>
        public IControl CloneControl()
        {
            return null;
        }

        public void OnShortcutKeyPress()
        {
            
        }
    }
}
