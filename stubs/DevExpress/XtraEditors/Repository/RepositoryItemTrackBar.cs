// Stand-in for DevExpress.XtraEditors.Repository.RepositoryItemTrackBar (DevExpress is not served): track bar settings (range, ticks, orientation).
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTrackBar : RepositoryItem
    {
        private readonly AppearanceObject labelAppearance = new AppearanceObject();
        private int minimum;
        private int maximum = 10;
        private TickStyle tickStyle = TickStyle.BottomRight;
        private Orientation orientation = Orientation.Horizontal;

        public int Minimum
        {
            get { return minimum; }
            set { minimum = value; OnPropertiesChanged(); }
        }

        public int Maximum
        {
            get { return maximum; }
            set { maximum = value; OnPropertiesChanged(); }
        }

        public TickStyle TickStyle
        {
            get { return tickStyle; }
            set { tickStyle = value; OnPropertiesChanged(); }
        }

        public Orientation Orientation
        {
            get { return orientation; }
            set { orientation = value; OnPropertiesChanged(); }
        }

        public bool ShowLabels { get; set; }

        public AppearanceObject LabelAppearance { get { return labelAppearance; } }

        public bool AutoSize { get; set; } = true;

        public TrackBarAutoSizeMode AutoSizeMode { get; set; }
    }
}
