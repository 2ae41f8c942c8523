/*
 * Holds a seven-parameter 3D transform: a shift and a rotation, each a Point3d, plus one scale,
 * none of which can be changed after construction. Values come from the parameterless constructor
 * (zero triples and scale 1), from explicit arguments, or from a seven-part comma-separated
 * string. ToString writes delta X, Y, Z, then rotate X, Y, Z, then scale, which is the order the
 * string constructor reads.
 */
using DalnoLin.Data;

namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
    public class CLS_Seven_Para
    {
        public Point3d delta { get; }
        public Point3d rotate { get; }
        public double scale { get; }
        public CLS_Seven_Para()
        {
            delta =new Point3d(0,0,0);
            rotate =new Point3d(0,0,0);
            scale =1;
        }
        /// <summary>
        /// Needs exactly seven parts; otherwise nothing is assigned, and the properties keep their
        /// type defaults rather than the zeros and 1 of the parameterless constructor. Each triple
        /// is taken only if all three of its parts parse. So "1,2,x,0,0,0,1" leaves delta at
        /// default but sets rotate to 0,0,0 and scale to 1, and a bad seventh part gives scale 0.
        /// </summary>
        public CLS_Seven_Para(string parmStr)
        {
            var parms = parmStr.Split(',');
            if (parms.Length == 7)
            {
                Point3d delta = default;
                Point3d rotate = default;
                if (double.TryParse(parms[0], out double x) && double.TryParse(parms[1], out double y) && double.TryParse(parms[2], out double z))
                {
                    delta = new Point3d(x, y, z);
                }
                if (double.TryParse(parms[3], out x) && double.TryParse(parms[4], out y) && double.TryParse(parms[5], out z))
                {
                    rotate = new Point3d(x, y, z);
                }
                double.TryParse(parms[6], out double s);
                this.delta =delta;
                this.rotate =( rotate);
                this.scale =( s);
            }
        }
        public CLS_Seven_Para(Point3d delta, Point3d rotate, double scale)
        {
            this.delta = delta;
            this.rotate = rotate;
            this.scale = scale;
        }
        public override string ToString()
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add(delta.X.ToString());
            list.Add(delta.Y.ToString());
            list.Add(delta.Z.ToString());
            list.Add(rotate.X.ToString());
            list.Add(rotate.Y.ToString());
            list.Add(rotate.Z.ToString());
            list.Add(scale.ToString());
            return string.Join(",", list);
        }
    }
}
