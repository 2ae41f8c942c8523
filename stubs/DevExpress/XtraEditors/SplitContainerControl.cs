// Stand-in for DevExpress.XtraEditors.SplitContainerControl (DevExpress is not served): two panels with a movable splitter (a Windows Forms SplitContainer).
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SplitContainerControl : SplitContainer
    {
        private SplitPanelVisibility panelVisibility = SplitPanelVisibility.Both;
        private SplitGroupPanel panel1;
        private SplitGroupPanel panel2;

        /// <summary>The first panel: a panel that fills the split container's first side.</summary>
        public new SplitGroupPanel Panel1
        {
            get { return panel1 ?? (panel1 = new SplitGroupPanel(base.Panel1)); }
        }

        /// <summary>The second panel: a panel that fills the split container's second side.</summary>
        public new SplitGroupPanel Panel2
        {
            get { return panel2 ?? (panel2 = new SplitGroupPanel(base.Panel2)); }
        }

        /// <summary>True when the panels sit side by side.</summary>
        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
        }

        public int SplitterPosition
        {
            get { return SplitterDistance; }
            set { if (value > 0) SplitterDistance = value; }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }
    }

    /// <summary>
    /// One side of a SplitContainerControl: a panel docked to fill that side, so the controls added
    /// to it follow the splitter.
    /// </summary>
    public class SplitGroupPanel : Panel, System.ComponentModel.ISupportInitialize
    {
        public SplitGroupPanel(Control side)
        {
            Dock = DockStyle.Fill;
            side.Controls.Add(this);
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            ResumeLayout();
        }
    }
}
