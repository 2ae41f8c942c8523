// Stand-in for GeoScene.Engine.GSOFeatureDataset (GeoScene globe engine, not served): a dataset of features with attribute fields; kept in memory, nothing is read from or written to disk.
using System.Collections.Generic;
using System.Linq;
using GeoScene.Data;
using GeoScene.Globe;

namespace GeoScene.Engine
{
    public class GSOFeatureDataset : GSODataset
    {
        private readonly List<GSOFieldAttr> _fields = new List<GSOFieldAttr>();

        public GSOFeatureDataset()
        {
            Root = new GSOFeatures(true) { Dataset = this };
        }

        /// <summary>The top-level features of the dataset.</summary>
        internal GSOFeatures Root { get; }

        /// <summary>Gives a feature that joins the dataset the dataset's fields.</summary>
        internal void GiveFields(GSOFeature feature) => feature.EnsureFields(_fields.Select(f => new GSOFieldDefn(f.Name, f.Type)));

        public int FeatureCount => Root.Length;

        public int FieldCount => _fields.Count;

        public void AddField(GSOFieldAttr field)
        {
            _fields.Add(field);
            foreach (GSOFeature feature in Root.All())
                GiveFields(feature);
        }

        public GSOFieldAttr GetField(int index) => _fields[index];

        public void AddFeature(GSOFeature feature) => Root.Add(feature);

        public GSOFeatures GetAllFeatures() => Root.Snapshot();

        public GSOFeature GetFeatureByID(int id) => Root.FindByID(id);

        public GSOFeatures FindFeaturesInPolygon(GSOGeoPolygon3D polygon, bool wholly, bool deep) => GSOLayer.FindIn(Root, polygon, wholly, deep);

        public void RemoveFeatureAt(int index) => Root.Remove(index);

        public void RemoveAllFeature() => Root.Clear();

        /// <summary>The extent follows the features; nothing is cached, so there is nothing to update.</summary>
        public void UpdateBounds()
        {
        }

        /// <summary>Writing to another file is the engine's work; the features stay in memory.</summary>
        public void SaveAs(string path)
        {
        }

        /// <summary>Writing to another file in the given projection is the engine's work; the features stay in memory.</summary>
        public void SaveAs(string path, string projection, int flags)
        {
        }
    }
}
