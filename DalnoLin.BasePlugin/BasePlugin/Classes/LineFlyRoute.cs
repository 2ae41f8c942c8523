// Program D's route of camera stations along a line, shared by the two windows missing from DalnoLin.BasePlugin that fly the camera
// along a line (FrmFlyAlongLine and FrmDrivingSimulator): it turns the line into the FlyTo stations that
// Animation.CreateAnimation plays as an animation page.
using System;
using System.Collections.Generic;
using GeoScene.Data;
using GeoScene.Globe;

namespace DalnoLin.BasePlugin.Classes
{
    /// <summary>
    /// Camera stations along the first part of a line: at each vertex the camera stands height metres above the
    /// point (above the ground under it when followGround is set) and looks along the next leg (or at a fixed
    /// heading). Moving along a leg takes its length divided by speed (metres per second); turning at a vertex takes
    /// the turn angle divided by turnSpeed (degrees per second).
    /// </summary>
    static class LineFlyRoute
    {
        /// <summary>
        /// Bearing from a to b in degrees clockwise from north, 0 to 360.
        /// </summary>
        public static double Heading(GSOPoint3d a, GSOPoint3d b)
        {
            double dx = (b.X - a.X) * Math.Cos(a.Y * Math.PI / 180);
            double dy = b.Y - a.Y;
            double heading = Math.Atan2(dx, dy) * 180 / Math.PI;
            return heading < 0 ? heading + 360 : heading;
        }

        public static List<FlyTo> Create(GSOGeoPolyline3D line, double height, double tilt, double? fixedHeading, double speed, double turnSpeed, Func<double, double, double> ground = null)
        {
            var stations = new List<FlyTo>();
            if (line == null || line.PartCount == 0 || line[0].Count < 2 || speed <= 0)
                return stations;
            GSOPoint3ds points = line[0];
            Func<int, double> legHeading = i => fixedHeading ?? Heading(points[i], points[i + 1]);
            Func<int, double, FlyTo> station = (i, heading) =>
            {
                GSOPoint3d p = points[i];
                double baseZ = ground != null ? ground(p.X, p.Y) : p.Z;
                return new FlyTo
                {
                    Name = "站点" + (i + 1),
                    camera = new GSOCameraState
                    {
                        Longitude = p.X,
                        Latitude = p.Y,
                        Altitude = baseZ + height,
                        AltitudeMode = EnumAltitudeMode.Absolute,
                        Distance = 0,
                        Heading = heading,
                        Tilt = tilt,
                    },
                };
            };
            stations.Add(station(0, legHeading(0)));
            for (int i = 1; i < points.Count; i++)
            {
                double heading = legHeading(i - 1);
                FlyTo arrive = station(i, heading);
                arrive.Duration = Math.Max(0.01, GSOMath.ComputeVincentyDist(points[i - 1].X, points[i - 1].Y, points[i].X, points[i].Y) / speed);
                stations.Add(arrive);
                if (i < points.Count - 1 && fixedHeading == null)
                {
                    double next = legHeading(i);
                    double turn = Math.Abs(((next - heading) % 360 + 540) % 360 - 180);
                    if (turn > 0.5 && turnSpeed > 0)
                    {
                        FlyTo turnTo = station(i, next);
                        turnTo.Duration = turn / turnSpeed;
                        stations.Add(turnTo);
                    }
                }
            }
            return stations;
        }
    }
}
