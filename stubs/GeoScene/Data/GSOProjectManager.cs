// Stand-in for GeoScene.Data.GSOProjectManager (GeoScene globe engine, not served): registers projections (PROJ.4 strings) and converts points with them; a negative ID means the last one registered.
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
                return id >= 0 && id < Projects.Count ? Projects[id] : new Proj4("+proj=longlat");
            }
        }

        /// <summary>Lon/lat to projected coordinates.</summary>
        public static GSOPoint2d Forward(GSOPoint2d lonLat, int id) => Get(id).Forward(lonLat);

        /// <summary>Projected coordinates to lon/lat.</summary>
        public static GSOPoint2d Inverse(GSOPoint2d xy, int id) => Get(id).Inverse(xy);
    }
}
