/*
 * Holds one fill or cut sub-region of a grid cell: a ring of corners and zero points, its volume,
 * and which kind it is. GridCell builds these and may replace them with boundary-clipped copies
 * carrying the same volumes and flags.
 */
using System.Collections.Generic;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    public class SubCell
    {
        /// <summary>
        /// 子区域的填方量
        /// </summary>
        public double FillVolume { get; set; }

        /// <summary>
        /// 子区域的挖方量
        /// </summary>
        public double CutVolume { get; set; }

        /// <summary>
        /// 是否是填方区域
        /// </summary>
        public bool IsFillArea { get; set; }

        /// <summary>
        /// 是否是挖方区域
        /// </summary>
        public bool IsCutArea { get; set; }

        /// <summary>
        /// 子区域的顶点集合
        /// </summary>
        public List<CornerPoint> Vertices { get; set; } = new List<CornerPoint>();

        public SubCell()
        {
            FillVolume = 0;
            CutVolume = 0;
            IsFillArea = false;
            IsCutArea = false;
        }
    }
}
