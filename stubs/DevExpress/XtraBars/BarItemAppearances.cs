// Stand-in for DevExpress.XtraBars.BarItemAppearances (DevExpress is not served): the appearance of a bar item's links per state.
using System;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public class BarItemAppearances
    {
        internal event EventHandler Changed;

        public BarItemAppearances()
        {
            Normal.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }

        public AppearanceObject Normal { get; } = new AppearanceObject();

        /// <summary>Kept; the stand-in's tool strip items use the system hover colours.</summary>
        public AppearanceObject Hovered { get; } = new AppearanceObject();

        /// <summary>Kept; the stand-in's tool strip items use the system pressed colours.</summary>
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }
}
