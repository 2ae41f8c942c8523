// Stand-in for GeoScene.Globe.GSOHudImgWebView (GeoScene globe engine, not served): an image panel laid over the globe view, fed with pixel frames; keeps the last frame's size.
using System;

namespace GeoScene.Globe
{
    public class GSOHudImgWebView : GSOHudControl
    {
        public bool NaviPosCheckEnable { get; set; }

        public int NaviPosCheckValue { get; set; }

        /// <summary>The size the panel takes on screen: its width and height.</summary>
        public int ActualWidth => (int)Width;

        public int ActualHeight => (int)Height;

        // The size of the last frame given; the pixels are not kept (nothing is drawn).
        private System.Drawing.Size _frameSize;

        public void SetImgData(IntPtr pixels, int width, int height) => _frameSize = new System.Drawing.Size(width, height);
    }
}
