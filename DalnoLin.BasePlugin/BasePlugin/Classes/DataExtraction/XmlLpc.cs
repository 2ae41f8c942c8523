/*
 * Reads a camera's yaw and pitch for an image and writes them into a GSOCameraState. Init first
 * looks for the angles in the image file's XMP metadata, using MetadataExtractor. For any angle
 * still missing, it reads a 4-byte float at a fixed offset of the raw byte array passed to the
 * constructor. It then sets Heading from yaw and Tilt from pitch. If either angle is still
 * missing, it replaces CameraState with null, so callers must call Init after construction and
 * then check CameraState.
 */
namespace DalnoLin.BasePlugin.Classes.DataExtraction
{
    using global::ExifLib;
    using GeoScene.Globe;
    using MetadataExtractor.Formats.Xmp;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using DalnoLin.Core;

    /// <summary>
    /// Base holder for a camera state and a file name; DJIMakerNote writes Heading and Tilt into
    /// the camera state it is given.
    /// </summary>
    public class MakerNote
    {
        public GSOCameraState CameraState { set; get; }
        public string FileName { set; get; }
    }
    public class DJIMakerNote : MakerNote
    {
        /// <summary>
        /// Raw bytes read by the two fallback getters at fixed offsets; a null or too-short array
        /// makes them return null through their catch blocks.
        /// </summary>
        private byte[] _data;

        private string _filePath;

        /// <summary>
        /// Metadata directories from the most recent Init call; nothing outside Init reads them.
        /// </summary>
        private IEnumerable<MetadataExtractor.Directory> directories;
        /// <summary>
        /// Degrees from XMP, or from the byte fallback; null when XMP gives no parsable value and
        /// the fallback reads zero or fails.
        /// </summary>
        public double? PitchAngle
        {
            get;
            set;
        }
        public double? YawAngle
        {
            get;
            set;
        }

        /// <summary>
        /// Only stores its arguments; nothing is parsed until Init runs, and the passed camera
        /// state object is later changed in place.
        /// </summary>
        public DJIMakerNote(byte[] data, string filePath, GSOCameraState cameraState)
        {
            this.CameraState = cameraState;
            this._filePath = filePath;
            this._data = data;
        }
        public void Init()
        {
            try
            {
                // A missing file skips the XMP step, but the byte fallback below still runs.
                if (File.Exists(_filePath))
                {
                    directories = MetadataExtractor.ImageMetadataReader.ReadMetadata(_filePath);
                    foreach (var item in directories)
                    {
                        // Only the first directory named XMP is examined; the break below ends the
                        // loop even if that directory lacks the angles.
                        if (item.Name == "XMP")
                        {
                            var xmpDir = item as MetadataExtractor.Formats.Xmp.XmpDirectory;
                            var data = xmpDir.XmpMeta.Properties;
                            //无人机的偏航角
                            var yawProperty = data.Where(o => o.Path == "drone-dji:GimbalYawDegree").FirstOrDefault();
                            if (yawProperty == null)
                            {
                                yawProperty = data.Where(o => o.Path == "share:Yaw").FirstOrDefault();
                            }
                            if (yawProperty != null)
                            {
                                // An unparsable value leaves YawAngle null, so the byte fallback
                                // decides it.
                                if (double.TryParse(yawProperty.Value, out var yaw))
                                    this.YawAngle = yaw;
                            }
                            // 无人机的俯仰角
                            var pitchProperty = data.Where(o => o.Path == "drone-dji:GimbalPitchDegree").FirstOrDefault();
                            if (pitchProperty == null)
                            {
                                pitchProperty = data.Where(o => o.Path == "share:Pitch").FirstOrDefault();
                            }
                            if (pitchProperty != null)
                            {
                                if (double.TryParse(pitchProperty.Value, out var pitch))
                                    this.PitchAngle = pitch;
                            }
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so the fallback and the camera update
                // still run with whatever angles were already set.
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }


            //如果偏航角为空
            YawAngle = YawAngle ?? GetExifYawAngle();
            PitchAngle = PitchAngle ?? GetExifPitchAngle();
            if (YawAngle != null)
            {
                //相机朝向
                CameraState.Heading = YawAngle.Value;
            }
            if (PitchAngle != null)
            {
                //俯仰角
                CameraState.Tilt = 90 + PitchAngle.Value;
            }
            // Heading or Tilt may already have been written to the original object before the
            // reference is cleared here.
            if (PitchAngle == null || YawAngle == null)
            {
                this.CameraState = null;
            }
        }

        /// <summary>
        /// Reads 4 bytes from offset 106 as a float in the machine's byte order; zero is treated as
        /// no value.
        /// </summary>
        private float? GetExifPitchAngle()
        {
            int index = 106;
            try
            {
                var bytes = _data.Skip(index).Take(4).ToArray();
                float e = BitConverter.ToSingle(bytes, 0);
                if (e == 0)
                {
                    return null;
                }
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Same as GetExifPitchAngle but at offset 118; a zero result also means no value.
        /// </summary>
        private float? GetExifYawAngle()
        {
            int index = 118;
            try
            {
                var bytes = _data.Skip(index).Take(4).ToArray();
                float e = BitConverter.ToSingle(bytes, 0);
                if (e == 0)
                {
                    return null;
                }
                return e;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }


}
