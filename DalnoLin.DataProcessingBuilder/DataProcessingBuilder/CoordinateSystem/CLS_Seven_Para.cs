// Program D's seven-parameter set, missing from this folder: the twin of GarneVex.DataProcessingBuilder.CoordinateSystem.CLS_Seven_Para, on GeoScene points.
using GeoScene.Data;

namespace DalnoLin.DataProcessingBuilder.CoordinateSystem
{
    /// <summary>
    /// Seven-parameter 3D transform stored as "dx,dy,dz,rx,ry,rz,scale".
    /// </summary>
    public class CLS_Seven_Para
    {
        public GSOPoint3d delta { get; }
        public GSOPoint3d rotate { get; }
        public double scale { get; }

        /// <summary>
        /// Zero shift and rotation, scale 1.
        /// </summary>
        public CLS_Seven_Para()
        {
            delta = new GSOPoint3d(0, 0, 0);
            rotate = new GSOPoint3d(0, 0, 0);
            scale = 1;
        }

        public CLS_Seven_Para(string parmStr)
        {
            var parms = parmStr.Split(',');
            // With any field count other than 7, delta, rotate and scale stay unset (scale 0).
            if (parms.Length == 7)
            {
                GSOPoint3d delta = default;
                GSOPoint3d rotate = default;
                // All three parts must parse or the whole triple stays unset.
                if (double.TryParse(parms[0], out double x) && double.TryParse(parms[1], out double y) && double.TryParse(parms[2], out double z))
                {
                    delta = new GSOPoint3d(x, y, z);
                }
                if (double.TryParse(parms[3], out x) && double.TryParse(parms[4], out y) && double.TryParse(parms[5], out z))
                {
                    rotate = new GSOPoint3d(x, y, z);
                }
                double.TryParse(parms[6], out double s);
                this.delta = delta;
                this.rotate = rotate;
                this.scale = s;
            }
        }

        public CLS_Seven_Para(GSOPoint3d delta, GSOPoint3d rotate, double scale)
        {
            this.delta = delta;
            this.rotate = rotate;
            this.scale = scale;
        }

        /// <summary>
        /// Field order matches the string constructor.
        /// </summary>
        public override string ToString()
        {
            return string.Join(",", delta.X, delta.Y, delta.Z, rotate.X, rotate.Y, rotate.Z, scale);
        }
    }
}
