// Stand-in for GeoScene.Engine.GSODataSource (GeoScene globe engine, not served): a data source holding datasets.
using System.Collections.Generic;

namespace GeoScene.Engine
{
    public class GSODataSource
    {
        private readonly List<GSODataset> _datasets = new List<GSODataset>();

        internal GSODataSource(GSODataSourceCnn connection)
        {
            Connection = connection;
        }

        internal GSODataSourceCnn Connection { get; }

        internal void Hold(GSODataset dataset)
        {
            dataset.DataSource = this;
            _datasets.Add(dataset);
        }

        /// <summary>Opens the source: possible when it names a database.</summary>
        public bool Open() => !string.IsNullOrEmpty(Connection?.Database);

        public void RemoveDataset(GSODataset dataset)
        {
            if (_datasets.Remove(dataset))
                dataset.DataSource = null;
        }

        public void RemoveAllDatasets()
        {
            foreach (GSODataset dataset in _datasets)
                dataset.DataSource = null;
            _datasets.Clear();
        }
    }
}
