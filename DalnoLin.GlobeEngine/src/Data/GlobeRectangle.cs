/*
 * Mutable value type that holds west, south, east and north bounds. Nothing orders or range-checks
 * them, so a rectangle whose west is greater than its east is stored as is.
 */
using NativeLayout;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Data
{
    public struct GlobeRectangle
    {
        //量
        double _west;
        double _south;
        double _east;
        double _north;

        //构造函数
        public GlobeRectangle(double west, double south, double east, double north)
        {
            this._west = west;
            this._south = south;
            this._east = east;
            this._north = north;
        }

        /// <summary>
        /// Because this is a struct, setting a property on a copy, such as one returned from
        /// another property, leaves the original unchanged.
        /// </summary>
        public double West
        {
            get => _west;
            set => _west = value;
        }

        public double South
        {
            get => _south;
            set => _south = value;
        }

        public double East
        {
            get => _east;
            set => _east = value;
        }

        public double North
        {
            get => _north;
            set => _north = value;
        }
    }
}
