/*
 * Extension methods for Point3d. They cover a geocentric-to-geodetic conversion through
 * GeoTransform and a raw component copy back to GeoPoint. The rest treat a Point3d as a 3D vector
 * for building, scaling, adding, subtracting, measuring and normalizing. None of them change their
 * input; each returns a new Point3d or a scalar.
 */
using System;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace GarneVex.GlobeEngineExtension.Classes
{
    public static class Point3DExtension
    {
        /// <summary>
        /// 地心空间直角坐标系Point3D坐标转为为地理坐标系GeoPoint坐标，坐标单位米
        /// </summary>
        public static GeoPoint GeocenticToGeodeticGeoPnt(this Point3d point)
        {
            return GeoTransform.GeocenticToGeodetic(point);
        }




        /// <summary>
        /// 将Point3d坐标分量直接转为GeoPoint类型（X为经度，Y为纬度，Z为高度）
        /// </summary>
        public static GeoPoint ToGeoPoint(this Point3d point)
        {
            return new GeoPoint(point.X, point.Y, point.Z);
        }


        /// <summary>
        /// Returns endPoint minus point, the vector pointing from this point to endPoint. For
        /// (1,1,1) to (4,5,1) the result is (3,4,0).
        /// </summary>
        public static Point3d BuildVectorwithEndPoint(this Point3d point, Point3d endPoint)
        {
            return new Point3d()
            {
                X = endPoint.X - point.X,
                Y = endPoint.Y - point.Y,
                Z = endPoint.Z - point.Z

            };
        }

        /// <summary>
        /// Returns point minus startPoint, the reverse operand order of BuildVectorwithEndPoint.
        /// start.BuildVectorwithEndPoint(p) equals p.BuildVectorwithStarPoint(start).
        /// </summary>
        public static Point3d BuildVectorwithStarPoint(this Point3d point, Point3d startPoint)
        {
            return new Point3d()
            {
                X = point.X - startPoint.X,
                Y = point.Y - startPoint.Y,
                Z = point.Z - startPoint.Z

            };
        }



        /// <summary>
        /// 向量与标量的乘法
        /// </summary>
        public static Point3d VectorScalarMultiply(this Point3d vector, double scalar)
        {
            Point3d result = new Point3d(scalar * vector.X, scalar * vector.Y, scalar * vector.Z);
            return result;

        }


        /// <summary>
        /// 向量与向量求和
        /// </summary>
        public static Point3d VectorAddition(this Point3d vector, Point3d vector2)
        {
            Point3d result = new Point3d(vector.X + vector2.X, vector.Y + vector2.Y, vector.Z + vector2.Z);
            return result;
        }

        /// <summary>
        /// 求向量差（被减数为本身，减数为参数2）  
        /// </summary>
        public static Point3d GetVectorSubtraction(this Point3d vector, Point3d vector2)
        {
            Point3d result = new Point3d(vector.X - vector2.X, vector.Y - vector2.Y, vector.Z - vector2.Z);
            return result;
        }

        /// <summary>
        /// 计算向量的长度(模）
        /// </summary>
        public static double GetVectorLength(this Point3d vector)
        {
            // Euclidean norm: (3,0,4) gives sqrt(9+0+16) = 5.
            return Math.Sqrt(Math.Pow(vector.X, 2) + Math.Pow(vector.Y, 2) + Math.Pow(vector.Z, 2));
        }


        /// <summary>
        /// 得到单位化的向量
        /// </summary>
        public static Point3d GetUnitVector(this Point3d vector)
        {
            double vht = GetVectorLength(vector);//得到向量的模
            // A zero-length vector would divide by zero, so it returns a default-constructed
            // Point3d instead. Otherwise (3,0,4) becomes (0.6,0,0.8).
            if (vht != 0)
                return new Point3d(vector.X / vht, vector.Y / vht, vector.Z / vht);
            else
                return new Point3d();
        }




    }
}
