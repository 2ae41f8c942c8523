/*
 * Mutable 3D point value. Its near-exact Equals drives both == and !=, and SetValue overwrites all
 * three coordinates at once.
 */
using System;
using NativeLayout;
using txe;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Runtime.ExceptionServices;

namespace DalnoLin.Data
{
    public partial struct Point3d
    {
        //量
        double _x;
        double _y;
        double _z;

        //构造函数
        public Point3d(double x, double y, double z)
        {
            this._x = x;
            this._y = y;
            this._z = z;
        }

        public double X
        {
            get => _x;
            set => _x = value;
        }

        public double Y
        {
            get => _y;
            set => _y = value;
        }

        public double Z
        {
            get => _z;
            set => _z = value;
        }

        public bool Equals(Point3d value)
        {
            // Each coordinate pair must differ by less than 1e-16: 0 and 5e-17 compare equal, 0
            // and 2e-16 do not. Math.Abs of NaN is NaN, so any NaN coordinate makes the points
            // unequal, even to themselves.
            if ((Math.Abs(_x - value._x) < 1e-16)
                && (Math.Abs(_y - value._y) < 1e-16)
                && (Math.Abs(_z - value._z) < 1e-16))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        //重载==运算符
        public static bool operator ==(Point3d left, Point3d right)
        {
            return left.Equals(right);
        }

        //重载不等于运算符
        public static bool operator !=(Point3d left, Point3d right)
        {
            // Defined as the negation of Equals, so == and != never disagree.
            return !left.Equals(right);
        }

        //赋值
        public void SetValue(double x, double y, double z)
        {
            this._x = x;
            this._y = y;
            this._z = z;
        }
    }
}
