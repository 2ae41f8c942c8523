/*
 * Holds one grid corner's index, status, geocentric and geographic coordinates, edge index and
 * design height. It derives the height difference as design height minus the geographic height,
 * and can optionally treat a near-zero difference as zero.
 */
using System;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    /// <summary>
    /// 方格网角点信息类
    /// </summary>
    public class CornerPoint
    {
        /// <summary>
        /// 角点序号 
        /// </summary>
        public int CornerIndex;

        /// <summary>
        /// 角点状态
        /// </summary>
        public EnumGeometrySpatialStatus enumStatus;

        /// <summary>
        /// 角点三维坐标
        /// </summary>
        public Point3d pntPoint;

        /// <summary>
        /// 角点地理坐标
        /// </summary>
        public GeoPoint geoPoint;

        /// <summary>
        /// 边序号
        /// </summary>
        public int EdgeIndex;

        /// <summary>
        /// 设计高程
        /// </summary>
        public double DesignHeight { get; set; }

        /// <summary>
        /// 是否是无效角点（高度为-99999表示无效）
        /// </summary>
        public bool IsHeightInvalid { get; set; }

        /// <summary>
        /// 角点高程差（设计高程-原点高程）
        /// </summary>
        public double HeightDiff { 
            get {
                double diff;
                // When PreciseComparison is false, differences smaller than 0.01 in absolute value
                // become zero. For example, design 12.0 over ground 11.995 gives 0, while 12.0
                // over 11.9 gives about 0.1. geoPoint must be assigned before this is read.
                if (this.PreciseComparison == false)
                {
                    //不进行精确计算，认为0.01内相等
                    if (Math.Abs(this.DesignHeight - this.geoPoint.Height) < 0.01)
                    {
                        diff = 0;
                    }
                    else
                    {
                        diff = DesignHeight - geoPoint.Height;
                    }
                }
                else
                {
                    diff = DesignHeight - geoPoint.Height;
                }  
                return diff; 
            }
        }

        //默认为true,比对分析场景为false
        public bool PreciseComparison = true;
    }
}
