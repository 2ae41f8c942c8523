// Stand-in for GeoScene.Engine.GSODataManager (GeoScene globe engine, not served): opens datasets and data sources; no file is parsed, and feature data saved here in this run can be read back.
using System.Collections.Generic;
using System.IO;
using GeoScene.Data;

namespace GeoScene.Engine
{
    public class GSODataManager : System.IDisposable
    {
        private static readonly Dictionary<string, List<GSOFeature>> Saved = new Dictionary<string, List<GSOFeature>>();
        private readonly List<GSODataSource> _sources = new List<GSODataSource>();

        /// <summary>Opens a dataset on a file: a feature dataset for vector files, a raster dataset otherwise. The file is not read.</summary>
        public GSODataset AddFileDataset(string path)
        {
            string ext = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            bool vector = ext == ".lgd" || ext == ".kml" || ext == ".kmz" || ext == ".shp" || ext == ".geojson" || ext == ".gml" || ext == ".dxf";
            GSODataset dataset = vector ? (GSODataset)new GSOFeatureDataset() : new GSORasterDataset();
            dataset.Name = path;
            GSODataSource source = new GSODataSource(new GSODataSourceCnn { Database = path });
            source.Hold(dataset);
            _sources.Add(source);
            return dataset;
        }

        public GSODataSource CreateDataSource(GSODataSourceCnn connection, out int error)
        {
            error = 0;
            GSODataSource source = new GSODataSource(connection);
            _sources.Add(source);
            return source;
        }

        public static string GetDataSourceErrorReason(int error) => "Data source error " + error;

        /// <summary>The features last saved to the path in this run (copies), or none.</summary>
        public GSOFeatures ReadFeatureData(string path)
        {
            GSOFeatures result = new GSOFeatures();
            lock (Saved)
                if (path != null && Saved.TryGetValue(Path.GetFullPath(path), out List<GSOFeature> list))
                    foreach (GSOFeature feature in list)
                        result.Add(feature.Clone());
            return result;
        }

        /// <summary>Keeps copies of the features under the path (the file itself is the engine's to write).</summary>
        public void SaveFeatureData(GSOFeatures features, string path, string option, int flags)
        {
            if (features == null || path == null)
                return;
            List<GSOFeature> list = new List<GSOFeature>();
            for (int i = 0; i < features.Length; i++)
                list.Add(features[i].Clone());
            lock (Saved)
                Saved[Path.GetFullPath(path)] = list;
        }

        public void RemoveAllDataSources()
        {
            foreach (GSODataSource source in _sources)
                source.RemoveAllDatasets();
            _sources.Clear();
        }

        public void DeleteAllDataSources() => RemoveAllDataSources();

        public void Dispose() => RemoveAllDataSources();
    }
}
