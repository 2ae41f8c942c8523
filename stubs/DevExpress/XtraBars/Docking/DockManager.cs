// Stand-in for DevExpress.XtraBars.Docking.DockManager (DevExpress is not served): creates dock panels and docks them to its form's edges, inside the ribbon, status bar and bar areas.
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Docking.Helpers;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Docking
{
    public class DockManager : Component, ISupportInitialize
    {
        public DockManager()
        {
            Panels = new DockPanelCollection(null, false);
            RootPanels = new DockPanelCollection(this, false);
            HiddenPanels = new DockPanelCollection(this, true);
        }

        public DockManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>The form (or container control) whose edges the panels dock to.</summary>
        public ContainerControl Form { get; set; }

        /// <summary>Every panel of the manager, containers included.</summary>
        public DockPanelCollection Panels { get; }

        public DockPanelCollection RootPanels { get; }

        public DockPanelCollection HiddenPanels { get; }

        /// <summary>Type names of controls that dock before the panels (so panels sit inside them).</summary>
        public StringCollection TopZIndexControls { get; } = new StringCollection();

        public DockingOptions DockingOptions { get; } = new DockingOptions();

        public DockMode DockMode { get; set; }

        /// <summary>Registers the panel, docks it, and places it on the form inside the ribbon, status bar and bar areas.</summary>
        public DockPanel AddPanel(DockingStyle dock, DockPanel panel)
        {
            panel.Register(this);
            if (!RootPanels.Contains(panel)) RootPanels.Add(panel);
            if (dock != DockingStyle.Float)
                PlaceOnForm(panel, dock);
            panel.Dock = dock;
            return panel;
        }

        /// <summary>Adds a panel to the form, inside the ribbon, status bar and bar areas (a fill panel in front of everything).</summary>
        internal void PlaceOnForm(DockPanel panel, DockingStyle dock)
        {
            if (Form == null) return;
            if (panel.Parent != Form) Form.Controls.Add(panel);
            PlacePanel(panel, dock);
        }

        /// <summary>Removes the panel from the manager and its form, and disposes it.</summary>
        public void RemovePanel(DockPanel panel)
        {
            if (panel == null) return;
            Panels.Remove(panel);
            RootPanels.Remove(panel);
            HiddenPanels.Remove(panel);
            panel.Detach();
            panel.Dispose();
        }

        /// <summary>Finishes loading the layout (the stand-in docks panels at once, so there is nothing left to do).</summary>
        public virtual void ForceInitialize()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void PlacePanel(DockPanel panel, DockingStyle dock)
        {
            var controls = Form.Controls;
            if (dock == DockingStyle.Fill)
            {
                controls.SetChildIndex(panel, 0);
                return;
            }
            int top = -1;
            foreach (Control control in controls)
            {
                if (control == panel || !IsTopZIndex(control)) continue;
                int index = controls.GetChildIndex(control);
                if (top < 0 || index < top) top = index;
            }
            controls.SetChildIndex(panel, top < 0 ? controls.Count - 1 : top);
        }

        private bool IsTopZIndex(Control control)
        {
            if (control is RibbonControl || control is RibbonStatusBar || control is BarDockControl) return true;
            for (var type = control.GetType(); type != null; type = type.BaseType)
            {
                if (TopZIndexControls.Contains(type.FullName)) return true;
            }
            return false;
        }
    }
}
