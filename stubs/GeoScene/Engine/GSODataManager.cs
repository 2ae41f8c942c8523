// Stand-in for GeoScene.Engine.GSODataManager (GeoScene globe engine, not served): opens datasets and data sources; feature data is read from and saved to .kml, .kmz and .lgd files as plain KML (KmlFile) and read from .shp files (ShpFile), other files are not parsed.
using System.Collections.Generic;
using System.IO;
using GeoScene.Data;

namespace GeoScene.Engine
{
    public class GSODataManager : System.IDisposable
    {
        private readonly List<GSODataSource> _sources = new List<GSODataSource>();

        /// <summary>Opens a dataset on a file: a feature dataset for vector files (holding the features of a KML file), a raster dataset otherwise (the file is not read).</summary>
        public GSODataset AddFileDataset(string path)
        {
            string ext = Path.GetExtension(path ?? string.Empty).ToLowerInvariant();
            bool vector = ext == ".lgd" || ext == ".kml" || ext == ".kmz" || ext == ".shp" || ext == ".geojson" || ext == ".gml" || ext == ".dxf";
            GSODataset dataset = vector ? (GSODataset)new GSOFeatureDataset().Open(path) : new GSORasterDataset { Name = path };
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

        /// <summary>The features of a .kml, .kmz, .lgd or .shp file (none for other or unreadable files).</summary>
        public GSOFeatures ReadFeatureData(string path)
        {
            GSOFeatures result = new GSOFeatures();
            foreach (GSOFeature feature in ShpFile.Handles(path) ? ShpFile.Read(path) : KmlFile.Read(path))
                result.Add(feature);
            return result;
        }

        /// <summary>Writes the features to a .kml, .kmz or .lgd file (other files are not written).</summary>
        public void SaveFeatureData(GSOFeatures features, string path, string option, int flags) => KmlFile.Write(features, path, null);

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
