// Stand-in for GeoScene.Data.GSOGeoDynamicRoute (GeoScene globe engine, not served): an object moving along a route; playing only changes its state; a copy has its own route and actor.
using System.Collections.Generic;

namespace GeoScene.Data
{
    public class GSOGeoDynamicRoute : GSOGeometry
    {
        public GSOGeoDynamicRoute() : base(EnumGeometryType.DynamicRoute)
        {
        }

        public GSORoute Route { get; set; } = new GSORoute();

        public GSOGeometry ActorGeometry { get; set; }

        public int RepeatCount { get; set; }

        public int TimerInterval { get; set; }

        public void RePlay() => IsPlaying = true;

        public void Stop() => IsPlaying = false;

        protected override void CopyParts()
        {
            Route = Route?.Copy();
            ActorGeometry = ActorGeometry?.Clone();
        }

        internal override IEnumerable<GSOPoint3d> Points() => Route?.Points ?? new GSOPoint3d[0];
    }
}
