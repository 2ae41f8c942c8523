// Stand-in for OSGeo.OGR.Feature (GDAL is not served): one row of a File Geodatabase table, its attributes and shape.
using System;
using System.Globalization;
using System.Linq;
using OSGeo.FileGdb;

namespace OSGeo.OGR
{
    public class Feature : IDisposable
    {
        private readonly GdbTable _table;
        private readonly GdbRow _row;
        private Geometry _geometry;
        private bool _geometryRead;

        internal Feature(GdbTable table, GdbRow row)
        {
            _table = table;
            _row = row;
        }

        private object Value(int index)
        {
            if (index < 0 || index >= _table.AttributeFields.Count)
            {
                throw new ArgumentOutOfRangeException(nameof(index));
            }
            return _row.Values[_table.AttributeFields[index].Index];
        }

        public bool IsFieldSet(int index)
        {
            return Value(index) != null;
        }

        public int GetFieldAsInteger(int index)
        {
            object value = Value(index);
            switch (value)
            {
                case null:
                    return 0;
                case string s:
                    return int.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
                case double d:
                    return (int)d;
                case long l:
                    return (int)l;
                case int n:
                    return n;
                default:
                    return 0;
            }
        }

        public long GetFieldAsInteger64(int index)
        {
            object value = Value(index);
            switch (value)
            {
                case null:
                    return 0;
                case string s:
                    return long.TryParse(s.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out long l) ? l : 0;
                case double d:
                    return (long)d;
                case long n:
                    return n;
                case int i:
                    return i;
                default:
                    return 0;
            }
        }

        public double GetFieldAsDouble(int index)
        {
            object value = Value(index);
            switch (value)
            {
                case null:
                    return 0;
                case string s:
                    return double.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out double d) ? d : 0;
                case double n:
                    return n;
                case long l:
                    return l;
                case int i:
                    return i;
                default:
                    return 0;
            }
        }

        /// <summary>The value as text, formatted as OGR formats it (dates as yyyy/MM/dd HH:mm:ss, binary as hex).</summary>
        public string GetFieldAsString(int index)
        {
            object value = Value(index);
            switch (value)
            {
                case null:
                    return string.Empty;
                case string s:
                    return s;
                case double d:
                    return d.ToString("G15", CultureInfo.InvariantCulture);
                case DateTime t:
                    GdbFieldType type = _table.AttributeFields[index].Type;
                    if (type == GdbFieldType.DateOnly)
                    {
                        return t.ToString("yyyy/MM/dd", CultureInfo.InvariantCulture);
                    }
                    if (type == GdbFieldType.TimeOnly)
                    {
                        return t.ToString("HH:mm:ss", CultureInfo.InvariantCulture);
                    }
                    return t.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
                case byte[] bytes:
                    return string.Concat(bytes.Select(b => b.ToString("X2")));
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>The feature's shape, owned by the feature; null when it has none.</summary>
        public Geometry GetGeometryRef()
        {
            if (!_geometryRead)
            {
                _geometryRead = true;
                GdbGeometryField field = _table.GeometryField;
                if (field != null && _row.Values[field.Index] is byte[] blob)
                {
                    _geometry = GdbShapeReader.Read(blob, field);
                }
            }
            return _geometry;
        }

        public void Dispose()
        {
        }
    }
}
