/*
 * Smooths chosen corners of a longitude/latitude polyline. Each interior vertex is measured
 * against its original neighbours, and only vertices whose angle lies in the given degree range
 * are replaced by a quadratic Bézier arc; other vertices and both end points are copied. For a
 * chosen corner, SmoothSingleCornerFixed cuts back along both adjacent segments and places the arc
 * ends there with CalculatePointOnLineFixed. It then samples the curve with QuadraticBezierFixed,
 * using the vertex as control point. FilterSmoothedPoints can finally thin out points closer than
 * minSmoothDistance, with distances taken from a flat approximation in metres.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Diagnostics;
using DalnoLin.Data;

namespace DalnoLin.DataProcessingBuilder.Class.Analysis
{
    /// <summary>
    /// 基于角度的线段拐角平滑处理器
    /// 只处理角度在指定范围内的拐角，其他拐角保持不变
    /// </summary>
    public static class AngleBasedLineCornerSmoother
    {
        /// <summary>
        /// 按角度范围进行拐角平滑处理
        /// </summary>
        /// <param name="points">原始点集</param>
        /// <param name="minAngle">最小角度（度）</param>
        /// <param name="maxAngle">最大角度（度）</param>
        /// <param name="smoothIntensity">平滑强度</param>
        /// <param name="segments">每个拐角的平滑段数</param>
        /// <param name="baseDistance">固定平滑距离（米）</param>
        /// <param name="minSmoothDistance">最小平滑后间距（米）</param>
        /// <returns>平滑后的点集</returns>
        public static GeoPoint[] SmoothByAngleFixed(GeoPoint[] points, double minAngle, double maxAngle,
            double smoothIntensity, int segments, int baseDistance, double minSmoothDistance)
        {
            // Null returns null, and one or two points come back as a copy, since they have no
            // interior vertex.
            if (points == null || points.Length < 3)
                return points != null ? (GeoPoint[])points.Clone() : null;

            var result = new List<GeoPoint>();
            result.Add(points[0]); // 始终保留起点

            // A, B and C always come from the input array, so a smoothed corner never alters the
            // angle measured at the next vertex.
            for (int i = 1; i < points.Length - 1; i++)
            {
                var A = points[i - 1];
                var B = points[i];
                var C = points[i + 1];

                // 计算拐角角度
                double angle = CalculateCornerAngleFixed(A, B, C);

                Debug.WriteLine($"拐角 {i}: 角度 = {angle:F2}°");
                // Bounds are inclusive and refer to the angle at B: 180 is straight and values
                // near 0 are sharp turns. With range 30–150 a right angle (90) is smoothed and a
                // 170 vertex is kept.
                if (angle >= minAngle && angle <= maxAngle)
                {
                    Debug.WriteLine($"  角度{angle:F1}°在平滑范围({minAngle}-{maxAngle})，进行平滑");

                    // 计算自适应强度
                    double adaptiveIntensity = CalculateAdaptiveIntensity(angle, smoothIntensity);

                    // 进行固定距离平滑
                    SmoothSingleCornerFixed(result, A, B, C, adaptiveIntensity, segments, baseDistance);
                }
                else
                {
                    Debug.WriteLine($"  角度{angle:F1}°不在平滑范围({minAngle}-{maxAngle})，跳过");

                    // 角度不符合条件，保持原点不变
                    result.Add(B);
                }
            }

            result.Add(points[points.Length - 1]); // 始终保留终点

            // 过滤平滑后的密集点
            if (minSmoothDistance > 0)
            {
                result = FilterSmoothedPoints(result, minSmoothDistance);
            }

            Debug.WriteLine($"平滑完成: 原始{points.Length}点 → 结果{result.Count}点");
            return result.ToArray();
        }

        /// <summary>
        /// 计算拐角角度（使用更精确的地理坐标计算）
        /// </summary>
        private static double CalculateCornerAngleFixed(GeoPoint A, GeoPoint B, GeoPoint C)
        {
            try
            {
                // 将经纬度转换为平面坐标（近似）
                double dx1 = A.Longitude - B.Longitude;
                double dy1 = A.Latitude - B.Latitude;

                double dx2 = C.Longitude - B.Longitude;
                double dy2 = C.Latitude - B.Latitude;

                // 考虑纬度影响（经度长度随纬度变化）
                double cosLat = Math.Cos(B.Latitude * Math.PI / 180.0);
                // Scaling longitude by the cosine of B's latitude makes east and north steps
                // comparable; at 60° latitude a degree of longitude counts half as much.
                dx1 *= cosLat;
                dx2 *= cosLat;

                // 计算向量点积
                double dot = dx1 * dx2 + dy1 * dy2;

                // 计算向量长度
                double len1 = Math.Sqrt(dx1 * dx1 + dy1 * dy1);
                // A vector of near-zero length (A or C on top of B) has no direction, so the
                // vertex is reported as 180, i.e. straight, and is left unsmoothed unless maxAngle
                // reaches 180.
                double len2 = Math.Sqrt(dx2 * dx2 + dy2 * dy2);

                // 防止除零
                if (len1 < 1e-9 || len2 < 1e-9)
                    return 180.0;

                double cosAngle = dot / (len1 * len2);

                // 处理数值误差
                cosAngle = Math.Max(-1.0, Math.Min(1.0, cosAngle));

                // The result lies in 0–180 and does not tell left from right turns. Example near
                // the equator: A=(lon 0, lat 0), B=(1,0), C=(1,1) give vectors (−1,0) and (0,1),
                // dot 0, angle 90.
                double angle = Math.Acos(cosAngle) * 180.0 / Math.PI;

                return angle;
            }
            catch (Exception ex)
            {
                Debug.WriteLine($"角度计算异常: {ex.Message}");
                return 180.0;
            }
        }

        /// <summary>
        /// 固定距离平滑单个拐角（修复版）
        /// </summary>
        private static void SmoothSingleCornerFixed(List<GeoPoint> result,
            GeoPoint A, GeoPoint B, GeoPoint C,
            double intensity, int segments, int fixedSmoothDistance)
        {
            try
            {
                // 计算AB和BC线段长度（仅用于判断是否足够长）
                double lengthAB = CalculateApproximateDistance(A, B);
                double lengthBC = CalculateApproximateDistance(B, C);

                Debug.WriteLine($"  线段长度: AB={lengthAB:F1}m, BC={lengthBC:F1}m");

                // 确定平滑距离：取固定值和线段长度的50%中较小的值
                double smoothDistance = Math.Min(fixedSmoothDistance, lengthAB * 0.5);
                // Capping at half of each adjacent segment keeps neighbouring smoothed corners
                // from overlapping on their shared segment. Example: baseDistance 10, AB 30 m and
                // BC 8 m give min(10, 15, 4) = 4 m.
                smoothDistance = Math.Min(smoothDistance, lengthBC * 0.5);

                Debug.WriteLine($"  平滑距离: {smoothDistance:F1}m");

                // 计算平滑点
                GeoPoint P0 = CalculatePointOnLineFixed(B, A, smoothDistance);
                // The curve starts at P0 and ends at P2 with B only as control point, so it does
                // not pass through B.
                GeoPoint P2 = CalculatePointOnLineFixed(B, C, smoothDistance);

                // 验证点坐标是否有效
                Debug.WriteLine($"  平滑起点: 纬度={P0.Latitude:F10}, 经度={P0.Longitude:F10}");
                Debug.WriteLine($"  平滑终点: 纬度={P2.Latitude:F10}, 经度={P2.Longitude:F10}");

                // 检查坐标是否在有效范围内
                if (!IsValidCoordinate(P0) || !IsValidCoordinate(P2))
                {
                    Debug.WriteLine($"  ⚠️ 平滑点坐标异常，使用原始点");
                    result.Add(B);
                    return;
                }

                // 生成贝塞尔平滑点
                Debug.WriteLine($"  生成{segments}个平滑点");

                // t steps evenly from 0 to 1 inclusive, so both P0 and P2 are emitted; segments 4
                // gives t = 0, 0.25, 0.5, 0.75, 1, five points in place of B.
                for (int j = 0; j <= segments; j++)
                {
                    double t = (double)j / segments;
                    GeoPoint smoothed = QuadraticBezierFixed(P0, B, P2, t);

                    // 验证生成的平滑点坐标
                    if (IsValidCoordinate(smoothed))
                    {
                        result.Add(smoothed);
                        Debug.WriteLine($"    [{j}] 纬度={smoothed.Latitude:F10}, 经度={smoothed.Longitude:F10}");
                    }
                    else
                    {
                        Debug.WriteLine($"    ⚠️ 点{j}坐标异常，跳过");
                        // 如果平滑点异常，用原始B点代替
                        result.Add(B);
                    }
                }
            }
            catch (Exception ex)
            {
                // Points appended before the exception stay in result, followed by B.
                Debug.WriteLine($"  ⚠️ 平滑处理异常: {ex.Message}，使用原始点");
                // 出现异常时至少保留原始点
                result.Add(B);
            }
        }

        /// <summary>
        /// 固定距离计算点（修复方法签名，使用固定距离）
        /// </summary>
        private static GeoPoint CalculatePointOnLineFixed(GeoPoint from, GeoPoint to, double distance)
        {
            // 计算起点到终点的总距离
            double totalDistance = CalculateApproximateDistance(from, to);

            // 防止零距离（两个点重合的情况）
            if (totalDistance < 1e-9)
                return from;

            // 将固定距离转换为比例
            double ratio = distance / totalDistance;

            // 确保比例不会超过1（不超过终点）
            ratio = Math.Min(ratio, 0.99); // 稍微小于1，避免完全重合

            // 在地理坐标系中进行线性插值
            double lat = from.Latitude + (to.Latitude - from.Latitude) * ratio;
            // The metre distance becomes a fraction of the segment length that is applied linearly
            // to degrees and height: 4 m on a 30 m segment gives 0.133. The fraction is capped at
            // 0.99 so the point never reaches the far end, and a zero-length segment returns from
            // unchanged.
            double lon = from.Longitude + (to.Longitude - from.Longitude) * ratio;
            double height = from.Height + (to.Height - from.Height) * ratio;

            // 确保坐标在有效范围内
            lat = Math.Max(-90.0, Math.Min(90.0, lat));
            lon = Math.Max(-180.0, Math.Min(180.0, lon));

            // GeoPoint takes longitude first, then latitude, then height.
            return new GeoPoint(lon, lat, height);
        }

        /// <summary>
        /// 二次贝塞尔曲线计算（修复）
        /// </summary>
        private static GeoPoint QuadraticBezierFixed(GeoPoint p0, GeoPoint p1, GeoPoint p2, double t)
        {
            // The weights (1−t)², 2(1−t)t and t² sum to 1, so t = 0 returns p0 and t = 1 returns
            // p2; each coordinate and the height are blended separately.
            double u = 1 - t;

            double lat = u * u * p0.Latitude + 2 * u * t * p1.Latitude + t * t * p2.Latitude;
            double lon = u * u * p0.Longitude + 2 * u * t * p1.Longitude + t * t * p2.Longitude;
            double height = u * u * p0.Height + 2 * u * t * p1.Height + t * t * p2.Height;

            // 确保坐标在有效范围内
            lat = Math.Max(-90.0, Math.Min(90.0, lat));
            lon = Math.Max(-180.0, Math.Min(180.0, lon));

            return new GeoPoint(lon, lat, height);
        }

        /// <summary>
        /// 计算近似距离（米）
        /// </summary>
        private static double CalculateApproximateDistance(GeoPoint p1, GeoPoint p2)
        {
            // 使用简化的球面距离计算
            double deltaLat = (p2.Latitude - p1.Latitude) * 111319.9; // 纬度对距离的影响
            // Both degree differences are scaled by the same constant, longitude also by the
            // cosine of p1's latitude, and combined by Pythagoras; height is ignored.
            double deltaLon = (p2.Longitude - p1.Longitude) * 111319.9 *
                             Math.Cos(p1.Latitude * Math.PI / 180.0); // 考虑纬度影响的经度距离

            return Math.Sqrt(deltaLat * deltaLat + deltaLon * deltaLon);
        }

        /// <summary>
        /// 计算自适应平滑强度
        /// 角度越小，强度越大，最多为基础强度的2倍
        /// </summary>
        private static double CalculateAdaptiveIntensity(double angle, double baseIntensity)
        {
            // 强度与角度成反比，上限为2倍
            double intensityFactor = 90.0 / angle;
            // Example with base 1: 60° gives 1.5, 30° hits the cap at 2, and 120° gives 0.75; an
            // angle of 0 makes the factor infinite, which the cap also turns into 2.
            return baseIntensity * Math.Min(intensityFactor, 2.0);
        }

        /// <summary>
        /// 检查坐标是否有效
        /// </summary>
        private static bool IsValidCoordinate(GeoPoint point)
        {
            return point.Latitude >= -90 && point.Latitude <= 90 &&
                   point.Longitude >= -180 && point.Longitude <= 180;
        }

        /// <summary>
        /// 过滤平滑后的密集点
        /// </summary>
        private static List<GeoPoint> FilterSmoothedPoints(List<GeoPoint> points, double minDistance)
        {
            // These cases return the same list instance unfiltered.
            if (points == null || points.Count < 2 || minDistance <= 0)
                return points;

            Debug.WriteLine($"=== 过滤平滑后密集点 ===");
            Debug.WriteLine($"阈值: {minDistance}米, 原始点数: {points.Count}");

            var result = new List<GeoPoint>();
            result.Add(points[0]); // 始终保留起点

            for (int i = 1; i < points.Count; i++)
            {
                var lastPoint = result[result.Count - 1];
                var currentPoint = points[i];

                // 计算与上一个保留点的距离
                double distance = CalculateApproximateDistance(lastPoint, currentPoint);

                // Each point is compared with the last kept point, not its input predecessor, and
                // the final point is always kept. Example with a 2 m threshold: points at 0, 1,
                // 2.5 and 3 m keep 0, 2.5 and 3.
                if (distance >= minDistance || i == points.Count - 1)
                {
                    result.Add(currentPoint);
                }
                else
                {
                    Debug.WriteLine($"过滤平滑点{i}: 距离{distance:F1}m < {minDistance}m");
                }
            }

            Debug.WriteLine($"平滑后过滤完成: {points.Count}点 → {result.Count}点");
            return result;
        }
    }
}
