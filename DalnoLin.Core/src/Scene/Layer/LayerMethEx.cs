/*
 * Extension helpers for layers and feature datasets: finding a layer's tree node and handle,
 * flattening a dataset's folder tree into a plain feature list, and archiving a dataset. SaveAs
 * archives every flattened feature into a resource folder, writes the dataset to the target file
 * and reports Start, Step, End or Exception through the callback. SaveAsKmz runs that into a
 * temporary folder, zips doc.kml and the files folder into the KMZ, and deletes the temporary
 * copy. Zip events reach the caller's callback through a static field that SaveAsKmz sets.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using DalnoLin.Core.Scene.Description;
using DalnoLin.Core.Scene.FeatureAnalysis;
using System;
using System.Collections.Generic;
using System.IO;
using GarneVex.CommonTools;

namespace DalnoLin.Core.Scene.Layer
{
    public static class LayerMethEx
    {
        #region 依照要素类型查询

        /// <summary>
        /// 获取图层的节点
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static ITreeNode GetNode(this GSOLayer layer)
        {
            // The tree view finds the node whose data is this layer; a layer with no node gives
            // null.
            var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layer, null);
            return node;
        }

        /// <summary>
        /// 获取图层节点的处理对象
        /// </summary>
        /// <param name="layer"></param>
        /// <returns></returns>
        public static ILayerHandle GetLayerHandle(this GSOLayer layer)
        {
            var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(layer, null);
            // A layer without a tree node has no handle, so null is returned.
            if (node != null)
                return node.LayerHandle;
            return null;
        }

        /// <summary>
        /// 获取数据集数 的要素列表
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        public static List<GSOFeature> GetAllFeaturesWithOutFolder(this GSOFeatureDataset dataset)
        {
            var fs = dataset.GetAllFeatures();
            return GetAllFeatures(fs);
        }

        public static List<GSOFeature> GetAllFeatures(GSOFeatures fs)
        {
            var list = new List<GSOFeature>();
            // Depth-first walk: folders are descended into, normal features are kept in order, and
            // any other feature type is dropped. Example: [folder A{f1, folder B{f2}}, f3] gives
            // [f1, f2, f3].
            for (int i = 0; i < fs.Length; i++)
            {
                var f = fs[i];
                if (f.Type == EnumFeatureType.ftFolder)
                {
                    var folder = f as GSOFeatureFolder;
                    var folders = folder.Features;
                    // Empty folders are skipped without a recursive call.
                    if (folders.Length > 0)
                    {
                        var fss = GetAllFeatures(folders);
                        list.AddRange(fss);
                    }
                }
                else if (f.Type == EnumFeatureType.ftNormal)
                {
                    list.Add(f);
                }
            }

            return list;
        }

        /// <summary>
        /// 将要素数据保存为kmz包
        /// </summary>
        /// <param name="dataset"></param>
        /// <param name="targetKmzPath"></param>
        public async static void SaveAsKmz(this GSOFeatureDataset dataset, string targetKmzPath, Action<ArchiveFeature> action, Action<FeatureArchiveFileArgs> actionFile = null)
        {
            try
            {
                var filePath = dataset.Name;
                // The callback is stored in a static field so the static zip event handlers below
                // can report to it. A later call replaces it for any save still running.
                archiveFeatureAction = action;

                // Work happens in a GUID-named folder beside the target. Example: target
                // D:\out\a.kmz uses D:\out\<guid>\doc.kml, with resources in D:\out\<guid>\files.
                var tempDir = Path.Combine(Path.GetDirectoryName(targetKmzPath), Guid.NewGuid().ToString().Replace("-", ""));
                var targetKmlPath = Path.Combine(tempDir, "doc.kml");
                var targetKmlResDirPath = Path.Combine(Path.GetDirectoryName(targetKmlPath), "files");

                // Archiving runs with isSavePopu true and isUpdatePopu false, writing resources
                // into the files folder that is zipped next.
                dataset.SaveAs(targetKmlPath, action, true, targetKmlResDirPath, actionFile, false);


                var zipHelper = new ZipHelper();

                zipHelper.ZipException += ZipHelper_ZipException;
                zipHelper.ZipProcess += ZipHelper_ZipProcess;
                zipHelper.ZipStart += ZipHelper_ZipStart;
                zipHelper.ZipFinish += ZipHelper_ZipFinish;

                List<_FileInfo> _fileInfos = new List<_FileInfo>();

                //创建压缩的源KML资源文件夹
                if (!Directory.Exists(targetKmlResDirPath))
                {
                    // SaveAs also creates this folder, but it catches its own errors. The folder
                    // is therefore checked again before it is added to the zip.
                    Directory.CreateDirectory(targetKmlResDirPath);
                }

                //删除压缩KMZ文件
                if (File.Exists(targetKmzPath))
                {
                    try
                    {
                        // A failure to delete an existing KMZ is swallowed and the run continues.
                        File.Delete(targetKmzPath);
                    }
                    catch (Exception)
                    {
                    }
                }

                //添加压缩源文件文件夹
                var dirinfo = new _FileInfo(null);
                // The resource folder is added as a directory entry with its full path and no
                // WritePath, unlike the KML entry below.
                dirinfo.FileType = FileType.Dir;
                dirinfo.FullPath = targetKmlResDirPath;

                var info = new DirectoryInfo(targetKmlResDirPath);
                _fileInfos.Add(dirinfo);

                //添加压缩源文件KML
                var dirinfoTp = new _FileInfo(null);
                dirinfoTp.FileType = FileType.File;
                dirinfoTp.FullPath = targetKmlPath;
                // The KML entry gets its bare file name, doc.kml, as WritePath rather than its
                // temporary full path.
                dirinfoTp.WritePath = Path.GetFileName(targetKmlPath);
                _fileInfos.Add(dirinfoTp);

                //执行压缩
                await zipHelper.ZipFile(_fileInfos, targetKmzPath, "");

                //删除所有的文件
                File.Delete(targetKmlPath);
                // Cleanup runs only after the zip task completes. An exception before this point
                // leaves the temporary folder in place and is only logged.
                Directory.Delete(targetKmlResDirPath, true);
                Directory.Delete(tempDir, true);
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// Shared by every SaveAsKmz call. A null action passed to SaveAsKmz makes the zip handlers
        /// report nothing through their ?. calls.
        /// </summary>
        private static Action<ArchiveFeature> archiveFeatureAction;

        private static void ZipHelper_ZipFinish(object sender, ZipFinishArgs e)
        {
            archiveFeatureAction?.Invoke(new ArchiveFeature { CurrentCount = e.FinishCount, TotalCount = e.FinishCount, Status = ProcessStatus.ZipEnd, Feature = null });
        }

        private static void ZipHelper_ZipStart(object sender, ZipStatrtArgs e)
        {
            archiveFeatureAction?.Invoke(new ArchiveFeature { CurrentCount = 0, TotalCount = e.TotalCount, Status = ProcessStatus.ZipStart, Feature = null });
        }

        private static void ZipHelper_ZipProcess(object sender, ZipProcessArgs e)
        {
            archiveFeatureAction?.Invoke(new ArchiveFeature { CurrentCount = e.FinishCount, TotalCount = e.FinishCount, Status = ProcessStatus.ZipStep, Feature = null });
        }

        private static void ZipHelper_ZipException(object sender, ExceptionArgs e)
        {
            GarneVex.Instance.LogManager.Logger.Error(e.Exception);
        }

        /// <summary>
        /// 将数据集所有要素归档
        /// </summary>
        /// <param name="dataset"></param>
        /// <returns></returns>
        public static void SaveAs(this GSOFeatureDataset dataset, string targetPath, Action<ArchiveFeature> action, bool isSavePopu = false, string targetKmlResDirPath = null, Action<FeatureArchiveFileArgs> actionFile = null, bool isUpdatePopu = false)
        {
            try
            {
                // Without a resource folder, one named after the target is used: D:\out\a.kml
                // gives D:\out\a_Resc.
                var dicSaveFile = new Dictionary<string, string>();
                if (string.IsNullOrEmpty(targetKmlResDirPath))
                    targetKmlResDirPath = Path.Combine(Path.GetDirectoryName(targetPath), Path.GetFileNameWithoutExtension(targetPath) + "_Resc");
                //创建压缩的源KML资源文件夹
                if (!Directory.Exists(targetKmlResDirPath))
                {
                    Directory.CreateDirectory(targetKmlResDirPath);
                }
                // Features inside folders are archived too, because the list is flattened; folders
                // themselves are not archived.
                var featureList = dataset.GetAllFeaturesWithOutFolder();
                int archiveCount = 0;
                int totalCount = featureList.Count;


                // Progress protocol: Start with 0 of total, one Step per archived feature carrying
                // that feature, then End with total of total.
                action?.Invoke(new ArchiveFeature { CurrentCount = archiveCount, TotalCount = totalCount, Status = ProcessStatus.Start, Feature = null });
                foreach (var feature in featureList)
                {
                    feature.FeatureArchive(dataset.Name, targetPath, targetKmlResDirPath, actionFile, isSavePopu, isUpdatePopu);
                    archiveCount++;
                    action?.Invoke(new ArchiveFeature { CurrentCount = archiveCount, TotalCount = totalCount, Status = ProcessStatus.Step, Feature = feature });
                }
                // The dataset file is written only after every feature has been archived.
                dataset.SaveAs(targetPath);

                action?.Invoke(new ArchiveFeature { CurrentCount = totalCount, TotalCount = totalCount, Status = ProcessStatus.End, Feature = null });
            }
            catch (Exception e)
            {
                // Any failure, including one from a single feature, ends the run with an Exception
                // status whose counts stay at zero, and no End follows.
                action?.Invoke(new ArchiveFeature { Status = ProcessStatus.Exception, Ex = e });
            }

        }
        #endregion

    }

    /// <summary>
    /// Progress record passed to archive callbacks: the status, the feature just handled on a Step,
    /// the counts, and the exception on failure.
    /// </summary>
    public class ArchiveFeature
    {
        public ProcessStatus Status { get; set; }

        public GSOFeature Feature { get; set; }

        public int TotalCount { get; set; }

        public int CurrentCount { get; set; }

        public Exception Ex { get; set; }
    }
}
