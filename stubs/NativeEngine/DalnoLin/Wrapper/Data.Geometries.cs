// Stand-in for the globe engine's geometry objects (DalnoLin.Data.*Geometry, PositionProperty):
// managed objects that keep their positions; lengths are measured on the WGS84 ellipsoid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DalnoLin.Data
{
    public abstract partial class Geometry
    {
        public virtual GeometryType Type => GeometryType.Undefined;

        public float MinDisplayDistance { get; set; }

        public float MaxDisplayDistance { get; set; }

        public virtual Geometry Clone()
        {
            return (Geometry)MemberwiseClone();
        }

        protected T CopyBaseTo<T>(T copy) where T : Geometry
        {
            copy.MinDisplayDistance = MinDisplayDistance;
            copy.MaxDisplayDistance = MaxDisplayDistance;
            return copy;
        }

        private void hyy()
        {
            // No native geometry is held by the stand-in.
        }
    }

    public partial class PointGeometry : Geometry
    {
        public PointGeometry()
        {
        }

        public PointGeometry(PositionProperty position)
        {
            Position = position;
        }

        public PointGeometry(GeoPoint position)
        {
            Position = new ConstantPositionProperty(position);
        }

        public PositionProperty Position { get; set; }

        public override GeometryType Type => GeometryType.Point;

        public override Geometry Clone()
        {
            return CopyBaseTo(new PointGeometry(Position?.Copy()));
        }
    }

    public partial class PolylineGeometry : Geometry
    {
        private GeoPoint[] _positions = new GeoPoint[0];

        public PolylineGeometry()
        {
        }

        public PolylineGeometry(GeoPoint[] positions)
        {
            Positions = positions;
        }

        public GeoPoint[] Positions
        {
            get => (GeoPoint[])_positions.Clone();
            set => _positions = value == null ? new GeoPoint[0] : (GeoPoint[])value.Clone();
        }

        public override GeometryType Type => GeometryType.Polyline;

        /// <summary>Length along the line in metres, each segment measured on the ellipsoid with its height difference.</summary>
        public double GetSpaceLength()
        {
            double length = 0;
            for (int i = 1; i < _positions.Length; i++)
            {
                length += SegmentLength(_positions[i - 1], _positions[i]);
            }
            return length;
        }

        /// <summary>The point at the given distance (metres) along the line; the ends clamp.</summary>
        public GeoPoint GetSpacePoint(double distance)
        {
            if (_positions.Length == 0)
            {
                return new GeoPoint();
            }
            if (distance <= 0)
            {
                return _positions[0];
            }
            for (int i = 1; i < _positions.Length; i++)
            {
                double segment = SegmentLength(_positions[i - 1], _positions[i]);
                if (distance <= segment && segment > 0)
                {
                    double t = distance / segment;
                    GeoPoint a = _positions[i - 1], b = _positions[i];
                    return new GeoPoint(a.Longitude + (b.Longitude - a.Longitude) * t,
                                        a.Latitude + (b.Latitude - a.Latitude) * t,
                                        a.Height + (b.Height - a.Height) * t);
                }
                distance -= segment;
            }
            return _positions[_positions.Length - 1];
        }

        internal static double SegmentLength(GeoPoint a, GeoPoint b)
        {
            double ground = Geodesy.VincentyDistance(a.Longitude, a.Latitude, b.Longitude, b.Latitude);
            double dh = b.Height - a.Height;
            return Math.Sqrt(ground * ground + dh * dh);
        }

        public override Geometry Clone()
        {
            return CopyBaseTo(new PolylineGeometry(_positions));
        }
    }

    public partial class PolygonGeometry : Geometry
    {
        private PolygonHierarchy _hierarchy;

        public PolygonGeometry()
        {
            _hierarchy = new PolygonHierarchy { Positions = new GeoPoint[0] };
        }

        public PolygonGeometry(PolygonHierarchy hierarchy)
        {
            Hierarchy = hierarchy;
        }

        public PolygonHierarchy Hierarchy
        {
            get => CopyHierarchy(_hierarchy);
            set => _hierarchy = CopyHierarchy(value);
        }

        public override GeometryType Type => GeometryType.Polygon;

        public bool PolygonIsIntersect(PolygonGeometry other)
        {
            return GeometryOperations.Intersects(this, other);
        }

        /// <summary>The union of the two areas; null when they cannot be joined (a ring that crosses itself).</summary>
        public PolygonGeometry PolygonUnionPolygon(PolygonGeometry other)
        {
            try
            {
                return GeometryOperations.Union(this, other);
            }
            catch (NetTopologySuite.Geometries.TopologyException)
            {
                return null;
            }
        }

        internal static PolygonHierarchy CopyHierarchy(PolygonHierarchy source)
        {
            return new PolygonHierarchy
            {
                Positions = source.Positions == null ? new GeoPoint[0] : (GeoPoint[])source.Positions.Clone(),
                Holes = source.Holes?.Select(CopyHierarchy).ToArray()
            };
        }

        public override Geometry Clone()
        {
            return CopyBaseTo(new PolygonGeometry(_hierarchy));
        }
    }

    public partial class RectangleGeometry : Geometry
    {
        public RectangleGeometry()
        {
        }

        public RectangleGeometry(GlobeRectangle rectangle)
        {
            Rectangle = rectangle;
        }

        public GlobeRectangle Rectangle { get; set; }

        /// <summary>Rotation of the rectangle about its centre, in degrees.</summary>
        public double Rotate { get; set; }

        public override GeometryType Type => GeometryType.Rectangle;

        public override Geometry Clone()
        {
            return CopyBaseTo(new RectangleGeometry(Rectangle) { Rotate = Rotate });
        }
    }

    public partial class MultiGeometry : Geometry
    {
        private readonly List<Geometry> _geometries = new List<Geometry>();

        public MultiGeometry()
        {
        }

        public MultiGeometry(Geometry[] geometries)
        {
            if (geometries != null)
            {
                _geometries.AddRange(geometries.Where(g => g != null));
            }
        }

        public int Count => _geometries.Count;

        public Geometry this[int index] => _geometries[index];

        public override GeometryType Type => GeometryType.Multi;

        public override Geometry Clone()
        {
            return CopyBaseTo(new MultiGeometry(_geometries.Select(g => g.Clone()).ToArray()));
        }
    }

    public abstract partial class PositionProperty
    {
        internal abstract PositionProperty Copy();

        private void ien()
        {
            // No native property is held by the stand-in.
        }
    }

    /// <summary>A position that does not change over time.</summary>
    public partial class ConstantPositionProperty : PositionProperty
    {
        private GeoPoint _value;

        public ConstantPositionProperty(ValueType position)
        {
            _value = position is GeoPoint point ? point : default(GeoPoint);
        }

        public ConstantPositionProperty(GeoPoint position)
        {
            _value = position;
        }

        public override GeoPoint GetValue() => _value;

        internal override PositionProperty Copy() => new ConstantPositionProperty(_value);
    }

    /// <summary>A position that moves along a route; the stand-in keeps the route and reports its start.</summary>
    public partial class AlongRoutePositionProperty : PositionProperty
    {
        private GeoPoint[] _route = new GeoPoint[0];

        public AlongRoutePositionProperty()
        {
        }

        public AlongRoutePositionProperty(GeoPoint[] route)
        {
            Route = route;
        }

        public GeoPoint[] Route
        {
            get => (GeoPoint[])_route.Clone();
            set => _route = value == null ? new GeoPoint[0] : (GeoPoint[])value.Clone();
        }

        public double Speed { get; set; }

        public bool Loop { get; set; }

        public bool Closed { get; set; }

        public bool Reversed { get; set; }

        /// <summary>Starts the movement over from the beginning of the route.</summary>
        public void Restart()
        {
        }

        public override GeoPoint GetValue()
        {
            if (_route.Length == 0)
            {
                return default(GeoPoint);
            }
            return Reversed ? _route[_route.Length - 1] : _route[0];
        }

        internal override PositionProperty Copy()
        {
            return new AlongRoutePositionProperty(_route) { Speed = Speed, Loop = Loop, Closed = Closed, Reversed = Reversed };
        }
    }
}
