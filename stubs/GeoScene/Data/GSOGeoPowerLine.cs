// Stand-in for GeoScene.Data.GSOGeoPowerLine (GeoScene globe engine, not served): a power line through a list of tower nodes.
using System.Collections.Generic;
using System.Linq;

namespace GeoScene.Data
{
    public class GSOGeoPowerLine : GSOGeometry
    {
        private List<GSOGeoPowerLineNode> _nodes = new List<GSOGeoPowerLineNode>();

        public GSOGeoPowerLine() : base(EnumGeometryType.Polyline)
        {
        }

        public GSOElecLineStyle3D LinkLineStyle { get; set; }

        public void AddNode(GSOGeoPowerLineNode node) => _nodes.Add(node);

        internal override IEnumerable<GSOPoint3d> Points() => _nodes.Select(n => n.Position);
    }
}
