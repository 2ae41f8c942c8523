// Stand-in for GeoScene.Data.GSOProjectManager (GeoScene globe engine, not served): registers projections (PROJ.4 strings) and converts points with them; a negative ID means the last one registered (with none registered, 3° Gauss-Krüger zones in metres, the zone number leading the easting).
using System;
using System.Collections.Generic;

namespace GeoScene.Data
{
    public static class GSOProjectManager
    {
        private static readonly List<Proj4> Projects = new List<Proj4>();

        public static int AddProject(string proj4)
        {
            lock (Projects)
            {
                Projects.Add(new Proj4(proj4));
                return Projects.Count - 1;
            }
        }

        private static Proj4 Get(int id)
        {
            lock (Projects)
            {
                if (id < 0)
                    id = Projects.Count - 1;
                return id >= 0 && id < Projects.Count ? Projects[id] : null;
            }
        }

        /// <summary>Lon/lat to projected coordinates; with none registered, the 3° Gauss-Krüger zone of the point (easting = zone × 1,000,000 + 500,000 + x).</summary>
        public static GSOPoint2d Forward(GSOPoint2d lonLat, int id)
        {
            Proj4 project = Get(id);
            if (project != null)
                return project.Forward(lonLat);
            int zone = (int)Math.Round(lonLat.X / 3);
            GSOPoint2d xy = Zone(zone).Forward(lonLat);
            return new GSOPoint2d(xy.X + zone * 1000000.0, xy.Y);
        }

        /// <summary>Projected coordinates to lon/lat; with none registered, the zone is read from the easting.</summary>
        public static GSOPoint2d Inverse(GSOPoint2d xy, int id)
        {
            Proj4 project = Get(id);
            if (project != null)
                return project.Inverse(xy);
            int zone = (int)Math.Floor(xy.X / 1000000);
            return Zone(zone).Inverse(new GSOPoint2d(xy.X - zone * 1000000.0, xy.Y));
        }

        private static Proj4 Zone(int zone) => new Proj4("+proj=tmerc +lon_0=" + zone * 3 + " +x_0=500000");
    }
}
