// Stand-in for GeoScene.Data.GSOGeoFrameAnimation (GeoScene globe engine, not served): a frame-animated model; keeps its settings, plays nothing.
namespace GeoScene.Data
{
    public class GSOGeoFrameAnimation : GSOGeoEntity
    {
        public GSOGeoFrameAnimation() : base(EnumGeometryType.Geo_Frame)
        {
        }

        public string FilePath { get; set; }

        public string MD2TexturePath { get; set; }

        public bool IsAsynLoaded { get; set; }

        public bool IsSlerpPlayed { get; set; }

        public int StartAnimationFrag { get; set; }

        public int EndAnimationFrag { get; set; }

        public double PositionX { get { return Position.X; } set { Position = new GSOPoint3d(value, Position.Y, Position.Z); } }

        public double PositionY { get { return Position.Y; } set { Position = new GSOPoint3d(Position.X, value, Position.Z); } }

        public double PositionZ { get { return Position.Z; } set { Position = new GSOPoint3d(Position.X, Position.Y, value); } }

        /// <summary>True when a position has been given.</summary>
        public bool IsCoordInfoValid() => !Position.IsEmpty();    }
}
