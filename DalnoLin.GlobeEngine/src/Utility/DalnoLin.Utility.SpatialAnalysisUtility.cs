/*
 * ComputeVincentyDist passes both longitude and latitude pairs, in that order, straight to
 * Module1.hwe and returns its result unchanged.
 */
namespace DalnoLin.Utility
{
    ///<summary>空间分析工具类</summary>
    public partial class SpatialAnalysisUtility
    {
        public static double ComputeVincentyDist(double p1_longitude, double p1_latitude, double p2_longitude, double p2_latitude)
        {
            return Module1.hwe(p1_longitude, p1_latitude, p2_longitude, p2_latitude);
        }
    }
}
