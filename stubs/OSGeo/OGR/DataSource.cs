// Stand-in for OSGeo.OGR.DataSource (GDAL is not served): the layers of an opened File Geodatabase.
using System;
using System.Collections.Generic;
using System.Linq;
using OSGeo.FileGdb;

namespace OSGeo.OGR
{
    public class DataSource : IDisposable
    {
        private readonly GdbDatabase _database;
        private readonly List<Layer> _layers;

        internal DataSource(GdbDatabase database)
        {
            _database = database;
            _layers = database.Tables.Select(t => new Layer(t)).ToList();
        }

        public int GetLayerCount()
        {
            return _layers.Count;
        }

        public Layer GetLayerByIndex(int index)
        {
            return index >= 0 && index < _layers.Count ? _layers[index] : null;
        }

        public Layer GetLayerByName(string name)
        {
            return _layers.FirstOrDefault(l => string.Equals(l.GetName(), name, StringComparison.Ordinal))
                ?? _layers.FirstOrDefault(l => string.Equals(l.GetName(), name, StringComparison.OrdinalIgnoreCase));
        }

        public void Dispose()
        {
            _database.Dispose();
        }
    }
}
