// Stand-in for OSGeo.OGR.FeatureDefn and FieldDefn (GDAL is not served): the attribute fields of a table (its object id and shape are not fields, as in OGR).
using OSGeo.FileGdb;

namespace OSGeo.OGR
{
    public class FeatureDefn
    {
        private readonly GdbTable _table;

        internal FeatureDefn(GdbTable table)
        {
            _table = table;
        }

        public int GetFieldCount()
        {
            return _table.AttributeFields.Count;
        }

        public FieldDefn GetFieldDefn(int index)
        {
            return index >= 0 && index < _table.AttributeFields.Count ? new FieldDefn(_table.AttributeFields[index]) : null;
        }
    }

    public class FieldDefn
    {
        private readonly GdbField _field;

        internal FieldDefn(GdbField field)
        {
            _field = field;
        }

        public string GetNameRef()
        {
            return _field.Name;
        }

        /// <summary>The field's alias (GDAL's "alternative name"); callers look it up by reflection.</summary>
        public string GetAlternativeNameRef()
        {
            return _field.Alias;
        }

        public FieldType GetFieldType()
        {
            switch (_field.Type)
            {
                case GdbFieldType.Int16:
                case GdbFieldType.Int32:
                    return FieldType.OFTInteger;
                case GdbFieldType.Int64:
                    return FieldType.OFTInteger64;
                case GdbFieldType.Float32:
                case GdbFieldType.Float64:
                    return FieldType.OFTReal;
                case GdbFieldType.DateTime:
                case GdbFieldType.DateTimeWithOffset:
                    return FieldType.OFTDateTime;
                case GdbFieldType.DateOnly:
                    return FieldType.OFTDate;
                case GdbFieldType.TimeOnly:
                    return FieldType.OFTTime;
                case GdbFieldType.Binary:
                    return FieldType.OFTBinary;
                default:
                    return FieldType.OFTString;
            }
        }
    }
}
