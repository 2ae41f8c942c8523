// Program D's project-packing form, the part missing from DalnoLin.OutputWorkSpaceDB: the resource steps that FrmOutputWorkSpaceDB calls
// (ProcessingResourcesFile, CalculateFeaturesDescriptionFilesSize, updateBallon), written from their callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using GarneVex.CommonTools;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Description.DescContent;

namespace DalnoLin.FuncTools.WinForms
{
    public partial class FrmOutputWorkSpaceDB
    {
        /// <summary>
        /// Readies everything that goes into the package besides the datasets, in the temporary folder: unused
        /// presentation media are cleared and the presentation files zipped, each KML or KMZ layer gets a working
        /// copy path keyed by the layer's path (a KMZ is copied and its pop-up files are packed into it), and the
        /// "info" folder of each 2.5D terrain model is zipped. Runs on the packing task.
        /// </summary>
        private void ProcessingResourcesFile()
        {
            ClearPPTPageFiles();
            GetPPTFilesPackageInfo();

            var kmzLayers = new List<GSOLayer>();
            for (int i = 0; i < kmlLayers.Count; i++)
            {
                var layer = kmlLayers[i];
                // One folder per layer, so two layers with the same file name do not overwrite each other.
                var copyDir = Path.Combine(tempDirPath, "layers", i.ToString());
                Directory.CreateDirectory(copyDir);
                var copyPath = Path.Combine(copyDir, Path.GetFileName(layer.Name));
                var extension = Path.GetExtension(layer.Name).ToLower();
                if (extension.Equals(".kmz"))
                {
                    File.Copy(layer.Name, copyPath, true);
                    kmzLayers.Add(layer);
                }
                customResources.RemoveAll(a => a.key == layer.Name);
                customResources.Add(new GSOCustomResource(layer.Name, copyPath, extension.TrimStart('.')));
            }

            if (kmzLayers.Count > 0)
            {
                packageKmz(kmzLayers);
            }

            foreach (var layer in PendingLayersResources)
            {
                var infoDir = Path.Combine(Path.GetDirectoryName(layer.Name), "info");
                if (!Directory.Exists(infoDir) || Directory.GetFiles(infoDir).Length == 0) continue;
                var zipPath = Path.Combine(tempDirPath, Path.GetFileNameWithoutExtension(layer.Name) + "_info.zip");
                var infos = new List<_FileInfo> { new _FileInfo(null) { FullPath = infoDir, FileType = FileType.Dir } };
                new ZipHelper().ZipFile(infos, zipPath, "").Wait();
                if (File.Exists(zipPath))
                {
                    customResources.Add(new GSOCustomResource(Path.GetFileNameWithoutExtension(layer.Name) + "_info", zipPath, ".zip"));
                }
            }
        }

        /// <summary>
        /// The total size of the existing files that the pop-up descriptions of the features refer to, features in
        /// folders included; each file is counted once.
        /// </summary>
        private long CalculateFeaturesDescriptionFilesSize(GSOFeatureLayer layer, GSOFeatures features)
        {
            long size = 0;
            var counted = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (var file in DescriptionFiles(layer?.Name, features))
            {
                if (counted.Add(file))
                {
                    size += new FileInfo(file).Length;
                }
            }
            return size;
        }

        /// <summary>
        /// Copies the files that the pop-up descriptions refer to into filesDirPath and points the descriptions at
        /// them relative to the package root ("files\a.png"), so the rewritten KMZ carries its pop-up files.
        /// </summary>
        private void updateBallon(GSOFeatures features, string kmzPath, string filePath, string filesDirPath, string extension)
        {
            foreach (var feature in AllFeatures(features))
            {
                if (string.IsNullOrWhiteSpace(feature.Description)) continue;
                IBaseDescContent desc = FeatureDescHelp.GetDescOntentObj(feature);
                if (desc == null) continue;
                desc.GsoLayerPath = filePath;
                desc.IsKmz = extension.Equals(".kmz");
                var resources = desc.GetResources();
                if (resources == null || resources.Count == 0) continue;
                for (int i = 0; i < resources.Count; i++)
                {
                    var source = ResolveResource(filePath, resources[i]);
                    if (source == null) continue;
                    var target = Path.Combine(filesDirPath, Path.GetFileName(source));
                    File.Copy(source, target, true);
                    resources[i] = PathWrap.GetRelativePath(Path.GetDirectoryName(filesDirPath), target);
                }
                desc.UpdateDescWithOutCopy(resources);
            }
        }

        /// <summary>
        /// The existing files the pop-up descriptions of the features refer to.
        /// </summary>
        private static IEnumerable<string> DescriptionFiles(string layerPath, GSOFeatures features)
        {
            foreach (var feature in AllFeatures(features))
            {
                if (string.IsNullOrWhiteSpace(feature.Description)) continue;
                IBaseDescContent desc = FeatureDescHelp.GetDescOntentObj(feature);
                if (desc == null) continue;
                desc.GsoLayerPath = layerPath;
                var resources = desc.GetResources();
                if (resources == null) continue;
                foreach (var resource in resources)
                {
                    var file = ResolveResource(layerPath, resource);
                    if (file != null) yield return file;
                }
            }
        }

        /// <summary>
        /// A resource path as a file on disk: as given, or relative to the layer's folder; null when neither exists.
        /// </summary>
        private static string ResolveResource(string layerPath, string resource)
        {
            if (string.IsNullOrWhiteSpace(resource)) return null;
            if (File.Exists(resource)) return resource;
            if (!string.IsNullOrEmpty(layerPath) && !Path.IsPathRooted(resource))
            {
                var full = PathWrap.GetFullPathName(Path.GetDirectoryName(layerPath), resource);
                if (File.Exists(full)) return full;
            }
            return null;
        }

        /// <summary>
        /// The features that are not folders, the contents of folders included.
        /// </summary>
        private static IEnumerable<GSOFeature> AllFeatures(GSOFeatures features)
        {
            if (features == null) yield break;
            for (int i = 0; i < features.Length; i++)
            {
                var feature = features[i];
                if (feature is GSOFeatureFolder folder)
                {
                    foreach (var inner in AllFeatures(folder.Features)) yield return inner;
                }
                else if (feature != null)
                {
                    yield return feature;
                }
            }
        }
    }

    /// <summary>
    /// Unpacking of a zip (a KMZ) into a folder, for the packing form.
    /// </summary>
    internal static class ZipHelper2
    {
        /// <summary>
        /// Extracts every entry of zipPath under targetDir, replacing files already there; returns when done.
        /// </summary>
        public static void UnZip(string zipPath, string targetDir)
        {
            Directory.CreateDirectory(targetDir);
            new ZipHelper().UnZipFile(zipPath, targetDir, "", true).Wait();
        }
    }
}
