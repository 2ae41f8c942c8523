/*
 * Fills a camera viewpoint's heading and pitch from an image's metadata. Init reads the file's
 * metadata directories and looks in the first directory named XMP. It prefers the gimbal yaw and
 * pitch properties and falls back to share:Yaw and share:Pitch. Any angle still missing is read as
 * a float at a fixed offset in the byte array given to the constructor. Angles that are found are
 * written into CameraState, and CameraState is set to null when neither angle is found, so it
 * should be read only after Init has run.
 */
using MetadataExtractor;
using MetadataExtractor.Formats.Xmp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;

namespace GarneVex.DataImport.Classes
{
    /// <summary>
    /// MakerNote类
    /// </summary>
    public class DJIMakerNote : MakerNote
    {
        /// <summary>
        /// Raw bytes that the offset fallbacks decode; an array that is too short or null makes
        /// those fallbacks return null instead of throwing.
        /// </summary>
        private byte[] _data;
        private string _filePath;

        /// <summary>
        /// Only stores its arguments; no file or byte is read until Init runs.
        /// </summary>
        public DJIMakerNote(byte[] data, string filePath, DalnoLin.Data.Viewpoint cameraState)
        {
            this.CameraState = cameraState;
            this._filePath = filePath;
            this._data = data;
        }
        public double? PitchAngle { get;set; }
        public double? YawAngle { get;set; }

        /// <summary>
        /// Holds every metadata directory of the file once Init has read it, though only the XMP
        /// one is used.
        /// </summary>
        private IEnumerable<MetadataExtractor.Directory> directories;
        public void Init()
        {
            try
            {
                // A missing file skips straight to the byte-array fallbacks below.
                if (File.Exists(_filePath))
                {
                    directories = ImageMetadataReader.ReadMetadata(_filePath);
                    foreach (var item in directories)
                    {
                        if (item.Name == "XMP")
                        {
                            XmpDirectory obj = item as XmpDirectory;
                            var properties = obj.XmpMeta.Properties;
                            var dirane = properties.Where(o => o.Path == "drone-dji:GimbalYawDegree").FirstOrDefault();

                            if (dirane == null)
                            {
                                dirane = properties.Where(o => o.Path == "share:Yaw").FirstOrDefault();
                            }
                            if (dirane != null)
                            {
                                Double oYaw;
                                // A value that does not parse leaves YawAngle null, so the byte
                                // fallback below still runs for it.
                                if (Double.TryParse(dirane.Value, out oYaw))
                                    this.YawAngle = oYaw;
                            }
                            var piane = properties.Where(o => o.Path == "drone-dji:GimbalPitchDegree").FirstOrDefault();
                            if (piane == null)
                            {
                                piane = properties.Where(o => o.Path == "share:Pitch").FirstOrDefault();
                            }
                            if (piane != null)
                            {
                                Double oPitch;
                                if (Double.TryParse(piane.Value, out oPitch))
                                    this.PitchAngle = oPitch;
                            }
                            // Only the first directory named XMP is examined.
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any metadata failure, including a directory named XMP that is not an
                // XmpDirectory, is logged and swallowed so the fallbacks below still run.
                GarneVex.Core.VelviVio.Instance.LogManager.Logger.Error(ex);
            }
            // Each angle falls back on its own, so an XMP yaw can be combined with a pitch taken
            // from the byte array.
            if (this.YawAngle == null)
                this.YawAngle = this.GetExifYawAngle();
            if (this.PitchAngle == null)
                this.PitchAngle = this.GetExifPitchAngle();
            if (this.YawAngle != null)
            {
                this.CameraState.Heading = this.YawAngle.Value;
            }
            if (this.PitchAngle != null)
            {
                this.CameraState.Pitch = this.PitchAngle.Value;
            }
            // With only one angle found, the other viewpoint field keeps the value it already had.
            if (PitchAngle == null && YawAngle == null)
            {
                this.CameraState = null;
            }
        }

        /// <summary>
        /// Reads the four bytes at offset 106 of _data as a float in machine byte order. A reading
        /// of exactly 0 is treated as missing and returns null. If fewer than four bytes remain,
        /// BitConverter.ToSingle throws and the catch returns null; a null array fails in Skip and
        /// is caught the same way.
        /// </summary>
        private float? GetExifPitchAngle()
        {
            try
            {
                int index = 106;
                var items = _data.Skip(index).Take(4).ToArray();

                float fNum = BitConverter.ToSingle(items, 0);
                if (fNum == 0)
                    return null;
                else
                    return fNum;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Works like the pitch fallback but at offset 118; for example, a 120-byte array leaves
        /// only two bytes there, so the conversion throws and null is returned.
        /// </summary>
        private float? GetExifYawAngle()
        {
            try
            {
                int index = 118;
                var items = _data.Skip(index).Take(4).ToArray();

                float fNum = BitConverter.ToSingle(items, 0);
                if (fNum == 0)
                    return null;
                else
                    return fNum;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
