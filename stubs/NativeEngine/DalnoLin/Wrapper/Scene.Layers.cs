// Stand-in for the globe engine's layers (DalnoLin.Scene.Layer and its kinds): managed objects that
// keep their source path, visibility and (for feature layers) their feature tree; a feature layer is
// saved to and reopened from the stand-in's own JSON file (FeatureLayerFile), or a .kml/.kmz,
// a 3D tiles layer's extent is its tileset.json root region; no other data file is parsed, and nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Data;

namespace DalnoLin.Scene
{
    public abstract partial class Layer
    {
        private string _name;

        protected Layer()
        {
            Show = true;
            Selectable = true;
        }

        protected Layer(string url) : this()
        {
            Url = url ?? string.Empty;
        }

        /// <summary>The source the layer was opened from (a file path or an address); empty for a layer made in memory.</summary>
        public string Url { get; protected set; }

        public string Name
        {
            get => _name ?? (string.IsNullOrEmpty(Url) ? string.Empty : System.IO.Path.GetFileNameWithoutExtension(Url));
            set => _name = value;
        }

        public bool Show { get; set; }

        public bool Selectable { get; set; }

        public bool Editable { get; set; }

        public abstract LayerType Type { get; }

        public virtual BoundingRegion BoundingRegion => default(BoundingRegion);

        public string GetLayerPath()
        {
            return Url;
        }

        private void ReleaseNative()
        {
            if (_readyGcHandle.IsAllocated)
            {
                _readyGcHandle.Free();
            }
        }
    }

    /// <summary>A layer of vector features kept in a tree of groups under Root.</summary>
    public partial class FeatureLayer : Layer
    {
        private readonly List<AttributeField> _schema = new List<AttributeField>();
        private readonly FeatureGroup _root;

        public FeatureLayer(string url) : base(url)
        {
            _root = new FeatureGroup { Name = Name };
            _root.AttachToLayer(this);
            Editable = true;
            FeatureLayerFile.Read(this, url);
        }

        public override LayerType Type => LayerType.Feature;

        public FeatureGroup Root => _root;

        /// <summary>True once the layer exists; a path that cannot be opened still gives an empty, valid layer.</summary>
        public bool Valid => true;

        public string UserDefinedInfo { get; set; }

        public AttributeField[] AttributeSchema => _schema.ToArray();

        /// <summary>Adds a text field to the schema.</summary>
        public bool AddAttributeField(string name)
        {
            return AddAttributeField(name, AttributeType.String, 0);
        }

        public bool AddAttributeField(string name, AttributeType type)
        {
            return AddAttributeField(name, type, 0);
        }

        /// <summary>Adds a field to the schema; false when the name is empty or already taken.</summary>
        public bool AddAttributeField(string name, AttributeType type, int width)
        {
            if (string.IsNullOrEmpty(name) || _schema.Any(f => f.name == name))
            {
                return false;
            }
            _schema.Add(new AttributeField { name = name, type = type });
            return true;
        }

        public void RemoveAttributeField(string name)
        {
            _schema.RemoveAll(f => f.name == name);
            foreach (Feature feature in AllFeatures(_root))
            {
                feature.RemoveAttribute(name);
            }
        }

        public void RenameAttributeField(string oldName, string newName)
        {
            int index = _schema.FindIndex(f => f.name == oldName);
            if (index < 0 || string.IsNullOrEmpty(newName) || _schema.Any(f => f.name == newName))
            {
                return;
            }
            _schema[index] = new AttributeField { name = newName, type = _schema[index].type };
            foreach (Feature feature in AllFeatures(_root))
            {
                if (feature.HasAttribute(oldName))
                {
                    object value = feature.GetAttributeValue(oldName);
                    feature.RemoveAttribute(oldName);
                    feature.SetAttribute(newName, value);
                }
            }
        }

        /// <summary>Moves a feature of this layer under the given group (of this layer) at the given position.</summary>
        public void MoveFeature(Feature feature, FeatureGroup parent, int index)
        {
            if (feature == null || parent == null)
            {
                return;
            }
            if (!ReferenceEquals(parent.Layer, this))
            {
                throw new ArgumentException("The target group does not belong to this layer.", nameof(parent));
            }
            parent.Insert(index, feature);
        }

        /// <summary>Writes the layer to its file in the stand-in's own JSON (see FeatureLayerFile); false for a layer with no file.</summary>
        public bool Save()
        {
            return FeatureLayerFile.Write(this, Url);
        }

        /// <summary>Writes the layer to the path, which becomes the layer's file for later saves.</summary>
        public bool SaveAs(string path)
        {
            if (!FeatureLayerFile.Write(this, path))
            {
                return false;
            }
            Url = path;
            return true;
        }

        /// <summary>Writes one feature (a group with what it holds) and the layer's fields to a layer file (a .kml/.kmz: the feature alone, as KML).</summary>
        public bool ExportFeature(Feature feature, string path)
        {
            return feature != null && FeatureLayerFile.Write(this, path, new[] { feature });
        }

        public override BoundingRegion BoundingRegion
        {
            get
            {
                var points = new List<GeoPoint>();
                foreach (Feature feature in AllFeatures(_root))
                {
                    CollectPositions(feature.Geometry, points);
                }
                return BoundingRegion.FromPoints(points.ToArray());
            }
        }

