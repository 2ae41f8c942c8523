/*
 * Describes a model library kept as JSON: ModelLibrary carries a version, the label types and a
 * list of ModelsItem entries. Each item maps its label type and title to local folders for its
 * cover images and its model file. Properties marked JsonIgnore are either computed from the
 * serialized fields or runtime-only flags. The cover paths switch between the temporary and the
 * regular library root according to isTempFile, while localModelDir and localModelPath always use
 * the regular root.
 */
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Drawing;
using System.IO;
using GeoScene.Data;
using GarneVex.CommonTools;
using DalnoLin.Core;

namespace DalnoLin.Feature.Class
{
    public class ModelsItem
    {
        public string id { get; set; }

        public string title { get; set; }

        public string downloadUrl { get; set; }

        public string isVIP { get; set; }

        public string coverImageUrl { get; set; }

        public string maskCoverImageUrl { get; set; }

        public string labelType { get; set; }

        public bool isUserImport { get; set; }

        public bool isOnlineRemove { get; set; } = false;

        public bool isDownload { get; set; } = false;

        [JsonIgnore]
        public bool isTempFile { get; set; } = false;

        [JsonIgnore]
        public Bitmap coverImage
        {
            get
            {
                try
                {
                    // Returns null when neither cover file exists. Otherwise a downloaded item
                    // uses the full cover and any other item uses the mask cover. If the chosen
                    // file is the missing one, the Bitmap constructor throws and the catch returns
                    // null. Each read creates a new Bitmap that the caller owns.
                    if (!File.Exists(localCoverImgPath) && !File.Exists(localMaskCoverImgPath)) return null;
                    if (isDownload)
                    {
                        return new Bitmap(localCoverImgPath);
                    }
                    else
                    {
                        return new Bitmap(localMaskCoverImgPath);
                    }
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        [JsonIgnore]
        public string localCoverImgPath
        {
            get
            {
                if (isTempFile)
                {
                    // Temporary items use the same label and title nesting under the temporary
                    // library root.
                    return Path.Combine(ConfigPathCommon.TempLocalModelLibraryModelsDirPath, labelType, title, "cover.png");
                }
                else
                {
                    return Path.Combine(localModelDir, "cover.png");
                }
            }
        }
        [JsonIgnore]
        public string localMaskCoverImgPath
        {
            get
            {
                if (isTempFile)
                {
                    return Path.Combine(ConfigPathCommon.TempLocalModelLibraryModelsDirPath, labelType, title, "maskcover.png");
                }
                else
                {
                    return Path.Combine(localModelDir, "maskcover.png");
                }
            }
        }
        [JsonIgnore]
        public string localModelDir
        {
            get
            {
                // Path.Combine throws on a null argument, so labelType and title must be set
                // before any path property is read.
                return Path.Combine(ConfigPathCommon.LocalModelLibraryDirPath, labelType, title);
            }
        }
        [JsonIgnore]
        public string localModelPath
        {
            get
            {
                // The title is nested twice: label "A" and title "chair" give
                // LocalModelLibraryDirPath\A\chair\chair\chair.glb, with the extension taken from
                // the private field.
                return Path.Combine(localModelDir, title, title + extension);
            }
        }
        [JsonIgnore]
        private string extension = ".glb";
    }

    public class ModelLibrary
    {
        public string version { get; set; }
        public List<string> modelLabelType { get; set; }
        public List<ModelsItem> models { get; set; }
    }
}
