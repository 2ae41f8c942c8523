// Stand-in for GeoScene.Globe.GSOTerrain (GeoScene globe engine, not served): a terrain of the globe; keeps the path it was opened from and its settings; no elevation is read.
using System.Threading;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOTerrain
    {
        private static int _lastId;

        public GSOTerrain()
        {
            ID = Interlocked.Increment(ref _lastId);
        }

        internal GSOTerrainGroup Parent { get; set; }

        public int ID { get; }

        public string Name { get; set; }

        public string Caption { get; set; }

        public GSODataset Dataset { get; internal set; }

        public bool Visible { get; set; } = true;

        public int NodataValue { get; set; }

        /// <summary>The terrain's extent; unknown until its data is read, which the stand-in does not do.</summary>
        public GSORect2d LatLonBounds { get; internal set; }

        public bool IsSameInnerObject(GSOTerrain other) => ReferenceEquals(this, other);
    }
}
