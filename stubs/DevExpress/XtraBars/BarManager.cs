// Stand-in for DevExpress.XtraBars.BarManager (DevExpress is not served): owns bar items, bars and the form-edge dock controls that show the bars.
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils.Menu;

namespace DevExpress.XtraBars
{
    public class BarManager : Component, ISupportInitialize, IDXMenuManager
    {
        private Bar statusBar;
        private bool initializing;

        public BarManager()
        {
            Items = new BarItems(this);
            Bars = new Bars(this);
            DockControls = new BarDockControls(this);
        }

        public BarManager(IContainer container)
            : this()
        {
            container?.Add(this);
        }

        /// <summary>The form (or control) whose edges the bars dock to.</summary>
        public Control Form { get; set; }

        public BarItems Items { get; }

        public Bars Bars { get; }

        public BarDockControls DockControls { get; }

        public int MaxItemId { get; set; }

        public bool DockingEnabled { get; set; } = true;

        public bool ShowFullMenus { get; set; }

        public PopupMenuAlignment PopupMenuAlignment { get; set; }

        public BarManagerOptionsLayout OptionsLayout { get; } = new BarManagerOptionsLayout();

        /// <summary>The bar shown as the form's status bar.</summary>
        public Bar StatusBar
        {
            get { return statusBar; }
            set
            {
                statusBar = value;
                LayoutBars();
            }
        }

        /// <summary>Places every bar's tool strip in the dock control of its edge.</summary>
        internal void LayoutBars()
        {
            if (initializing) return;
            foreach (var dock in DockControls)
                dock.LayoutBars();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            LayoutBars();
        }
    }
}
