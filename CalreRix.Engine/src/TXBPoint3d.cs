/*
 * A mutable 3D point value type with tolerant comparison. Equals, the == and != operators, IsZero
 * and IsEmpty match X and Y within 1e-16 and Z within 1e-10. Empty puts double.MinValue in every
 * component to mark no point. Round, Floor and Ceiling return new points, while Offset and
 * SetValue change the point in place.
 */
using System;

namespace CalreRix.Engine
{
    public struct TXBPoint3d
    {
        private double m_x, m_y, m_z;

        /// <summary>
        /// double.MinValue is the most negative double, about -1.8e308.
        /// </summary>
        public static readonly TXBPoint3d Empty = new TXBPoint3d(double.MinValue, double.MinValue, double.MinValue);
        public static readonly TXBPoint3d Zero = new TXBPoint3d(0d, 0d, 0d);
        public static readonly TXBPoint3d Unit = new TXBPoint3d(1d, 1d, 1d);

        public TXBPoint3d(double x, double y, double z)
        {
            this.m_x = x;
            this.m_y = y;
            this.m_z = z;
        }

        public double X
        {
            get => this.m_x;
            set => this.m_x = value;
        }

        public double Y {
            get => this.m_y;
            set => this.m_y = value; 
        }

        public double Z { 
            get => this.m_z;
            set => this.m_z = value;
        }

        public static TXBPoint3d Round(TXBPoint3d pt)
        {
            // Math.Round rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
            TXBPoint3d tXBPoint3d;
            tXBPoint3d.m_x = Math.Round(pt.m_x);
            tXBPoint3d.m_y = Math.Round(pt.m_y);
            tXBPoint3d.m_z = Math.Round(pt.m_z);
            return tXBPoint3d;
        }

        public static TXBPoint3d Floor(TXBPoint3d pt)
        {
            TXBPoint3d tXBPoint3d;
            // Floor moves toward negative infinity: -1.5 becomes -2.
            tXBPoint3d.m_x = Math.Floor(pt.m_x);
            tXBPoint3d.m_y = Math.Floor(pt.m_y);
            tXBPoint3d.m_z = Math.Floor(pt.m_z);
            return tXBPoint3d;
        }


        public static TXBPoint3d Ceiling(TXBPoint3d pt) {
            TXBPoint3d tXBPoint3d;
            // -1.5 becomes -1 and 1.2 becomes 2.
            tXBPoint3d.m_x = Math.Ceiling(pt.m_x);
            tXBPoint3d.m_y = Math.Ceiling(pt.m_y);
            tXBPoint3d.m_z = Math.Ceiling(pt.m_z);
            return tXBPoint3d;
        }

        public static bool operator ==(TXBPoint3d left, TXBPoint3d right) {
            return left.Equals(right);
        }

        public static bool operator !=(TXBPoint3d left, TXBPoint3d right) {
            return !left.Equals(right);
        }

        public bool IsEmpty()
        {
            // Near double.MinValue, adjacent doubles differ by far more than 1e-16, so this is in
            // effect an exact match; a point with x = 0 gives a difference of about 1.8e308 and is
            // not empty.
            if (m_x - double.MinValue < 1e-16 && m_x - double.MinValue > -1e-16 && m_y - double.MinValue < 1e-16 && m_y - double.MinValue > -1e-16 && m_z - double.MinValue < 1e-10 && m_z - double.MinValue > -1e-10)
            {
                return true;
            }

            return false;
        }

        public bool IsZero()
        {
            // z = 5e-11 still counts as zero, but x = 5e-11 does not.
            if (m_x < 1e-16 && m_x > -1e-16 && m_y < 1e-16 && m_y > -1e-16 && m_z < 1e-10 && m_z > -1e-10)
            {
                return true;
            }

            return false;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != typeof(TXBPoint3d)) {
                return false;
            }

            return Equals((TXBPoint3d)obj);
        }

        public bool Equals(TXBPoint3d pt) {
            // The bounds are strict, and a NaN component fails every comparison, so such a point
            // equals nothing, not even itself.
            if (m_x - pt.m_x < 1e-16 && m_x - pt.m_x > -1e-16 && m_y - pt.m_y < 1e-16 && m_y - pt.m_y > -1e-16 && m_z - pt.m_z < 1e-10 && m_z - pt.m_z > -1e-10) {
                return true;
            }
            return false;
        }

        public void Offset(double dx, double dy, double dz)
        {
            // Called on the readonly Empty, Zero or Unit fields, this changes a temporary copy, so
            // the shared values stay unchanged.
            m_x += dx;
            m_y += dy;
            m_z += dz;
        }

        public void SetValue(double x, double y, double z)
        {
            m_x = x;
            m_y = y;
            m_z = z;
        }

        public override int GetHashCode()
        {
            // XOR ignores order, so (1, 2, 3) and (2, 1, 3) get the same hash.
            return m_x.GetHashCode() ^ (m_y.GetHashCode() ^ m_z.GetHashCode());
        }
    }
}
