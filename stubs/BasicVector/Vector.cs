// Stand-in for BasicVector.Vector (BasicVector is neither served nor in the tree): a vector in the plane with its length and direction.
using System;

namespace BasicVector
{
    public class Vector
    {
        public Vector(double x, double y)
        {
            X = x;
            Y = y;
        }

        public double X { get; }

        public double Y { get; }

        public double Length => Math.Sqrt(X * X + Y * Y);

        /// <summary>The direction in radians from the +X axis, counter-clockwise, in (-pi, pi].</summary>
        public double Angle => Math.Atan2(Y, X);
    }
}
