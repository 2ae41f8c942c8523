/*
 * Three partial material classes, each deriving from Material, each hold a private
 * System.Drawing.Image field for their image.
 */
namespace DalnoLin
{
    namespace Data
    {
        public partial class ImageMaterial
            : Material
        {
            private System.Drawing.Image _image;
        }

        public partial class LineDynamicMaterial
            : Material
        {
            private System.Drawing.Image _image;
        }

        public partial class PolygonDynamicMaterial
            : Material
        {
            private System.Drawing.Image _image;
        }
    }
}
