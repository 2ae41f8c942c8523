// Stand-in for the core's image resources (Properties/Resource.resx is not in the tree): every
// image is a blank, fully transparent placeholder bitmap of the cursor size.
using System.Drawing;
using System.Drawing.Imaging;

namespace GarneVex.Core.Properties
{
    internal class Resource
    {
        internal Resource()
        {
        }

        /// <summary>
        /// A new blank 32x32 bitmap on each read, like a resource read from its manager.
        /// </summary>
        private static Bitmap Blank()
        {
            return new Bitmap(32, 32, PixelFormat.Format32bppArgb);
        }

        internal static Bitmap _default => Blank();

        internal static Bitmap Arrow3D2 => Blank();

        internal static Bitmap BIMProperties => Blank();

        internal static Bitmap Cursor_Draw => Blank();

        internal static Bitmap Cursor_SelectObject => Blank();

        internal static Bitmap boxselection => Blank();

        internal static Bitmap focuscross128 => Blank();

        internal static Bitmap lineSplit => Blank();

        internal static Bitmap moveFeature => Blank();

        internal static Bitmap 选点十字标 => Blank();
    }
}
