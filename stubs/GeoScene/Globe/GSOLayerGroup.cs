// Stand-in for GeoScene.Globe.GSOLayerGroup (GeoScene globe engine, not served): a group of layers (the globe's layer list is the root group); opening a layer from a path keeps the path; features are read only from .kml, .kmz and .lgd files (KML, KmlFile) and .shp files (ShpFile).
using System.Collections.Generic;
using System.IO;
using GeoScene.Engine;

namespace GeoScene.Globe
{
    public class GSOLayerGroup : GSOLayer
    {
        private readonly List<GSOLayer> _layers = new List<GSOLayer>();
        private readonly GSOGlobe _globe;

        public GSOLayerGroup() : base(null, EnumLayerType.Feature)
        {
        }

        internal GSOLayerGroup(GSOGlobe globe) : this()
        {
            _globe = globe;
        }

        private GSOGlobe OwnerGlobe => _globe ?? Globe;

        public int Count => _layers.Count;

        public GSOLayer this[int index] => _layers[index];

        /// <summary>Opens a layer on a data file; its kind follows from the file name unless given. A feature layer on a KML or SHP file the stand-in reads gets its features; other files give an empty layer.</summary>
        public GSOLayer Add(string path, EnumLayerType? type = null)
        {
            EnumLayerType kind = type ?? KindOf(path);
            GSOLayer layer;
            if (kind == EnumLayerType.PageLODFeatureLayer)
                layer = new GSOPageLODFeatureLayer(new GSOFeatureDataset { Name = path });
            else if (kind == EnumLayerType.TModelLayer || kind == EnumLayerType.PointLayer)
                layer = new GSO3DTilesLayer(kind);
            else if (kind == EnumLayerType.Feature)
                layer = new GSOFeatureLayer(new GSOFeatureDataset().Open(path));
            else
                layer = new GSOLayer(new GSORasterDataset { Name = path }, kind);
            layer.Name = path;
            layer.Caption = Path.GetFileNameWithoutExtension(path ?? string.Empty);
            Attach(layer);
            return layer;
        }

        private static EnumLayerType KindOf(string path)
        {
            string name = Path.GetFileName(path ?? string.Empty).ToLowerInvariant();
            string ext = Path.GetExtension(name);
            if (ext == ".lfp")
                return EnumLayerType.PageLODFeatureLayer;
            if (ext == ".json")
                return EnumLayerType.TModelLayer;
            if (ext == ".lgd" || ext == ".kml" || ext == ".kmz" || ext == ".shp" || ext == ".geojson" || ext == ".gml")
                return EnumLayerType.Feature;
            return EnumLayerType.ImageTile;
        }

        private void Attach(GSOLayer layer)
        {
            layer.Globe = OwnerGlobe;
            layer.Parent = this;
            _layers.Add(layer);
            OwnerGlobe?.Control.RaiseAfterLayerAdd(layer);
        }

        public void Remove(GSOLayer layer)
        {
            if (layer == null || !_layers.Contains(layer))
                return;
            OwnerGlobe?.Control.RaiseBeforeLayerRemove(layer);
            _layers.Remove(layer);
            layer.Parent = null;
            OwnerGlobe?.Control.RaiseAfterLayerRemove(layer);
        }

        public void Remove(string name) => Remove(_layers.Find(l => l.Name == name));

        public void RemoveAll()
        {
            foreach (GSOLayer layer in _layers.ToArray())
                Remove(layer);
        }

        public int GetIndexInGroup(GSOLayer layer) => _layers.IndexOf(layer);

        /// <summary>Moves the layer at one index to another.</summary>
        public void MoveTo(int from, int to)
        {
            if (from < 0 || from >= _layers.Count)
                return;
            GSOLayer layer = _layers[from];
            _layers.RemoveAt(from);
            _layers.Insert(System.Math.Max(0, System.Math.Min(to, _layers.Count)), layer);
        }

        public void RemoveLayerByID(int id) => Remove(_layers.Find(l => l.ID == id));

        /// <summary>Removes a layer and lets go of its dataset; true when the layer was here.</summary>
        public bool RemoveLayerAndDataset(GSOLayer layer)
        {
            bool found = _layers.Contains(layer);
            Remove(layer);
            return found;
        }

        /// <summary>The layer opened from a path, here or in sub-groups.</summary>
        public GSOLayer GetLayerByPath(string path)
        {
            foreach (GSOLayer layer in _layers)
            {
                if (layer is GSOLayerGroup group)
                {
                    GSOLayer found = group.GetLayerByPath(path);
                    if (found != null)
                        return found;
                }
                else if (string.Equals(layer.Name, path, System.StringComparison.OrdinalIgnoreCase))
                    return layer;
            }
            return null;
        }
    }
}
