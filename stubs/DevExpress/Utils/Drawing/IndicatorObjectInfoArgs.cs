// Stand-in for DevExpress.Utils.Drawing.IndicatorObjectInfoArgs (DevExpress is not served): what a row indicator cell shows.
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    /// <summary>
    /// Holds one indicator cell's bounds, kind, display text, tag and a new appearance;
    /// IsRowIndicator is true only for IndicatorKind.Row.
    /// </summary>
    public class IndicatorObjectInfoArgs
    {
        private readonly AppearanceObject appearance = new AppearanceObject();

        public IndicatorObjectInfoArgs(Rectangle bounds, IndicatorKind kind)
        {
            Bounds = bounds;
            Kind = kind;
        }

        public Rectangle Bounds { get; }

        public IndicatorKind Kind { get; }

        public string DisplayText { get; set; } = string.Empty;

        public AppearanceObject Appearance { get { return appearance; } }

        public bool IsRowIndicator { get { return Kind == IndicatorKind.Row; } }

        public object Tag { get; set; }
    }
}
