/*
 * Holds a globe rectangle with a minimum and a maximum height, as a mutable value type whose
 * properties read and write the three fields directly, with no checks.
 */
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Data
{
    public partial struct BoundingRegion
    {
        GlobeRectangle _rectangle;
        double _minimumHeight;
        double _maximumHeight;

        public GlobeRectangle Rectangle
        {
            get
            {
                return _rectangle;
            }
            set
            {
                _rectangle = value;
            }
        }

        /// <summary>
        /// The setters store any value as given, so nothing keeps MinimumHeight at or below
        /// MaximumHeight; callers must set them in that order.
        /// </summary>
        public double MinimumHeight
        {
            get
            {
                return _minimumHeight;
            }
            set
            {
                _minimumHeight = value;
            }
        }

        public double MaximumHeight
        {
            get
            {
                return _maximumHeight;
            }
            set
            {
                _maximumHeight = value;
            }
        }
    };
}
