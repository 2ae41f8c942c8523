// Stand-in for DevExpress.Utils.Svg.SvgImage (DevExpress is not served): keeps an SVG document's bytes; nothing renders it.
using System.IO;

namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        private readonly byte[] data;

        public SvgImage(Stream stream)
        {
            using (var copy = new MemoryStream())
            {
                stream.CopyTo(copy);
                data = copy.ToArray();
            }
        }

        /// <summary>The SVG document as read.</summary>
        internal byte[] Data { get { return data; } }
    }
}
