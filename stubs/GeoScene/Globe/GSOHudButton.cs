// Stand-in for GeoScene.Globe.GSOHudButton (GeoScene globe engine, not served): a button laid over the globe view; keeps its image, text and look.
using GeoScene.Data;

namespace GeoScene.Globe
{
    public class GSOHudButton : GSOHudControl
    {
        public string Text { get; set; }

        public EnumAlign TextAlign { get; set; }

        public GSOPoint2d TextOffset { get; set; }

        public GSOTextStyle TextStyle { get; set; }

        public float MinOpaque { get; set; }

        public float MaxOpaque { get; set; }

        public bool IsRectVisible { get; set; }

        /// <summary>The image file shown on the button.</summary>
        public string ImagePath { get; set; }

        // The encoded image shown on the button, when given as bytes.
        private byte[] _imageData;

        public void SetImage(string path)
        {
            ImagePath = path;
            _imageData = null;
        }

        public void SetImageData(byte[] data)
        {
            _imageData = data;
            ImagePath = null;
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
