/*
 * Widget subclass that adds an image and an image name as plain managed fields. Both start null,
 * and the accessors only read or store the reference, with no copy, validation or native call.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.Drawing;
using DalnoLin.Data;
using DalnoLin.Scene;

namespace DalnoLin.Controls
{
    public partial class ImageWidget : Widget
    {
        Image _image;
        string _imgName;

        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }

        public string ImageName
        {
            get
            {
                return _imgName;
            }
            set
            {
                _imgName = value;
            }
        }
    }
}
