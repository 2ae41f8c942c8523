/*
 * Holds the registered context-menu and float-menu strips as children matched by controlKey, and
 * at show time builds one shared _ContextMenuStrip from them. Each show overload finds strips by
 * key, stamps the caller's data on every item, lets each item refresh its own state and then
 * copies only visible items into the reused strip. While copying, it skips a separator that is
 * first or last in the visible list or that directly follows another separator. An item with
 * children stays visible only if at least one of its children does. Both building overloads clear
 * the shared strip before filling it, so only one context menu is assembled at a time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarneVex.Core;
using System.Windows.Forms;
using System.Drawing;
using GarneVex.Frame.Entity.Control.Menu;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Frame
{
    public class _ContextMenu : BaseControl, IControl,IMenuManager
    {
        /// <summary>
        /// The single strip reused by every show call. It is created on the first show, cleared at
        /// the start of each later show, and closed by CloseContextMenuStrip.
        /// </summary>
        private _ContextMenuStrip menustrip;

        public override ControlTypeEnum controlType
        {
            get { return ControlTypeEnum.ContextMenuManager;}          
        }

        /// <summary>
        /// A new list is built on each read, so adding to it registers nothing; strips are
        /// registered only through addChildItem. childControls must already exist here.
        /// </summary>
        public IList<IMenuStrip> MenuStrips {
            get {
                return this.childControls
                    .Where(o => o is IMenuStrip)
                    .Select(o => o as IMenuStrip).ToList();
            }
        }

        public IList<IFloatMenuStrip> FloatMenuStrips {
            get
            {
                return this.childControls
                    .Where(o => o is IFloatMenuStrip)
                    .Select(o => o as IFloatMenuStrip).ToList();
            }
        }

        /// <summary>
        /// A registered strip gets this manager as mainCtl and a null parentControl. Several strips
        /// may share a key; the key lookups below merge their items.
        /// </summary>
        public override void addChildItem(IControl control)
        {

            if (childControls == null)
            {
                childControls = new List<IControl>();
            }
            this.childControls.Add(control);

            control.parentControl = null;
            control.mainCtl = this;
        }



        public IControl ConvertToControl()
        {
            return this;
        }



        /// <summary>
        /// Merges the items of every child with this key into a new strip, sorted by index. For
        /// example, two strips keyed the same holding indexes 3,1 and 2 give one strip ordered
        /// 1,2,3. When no key matches, an empty strip is returned. The strip's addChildItem makes
        /// it the parent of each item.
        /// </summary>
        public IMenuStrip GetMensByKey(string menuKey)
        {

            _ContextMenuStrip menu = new _ContextMenuStrip();

            // A child with this key that is not an IMenuStrip becomes null after the cast and
            // throws in SelectMany.
            // No strip is registered when the menu config has no ContextMenu section.
            var items = (childControls ?? new List<IControl>())
                .Where(o => o.controlKey == menuKey).Select(o => o as IMenuStrip)
                .SelectMany(o => o.MenuItems).OrderBy(o => o.index).ToList();

            foreach (var control in items)
            {
                menu.addChildItem(control);
            }

            return menu;

        }

        /// <summary>
        /// Same merge as GetMensByKey, but over float strips and their MenuButtons. A new
        /// _FloatMenuStrip is returned on every call, and it is empty when no key matches.
        /// </summary>
        public IFloatMenuStrip GetFloatMensByKey(string menuKey)
        {

            _FloatMenuStrip menu = new _FloatMenuStrip();

            var items = (childControls ?? new List<IControl>())
                .Where(o => o.controlKey == menuKey).Select(o => o as IFloatMenuStrip)
                .SelectMany(o => o.MenuButtons).OrderBy(o => o.index).ToList();

            foreach (var control in items)
            {
                menu.addChildItem(control);
            }

            return menu;

        }




        /// <summary>
        /// Forwards to every registered strip; childControls must be non-null.
        /// </summary>
        public override void setEnable(bool flag)
        {
            foreach (IControl control in this.childControls)
            {
                control.setEnable(flag);
            }
        }

        /// <summary>
        /// Forwards to every registered strip; childControls must be non-null.
        /// </summary>
        public override void setVisible(bool flag)
        {
            foreach (IControl control in this.childControls)
            {
                control.setVisible(flag);
            }
        }

        #region 右侧菜单管理


        /// <summary>
        /// 显示菜单栏
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="screenLocation"></param>
        /// <param name="data"></param>
        /// <param name="controlKeys"></param>
        public void ShwoContextMenuStrip(object sender, Point screenLocation, object data, List<string> controlKeys)
        {

            // For each key, only the first registered child with that key is used; keys with no
            // match are skipped. The string-key overload instead merges every strip with the key.
            List<IControl> childs = new List<IControl>();
            foreach (string key in controlKeys)
            {
                var item = childControls.Where(o => o.controlKey == key).FirstOrDefault();
                if (item != null)
                    childs.Add(item);
            }
            if (childs != null)
            {
                if (menustrip == null)
                {
                    menustrip = new _ContextMenuStrip();
                }
                // childControls is the IControl bookkeeping and Items is what WinForms draws. Both
                // are cleared so that entries from the previous show do not reappear.
                menustrip.childControls?.Clear();
                menustrip.Items?.Clear();
                // ClickControl is the control the strip is shown against in
                // ShowMenuStripToControl; if sender is not a Control, nothing opens.
                menustrip.ClickControl = sender;
                menustrip.ConvertToControl().data = data;


                // Takes the direct children of each chosen strip, in key order and then child
                // order, without sorting by index.
                var items = childs?.Where(o => o.childControls != null)
                    .SelectMany(o => o.childControls)?.ToList();
                // Refreshing runs before itemVisible is read, so visibility reflects the data just
                // passed in.
                var status = RefreshStatus(items, data);




                List<IControl> vis = items.Where(o => o.itemVisible).ToList();

                // When no item came out visible, the strip stays cleared and is not shown.
                if (status)
                {
                    for (int i = 0; i < vis.Count; i++)
                    {
                        var menu = vis[i];
                        // Worked example: visible [Sep, Copy, Sep, Sep, Paste] adds Copy, Sep,
                        // Paste. The first Sep is dropped for being first and the third for
                        // following another separator.
                        if (menu is _ContextMenuSeparator)
                        {
                            if (i == vis.Count - 1 || i == 0)
                                continue;
                            #region 校验是否存在连续菜单项
                            if (i > 0)
                            {
                                if (vis[i - 1] is _ContextMenuSeparator)
                                    continue;
                            }
                            #endregion
                        }
                        menustrip.addChildItem(menu);
                    }
                    menustrip.ShowMenuStripToControl(screenLocation);
                }

            }
        }

        /// <summary>
        /// Recursive. It sets data on each control, calls its refreshStatus, and for a control with
        /// children replaces that control's visibility with whether any child ended up visible. It
        /// returns true if any control in the list is visible. For example, a drop-down whose two
        /// children both refresh to hidden becomes hidden, even if its own refresh showed it.
        /// </summary>
        private bool RefreshStatus(List<IControl> childs, object data)
        {
            bool show = false;
            foreach (var control in childs)
            {
                // data is set first so that refreshStatus can read it.
                control.data = data;
                control?.refreshStatus();
                // Children override the parent's own refreshed visibility, so a parent with no
                // visible child is hidden.
                if (control.childControls != null && control.childControls.Count > 0)
                {
                    control.itemVisible = RefreshStatus(control.childControls?.ToList(), data);
                }
                if (control.itemVisible)
                    show = true;

            }
            return show;
        }


        /// <summary>
        /// 显示菜单栏 通过treeview 节点进行显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="location"></param>
        /// <param name="txNode"></param>
        public void ShwoContextMenuStrip(object sender, Point location, ITxNode txNode)
        {
            // The node itself becomes the data handed to the items, and its StripMenuKey chooses
            // the strips.
            ShwoContextMenuStrip(sender, location, txNode, txNode.StripMenuKey);
        }


        /// <summary>
        /// 显示右侧菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="location"></param>
        /// <param name="data"></param>
        /// <param name="menuKey">传入的key值</param>
        public void ShwoContextMenuStrip(object sender, Point location, object data, string menuKey)
        {



            // Every child with this key is merged, unlike the key-list overload, which takes only
            // the first match per key.
            var childs = childControls.Where(o => o.controlKey == menuKey)?.ToList();

            var menuStrips = childs?
                .Select(o => o as IMenuStrip)
                .Where(o => o.MenuItems != null)?
                .ToList();
            var items = menuStrips?.SelectMany(o => o.MenuItems)?.ToList();
            // Returns before touching the shared strip, so the contents from the previous show
            // stay in it.
            if (items == null || items.Count() == 0)
                return;
            // Sorted by index across all merged strips; for example, an index 1 item from a second
            // strip comes before an index 2 item from the first.
            items = items?.OrderBy(o => o.index)?.ToList();

            if (items != null && items.Count > 0)
            {
                if (menustrip == null)
                {
                    menustrip = new _ContextMenuStrip();
                }
                menustrip.childControls?.Clear();
                menustrip.Items?.Clear();
                menustrip.ClickControl = sender;
                menustrip.ConvertToControl().data = data;
                // Refreshing happens after the reset, so the items carry the new data before their
                // visibility is filtered.
                var status = RefreshStatus(items, data);
                List<IControl> vis = items.Where(o => o.itemVisible).ToList();
                if (status)
                {
                    for (int i = 0; i < vis.Count; i++)
                    {
                        var menu = vis[i];
                        if (menu is _ContextMenuSeparator)
                        {
                            if (i == vis.Count - 1 || i == 0)
                                continue;
                            #region 校验是否存在连续菜单项
                            if (i > 0)
                            {
                                if (vis[i - 1] is _ContextMenuSeparator)
                                    continue;
                            }
                            #endregion
                        }
                        menustrip.addChildItem(menu);
                    }
                    menustrip.ShowMenuStripToControl(location);
                }

            }
        }


        /// <summary>
        /// Does nothing before the first show, because the shared strip does not exist yet.
        /// </summary>
        public void CloseContextMenuStrip()
        {
            menustrip?.Close();
        }
        #endregion
    }
}
