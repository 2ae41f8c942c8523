// Stand-in for ExifLib.ExifReader (ExifLib is not served): reads a JPEG's EXIF segment with MetadataExtractor.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using MetadataExtractor;
using MetadataExtractor.Formats.Exif;
using MetadataExtractor.Formats.Jpeg;
using MetadataExtractor.IO;
using MeDirectory = MetadataExtractor.Directory;
using MeExifReader = MetadataExtractor.Formats.Exif.ExifReader;

namespace ExifLib
{
    public sealed class ExifReader : IDisposable
    {
        private const string ExifPreamble = "Exif\0\0";

        private readonly IReadOnlyList<MeDirectory> _directories;

        private readonly byte[] _tiff;

        /// <summary>Reads the EXIF segment of a JPEG file; a file that is not a JPEG or has no EXIF segment throws.</summary>
        public ExifReader(string fileName)
        {
            List<JpegSegment> segments;
            using (FileStream stream = File.OpenRead(fileName))
            {
                segments = JpegSegmentReader.ReadSegments(new SequentialStreamReader(stream), new[] { JpegSegmentType.App1 }).ToList();
            }
            JpegSegment exif = segments.FirstOrDefault(s => s.Bytes.Length > ExifPreamble.Length
                && System.Text.Encoding.ASCII.GetString(s.Bytes, 0, ExifPreamble.Length) == ExifPreamble);
            if (exif == null)
            {
                throw new ExifLibException("Unable to locate EXIF content in " + fileName);
            }
            _directories = new MeExifReader().ReadJpegSegments(new[] { exif });
            _tiff = new byte[exif.Bytes.Length - ExifPreamble.Length];
            Array.Copy(exif.Bytes, ExifPreamble.Length, _tiff, 0, _tiff.Length);
        }

        /// <summary>Gives the tag's value as T; false (and the default value) when the image lacks it.</summary>
        public bool GetTagValue<T>(ExifTags tag, out T result)
        {
            object value = ReadTag(tag);
            if (value is T typed)
            {
                result = typed;
                return true;
            }
            result = default(T);
            return false;
        }

        private object ReadTag(ExifTags tag)
        {
            switch (tag)
            {
                case ExifTags.DateTimeOriginal:
                    {
                        var subIfd = _directories.OfType<ExifSubIfdDirectory>().FirstOrDefault(d => d.ContainsTag(ExifDirectoryBase.TagDateTimeOriginal));
                        if (subIfd == null)
                        {
                            return null;
                        }
                        string text = subIfd.GetString(ExifDirectoryBase.TagDateTimeOriginal);
                        if (DateTime.TryParseExact(text?.Trim('\0', ' '), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime time))
                        {
                            return time;
                        }
                        return null;
                    }
                case ExifTags.GPSLatitude:
                case ExifTags.GPSLongitude:
                    {
                        int id = tag == ExifTags.GPSLatitude ? GpsDirectory.TagLatitude : GpsDirectory.TagLongitude;
                        var gps = _directories.OfType<GpsDirectory>().FirstOrDefault(d => d.ContainsTag(id));
                        Rational[] parts = gps?.GetRationalArray(id);
                        return parts?.Select(r => r.ToDouble()).ToArray();
                    }
                case ExifTags.GPSAltitude:
                    {
                        var gps = _directories.OfType<GpsDirectory>().FirstOrDefault(d => d.ContainsTag(GpsDirectory.TagAltitude));
                        if (gps == null)
                        {
                            return null;
                        }
                        return gps.GetRational(GpsDirectory.TagAltitude).ToDouble();
                    }
                case ExifTags.MakerNote:
                    return ReadMakerNote();
            }
            return null;
        }

        /// <summary>
        /// The maker note's raw bytes. MetadataExtractor decodes known maker notes into their own
        /// directories, so the bytes are taken from the EXIF sub-IFD entry itself.
        /// </summary>
        private byte[] ReadMakerNote()
        {
            var reader = new ByteArrayReader(_tiff);
            ushort order = reader.GetUInt16(0);
            reader = new ByteArrayReader(_tiff, 0, order == 0x4D4D);
            uint ifd0 = reader.GetUInt32(4);
            uint subIfd = FindEntryValue(reader, ifd0, 0x8769, out _);
            if (subIfd == 0)
            {
                return null;
            }
            uint offset = FindEntryValue(reader, subIfd, (int)ExifTags.MakerNote, out int count);
            if (count <= 0)
            {
                return null;
            }
            // Four bytes or fewer are held in the entry itself; longer values lie at the offset.
            return count <= 4 ? null : reader.GetBytes((int)offset, count);
        }

        /// <summary>Looks up a tag in the IFD at ifdOffset; returns its value or offset field and its count.</summary>
        private static uint FindEntryValue(ByteArrayReader reader, uint ifdOffset, int tagId, out int count)
        {
            count = 0;
            if (ifdOffset == 0 || ifdOffset + 2 > reader.Length)
            {
                return 0;
            }
            int entries = reader.GetUInt16((int)ifdOffset);
            for (int i = 0; i < entries; i++)
            {
                int entry = (int)ifdOffset + 2 + i * 12;
                if (entry + 12 > reader.Length)
                {
                    break;
                }
                if (reader.GetUInt16(entry) == tagId)
                {
                    count = (int)reader.GetUInt32(entry + 4);
                    return reader.GetUInt32(entry + 8);
                }
            }
            return 0;
        }

        public void Dispose()
        {
        }
    }
}
