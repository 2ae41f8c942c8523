/*
 * Holds the orbit-around-center speed and direction and turns them into a signed fly speed.
 * GetSignedOrbitAroundCenterFlySpeed combines the clamped, step-rounded speed with the normalized
 * direction, so out-of-range speeds and unrecognized direction text are corrected before they
 * reach the caller.
 */
using System;
using Newtonsoft.Json;

namespace GarneVex.Core.Classes
{
    /// <summary>
    /// 操作控制相关参数配置
    /// </summary>
    public class MapBrowseConfig
    {
        public const double DefaultOrbitAroundCenterSpeed = 1.0;
        public const double MinOrbitAroundCenterSpeed = 0.1;
        public const double MaxOrbitAroundCenterSpeed = 50.0;
        public const double OrbitAroundCenterSpeedStep = 0.1;
        public const string OrbitDirectionClockwise = "Clockwise";
        public const string OrbitDirectionCounterClockwise = "CounterClockwise";
        public const string DefaultOrbitAroundCenterDirection = OrbitDirectionCounterClockwise;

        public double GetClampedOrbitAroundCenterSpeed()
        {
            var speed = orbitAroundCenterSpeed;
            // NaN or infinity returns the 1.0 default before any clamping. Any other speed is
            // clamped to [0.1, 50], snapped to the nearest 0.1 step and clamped again. For
            // example, 3.14 gives about 3.1 and 75 gives 50.
            if (double.IsNaN(speed) || double.IsInfinity(speed))
                return DefaultOrbitAroundCenterSpeed;
            if (speed < MinOrbitAroundCenterSpeed)
                speed = MinOrbitAroundCenterSpeed;
            if (speed > MaxOrbitAroundCenterSpeed)
                speed = MaxOrbitAroundCenterSpeed;

            speed = Math.Round(speed / OrbitAroundCenterSpeedStep) * OrbitAroundCenterSpeedStep;
            if (speed < MinOrbitAroundCenterSpeed)
                speed = MinOrbitAroundCenterSpeed;
            if (speed > MaxOrbitAroundCenterSpeed)
                speed = MaxOrbitAroundCenterSpeed;
            return speed;
        }

        public string GetNormalizedOrbitAroundCenterDirection()
        {
            // Only a case-insensitive match of Clockwise returns Clockwise; null, empty or any
            // other text becomes CounterClockwise.
            return string.Equals(orbitAroundCenterDirection, OrbitDirectionClockwise, StringComparison.OrdinalIgnoreCase)
                ? OrbitDirectionClockwise
                : DefaultOrbitAroundCenterDirection;
        }

        public double GetSignedOrbitAroundCenterFlySpeed()
        {
            var speed = GetClampedOrbitAroundCenterSpeed();
            // Counter-clockwise keeps the speed positive and clockwise negates it, so a speed of 2
            // clockwise gives -2.
            return GetNormalizedOrbitAroundCenterDirection() == DefaultOrbitAroundCenterDirection ? speed : -speed;
        }

        /// <summary>
        /// 环绕中心点速度
        /// </summary>
        public double orbitAroundCenterSpeed { get; set; } = DefaultOrbitAroundCenterSpeed;

        /// <summary>
        /// 环绕中心点方向：Clockwise / CounterClockwise
        /// </summary>
        public string orbitAroundCenterDirection { get; set; } = DefaultOrbitAroundCenterDirection;
    }
}
