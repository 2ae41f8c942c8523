// Stand-in for the OpenFileGDB driver of GDAL/OGR (GDAL is not served): one .gdbtable file (header, field descriptions, rows) with its .gdbtablx row offsets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using OSGeo.OGR;

namespace OSGeo.FileGdb
{
    internal sealed class GdbTable : IDisposable
    {
        private static readonly DateTime DateOrigin = new DateTime(1899, 12, 30);

        private readonly string _path;
        private readonly List<long> _rowOffsets = new List<long>();
        private readonly List<long> _rowIds = new List<long>();
        private int _nullableCount;

        public GdbTable(string path, string name)
        {
            _path = path;
            Name = name;
            using (var reader = new BinaryReader(File.OpenRead(path)))
            {
                ReadHeader(reader);
            }
            ReadOffsets(Path.ChangeExtension(path, ".gdbtablx"));
        }

        public string Name { get; }

        public List<GdbField> Fields { get; } = new List<GdbField>();

        /// <summary>The fields OGR shows: all but the object id and the shape.</summary>
        public List<GdbField> AttributeFields { get; } = new List<GdbField>();

        public GdbGeometryField GeometryField { get; private set; }

        public long ValidRowCount { get; private set; }

        public wkbGeometryType LayerGeometryType { get; private set; } = wkbGeometryType.wkbNone;

        private void ReadHeader(BinaryReader reader)
        {
            int version = reader.ReadInt32();
            if (version != 3)
            {
                throw new NotSupportedException("Table format version " + version + " is not supported: " + _path);
            }
            ValidRowCount = reader.ReadInt32();
            reader.BaseStream.Position = 32;
            long fieldsOffset = reader.ReadInt64();
            reader.BaseStream.Position = fieldsOffset;

            int sectionSize = reader.ReadInt32();
            long sectionEnd = reader.BaseStream.Position + sectionSize;
            reader.ReadInt32();
            uint layerFlags = reader.ReadUInt32();
            int fieldCount = reader.ReadInt16();

            for (int i = 0; i < fieldCount; i++)
            {
                string fieldName = ReadUtf16(reader, reader.ReadByte());
                string alias = ReadUtf16(reader, reader.ReadByte());
                var type = (GdbFieldType)reader.ReadByte();
                GdbField field = type == GdbFieldType.Geometry ? new GdbGeometryField() : new GdbField();
                field.Name = fieldName;
                field.Alias = alias;
                field.Type = type;
                field.Index = i;
                ReadFieldProperties(reader, field, i == fieldCount - 1 ? sectionEnd : -1);
                Fields.Add(field);
                if (field.Nullable)
                {
                    _nullableCount++;
                }
                if (field is GdbGeometryField geometry)
                {
                    GeometryField = geometry;
                }
                else if (type != GdbFieldType.ObjectId)
                {
                    AttributeFields.Add(field);
                }
            }
            if (GeometryField != null)
            {
                // The low byte is the shape family; the top bit says the layer holds Z values.
                LayerGeometryType = ToOgrType((int)(layerFlags & 0xFF), (layerFlags & 0x80000000) != 0);
            }
        }

        private static wkbGeometryType ToOgrType(int esriType, bool hasZ)
        {
            wkbGeometryType type;
            switch (esriType)
            {
                case 1:
                    type = wkbGeometryType.wkbPoint;
                    break;
                case 2:
                    type = wkbGeometryType.wkbMultiPoint;
                    break;
                case 3:
                    type = wkbGeometryType.wkbMultiLineString;
                    break;
                case 4:
                case 9:
                    type = wkbGeometryType.wkbMultiPolygon;
                    break;
                default:
                    return wkbGeometryType.wkbUnknown;
            }
            // Only the Z flag reaches the layer type here. GDAL's driver also gives layers with M
            // values a measured type, which this stub never does.
            return hasZ ? (wkbGeometryType)((int)type | int.MinValue) : type;
        }

        private void ReadFieldProperties(BinaryReader reader, GdbField field, long sectionEnd)
        {
            switch (field.Type)
            {
                case GdbFieldType.ObjectId:
                    reader.ReadByte();
                    reader.ReadByte();
                    break;
                case GdbFieldType.String:
                    {
                        reader.ReadInt32();
                        field.Nullable = (reader.ReadByte() & 1) != 0;
                        SkipDefault(reader, (int)ReadVarUInt(reader));
                        break;
                    }
                case GdbFieldType.Geometry:
                    ReadGeometryField(reader, (GdbGeometryField)field, sectionEnd);
                    break;
                case GdbFieldType.Binary:
                case GdbFieldType.Xml:
                case GdbFieldType.Guid:
                case GdbFieldType.GlobalId:
                    reader.ReadByte();
                    field.Nullable = (reader.ReadByte() & 1) != 0;
                    break;
                case GdbFieldType.Raster:
                    throw new NotSupportedException("Raster fields are not supported: " + _path);
                default:
                    {
                        // Numbers and dates: width, flags, then a default value of the given length.
                        reader.ReadByte();
                        field.Nullable = (reader.ReadByte() & 1) != 0;
                        SkipDefault(reader, reader.ReadByte());
                        break;
                    }
            }
        }

