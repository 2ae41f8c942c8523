/*
 * Models one presentation page: its name, layers, camera state, images, fly settings and
 * excavation settings, which Json.NET saves and loads as part of the page list. When no thumbnail
 * path is set, the thumbnail path falls back to ImagePath. The thumbnail bitmap is loaded on first
 * read from that path, resolved against PageDataHandle.CurWorkPathDir, and then cached. Clone
 * builds a new page from these values and copies the layers and the camera state into new objects.
 */
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Edit3DPPT.Classes;

namespace DalnoLin.Edit3DPPT
{
    public class PageInfo : ICloneable
    {
        /// <summary>
        /// Index
        /// </summary>
        public int Index { get; set; }
        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Layers
        /// </summary>
        public List<LayerInfo> Layers { get; set; }
        /// <summary>
        /// ImagePath
        /// </summary>
        public string ImagePath { get; set; }

        /// <summary>
        /// 页面相机状态
        /// </summary>
        public GSOCameraState CameraState { get; set; }

        /// <summary>
        /// 基础页面快照绝对路径（为了选择相机后能回到原始图层状态）
        /// </summary>
        public string BaseCameraStateImg { get; set; }

        /// <summary>
        /// 页面ID
        /// </summary>
        public string PageID { get; set; }

        /// <summary>
        /// 页面路径
        /// </summary>
        public string PageRoute { get; set; }

        /// <summary>
        /// When no thumbnail path has been set, the getter adopts ImagePath and stores it, so later
        /// reads and the serialized value carry the image path.
        /// </summary>
        public string ThumbnaiImgPath {
            get
            {
                if (string.IsNullOrEmpty(thumbnaiImgPath))
                {
                    thumbnaiImgPath = this.ImagePath;
                }
                return thumbnaiImgPath;
            }
            set => thumbnaiImgPath = value;
        }

        [JsonIgnore]
        private string thumbnaiImgPath { get; set; } = "";
        [JsonIgnore]
        private Image _thumbnailImg { get; set; } = null;
        /// <summary>
        /// Kept out of JSON. The bitmap is read from disk on first access and cached until the
        /// setter replaces it; a failed load is logged and leaves the cache null, so the next read
        /// tries again.
        /// </summary>
        [JsonIgnore]
        public Image thumbnailImg
        {
            get
            {               
                try
                {
                    if (this._thumbnailImg == null)
                    {
                        // Because ThumbnaiImgPath falls back to ImagePath, this early return
                        // happens only when both paths are empty.
                        if (string.IsNullOrEmpty(this.ThumbnaiImgPath))
                        {
                            return this._thumbnailImg;
                        }
                        // If the thumbnail file is not found under the work folder but ImagePath
                        // exists as written, the thumbnail path is switched to ImagePath before it
                        // is resolved.
                        if (!System.IO.File.Exists(PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, this.ThumbnaiImgPath))
                            && System.IO.File.Exists(this.ImagePath))
                        {
                            ThumbnaiImgPath = this.ImagePath;
                        }
                        var path = PathWrap.GetFullPathName(PageDataHandle.CurWorkPathDir, this.ThumbnaiImgPath);
                        if (File.Exists(path))
                        {
                            using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                            {
                                // The loaded bitmap is copied so that the result no longer depends
                                // on the file stream, which GDI+ would otherwise need to keep
                                // open; disposing the stream also releases the file.
                                using (var loaded = new Bitmap(fs))
                                {
                                    _thumbnailImg = new Bitmap(loaded);
                                }
                            }
                        }

                    }
                }
                catch (Exception ex)
                {
                    GarneVex.Instance.LogManager.Logger.Error(ex);
                    this._thumbnailImg = null;
                }
                return this._thumbnailImg;
            }
            set => this._thumbnailImg = value;
        }

        /// <summary>
        /// 飞行检索 是或否
        /// </summary>
        public bool IsFly { get; set; } = true;
        /// <summary>
        /// 飞行时间
        /// </summary>
        public double Duration { get; set; } = 2;
        /// <summary>
        /// 开挖方案 是或否
        /// </summary>
        public bool IsExcavation { get; set; } = true;
        /// <summary>
        /// 绑定的挖方案ID列表
        /// </summary>
        public List<string> PitSchemeIDs { get; set; } = new List<string>();

        /// <summary>
        /// Name, settings, IDs, paths and layers are copied, but Index and the cached thumbnail
        /// bitmap are not, so the copy loads its own thumbnail on first use.
        /// </summary>
        public object Clone()
        {
            var result = new PageInfo();
            result.Name = this.Name;
            result.Layers = new List<LayerInfo>();
            if (this.Layers != null)
                foreach (var layer in this.Layers)
                {
                    // Each layer goes through LayerInfo.Clone, so the copy's layers are new
                    // objects without Data.
                    result.Layers.Add((LayerInfo)layer.Clone());
                }
            result.IsExcavation = this.IsExcavation;
            result.IsFly = this.IsFly;
            result.Duration = this.Duration;

            // The six camera fields are copied into a new GSOCameraState so that the two pages do
            // not share one camera object.
            var cameraState = new GSOCameraState();
            cameraState.Longitude = CameraState.Longitude;
            cameraState.Latitude = CameraState.Latitude;
            cameraState.Altitude = CameraState.Altitude;
            cameraState.Distance = CameraState.Distance;
            cameraState.Heading = CameraState.Heading;
            cameraState.Tilt = CameraState.Tilt;
            result.PageID = this.PageID;
            result.PageRoute = this.PageRoute;
            result.CameraState = cameraState;
            result.ImagePath = ImagePath;
            result.BaseCameraStateImg = this.BaseCameraStateImg;
            result.ThumbnaiImgPath = this.ThumbnaiImgPath;
            // This assigns the same list instance, so scheme IDs added to or removed from one
            // page's list also appear in the other's.
            result.PitSchemeIDs = this.PitSchemeIDs;
            return result;
        }
    }
}
