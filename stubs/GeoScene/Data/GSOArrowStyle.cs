// Stand-in for GeoScene.Data.GSOArrowStyle (GeoScene globe engine, not served): the arrows drawn along a line; playing only changes its state.
using System.Drawing;

namespace GeoScene.Data
{
    public class GSOArrowStyle : GSOStyle
    {
        public Color ArrowColor { get; set; }

        public double ArrowGap { get; set; }

        public EnumArrowShape ArrowShape { get; set; }

        public double BodyLen { get; set; }

        public double BodyWidth { get; set; }

        public double HeadLen { get; set; }

        public double HeadWidth { get; set; }

        public bool IsNegtiveDir { get; set; }

        public double Speed { get; set; }

        public bool UsingDepthTest { get; set; }

        public bool IsPlaying { get; private set; }

        public void Play() => IsPlaying = true;

        public void Stop() => IsPlaying = false;
    }
}