        internal static IEnumerable<Feature> AllFeatures(FeatureGroup group)
        {
            foreach (Feature child in group)
            {
                yield return child;
                if (child is FeatureGroup inner)
                {
                    foreach (Feature f in AllFeatures(inner))
                    {
                        yield return f;
                    }
                }
            }
        }

        internal static void CollectPositions(Geometry geometry, List<GeoPoint> points)
        {
            switch (geometry)
            {
                case PointGeometry p when p.Position != null:
                    points.Add(p.Position.GetValue());
                    break;
                case PolylineGeometry l:
                    points.AddRange(l.Positions);
                    break;
                case PolygonGeometry g:
                    points.AddRange(g.Hierarchy.Positions ?? new GeoPoint[0]);
                    break;
                case RectangleGeometry r:
                    points.Add(new GeoPoint(r.Rectangle.West, r.Rectangle.South, 0));
                    points.Add(new GeoPoint(r.Rectangle.East, r.Rectangle.North, 0));
                    break;
                case MultiGeometry m:
                    for (int i = 0; i < m.Count; i++)
                    {
                        CollectPositions(m[i], points);
                    }
                    break;
            }
        }
    }

    /// <summary>An image layer (a raster file or an online map address).</summary>
    public partial class ImageryLayer : Layer
    {
        public ImageryLayer(string url) : base(url)
        {
            Opacity = 1f;
        }

        public override LayerType Type => LayerType.Imagery;

        public float Opacity { get; set; }

        /// <summary>Address the imagery is fetched from over the network.</summary>
        public string ImageryNetPath { get; private set; }

        public void SetImageryNetPath(string path)
        {
            ImageryNetPath = path;
        }
    }

    public partial class TerrainLayer : Layer
    {
        public TerrainLayer(string url) : base(url)
        {
        }

        public override LayerType Type => LayerType.Terrain;
    }

    public partial class Txe3DTilesLayer
    {
        private PointCloudShading _pointCloudShading;

        public Txe3DTilesLayer(string url) : base(url)
        {
            Opacity = 1f;
            MaximumScreenSpaceError = 16;
            PointCloudShadingType = PointCloudShadingType.Color;
        }

        public override LayerType Type => LayerType.Txe3DTiles;

        /// <summary>The tile set's extent: the region (radians and metres) bounding the root tile of its tileset.json; empty when the file gives none.</summary>
        public override BoundingRegion BoundingRegion
        {
            get
            {
                try
                {
                    double[] region = (Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(Url))["root"]?["boundingVolume"]?["region"] as Newtonsoft.Json.Linq.JArray)?.Select(v => (double)v).ToArray();
                    if (region == null || region.Length < 6)
                        return default(BoundingRegion);
                    const double degrees = 180 / Math.PI;
                    return BoundingRegion.FromPoints(new[] { new GeoPoint(region[0] * degrees, region[1] * degrees, region[4]), new GeoPoint(region[2] * degrees, region[3] * degrees, region[5]) });
                }
                catch (Exception ex) when (ex is IOException || ex is ArgumentException || ex is Newtonsoft.Json.JsonException)
                {
                    return default(BoundingRegion);
                }
            }
        }

        /// <summary>The folder that holds the tile set.</summary>
        public string BasePath => string.IsNullOrEmpty(Url) ? string.Empty : System.IO.Path.GetDirectoryName(Url);

        public float Opacity { get; set; }

        public int MaximumScreenSpaceError { get; set; }

        public bool EnableCollision { get; set; }

        public PointCloudShadingType PointCloudShadingType { get; set; }

        public FlattenRegionCollection FlattenRegions { get; set; }

        public OverlayImageryCollection OverlayImageries { get; set; }

        public OverlayModelCollection OverlayModels { get; set; }

        public PitCollection Pits { get; set; }

        public PointCloudShading GetPointCloudShading()
        {
            return _pointCloudShading;
        }

        public void SetPointCloudShading(PointCloudShading shading)
        {
            _pointCloudShading = shading;
        }

        /// <summary>The stand-in keeps no tile data, so the point is read as a longitude/latitude/height triple.</summary>
        public GeoPoint GetPointPosition(Point3d point)
        {
            return new GeoPoint(point.X, point.Y, point.Z);
        }

        /// <summary>The stand-in has no writer for tile sets, so nothing is saved.</summary>
        public bool Save()
        {
            return false;
        }
    }

    public partial class LayerGroup
    {
        private readonly List<Layer> _layers = new List<Layer>();

        public LayerGroup()
        {
        }

        public override LayerType Type => LayerType.Group;

        public int Count => _layers.Count;

        public Layer this[int index] => _layers[index];

        public bool Add(Layer layer)
        {
            if (layer == null || _layers.Contains(layer))
            {
                return false;
            }
            _layers.Add(layer);
            raise_LayerAddedEvent(new LayerAddedEventArgs(layer));
            return true;
        }

        public bool Remove(Layer layer)
        {
            if (layer == null || !_layers.Remove(layer))
            {
                return false;
            }
            raise_LayerRemovedEvent(new LayerRemovedEventArgs(layer));
            return true;
        }

        public int IndexOf(Layer layer) => _layers.IndexOf(layer);

        public bool Move(Layer layer, int index)
        {
            if (!_layers.Remove(layer))
            {
                return false;
            }
            _layers.Insert(Math.Max(0, Math.Min(index, _layers.Count)), layer);
            return true;
        }

        private void unsubscribeLayersAddEvents()
        {
            if (_layersEventGcHandle.IsAllocated)
            {
                _layersEventGcHandle.Free();
            }
        }
    }
}
