// Stand-in for GeoScene.Globe.GSOLayer (GeoScene globe engine, not served): a layer of the globe; keeps its name (the data path it was opened from; a layer on a dataset shares that name with its dataset), settings and the features added to it; saving writes the features to a .kml, .kmz or .lgd file as plain KML (KmlFile).
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GeoScene.Data;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOLayer
    {
        private static int _lastId;
        private readonly GSOFeatures _ownRoot;

        public GSOLayer(GSODataset dataset = null, EnumLayerType type = EnumLayerType.Feature)
        {
            ID = Interlocked.Increment(ref _lastId);
            Dataset = dataset;
            Type = type;
            _ownRoot = new GSOFeatures(true);
            Root.Layer = this;
        }

        /// <summary>The features of the layer: its feature dataset's, or its own.</summary>
        internal GSOFeatures Root => (Dataset as GSOFeatureDataset)?.Root ?? _ownRoot;

        /// <summary>The globe the layer was added to.</summary>
        internal GSOGlobe Globe { get; set; }

        /// <summary>The group that holds the layer.</summary>
        internal GSOLayerGroup Parent { get; set; }

        public int ID { get; }

        private string _name;

        /// <summary>The data path: a layer on a dataset shares its dataset's name, so naming the layer another file makes a save of either write that file.</summary>
        public string Name { get => Dataset != null ? Dataset.Name : _name; set { if (Dataset != null) Dataset.Name = value; else _name = value; } }

        public string Caption { get; set; }

        public string Alias { get; set; }

        public EnumLayerType Type { get; }

        public GSODataset Dataset { get; }

        public bool Valid => true;

        public bool Visible { get; set; } = true;

        public bool Editable { get; set; }

        public bool Selectable { get; set; } = true;

        public bool Snapable { get; set; }

        public bool Collidable { get; set; }

        public bool Override { get; set; }

        public bool OnlyShowMostNearRange { get; set; }

        public double Opaque { get; set; } = 1;

        public EnumAltitudeMode AltitudeMode { get; set; }

        public GSOStyle Style { get; set; }

        public double MaxVisibleAltitude { get; set; }

        public double MinVisibleAltitude { get; set; }

        public double ObjectMaxVisibleDistance { get; set; }

        public double ObjectMinVisibleDistance { get; set; }

        public double ObjectMaxVisiblePixelSize { get; set; }

        public double ObjectMinVisiblePixelSize { get; set; }

        /// <summary>The bounds of the layer's features (its dataset's, when it has one); they follow the features.</summary>
        public GSORect2d LatLonBounds => GSORect2d.Of(Root.All().Where(f => f.Geometry != null).SelectMany(f => f.Geometry.Points()));

        public GSORect2d LatLonBoxBounds => LatLonBounds;

        /// <summary>The extent follows the features; nothing is cached, so there is nothing to update.</summary>
        public void UpdateBounds()
        {
        }

        public GSOFeature AddFeature(GSOFeature feature)
        {
            Root.Add(feature);
            UpdateBounds();
            return feature;
        }

        public GSOFeatures GetAllFeatures() => Root.Snapshot();

        public GSOFeature GetFeatureByID(int id) => Root.FindByID(id);

        /// <summary>Features with the given name, here and inside folders; with exact false the name need only be contained.</summary>
        public GSOFeatures GetFeatureByName(string name, bool exact)
        {
            GSOFeatures result = new GSOFeatures();
            foreach (GSOFeature f in Root.All())
                if (f.Name != null && name != null && (exact ? f.Name == name : f.Name.Contains(name)))
                    result.Add(f);
            return result;
        }

        /// <summary>Features whose geometry lies inside (or, when not wholly, touches) a polygon.</summary>
        public GSOFeatures FindFeaturesInPolygon(GSOGeoPolygon3D polygon, bool wholly, bool deep) => FindIn(Root, polygon, wholly, deep);

        internal static GSOFeatures FindIn(GSOFeatures root, GSOGeoPolygon3D polygon, bool wholly, bool deep)
        {
            GSOFeatures result = new GSOFeatures();
            if (polygon == null)
                return result;
            IEnumerable<GSOFeature> items = deep ? root.All() : Enumerable.Range(0, root.Length).Select(i => root[i]);
            foreach (GSOFeature f in items)
            {
                if (f.Geometry == null || f is GSOFeatureFolder)
                    continue;
                List<GSOPoint3d> pts = f.Geometry.Points().ToList();
                if (pts.Count == 0)
                    continue;
                // Not wholly: the feature touches the area (a line crossing it counts, with no vertex inside).
                bool inside = wholly ? pts.All(p => GSOMath.IsPointWithinPolygon(p, polygon, false)) : GeoOps.Intersects(f.Geometry, polygon);
                if (inside)
                    result.Add(f);
            }
            return result;
        }

        public void RemoveFeatureByID(int id) => Root.FindByID(id)?.Delete();

        public void RemoveAllFeature() => Root.Clear();

        public bool IsDestLayerFeatureAdd() => Globe != null && ReferenceEquals(Globe.DestLayerFeatureAdd, this);

        public bool IsSameInnerObject(GSOLayer other) => ReferenceEquals(this, other);

        /// <summary>Redraws the layer; nothing is drawn by the stand-in.</summary>
        public void Refresh(bool rebuild = false)
        {
        }

        /// <summary>Writes the layer's features to its file (its name) when that is a .kml, .kmz or .lgd file; other files are not written.</summary>
        public void Save() => SaveAs(Name);

        /// <summary>Writes the layer's features to a .kml, .kmz or .lgd file (the layer keeps its name).</summary>
        public void SaveAs(string path) => KmlFile.Write(Root, path, Name);
    }
}