        private static void SkipDefault(BinaryReader reader, int length)
        {
            reader.BaseStream.Position += length;
        }

        private static void ReadGeometryField(BinaryReader reader, GdbGeometryField field, long sectionEnd)
        {
            reader.ReadByte();
            field.Nullable = (reader.ReadByte() & 1) != 0;
            int wktBytes = reader.ReadInt16();
            field.Wkt = Encoding.Unicode.GetString(reader.ReadBytes(wktBytes));
            byte flags = reader.ReadByte();
            field.HasM = (flags & 2) != 0;
            field.HasZ = (flags & 4) != 0;
            field.XOrigin = reader.ReadDouble();
            field.YOrigin = reader.ReadDouble();
            field.XYScale = reader.ReadDouble();
            if (field.HasM)
            {
                reader.ReadDouble();
                reader.ReadDouble();
            }
            if (field.HasZ)
            {
                field.ZOrigin = reader.ReadDouble();
                field.ZScale = reader.ReadDouble();
            }
            reader.ReadDouble();
            if (field.HasM)
            {
                reader.ReadDouble();
            }
            if (field.HasZ)
            {
                reader.ReadDouble();
            }
            // The extent (xmin, ymin, xmax, ymax), then in newer files the Z and M ranges; the
            // spatial index grid follows as a zero byte, a count of 1 to 3 and that many sizes.
            reader.BaseStream.Position += 32;
            long start = reader.BaseStream.Position;
            int extra = (field.HasZ ? 16 : 0) + (field.HasM ? 16 : 0);
            foreach (int skip in extra > 0 ? new[] { 0, extra, 16 } : new[] { 0 })
            {
                reader.BaseStream.Position = start + skip;
                if (reader.ReadByte() != 0)
                {
                    continue;
                }
                int gridCount = reader.ReadInt32();
                if (gridCount < 1 || gridCount > 3)
                {
                    continue;
                }
                long end = reader.BaseStream.Position + gridCount * 8;
                if (sectionEnd >= 0 && end != sectionEnd)
                {
                    continue;
                }
                reader.BaseStream.Position = end;
                return;
            }
            throw new InvalidDataException("Unrecognised geometry field description.");
        }

        private void ReadOffsets(string indexPath)
        {
            using (var reader = new BinaryReader(File.OpenRead(indexPath)))
            {
                reader.ReadInt32();
                int blocks = reader.ReadInt32();
                int rowCount = reader.ReadInt32();
                int offsetSize = reader.ReadInt32();
                long offsetsStart = 16;
                // Sparse tables keep only some 1024-row blocks; a bitmap after the offsets tells which.
                uint[] bitmap = null;
                reader.BaseStream.Position = offsetsStart + (long)blocks * 1024 * offsetSize;
                if (reader.BaseStream.Position + 16 <= reader.BaseStream.Length)
                {
                    int bitmapWords = reader.ReadInt32();
                    reader.ReadInt32();
                    reader.ReadInt32();
                    reader.ReadInt32();
                    if (bitmapWords > 0)
                    {
                        bitmap = new uint[bitmapWords];
                        for (int i = 0; i < bitmapWords; i++)
                        {
                            bitmap[i] = reader.ReadUInt32();
                        }
                    }
                }
                var buffer = new byte[8];
                int presentBlock = -1;
                int lastBlock = -1;
                for (long row = 0; row < rowCount; row++)
                {
                    int block = (int)(row / 1024);
                    if (block != lastBlock)
                    {
                        lastBlock = block;
                        bool present = bitmap == null || (block / 32 < bitmap.Length && (bitmap[block / 32] & (1u << (block % 32))) != 0);
                        if (!present)
                        {
                            row = (long)(block + 1) * 1024 - 1;
                            continue;
                        }
                        presentBlock++;
                    }
                    if (presentBlock >= blocks)
                    {
                        break;
                    }
                    reader.BaseStream.Position = offsetsStart + ((long)presentBlock * 1024 + row % 1024) * offsetSize;
                    Array.Clear(buffer, 0, buffer.Length);
                    reader.Read(buffer, 0, offsetSize);
                    long offset = BitConverter.ToInt64(buffer, 0);
                    if (offset != 0)
                    {
                        _rowIds.Add(row + 1);
                        _rowOffsets.Add(offset);
                    }
                }
            }
        }

