// Stand-in for OSGeo.OGR.Layer (GDAL is not served): one table of a File Geodatabase, read feature by feature.
using System.Collections.Generic;
using OSGeo.FileGdb;
using OSGeo.OSR;

namespace OSGeo.OGR
{
    public class Layer
    {
        private readonly GdbTable _table;
        private readonly FeatureDefn _defn;
        private IEnumerator<GdbRow> _reading;

        internal Layer(GdbTable table)
        {
            _table = table;
            _defn = new FeatureDefn(table);
        }

        public string GetName()
        {
            return _table.Name;
        }

        public wkbGeometryType GetGeomType()
        {
            return _table.LayerGeometryType;
        }

        /// <summary>The number of rows the table holds; the count is in its header, so force does not matter.</summary>
        public long GetFeatureCount(int force)
        {
            return _table.ValidRowCount;
        }

        public FeatureDefn GetLayerDefn()
        {
            return _defn;
        }

        public SpatialReference GetSpatialRef()
        {
            string wkt = _table.GeometryField?.Wkt;
            return string.IsNullOrWhiteSpace(wkt) || wkt.StartsWith("{") ? null : new SpatialReference(wkt);
        }

        public void ResetReading()
        {
            _reading?.Dispose();
            _reading = null;
        }

        public Feature GetNextFeature()
        {
            if (_reading == null)
            {
                _reading = _table.ReadRows().GetEnumerator();
            }
            if (!_reading.MoveNext())
            {
                return null;
            }
            return new Feature(_table, _reading.Current);
        }
    }
}
