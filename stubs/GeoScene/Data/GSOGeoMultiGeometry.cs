// Stand-in for GeoScene.Data.GSOGeoMultiGeometry (GeoScene globe engine, not served): a geometry made of sub-geometries.
using System.Collections.Generic;
using System.Linq;

namespace GeoScene.Data
{
    public class GSOGeoMultiGeometry : GSOGeometry
    {
        private List<GSOGeometry> _items = new List<GSOGeometry>();

        public GSOGeoMultiGeometry() : base(EnumGeometryType.ggtMutilGeometry)
        {
        }

        public int GetCount() => _items.Count;

        /// <summary>Adds a sub-geometry (as read from a layer file).</summary>
        internal void Add(GSOGeometry geometry) => _items.Add(geometry);

        public GSOGeometry GetSubGeometry(int index) => index >= 0 && index < _items.Count ? _items[index] : null;

        protected override void CopyParts()
        {
            _items = _items.ConvertAll(g => g.Clone());
        }

        internal override IEnumerable<GSOPoint3d> Points() => _items.SelectMany(g => g.Points());
    }
}
