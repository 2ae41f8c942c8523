// Part of the GeoScene stand-in (the engine is not served): samples a line at a fixed step with ground height 0, for the profile analyses.
using System;
using System.Collections.Generic;
using GeoScene.Data;

namespace GeoScene.Builder
{
    internal static class ProfileSampler
    {
        public static bool Sample(GSOGeoPolyline3D line, double step, out GSOProfilePoint[] points, out double length, out GSOPoint3d start, out GSOPoint3d end, out GSOPoint3d highest, out GSOPoint3d lowest)
        {
            List<GSOProfilePoint> result = new List<GSOProfilePoint>();
            length = line?.GetSphereLength() ?? 0;
            start = end = highest = lowest = GSOPoint3d.Empty;
            if (line == null || line.PartCount == 0 || line[0].Count < 2 || step <= 0)
            {
                points = result.ToArray();
                return false;
            }
            for (double s = 0; s <= length; s += step)
            {
                GSOGeoPolyline3D piece = line.GetSegment(s, s);
                if (piece.PartCount > 0 && piece[0].Count > 0)
                {
                    GSOPoint3d p = piece[0][0];
                    result.Add(new GSOProfilePoint { Point = new GSOPoint3d(p.X, p.Y, 0) });
                }
            }
            points = result.ToArray();
            // Start and end take the X and Y of the first part's first and last vertices at height
            // 0, and highest and lowest are both set to the start point rather than to any
            // measured extreme.
            GSOPoint3d a = line[0][0], b = line[0][line[0].Count - 1];
            start = new GSOPoint3d(a.X, a.Y, 0);
            end = new GSOPoint3d(b.X, b.Y, 0);
            highest = lowest = start;
            return true;
        }
    }
}