        /// <summary>The rows in object-id order; deleted rows are skipped.</summary>
        public IEnumerable<GdbRow> ReadRows()
        {
            using (var reader = new BinaryReader(File.OpenRead(_path)))
            {
                for (int r = 0; r < _rowOffsets.Count; r++)
                {
                    reader.BaseStream.Position = _rowOffsets[r];
                    int size = reader.ReadInt32();
                    byte[] blob = reader.ReadBytes(size);
                    yield return ParseRow(_rowIds[r], blob);
                }
            }
        }

        private GdbRow ParseRow(long objectId, byte[] blob)
        {
            var values = new object[Fields.Count];
            int nullBytes = (_nullableCount + 7) / 8;
            int pos = nullBytes;
            int nullable = 0;
            foreach (GdbField field in Fields)
            {
                if (field.Type == GdbFieldType.ObjectId)
                {
                    values[field.Index] = objectId;
                    continue;
                }
                if (field.Nullable)
                {
                    bool isNull = (blob[nullable / 8] & (1 << (nullable % 8))) != 0;
                    nullable++;
                    if (isNull)
                    {
                        continue;
                    }
                }
                values[field.Index] = ReadValue(field.Type, blob, ref pos);
            }
            return new GdbRow { ObjectId = objectId, Values = values };
        }

        private static object ReadValue(GdbFieldType type, byte[] blob, ref int pos)
        {
            switch (type)
            {
                case GdbFieldType.Int16:
                    pos += 2;
                    return (int)BitConverter.ToInt16(blob, pos - 2);
                case GdbFieldType.Int32:
                    pos += 4;
                    return BitConverter.ToInt32(blob, pos - 4);
                case GdbFieldType.Int64:
                    pos += 8;
                    return BitConverter.ToInt64(blob, pos - 8);
                case GdbFieldType.Float32:
                    pos += 4;
                    return (double)BitConverter.ToSingle(blob, pos - 4);
                case GdbFieldType.Float64:
                    pos += 8;
                    return BitConverter.ToDouble(blob, pos - 8);
                // DateOnly and TimeOnly come back as plain DateTime values here, while GDAL's
                // driver reports them as OGR date and time fields.
                case GdbFieldType.DateTime:
                case GdbFieldType.DateOnly:
                case GdbFieldType.TimeOnly:
                    pos += 8;
                    return DateOrigin.AddDays(BitConverter.ToDouble(blob, pos - 8));
                // Only the leading double is used and the remaining two bytes are skipped, so the
                // value loses its time-zone offset. GDAL's driver keeps that offset on the
                // returned date and time.
                case GdbFieldType.DateTimeWithOffset:
                    pos += 10;
                    return DateOrigin.AddDays(BitConverter.ToDouble(blob, pos - 10));
                case GdbFieldType.String:
                case GdbFieldType.Xml:
                    {
                        int length = (int)ReadVarUInt(blob, ref pos);
                        pos += length;
                        return Encoding.UTF8.GetString(blob, pos - length, length);
                    }
                case GdbFieldType.Geometry:
                case GdbFieldType.Binary:
                    {
                        int length = (int)ReadVarUInt(blob, ref pos);
                        var bytes = new byte[length];
                        Array.Copy(blob, pos, bytes, 0, length);
                        pos += length;
                        return bytes;
                    }
                case GdbFieldType.Guid:
                case GdbFieldType.GlobalId:
                    {
                        var guid = new byte[16];
                        Array.Copy(blob, pos, guid, 0, 16);
                        pos += 16;
                        return new Guid(guid).ToString("B").ToUpperInvariant();
                    }
                default:
                    throw new NotSupportedException("Field type " + type + " is not supported.");
            }
        }

        internal static ulong ReadVarUInt(byte[] data, ref int pos)
        {
            ulong value = 0;
            int shift = 0;
            byte b;
            do
            {
                b = data[pos++];
                value |= (ulong)(b & 0x7F) << shift;
                shift += 7;
            }
            while ((b & 0x80) != 0);
            return value;
        }

        private static ulong ReadVarUInt(BinaryReader reader)
        {
            ulong value = 0;
            int shift = 0;
            byte b;
            do
            {
                b = reader.ReadByte();
                value |= (ulong)(b & 0x7F) << shift;
                shift += 7;
            }
            while ((b & 0x80) != 0);
            return value;
        }

        private static string ReadUtf16(BinaryReader reader, int chars)
        {
            return Encoding.Unicode.GetString(reader.ReadBytes(chars * 2));
        }

        public void Dispose()
        {
        }
    }
}
