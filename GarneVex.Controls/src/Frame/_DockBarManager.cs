// Program G's dock-panel manager, missing from GarneVex.Controls: the twin of DalnoLin.Frame._DockBarManager (DalnoLin.Controls), over GarneVex.Core.IDockBarManager.
using DevExpress.Data.Extensions;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Docking.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;

using System.Linq;
using System.Windows.Forms;
using GarneVex.Core;

namespace GarneVex.Frame
{
    /// <summary>
    /// Keeps its own list of created panels beside the DockManager's Panels, so lookups by control
    /// type, name or index see only panels made through this class.
    /// </summary>
    public class _DockBarManager : DockManager, IDockBarManager
    {
        private List<IDockbar> dockbars = new List<IDockbar>();

        public _DockBarManager(IContainer container)
            : base(container)
        {
            this.DockMode = DockMode.VS2005;
        }
        public IDockbar this[Type controlType]
        {
            get
            {
                // Matches on the full type name rather than type identity, returns the first match
                // and skips panels with no hosted control; null when nothing matches.
                IDockbar item = this.dockbars.Where(o => o.Control!=null&& o.Control.GetType().FullName == controlType.FullName).FirstOrDefault();
                return item;
            }
        }


        public IList<IDockbar> Dockbars
        {
            get
            {
                // Returns a copy, so callers can add or remove panels while iterating without
                // changing the internal list.
                List<IDockbar> ds = new List<IDockbar>();
                foreach (var dockbar in this.dockbars)
                {
                    ds.Add(dockbar);

                }
                return ds;
            }
        }

        /// <summary>
        /// 根据控件名字获取dockbar
        /// </summary>
        /// <param name="controlName"></param>
        public IDockbar GetDockbarByControlName(string controlName)
        {
            // Returns the first panel whose ControlName equals the given name, or null.
            IDockbar item = this.dockbars.Where(o => o.ControlName == controlName).FirstOrDefault();
            return item;
        }


        /// <summary>
        /// 根据索引获取dockbar
        /// </summary>
        /// <param name="index"></param>
        public IDockbar GetDockbarByIndex(int index)
        {
            // Out-of-range indexes give null instead of throwing.
            if (this.dockbars.TryGetValue(index, out var item))
                return item;
            return null;
        }

        public void RemoveDockBar(IDockbar dockbar)
        {
            if (this.dockbars.Contains(dockbar))
                this.dockbars.Remove(dockbar);

            // Only a _Dockbar can be in Panels, so the manager's panel is removed only for that
            // type.
            _Dockbar bar = dockbar as _Dockbar;
            if (this.Panels.Contains(bar))
                this.RemovePanel(bar);
        }

        public IDockbar CreateDockBar(DockStyle dockStyle, UIPanelDockState dockState)
        {
            DockingStyle dstyle;
            _Dockbar dockbarEx = new _Dockbar();

            // Floating panels get no maximize or minimize buttons; docked ones take the edge
            // converted from the WinForms DockStyle.
            if (dockState == UIPanelDockState.Floating)
            {
                dstyle = DockingStyle.Float;
                dockbarEx.BringToFront();
                dockbarEx.Options.ShowMaximizeButton = false;
                dockbarEx.Options.ShowMinimizeButton = false;
            }

            else
            {
                dstyle = ConvertToDocking(dockStyle);
            }

            // The panel must be added to the manager before TriggerLoad runs.
            this.AddPanel(dstyle, dockbarEx);
            dockbarEx.DockBarManager = this;
            dockbarEx?.TriggerLoad();
            dockbarEx.ShowAutoHideButton = false;
            this.dockbars.Add(dockbarEx);

            return dockbarEx;
        }

        public IDockbar CreateLeftDockBar(string title = "")
        {
            _Dockbar dockbarEx = new _Dockbar();
            // When a left panel already exists, the new one docks into it, or into its container
            // if it is already grouped, so all left panels stay together.
            var dockpanels = this.Panels.Where(x => x.Dock == DockingStyle.Left).ToList();
            if (dockpanels.Count > 0)
            {
                DockPanel dockpanel = dockpanels.FirstOrDefault();
                dockbarEx.Register(this);
                if (dockpanel.ParentPanel == null)
                    dockbarEx.DockTo(dockpanel);
                else
                    dockbarEx.DockTo(dockpanel.ParentPanel);
            }
            else
            {
                AddPanel(DockingStyle.Left, dockbarEx);

            }

            dockbarEx.DockBarManager = this;
            dockbarEx.ShowAutoHideButton = false;
            this.dockbars.Add(dockbarEx);
            dockbarEx?.TriggerLoad();
            return dockbarEx;
        }

