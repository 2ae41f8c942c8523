// Stand-in for GeoScene.Data.GSOFeatures (GeoScene globe engine, not served): an ordered collection of features; the one a layer, dataset or folder owns also records where its features live.
using System;
using System.Collections.Generic;
using GeoScene.Engine;
using GeoScene.Globe;

namespace GeoScene.Data
{
    public class GSOFeatures
    {
        private readonly List<GSOFeature> _items = new List<GSOFeature>();
        private readonly GSOFeatureFolder _folder;

        /// <summary>A plain list of features (a result or a list to fill).</summary>
        public GSOFeatures()
        {
        }

        internal GSOFeatures(GSOFeatureFolder folder)
        {
            _folder = folder;
            Owns = true;
        }

        internal GSOFeatures(bool owns)
        {
            Owns = owns;
        }

        /// <summary>True for the collection of a layer, dataset or folder: its features know it as their holder.</summary>
        internal bool Owns { get; }

        internal GSOLayer Layer { get; set; }

        internal GSODataset Dataset { get; set; }

        internal GSOLayer OwnerLayer => Layer ?? _folder?.Layer;

        internal GSODataset OwnerDataset => Dataset ?? _folder?.Dataset;

        public int Length => _items.Count;

        public GSOFeature this[int index] => _items[index];

        public void Add(GSOFeature feature)
        {
            if (feature == null)
                return;
            if (Owns)
            {
                feature.Owner?.Detach(feature);
                feature.Owner = this;
                GSODataset dataset = OwnerDataset;
                if (dataset is GSOFeatureDataset fd)
                    fd.GiveFields(feature);
            }
            _items.Add(feature);
        }

        public void Remove(int index)
        {
            GSOFeature feature = _items[index];
            _items.RemoveAt(index);
            if (Owns && feature.Owner == this)
                feature.Owner = null;
        }

        /// <summary>The feature with the given ID, here or inside folders.</summary>
        public GSOFeature FindByID(int id)
        {
            foreach (GSOFeature feature in _items)
            {
                if (feature.ID == id)
                    return feature;
                if (feature is GSOFeatureFolder folder)
                {
                    GSOFeature found = folder.Features.FindByID(id);
                    if (found != null)
                        return found;
                }
            }
            return null;
        }

        /// <summary>Every feature here and inside folders.</summary>
        public List<GSOFeature> GetAllFeatures() => new List<GSOFeature>(All());

        internal int IndexOf(GSOFeature feature) => _items.IndexOf(feature);

        internal void Insert(int index, GSOFeature feature)
        {
            Add(feature);
            _items.RemoveAt(_items.Count - 1);
            _items.Insert(Math.Max(0, Math.Min(index, _items.Count)), feature);
        }

        internal void Detach(GSOFeature feature)
        {
            int index = _items.IndexOf(feature);
            if (index >= 0)
                Remove(index);
        }

        internal void Move(int from, int to)
        {
            if (from < 0 || from >= _items.Count)
                return;
            GSOFeature feature = _items[from];
            _items.RemoveAt(from);
            _items.Insert(Math.Max(0, Math.Min(to, _items.Count)), feature);
        }

        internal void Clear()
        {
            while (_items.Count > 0)
                Remove(_items.Count - 1);
        }

        /// <summary>Every feature here and inside folders, depth first.</summary>
        internal IEnumerable<GSOFeature> All()
        {
            foreach (GSOFeature feature in _items.ToArray())
            {
                yield return feature;
                if (feature is GSOFeatureFolder folder)
                    foreach (GSOFeature child in folder.Features.All())
                        yield return child;
            }
        }

        /// <summary>A plain copy of the list (the features themselves are shared).</summary>
        internal GSOFeatures Snapshot()
        {
            GSOFeatures copy = new GSOFeatures();
            copy._items.AddRange(_items);
            return copy;
        }
    }
}
