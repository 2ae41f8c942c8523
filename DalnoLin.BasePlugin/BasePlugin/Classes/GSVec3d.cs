// Program D's three-component vector, missing from the tree: the contour, altitude-extraction and photo-track forms
// turn longitude/latitude into points on a sphere with it and measure straight distances between them.
using System;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// A point or direction in 3D space (X, Y, Z in the callers' units, metres on the sphere).
    /// </summary>
    public class GSVec3d
    {
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public GSVec3d(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Straight-line distance between two points: the length of <paramref name="a"/> - <paramref name="b"/>.
        /// </summary>
        public static double Length(GSVec3d a, GSVec3d b)
        {
            double dx = a.X - b.X, dy = a.Y - b.Y, dz = a.Z - b.Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }
    }
}
