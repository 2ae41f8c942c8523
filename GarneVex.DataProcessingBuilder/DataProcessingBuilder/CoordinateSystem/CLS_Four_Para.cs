/*
 * Holds a planar four-parameter transform made of an X shift, a Y shift, a rotation and a scale.
 * The values cannot be changed after construction. They are set directly or read from a
 * comma-separated string, and ToString writes them in the same order the string constructor reads
 * them.
 */
namespace GarneVex.DataProcessingBuilder.CoordinateSystem
{
    public class CLS_Four_Para
    {

        public double rotate {get; }
        public double scale {get; }
        public double deltaX {get; }
        public double deltaY {get; }

        /// <summary>
        /// Leaves every value at 0, scale included.
        /// </summary>
        public CLS_Four_Para()
        {
        }
        /// <summary>
        /// Needs exactly four comma-separated parts; any other count leaves all four at 0. A part
        /// that fails to parse under the current culture becomes 0, so "10,20,0.5,abc" gives deltaX
        /// 10, deltaY 20, rotate 0.5 and scale 0.
        /// </summary>
        public CLS_Four_Para(string parmStr)
        {
            var parms=parmStr.Split(',');
            if (parms.Length==4)
            {
                double.TryParse(parms[0], out double x);
                double.TryParse(parms[1], out double y);
                double.TryParse(parms[2], out double rotateAngle);
                double.TryParse(parms[3], out double scaleP);
                deltaX =x;
                deltaY =y;
                rotate =rotateAngle;
                scale =scaleP;
            }
        }
        public CLS_Four_Para(double deltaX, double deltaY, double rotate, double scale) 
        {
            this.deltaX = deltaX;
            this.deltaY = deltaY;
            this.rotate = rotate;
            this.scale = scale;
        }
        /// <summary>
        /// Formats with the current culture, as the string constructor parses.
        /// </summary>
        public override string ToString()
        {
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            list.Add(deltaX.ToString());
            list.Add(deltaY.ToString());
            list.Add(rotate.ToString());
            list.Add(scale.ToString());
           return string.Join(",",list);
        }
    }
}
