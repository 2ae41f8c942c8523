// Stand-in for GeoScene.Engine.GSOFeatureDataset (GeoScene globe engine, not served): a dataset of features with attribute fields; read from and saved to .kml, .kmz and .lgd files as plain KML (KmlFile), read from .shp files (ShpFile), other files are neither read nor written.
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

        /// <summary>Opens the dataset on a file: its name becomes the path, and the features of a file the stand-in reads (KML, SHP) are added with their attribute fields.</summary>
        internal GSOFeatureDataset Open(string path)
        {
            Name = path;
            foreach (GSOFeature feature in ShpFile.Handles(path) ? ShpFile.Read(path) : KmlFile.Read(path))
            {
                Root.Add(feature);
                foreach (GSOFeature f in new[] { feature }.Concat(feature is GSOFeatureFolder folder ? folder.Features.All() : Enumerable.Empty<GSOFeature>()))
                    for (int i = 0; i < f.GetFieldCount(); i++)
                        if (!_fields.Exists(a => a.Name == f.GetFieldDefn(i).Name))
                            AddField(new GSOFieldAttr { Name = f.GetFieldDefn(i).Name, Type = EnumFieldType.String, AllowNull = true });
            }
            return this;
        }

        internal override void WriteTo(string path) => KmlFile.Write(Root, path, Name);

        /// <summary>Writes the features to another file (the dataset keeps its own name).</summary>
        public void SaveAs(string path) => WriteTo(path);

        /// <summary>Writes the features to another file; the stand-in writes lon/lat KML only, so the projection is not applied.</summary>
        public void SaveAs(string path, string projection, int flags) => WriteTo(path);
    }
}