        public IDockbar CreateRightTabDockBar(string title = "")
        {
            _Dockbar dockbarEx = new _Dockbar();
            dockbarEx.DockBarManager = this;
            dockbarEx.Title = title;
            var dockpanels = this.Panels.Where(x => x.Dock == DockingStyle.Right).ToList();
            DockPanel dockpanel = dockpanels?.FirstOrDefault();

            // A hidden right panel is removed and not used as a tab host, so the new panel gets a
            // fresh right-hand dock instead.
            if (dockpanel != null && dockpanel.Visibility == DockVisibility.Hidden)
            {

                this.RemoveDockBar(dockpanel as IDockbar);
                dockpanel = null;
            }
            if (dockpanel != null)
            {
                dockbarEx.Register(this);
                // Docking as a tab creates or joins a tab container in ParentPanel; that container
                // is locked the same way as the new panel.
                dockbarEx.DockAsTab(dockpanel);
                if (dockpanel.ParentPanel != null)
                {
                    // lock panel
                    dockpanel.ParentPanel.Options.ShowMaximizeButton = false;
                    dockpanel.ParentPanel.Options.ShowMinimizeButton = false;
                    dockpanel.ParentPanel.Options.AllowFloating = false;
                }
            }
            else
            {
                AddPanel(DockingStyle.Right, dockbarEx);

            }


            // Unlike the other create methods, this one never calls TriggerLoad.
            this.dockbars.Add(dockbarEx);
            dockbarEx.ShowAutoHideButton = false;
            dockbarEx.ShowCloseButton = true;
            dockbarEx.Options.ShowMaximizeButton = false;
            dockbarEx.Options.ShowMinimizeButton = false;
            dockbarEx.Options.AllowFloating = false;
            return dockbarEx;
        }

        private DockingStyle ConvertToDocking(DockStyle dockStyle)
        {
            // Any DockStyle without a matching edge, such as None, falls back to Fill.
            switch (dockStyle)
            {
                case DockStyle.Bottom:
                    return DockingStyle.Bottom;
                case DockStyle.Fill:
                    return DockingStyle.Fill;
                case DockStyle.Left:
                    return DockingStyle.Left;
                case DockStyle.Right:
                    return DockingStyle.Right;
                case DockStyle.Top:
                    return DockingStyle.Top;
                default:
                    return DockingStyle.Fill;
            }
        }

        public override void ForceInitialize()
        {
            base.ForceInitialize();
        }

        public void ClosedAllPanel()
        {
            try
            {
                // Closing a panel can change the list, so the method iterates over a snapshot.
                List<IDockbar> ds = new List<IDockbar>();
                foreach (var dockbar in this.dockbars)
                {
                    ds.Add(dockbar);

                }
                foreach (var d in ds)
                {
                    var p = d as _Dockbar;
                    p.Close();


                }
            }
            catch (Exception ex)
            {
                // A failure stops the remaining panels from closing. It is logged at Info level
                // and not rethrown.
                VelviVio.Instance.LogManager.Logger.Info(ex.ToString(), ex);
            }

        }

        internal IDockbar CreateDoubleDockBar(DockStyle dockStyle, UIPanelDockState dockState)
        {
            DockingStyle dstyle;
            _Dockbar dockbarEx = new _Dockbar();

            if (dockState == UIPanelDockState.Floating)
            {
                dstyle = DockingStyle.Float;
                dockbarEx.BringToFront();
                dockbarEx.Options.ShowMaximizeButton = false;
                dockbarEx.Options.ShowMinimizeButton = false;
            }

            else
            {
                dstyle = ConvertToDocking(dockStyle);
            }
            // Same as CreateDockBar, except the panel is not added to the tracked list, so the
            // lookups and ClosedAllPanel never see it.
            this.AddPanel(dstyle, dockbarEx);
            dockbarEx.DockBarManager = this;
            dockbarEx?.TriggerLoad();
            dockbarEx.ShowAutoHideButton = false;

            return dockbarEx;
        }
    }
}
