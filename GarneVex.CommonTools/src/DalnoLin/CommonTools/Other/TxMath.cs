/*
 * Converts between an (x, y) offset and a bearing in degrees measured from +y toward +x. For
 * angles in [0, 360) the two methods invert each other.
 */
using System;

namespace DalnoLin.CommonTools.Other
{
    public class TxMath
    {

        #region 获取角度

        /// <summary>
        /// 获取当前xy的角度
        /// </summary>
        /// <param name="px"></param>
        /// <param name="py"></param>
        /// <returns></returns>
        public static double GetAngleByXY(double px, double py)
        {
            // Atan2 gets (px, py), not (py, px), so (1, 0) gives 90 and (-1, 0) gives -90, which
            // the next step raises to 270.
            double angX = Math.Atan2(px, py) * 180 / Math.PI;
            if (angX < 0)
            {
                angX += 360;
            }

            return angX;
        }

        /// <summary>
        /// 获取 x y
        /// </summary>
        /// <param name="hypotenuse"></param>
        /// <param name="angA"></param>
        /// <returns></returns>
        public static (double, double) GetXYByAngle(double hypotenuse, double angA)
        {
            double c = hypotenuse;


            double b = 0;
            double a = 0;

            double newAngA = angA % 360;
            // For example, 120 gives sector 1 with 30° left over. A negative angA keeps a negative
            // remainder, matches no case and returns (0, 0).
            int quadrant = (int)(newAngA / 90);
            double radian = (newAngA % 90) / 180 * Math.PI;

            // With c = 10, angle 120 gives (8.66, -5), which GetAngleByXY maps back to 120.
            switch (quadrant)
            {
                case 0:
                    b = Math.Sin(radian) * c;
                    a = Math.Cos(radian) * c;
                    break;
                case 1:
                    a = -Math.Sin(radian) * c;
                    b = Math.Cos(radian) * c;
                    break;
                case 2:
                    b = -Math.Sin(radian) * c;
                    a = -Math.Cos(radian) * c;
                    break;
                case 3:
                    a = Math.Sin(radian) * c;
                    b = -Math.Cos(radian) * c;
                    break;
            }
            return (b, a);
        }
        #endregion
    }
}
