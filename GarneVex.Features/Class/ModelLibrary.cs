// Missing from program G's feature plug-in: the model library manifest (ModelLibrary.json) and its entries,
// written from CtrlModelLibrary.
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Newtonsoft.Json;

namespace GarneVex.Features.Class
{
    /// <summary>
    /// The model library: its version, the model categories (tabs) and the models.
    /// </summary>
    public class ModelLibrary
    {
        public string version { get; set; }
        public List<string> modelLabelType { get; set; } = new List<string>();
        public List<ModelsItem> models { get; set; } = new List<ModelsItem>();
    }

    /// <summary>
    /// One model of the library. The model, once downloaded, sits in its own folder under the library's models
    /// folder (the temporary library while <see cref="isTempFile"/> is set), beside its two cover images.
    /// </summary>
    public class ModelsItem
    {
        private static readonly string[] ModelExtensions = { ".gltf", ".glb", ".fbx", ".obj", ".3ds", ".dae", ".osgb", ".ive", ".osg", ".x" };

        public string id { get; set; }
        public string title { get; set; }
        public string downloadUrl { get; set; }
        public string isVIP { get; set; }
        public string coverImageUrl { get; set; }
        public string maskCoverImageUrl { get; set; }
        public string labelType { get; set; }
        public bool isUserImport { get; set; }
        public bool isOnlineRemove { get; set; }
        public bool isDownload { get; set; }

        /// <summary>Set while the entry comes from a manifest not yet merged into the local library.</summary>
        [JsonIgnore]
        public bool isTempFile { get; set; }

        [JsonIgnore]
        private string LibraryDir
        {
            get { return isTempFile ? ConfigPathCommon.TempLocalModelLibraryModelsDirPath : ConfigPathCommon.LocalModelLibraryDirPath; }
        }

        /// <summary>Folder of this model's files, named by the file-name part of the id (the title without one), so it stays in the library.</summary>
        [JsonIgnore]
        public string localModelDir
        {
            get { return Path.Combine(LibraryDir, Path.GetFileName((string.IsNullOrEmpty(id) ? (title ?? string.Empty) : id).Replace('\\', '/')).Trim('.')); }
        }

        /// <summary>
        /// The model file in <see cref="localModelDir"/> (the first file with a model extension, the title's first);
        /// before the model is downloaded, the path it will have.
        /// </summary>
        [JsonIgnore]
        public string localModelPath
        {
            get
            {
                string dir = localModelDir;
                if (Directory.Exists(dir))
                {
                    var files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories)
                        .Where(f => ModelExtensions.Contains(Path.GetExtension(f).ToLowerInvariant()))
                        .OrderBy(f => Path.GetFileNameWithoutExtension(f) == title ? 0 : 1)
                        .ToList();
                    if (files.Count > 0)
                        return files[0];
                }
                return Path.Combine(dir, (title ?? id) + ".gltf");
            }
        }

        /// <summary>Local copy of the cover image.</summary>
        [JsonIgnore]
        public string localCoverImgPath
        {
            get { return Path.Combine(LibraryDir, "cover", ImageFileName(coverImageUrl, "cover")); }
        }

        /// <summary>Local copy of the cover shown while the model is not downloaded.</summary>
        [JsonIgnore]
        public string localMaskCoverImgPath
        {
            get { return Path.Combine(LibraryDir, "cover", ImageFileName(maskCoverImageUrl, "mask")); }
        }

        /// <summary>The picture of the library grid: the cover once downloaded, the masked cover before.</summary>
        [JsonIgnore]
        public Image coverImage
        {
            get
            {
                string path = isDownload ? localCoverImgPath : localMaskCoverImgPath;
                if (!File.Exists(path) && File.Exists(localCoverImgPath))
                    path = localCoverImgPath;
                if (!File.Exists(path))
                    return null;
                try
                {
                    using (var stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    using (var image = Image.FromStream(stream))
                    {
                        return new Bitmap(image);
                    }
                }
                catch
                {
                    return null;
                }
            }
        }

        private string ImageFileName(string url, string suffix)
        {
            string name = string.IsNullOrEmpty(url) ? null : Path.GetFileName(url.Replace('\\', '/').Split('?')[0]);
            return string.IsNullOrEmpty(name) ? (id ?? title) + "_" + suffix + ".png" : name;
        }
    }
}
