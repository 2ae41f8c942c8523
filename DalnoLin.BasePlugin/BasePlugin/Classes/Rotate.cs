/*
 * Computes a tower's Z rotation in degrees from its place on a polyline. ComputeRotate picks the
 * neighbours of the point at index: only the next one at the start, only the previous one at the
 * end, and both in between. CalRotateZ turns their XY offsets into an angle. The result is 90
 * minus the counter-clockwise angle from +X, so 0 points along +Y and values grow clockwise.
 */
using BasicVector;
using GeoScene.Data;
using System;

namespace DalnoLin.BasePlugin.Classes
{
    class Rotate
    {
        /// <summary>
        /// 计算旋转角度
        /// </summary>
        /// <param name="pSrc"></param>
        /// <param name="pCome"></param>
        /// <param name="pGo"></param>
        /// <returns></returns>
        private static double CalRotateZ(GSOPoint3d pSrc, GSOPoint3d? pCome, GSOPoint3d? pGo)
        {
            if (!pCome.HasValue && !pGo.HasValue)
            {
                // At least one neighbour is required.
                throw new Exception("不满足计算条件");
            }
            else if (!pCome.HasValue && pGo.HasValue)
            {
                GSOGeoPoint3D go = new GSOGeoPoint3D(pGo.Value.X - pSrc.X, pGo.Value.Y - pSrc.Y, pGo.Value.Z - pSrc.Z);
                double radian = Math.Atan2(go.Y, go.X);//计算弧度
                // 57.29577951308232 is 180/π, which converts radians to degrees. An offset of (1,
                // 0) gives 0° and returns 90, (0, 1) gives 90° and returns 0, and coincident
                // points give Atan2(0, 0) = 0 and return 90.
                double angle = radian * 57.29577951308232;

                return 90 - angle;
            }
            else if (!pGo.HasValue && pCome.HasValue)
            {
                // Vector from the previous point to this one, so the last tower follows the
                // direction the line arrives from. Z is computed but only X and Y reach Atan2.
                GSOGeoPoint3D come = new GSOGeoPoint3D(pSrc.X - pCome.Value.X, pSrc.Y - pCome.Value.Y, pSrc.Z - pCome.Value.Z);
                double radian = Math.Atan2(come.Y, come.X);//计算弧度
                double angle = radian * 57.29577951308232;

                return 90 - angle;
            }
            else
            {
                GSOGeoPoint3D go = new GSOGeoPoint3D(pGo.Value.X - pSrc.X, pGo.Value.Y - pSrc.Y, pGo.Value.Z - pSrc.Z);
                GSOGeoPoint3D come = new GSOGeoPoint3D(pSrc.X - pCome.Value.X, pSrc.Y - pCome.Value.Y, pSrc.Z - pCome.Value.Z);

                //经纬度转投影坐标
                GSOPoint2d pGoProj = GSOProjectManager.Forward(new GSOPoint2d(go.X, go.Y), 0);
                // Only this two-neighbour case passes the offsets through
                // GSOProjectManager.Forward; the one-neighbour cases use raw coordinate
                // differences.
                GSOPoint2d pComeProj = GSOProjectManager.Forward(new GSOPoint2d(come.X, come.Y), 0);

                
                //按三角形法则求矢量和
                Vector goVector = new Vector(pGoProj.X, pGoProj.Y);
                Vector comeVector = new Vector(pComeProj.X, pComeProj.Y);

                // Each component equals come/|come| + go/|go|, the sum of the two unit vectors,
                // which points along the bisector of the incoming and outgoing directions. For
                // example, come (1, 0) and go (0, 1) give (1, 1).
                Vector newV = new Vector((goVector.Length * comeVector.X + goVector.X * comeVector.Length) / (goVector.Length * comeVector.Length),
                (goVector.Length * comeVector.Y + goVector.Y * comeVector.Length) / (goVector.Length * comeVector.Length));//结构矢量
                double dNewAngle = newV.Angle * 57.29577951308232;//矢量new的角度

               return  90 - dNewAngle;
               
            }


        }

        /// <summary>
        /// 计算点的角度
        /// </summary>
        /// <param name="lineinfo"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        public static double ComputeRotate(GSOPoint3ds lineinfo, int index)
        {
            try
            {
                if (index == 0)
                {
                    // The start point reads lineinfo[1], so the line needs at least two points.
                    GSOPoint3d go = lineinfo[1], src = lineinfo[0];
                    return CalRotateZ(src, null, go);
                }
                else if (index == lineinfo.Count - 1)//最后一个点
                {
                    GSOPoint3d come = lineinfo[lineinfo.Count - 2], src = lineinfo[lineinfo.Count - 1];
                    return CalRotateZ(src, come, null);
                }
                else
                {
                    GSOPoint3d come = lineinfo[index - 1], src = lineinfo[index], go = lineinfo[index + 1];
                    return CalRotateZ(src, come, go);
                }
            }
            catch (Exception)
            {
                throw;
            }

        }
    }
}
