// Stand-in for GeoScene.Data.GSOGeometry (GeoScene globe engine, not served): the base of every geometry kind; keeps its name, style and placement; a copy has its own label and its own styles.
using System.Collections.Generic;
using System.Linq;

namespace GeoScene.Data
{
    public class GSOGeometry
    {
        private readonly EnumGeometryType _type;

        protected GSOGeometry() : this(0)
        {
        }

        protected GSOGeometry(EnumGeometryType type)
        {
            _type = type;
        }

        public string Name { get; set; }

        public virtual EnumGeometryType Type => _type;

        public EnumAltitudeMode AltitudeMode { get; set; }

        public GSOStyle Style { get; set; }

        public GSOExtrudeStyle ExtrudeStyle { get; set; }

        public GSOLabel Label { get; set; }

        public bool HighLight { get; set; }

        /// <summary>The view saved with the geometry.</summary>
        public GeoScene.Globe.GSOCameraState CameraState { get; set; }

        public bool IsEntity => this is GSOGeoEntity;

        /// <summary>Whether the points are lon/lat (true) or projected.</summary>
        public bool LatLonCoord { get; set; } = true;

        /// <summary>Animated kinds play by the engine's clock; the stand-in only keeps the state.</summary>
        public bool IsPlaying { get; set; }

        public float PlaySpeed { get; set; }

        public void Play() => IsPlaying = true;

        /// <summary>The 2D bounds of the points the geometry holds.</summary>
        public GSORect2d Bounds => GSORect2d.Of(Points());

        /// <summary>The 3D bounds of the points the geometry holds.</summary>
        public GSOBox3d GeoBBox
        {
            get
            {
                List<GSOPoint3d> pts = Points().ToList();
                return pts.Count == 0 ? new GSOBox3d() : new GSOBox3d(GSORect2d.Of(pts), pts.Min(p => p.Z), pts.Max(p => p.Z));
            }
        }

        /// <summary>The centre of the 3D bounds.</summary>
        public GSOPoint3d GeoCenterPoint => GeoBBox.Center;

        /// <summary>A copy of this geometry; point lists, the label and the styles (with what each holds) are copied.</summary>
        public GSOGeometry Clone() => Copy(true);

        /// <summary>A copy with its own point lists and label; its style and extrude style are copies when copyStyles, else the same objects as this geometry's (as a feature's Geometry setter keeps them).</summary>
        internal GSOGeometry Copy(bool copyStyles)
        {
            GSOGeometry copy = (GSOGeometry)MemberwiseClone();
            copy.Label = Label?.Copy();
            if (copyStyles)
            {
                copy.Style = Style?.Clone();
                copy.ExtrudeStyle = (GSOExtrudeStyle)ExtrudeStyle?.Clone();
            }
            copy.CopyParts();
            return copy;
        }

        /// <summary>Lets a kind deep-copy what it holds after MemberwiseClone.</summary>
        protected virtual void CopyParts()
        {
        }

        /// <summary>The points the geometry holds, for bounds.</summary>
        internal virtual IEnumerable<GSOPoint3d> Points()
        {
            yield break;
        }

        public virtual void MoveZ(double dz)
        {
        }
    }
}
