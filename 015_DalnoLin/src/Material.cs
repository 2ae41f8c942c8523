namespace DalnoLin
{
    namespace Data
    {
        public class ImageMaterial
            : Material
        {
            /// <summary>
            /// System.Drawing.Image holds unmanaged resources, so whoever replaces this image must
            /// dispose of the old one.
            /// </summary>
            private System.Drawing.Image _image;
        }

        public class LineDynamicMaterial
            : Material
        {
            /// <summary>
            /// System.Drawing.Image holds unmanaged resources, so whoever replaces this image must
            /// dispose of the old one.
            /// </summary>
            private System.Drawing.Image _image;
        }

        public class PolygonDynamicMaterial
            : Material
        {
            /// <summary>
            /// System.Drawing.Image holds unmanaged resources, so whoever replaces this image must
            /// dispose of the old one.
            /// </summary>
            private System.Drawing.Image _image;
        }
    }
}
