/*
 * Pairs a start point and an end point as one zero-line segment; it only stores the two points
 * passed to its constructor.
 */
namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    public class ZeroLineSegment
    {
        #region 属性

        /// <summary>
        /// 开始点
        /// </summary>
        public CornerPoint StartPoint { get; set; }

        /// <summary>
        /// 终点
        /// </summary>
        public CornerPoint EndPoint { get; set; }

        #endregion

        public ZeroLineSegment(CornerPoint start, CornerPoint end)
        {
            StartPoint = start;
            EndPoint = end;
        }
    }
}
