/*
 * Turns raw data ranges into chart axis scales with round tick steps. CalculateChartScales splits
 * the points into X and Y arrays. CalculateAxisScaleForValues finds each array's bounds and can
 * stretch them to include zero. CalculateAxisScale then picks a step of 1, 2, 5 or 10 times a
 * power of ten, snaps the bounds outward to multiples of that step and lists the ticks. AxisScale,
 * ChartScales and DataPoint only hold the inputs and results.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace GarneVex.EngineeringAnalysis.Classes
{
    /// <summary>
    /// 坐标轴刻度计算帮助类
    /// </summary>
    public class CalculateAxisScaleHelp
    {
        /// <summary>
        /// 计算坐标轴刻度
        /// </summary>
        /// <param name="min">最小值</param>
        /// <param name="max">最大值</param>
        /// <param name="targetTickCount">目标刻度数量</param>
        public static AxisScale CalculateAxisScale(double min, double max, int targetTickCount = 5)
        {
            // 处理最小值和最大值相等的情况
            if (min == max)
            {
                // Widening equal bounds by one each way keeps the range positive, so the logarithm
                // in CalculateNiceInterval has a defined value. For example, min = max = 5 becomes
                // 4 to 6, which gives step 0.5 and ticks 4, 4.5, 5, 5.5, 6.
                min -= 1;
                max += 1;
            }

            // 计算数据范围
            double range = max - min;

            // 计算合适的刻度间隔
            double interval = CalculateNiceInterval(range, targetTickCount);

            // 调整最小值和最大值，使它们是间隔的整数倍
            double adjustedMin = Math.Floor(min / interval) * interval;
            // The bounds snap outward, so the data stays inside the axis. For example, min 3, max
            // 47 and five target ticks give range 44, step 10, an axis from 0 to 50 and six ticks.
            double adjustedMax = Math.Ceiling(max / interval) * interval;

            // 生成刻度点
            var ticks = GenerateTicks(adjustedMin, adjustedMax, interval);

            return new AxisScale
            {
                Min = adjustedMin,
                Max = adjustedMax,
                Interval = interval,
                Ticks = ticks,
            };
        }

        /// <summary>
        /// 计算漂亮的刻度间隔
        /// </summary>
        private static double CalculateNiceInterval(double range, int targetTickCount)
        {
            // 计算初始间隔
            double initialInterval = range / targetTickCount;

            // 计算数量级（确保间隔是 10 的幂）
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(initialInterval)));

            // 计算标准化后的间隔
            double normalized = initialInterval / magnitude;

            // 选择合适的倍数
            double niceFactor;
            // The normalized value is rounded up to the nearest of 1, 2, 5 or 10, so the step is
            // never smaller than range divided by the target count. For example, 8.8 gives 10, and
            // 0.4 (magnitude 0.1, normalized 4) gives 0.5.
            if (normalized <= 1) niceFactor = 1;
            else if (normalized <= 2) niceFactor = 2;
            else if (normalized <= 5) niceFactor = 5;
            else niceFactor = 10;

            return niceFactor * magnitude;
        }

        /// <summary>
        /// 生成刻度点
        /// </summary>
        private static List<double> GenerateTicks(double min, double max, double interval)
        {
            var ticks = new List<double>();
            // The half-step slack keeps the tick at max even when repeated addition lands slightly
            // above it, without adding a tick beyond max.
            for (double value = min; value <= max + interval * 0.5; value += interval)
            {
                // Rounding to ten decimals drops accumulated drift, so 0.1 added three times is
                // stored as 0.3 rather than 0.30000000000000004.
                ticks.Add(Math.Round(value, 10)); // 避免浮点数精度问题
            }
            return ticks;
        }

        /// <summary>
        /// 计算图表的两个坐标轴刻度
        /// </summary>
        public static ChartScales CalculateChartScales(List<DataPoint> dataPoints, int targetXTicks = 5, int targetYTicks = 5, bool includeXZero = false, bool includeYZero = false)
        {
            if (dataPoints == null || dataPoints.Count == 0)
            {
                // Null or empty input returns default scales with zero bounds, zero interval and
                // empty tick lists.
                return new ChartScales();
            }

            // 获取原始数据范围
            double[] xValues = dataPoints.Select(p => p.X).ToArray();
            double[] yValues = dataPoints.Select(p => p.Y).ToArray();

            // 计算X轴刻度
            var xAxis = CalculateAxisScaleForValues(xValues, targetXTicks, includeXZero);

            // 计算Y轴刻度
            var yAxis = CalculateAxisScaleForValues(yValues, targetYTicks, includeYZero);

            return new ChartScales
            {
                XAxis = xAxis,
                YAxis = yAxis
            };
        }

        /// <summary>
        /// 为一组数值计算坐标轴刻度
        /// </summary>
        private static AxisScale CalculateAxisScaleForValues(double[] values, int targetTicks, bool includeZero = false)
        {
            // An empty array gets a fixed scale from 0 to 10 with step 2 and no tick list.
            if (values.Length == 0) return new AxisScale { Min = 0, Max = 10, Interval = 2 };

            double min = values.Min();
            double max = values.Max();

            // 如果需要包含零点
            if (includeZero)
            {
                // Including zero moves only the bound on the side that excludes it: values 20 to
                // 80 become 0 to 80, and values -30 to -5 become -30 to 0.
                min = Math.Min(min, 0);
                max = Math.Max(max, 0);
            }

            return CalculateAxisScale(min, max, targetTicks);
        }
    }

    /// <summary>
    /// 数据点
    /// </summary>
    public class DataPoint
    {
        public double X { get; set; }
        public double Y { get; set; }

        public DataPoint(double x, double y)
        {
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// 图表坐标轴刻度结果
    /// </summary>
    public class ChartScales
    {
        public AxisScale XAxis { get; set; } = new AxisScale();
        public AxisScale YAxis { get; set; } = new AxisScale();
    }

    /// <summary>
    /// 坐标轴刻度信息
    /// </summary>
    public class AxisScale
    {
        public double Min { get; set; }
        public double Max { get; set; }
        public double Interval { get; set; }
        public List<double> Ticks { get; set; } = new List<double>();
    }
}
