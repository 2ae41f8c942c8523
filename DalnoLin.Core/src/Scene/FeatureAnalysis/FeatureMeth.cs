/*
 * Extension methods on GSOFeature find its layer and tree node, export it with its resource files,
 * store keyed user data and wrap its Description. Export runs in two phases: GetFeatureResources
 * walks the feature's label, styles, geometry and description, rewrites each file path in place to
 * point into a resource folder and returns a list of FeatureArchiveFile copies; FeatureArchive
 * then performs the copies and reports progress. A dictionary keyed by file MD5 is shared through
 * one walk so equal content is queued once. The naming helpers check both the target folder and
 * the queued names to avoid collisions. The user-data and description methods build a fresh
 * FeatureUserDefine or description wrapper per call, each reading current state from the feature.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using HtmlAgilityPack;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GarneVex.CommonTools;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Core.Scene.FeatureAnalysis.Description;
using DalnoLin.Core.Scene.FeatureAnalysis.UserDefine;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.Core.Scene.FeatureAnalysis
{
    /// <summary>
    /// 标识扩展方法
    /// </summary>
    public static class FeatureMethEx
    {
        #region “图层矢量”节点操作

     

        /// <summary>
        /// 改变矢量面板图形
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="geometry"></param>
        public static void ChangeGeometry(this GSOFeature feature, GSOGeometry geometry)
        {
            // Both the feature and the main window's globe control are refreshed after the swap,
            // so the new shape is redrawn at once.
            feature.Geometry = geometry;
            feature.Refresh();
            GarneVex.Instance.MainForm.GlobeControl.Refresh();
        }

        /// <summary>
        /// 获取图层
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static GSOLayer GetLayer(this GSOFeature feature)
        {
            // Folder features take their layer from the tree node's handle instead; the result is
            // null when the feature is not in the tree or its handle is not a FeatureFolderHandle.
            if (feature.Type == EnumFeatureType.FeaType_Folder)
            {
                GSOLayer layer = (feature.GetFeatureHandle() as FeatureFolderHandle)?.Layer;
                return layer;
            }
            else return feature.Layer;
        }

        /// <summary>
        /// 获取节点
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static ITreeNode GetNode(this GSOFeature feature)
        {
            // Looks the feature up by data in the main window's tree; null when not found.
            var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(feature);
            return node;
        }


        /// <summary>
        /// 获取对应的LayerHandle
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static ILayerHandle GetFeatureHandle(this GSOFeature feature)
        {
            // Null when the feature has no node in the main tree; GetLayer copes with this through
            // ?. on the result.
            var node = GarneVex.Instance.MainForm.TreeView.GetTreeNodeByData(feature);
            if (node != null) return node.LayerHandle;
            return null;
        }

        #endregion 

        #region 矢量导出操作

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="targetKmzPath"></param>
        /// <param name="action"></param>
        /// <param name="actionFiles"></param>
        public static void SaveAsKmz(this GSOFeature feature, string targetKmzPath, Action<ArchiveFeature> action,Action<FeatureArchiveFileArgs> actionFiles=null)
        {
            // Nothing is written when the feature is null or its layer or layer name is missing or
            // empty.
            var layerName = feature?.GetLayer()?.Name;
            if (!string.IsNullOrEmpty(layerName))
            {
                using (var dm = new GSODataManager())
                {
                    // A file dataset named after the layer is emptied and given only a clone of
                    // this feature, so the KMZ holds just this feature; both callbacks go to the
                    // dataset's own SaveAsKmz.
                    var dataset = dm.AddFileDataset(layerName) as GSOFeatureDataset;
                    dataset.RemoveAllFeature();

                    dataset.AddFeature(feature.Clone());
                    dataset.UpdateBounds();
                    dataset.SaveAsKmz(targetKmzPath, action, actionFiles);
                }
            }
        }

        /// <summary>
        /// 另存为
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="targetPath"></param>
        /// <param name="targetKmlResDirPath"></param>
        /// <param name="action"></param>
        public static void SaveAs(this GSOFeature feature, string targetPath, string targetKmlResDirPath = null, Action<FeatureArchiveFileArgs> action = null)
        {
            var layerName = feature?.GetLayer()?.Name;
            if (!string.IsNullOrEmpty(layerName))
            {
                // Resources are archived on the clone, so the path rewriting done by
                // FeatureArchive lands on the object that is later saved. isSavePopu is true and
                // isUpdatePopu false, so description resources are queued for copying.
                var tempFeature = feature.Clone();
                // The layer name is passed as resourcePath, which decides the description's KMZ
                // flag; targetPath reaches GetFeatureResources as its layerName parameter.
                tempFeature.FeatureArchive(layerName, targetPath, targetKmlResDirPath, action, true, false);
                using (var dm = new GSODataManager())
                {
                    // The dataset is opened at targetPath itself, cleared and saved back holding
                    // only the archived clone.
                    var dataset = dm.AddFileDataset(targetPath) as GSOFeatureDataset;
                    dataset.RemoveAllFeature();

                    dataset.AddFeature(tempFeature);
                    dataset.UpdateBounds();

                    dataset.SaveAs(targetPath);
                }
            }
        }

        /// <summary>
        /// 矢量打包归档
        /// </summary>
        /// <param name="feature"></param>
        /// <param name="targetKmlResDirPath"></param>
        /// <param name="action"></param>
        /// <param name="isSavePopu">是否保存描述文件</param>
        /// <param name="isUpdatePopu">是否更新描述文件</param>
        public static void FeatureArchive(this GSOFeature feature,string resourcePath, string targetPath, string targetKmlResDirPath = null, Action<FeatureArchiveFileArgs> action = null,bool isSavePopu=false,bool isUpdatePopu=false)
        {
            // The default resource folder sits beside the target and is named after it:
            // D:\out\city.kml gives D:\out\city_Resc.
            if (string.IsNullOrEmpty(targetKmlResDirPath)) targetKmlResDirPath = Path.Combine(Path.GetDirectoryName(targetPath), Path.GetFileNameWithoutExtension(targetPath) + "_Resc");
            // Paths on the feature are rewritten during this call; files are copied only in the
            // loop below.
            var fileInfos = GetFeatureResources(feature, resourcePath, targetPath, targetKmlResDirPath, isSavePopu, isUpdatePopu);
            // Progress runs Start with CurrentCount 0, then one Step per file with CurrentCount
            // 1..N after its copy, then End with CurrentCount N+1, e.g. 4 for three files.
            action?.Invoke(new FeatureArchiveFileArgs()
            {
                FileInfo = null,
                TotalCount = fileInfos.Count,
                CurrentCount = 0,
                Feature = feature,
                Status = ProcessStatus.Start,
            });
            int i = 1;
            foreach (var fileInfo in fileInfos)
            {
                // DoCopy skips a missing source without error, so a Step is still reported for it.
                fileInfo.DoCopy();

                action?.Invoke(new FeatureArchiveFileArgs()
                {
                    FileInfo = fileInfo,
                    TotalCount = fileInfos.Count,
                    CurrentCount = i,
                    Feature = feature,
                    Status = ProcessStatus.Step,
                });
                i++;
            }

            action?.Invoke(new FeatureArchiveFileArgs()
            {
                FileInfo = null,
                TotalCount = fileInfos.Count,
                CurrentCount = i,
                Feature = feature,
                Status = ProcessStatus.End,

            });
        }

        /// <summary>
        /// 获取feature资源
        /// </summary>
        /// <param name="item"></param>
        /// <param name="resourcePath"></param>
        /// <param name="layerName"></param>
        /// <param name="targetKmlResDirPath"></param>
        /// <param name="isSavePopu">是否保存描述文件</param>
        /// <param name="isUpdatePopu"></param>
        private static List<FeatureArchiveFile> GetFeatureResources(GSOFeature item, string resourcePath,string layerName, string targetKmlResDirPath, bool isSavePopu, bool isUpdatePopu)
        {

            // Maps a file's MD5 to the target path chosen for it. Every lookup in this walk shares
            // it, so the same content, such as one image used by both label and marker, is queued
            // once and both paths point at one copy.
            var listMd5 = new Dictionary<string, string>();
            List<FeatureArchiveFile> fileInfos = new List<FeatureArchiveFile>();

            // Folders and features without geometry get an empty list and no path changes. Here
            // layerName holds the target path passed by FeatureArchive.
            if (item.Type == EnumFeatureType.FeaType_Normal && item.Geometry != null)
            {
                if (item.Label != null)//标签背景
                {

                    // BKImage is replaced even when empty (it stays empty) or missing (it then
                    // points into the resource folder with no copy); see GetTargetFilePath.
                    var icon = item.Label.BKImage;
                    var path = GetTargetFilePath(targetKmlResDirPath, icon, listMd5, fileInfos);
                    item.Label.BKImage = path;
                }

                if (item.Geometry.ExtrudeStyle != null)//立体样式顶底图
                {
                    // Both body and tail go through ChangeTexturePath, which ignores styles that
                    // are not GSOSimplePolygonStyle3D.
                    ChangeTexturePath(item.Geometry.ExtrudeStyle.BodyStyle as GSOSimplePolygonStyle3D, targetKmlResDirPath, listMd5, fileInfos);
                    ChangeTexturePath(item.Geometry.ExtrudeStyle.TailStyle as GSOSimplePolygonStyle3D, targetKmlResDirPath, listMd5, fileInfos);
                }

                switch (item.Geometry.Type)
                {

                    case EnumGeometryType.Geo_Point:
                    case EnumGeometryType.Geo_Point3D:
                        // Only marker styles carry an icon here; other point styles are left
                        // alone.
                        GSOMarkerStyle3D style = item.Geometry.Style as GSOMarkerStyle3D;
                        if (style != null)
                        {
                            string filePath = style.IconPath;
                            style.IconPath = GetTargetFilePath(targetKmlResDirPath, filePath, listMd5, fileInfos);
                        }
                        break;
                    case EnumGeometryType.Geo_Polygon:
                        ChangeTexturePath(item.Geometry.Style as GSOSimplePolygonStyle3D, targetKmlResDirPath, listMd5, fileInfos);
                        break;
                    case EnumGeometryType.Geo_Model:
                        ChangeModelPath(item.Geometry as GSOGeoModel, targetKmlResDirPath, listMd5, fileInfos);
                        break;
                    case EnumGeometryType.Geo_Skeleton:
                        ChangeModelPath(item.Geometry as GSOGeoSkeletonAnimation, targetKmlResDirPath, listMd5, fileInfos);
                        break;
                    case EnumGeometryType.Geo_Frame:
                        ChangeModelPath(item.Geometry as GSOGeoFrameAnimation, targetKmlResDirPath, listMd5, fileInfos);
                        break;
                    // Only a model actor on the route has a file to move.
                    case EnumGeometryType.Geo_DynamicLine://动态线
                        GSOGeoDynamicRoute geoDynamicRoute = item.Geometry as GSOGeoDynamicRoute;
                        if (geoDynamicRoute != null&& geoDynamicRoute.ActorGeometry.Type==EnumGeometryType.Geo_Model)
                        {
                            ChangeModelPath(geoDynamicRoute.ActorGeometry as GSOGeoModel, targetKmlResDirPath, listMd5, fileInfos);
                        }
                        break;
                    case EnumGeometryType.Geo_Water:
                        GSOGeoWater water = item.Geometry as GSOGeoWater;
                        string refractImage = water.RefractImage;
                        water.RefractImage = GetTargetFilePath(targetKmlResDirPath, refractImage, listMd5, fileInfos);
                        break;
                    case EnumGeometryType.Geo_GroundOverlay:
                        GSOGeoGroundOverlay overlay = item.Geometry as GSOGeoGroundOverlay;
                        string img= overlay.FileName;
                        overlay.FileName = GetTargetFilePath(targetKmlResDirPath, img, listMd5, fileInfos);
                        break;
                    // These types have no file resources handled here.
                    case EnumGeometryType.Geo_PolyLine:
                        break;
                    case EnumGeometryType.Geo_Polygon3D:
                        break;
                    case EnumGeometryType.Geo_Tube:
                        break;
                    case EnumGeometryType.Geo_Dynamic3D:
                        break;
                }

                if (!string.IsNullOrWhiteSpace(item.Description))
                {

                    // Description resources are handled by the content object chosen for this
                    // feature's description kind.
                    var identification = FeatureDescHelp.GetIdentificatiom(item);
                    IBaseDescContent descObj = FeatureDescHelp.GetDescOntentObj(identification, item);
                    descObj.GsoLayerPath = resourcePath;

                    // The test is on the text ending in kmz, case-insensitive, so a name ending in
                    // .KMZ also counts.
                    if (resourcePath.ToLower().EndsWith("kmz"))
                    {
                        descObj.IsKmz = true;
                    }
                    else
                    {
                        descObj.IsKmz = false;
                    }
                    // isSavePopu wins when both flags are set; its files join the queue and are
                    // copied by FeatureArchive with the rest.
                    if (isSavePopu)
                    {
                        descObj.GetResources();
                        var fileDescInfos = descObj.GetUpdateDescResource(layerName, targetKmlResDirPath);
                        if (fileDescInfos != null)
                        {
                            fileInfos.AddRange(fileDescInfos);
                        }

                    }
                    else if (isUpdatePopu)
                    {
                        // Here files are handled at once instead of queued, and each resource
                        // entry is replaced before UpdateDescWithOutCopy writes the list back.
                        var resouses = descObj.GetResources();
                        for (int i = 0; i < resouses.Count; i++)
                        {
                            // For a KMZ target each existing file is copied into a files folder
                            // under the KMZ temp dir and referred to relative to that temp dir; a
                            // missing file keeps its path.
                            if (layerName.ToLower().EndsWith("kmz"))
                            {
                                var file = resouses[i];
                                if (File.Exists(file))
                                {
                                    var kmlDir = GSOUtility.GetKMZFileTempDir(layerName);
                                    var tempDir = Path.Combine(kmlDir, "files");
                                    if (!Directory.Exists(tempDir))
                                    {
                                        Directory.CreateDirectory(tempDir);
                                    }
                                    var newPath = Path.Combine(tempDir, Path.GetFileName(file));
                                    File.Copy(file, newPath, true);
                                    resouses[i] = PathWrap.GetRelativePath(Path.GetDirectoryName(tempDir), newPath);
                                }
                            }
                            else
                            {
                                // Other targets get no copy here; the path is only made relative
                                // to the target file's folder.
                                resouses[i] = PathWrap.GetRelativePath(Path.GetDirectoryName(layerName), resouses[i]);
                            }
                        }

                        descObj.UpdateDescWithOutCopy(resouses);
                    }
                }


            }
     
            return fileInfos;
        }

        /// <summary>
        /// 修改模型路径
        /// </summary>
        /// <param name="model"></param>
        /// <param name="newDirPath"></param>
        /// <param name="listMd5"></param>
        /// <param name="fileInfos"></param>
        /// <returns></returns>
        private static void ChangeModelPath(GSOGeoModel model, string newDirPath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {
            // A failed cast passes null, so a geometry whose class does not match its Type is
            // skipped.
            if (model != null)
            {
                string filePath = model.FilePath;
                model.FilePath = GetTargetModelFilePath(newDirPath, filePath, listMd5, fileInfos);
            }
        }

        /// <summary>
        /// Same path rewrite for skeleton animations.
        /// </summary>
        private static void ChangeModelPath(GSOGeoSkeletonAnimation fbxModel, string newDirPath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {
            if (fbxModel != null)
            {
                string filePath = fbxModel.FilePath;
                fbxModel.FilePath = GetTargetModelFilePath(newDirPath, filePath, listMd5, fileInfos);
            }
        }

        /// <summary>
        /// Same path rewrite for frame animations.
        /// </summary>
        private static void ChangeModelPath(GSOGeoFrameAnimation fbxModel, string newDirPath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {
            if (fbxModel != null)
            {
                string filePath = fbxModel.FilePath;
                fbxModel.FilePath = GetTargetModelFilePath(newDirPath, filePath, listMd5, fileInfos);
            }
        }

        /// <summary>
        /// 获取新模型路径
        /// </summary>
        /// <param name="newDirPath"></param>
        /// <param name="filePath"></param>
        /// <param name="listMd5"></param>
        /// <param name="fileInfos"></param>
        /// <returns></returns>
        private static string GetTargetModelFilePath(string newDirPath, string filePath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {
            var newPath = "";

            // Models go under a subfolder named after the model's own folder, so files beside the
            // model can follow it: C:\m\tree\tree.obj goes to <res>\tree\tree.obj.
            var fileDir = Path.GetDirectoryName(filePath);
            var name = Path.GetFileName(fileDir);
            var tempDir = Path.Combine(newDirPath, name);
            // The folder is made even when the model file is missing.
            if (!Directory.Exists(tempDir))
            {
                Directory.CreateDirectory(tempDir);
            }


            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {

                // listMd5 is not consulted for models; duplicates are found by comparing with the
                // file already at the target.
                string md5Hash = FileHelper.GetMD5HashFromFile(filePath);
                newPath = Path.Combine(tempDir, Path.GetFileName(filePath));
                // An existing target of the same content is taken as already copied and no copy is
                // queued; one of other content (another model of the same file and folder name, or
                // this model changed since) goes to a numbered folder instead, e.g. <res>\tree_1.
                for (int index = 1; File.Exists(newPath) && FileHelper.GetMD5HashFromFile(newPath) != md5Hash; index++)
                {
                    tempDir = Path.Combine(newDirPath, $"{name}_{index}");
                    newPath = Path.Combine(tempDir, Path.GetFileName(filePath));
                }
                // When the target already holds the same content, nothing is queued, its .mtl and
                // textures included.
                if (!File.Exists(newPath))
                {
                    fileInfos.Add(new FeatureArchiveFile
                    {
                        NewPath = newPath,
                        ResourcePath = filePath
                    });
                    var ext = Path.GetExtension(filePath);

                    // An .obj's material file of the same base name is queued beside the copy when
                    // it exists.
                    if (ext.ToLower().Equals(".obj"))
                    {
                        var orig = Path.ChangeExtension(filePath, ".mtl");
                        var nn = Path.ChangeExtension(newPath, ".mtl");
                        if (!File.Exists(nn) && File.Exists(orig))
                        {
                            fileInfos.Add(new FeatureArchiveFile
                            {
                                NewPath = nn,
                                ResourcePath = orig
                            });
                        }
                    }
                    // Textures are read by loading the model, and their path relative to the
                    // model's folder is kept under tempDir, e.g. C:\m\tree\tex\bark.jpg lands at
                    // <res>\tree\tex\bark.jpg.
                    var texturePaths=GetTexturePaths(filePath);
                    //处理纹理
                    for (int i = 0; i < texturePaths.Count; i++)
                    {
                        var tex = texturePaths[i];
                        if (string.IsNullOrWhiteSpace(tex)||!File.Exists(tex))
                        {continue; }
                        var suffix = PathWrap.GetRelativePath(Path.GetDirectoryName(filePath), tex);
                        var texPath = Path.Combine(tempDir, suffix);
                        var texDir= Path.GetDirectoryName(texPath);
                        // Texture folders are created now, before any copy runs.
                        if (!Directory.Exists(texDir))
                        {
                            Directory.CreateDirectory(texDir);
                        }
                        if (!File.Exists(texPath) && File.Exists(tex))
                        {
                            fileInfos.Add(new FeatureArchiveFile
                            {
                                NewPath = texPath,
                                ResourcePath = tex
                            });
                        }
                    }
                   
                }
            }
            else
            {
                // A missing model file still gets a path inside the resource subfolder, with
                // nothing queued.
                newPath = Path.Combine(tempDir, Path.GetFileName(filePath));
            }
            return newPath;
        }
        /// <summary>
        /// 获取模型中的纹理
        /// </summary>
        /// <param name="modelPath"></param>
        /// <returns></returns>
        private static List<string> GetTexturePaths(string modelPath)
        {
            List<string> texPaths = new List<string>();
            // A throwaway model is loaded only to list its materials; asynchronous loading is
            // turned off before Load, and the model is disposed after.
            GSOGeoModel fbxModel = new GSOGeoModel();
            fbxModel.Position = new GSOPoint3d(0, 0, 0);
            fbxModel.OriginPoint = new GSOPoint3d(0, 0, 0);
            fbxModel.FilePath = modelPath;
            fbxModel.IsAsynLoaded = false;

            fbxModel.Load();
            var mtrCount = fbxModel.getMaterialCount();
            for (int i = 0; i < mtrCount; i++)
            {
                var mtr = fbxModel.getMaterial(i);
                // Entries may be empty or point to missing files; the caller skips those.
                texPaths.Add(mtr.TexturePath);
            }
            fbxModel.Dispose();
            return texPaths;
        }


        /// <summary>
        /// 改变贴图路径
        /// </summary>
        /// <param name="style"></param>
        /// <param name="newDirPath"></param>
        /// <param name="listMd5"></param>
        /// <param name="fileInfos"></param>
        /// <returns></returns>
        private static void ChangeTexturePath(GSOSimplePolygonStyle3D style, string newDirPath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {

            if (style?.TextureParam != null)
            {
                var filePath = style.TextureParam.TexturePath;

                // Unlike GetTargetFilePath, a missing texture file leaves the style's path
                // untouched.
                if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
                {
                    style.TextureParam.TexturePath = GetTargetFilePath(newDirPath, filePath, listMd5, fileInfos);
                }
            }
        }

        /// <summary>
        /// 获取新路径
        /// </summary>
        /// <param name="newDirPath"></param>
        /// <param name="filePath"></param>
        /// <param name="listMd5"></param>
        /// <param name="fileInfos"></param>
        /// <returns></returns>
        private static string GetTargetFilePath(string newDirPath, string filePath, Dictionary<string, string> listMd5, List<FeatureArchiveFile> fileInfos)
        {
            var newFile = "";
            if (!string.IsNullOrWhiteSpace(filePath) && File.Exists(filePath))
            {

                string md5Hash1 = FileHelper.GetMD5HashFromFile(filePath);
                // Content seen earlier in this walk reuses its chosen path and adds no copy.
                if (!listMd5.ContainsKey(md5Hash1))
                {
                    newFile = Path.Combine(newDirPath, Path.GetFileName(filePath));
                    // A same-named file in the target with the same hash is reused with no copy; a
                    // different hash, or a same-named file of other content already queued in this
                    // run, gets a numbered name instead.
                    if (File.Exists(newFile) || listMd5.ContainsValue(newFile)) //是否重名
                    {
                        // A name taken only by a queued copy has no file yet, so md5Hash2 is null
                        // and differs: two different icon.png files give icon.png and icon_1.png.
                        string md5Hash2 = File.Exists(newFile) ? FileHelper.GetMD5HashFromFile(newFile) : null;
                        // With the same content already on disk, the existing file is reused and
                        // nothing is queued.
                        if (md5Hash1 != md5Hash2) //文件名相同但内容不同
                        {
                            newFile = GetReNmae(newFile, listMd5);
                            fileInfos.Add(new FeatureArchiveFile
                            {
                                NewPath = newFile,
                                ResourcePath = filePath
                            });
                        }
                    }
                    else
                    {
                        fileInfos.Add(new FeatureArchiveFile
                        {
                            NewPath = newFile,
                            ResourcePath = filePath
                        });
                    }
                    // Recorded in all three outcomes, so later lookups of this content reuse
                    // newFile.
                    listMd5.Add(md5Hash1, newFile);
                }
                else
                {
                    newFile = listMd5[md5Hash1];
                }

            }
            else if (!string.IsNullOrWhiteSpace(filePath)) //无图标时不指向资源文件夹
            {
                // A missing file is still redirected to the resource folder by name, with no copy
                // queued.
                newFile = Path.Combine(newDirPath, Path.GetFileName(filePath));
            }
            return newFile;
        }

        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="fullPath"></param>
        /// <param name="listMd5"></param>
        /// <returns></returns>
        private static string GetReNmae(string fullPath, Dictionary<string, string> listMd5, int index = 1)
        {
            // Tries name_1.ext, name_2.ext and on until a free name is found, e.g. icon.png gives
            // icon_1.png when icon_1.png is unused (neither in the folder nor taken in listMd5).
            var dir = Path.GetDirectoryName(fullPath);
            var name = Path.GetFileNameWithoutExtension(fullPath);
            var ext = Path.GetExtension(fullPath);
            var newFullPath = Path.Combine(dir, $"{name}_{index}{ext}");
            // Each retry starts again from the original name with the next index, so repeated
            // collisions give icon_2.png, icon_3.png and so on, not icon_1_1.png.
            if (File.Exists(newFullPath) || listMd5.ContainsValue(newFullPath))
            {
                index++;
                newFullPath = GetReNmae(fullPath, listMd5, index);
            }
            return newFullPath;
        }
        #endregion

        #region 用户自定义信息存储

        /// <summary>
        /// 获取自定义信息对应key的value  固定化存储
        /// </summary>
        /// <param name="feature"></param>feature
        /// <param name="key"></param>键值
        /// <returns></returns>
        public static T GetUserDefine<T>(this GSOFeature feature, string key)
            where T : class
        {
            // A new FeatureUserDefine is built on each call and re-reads every slot of the
            // feature; the stored Value is parsed as JSON of T, and the result is null when the
            // key is absent.
            var userDefine = new FeatureUserDefine(feature);
            return userDefine.GetValue<T>(key);
        }


        public static string GetUserDefine(this GSOFeature feature, string key)
        {
            var userDefine = new FeatureUserDefine(feature);
            // Returns the raw Value text, null when the key is absent.
            return userDefine.GetValue(key);
        }

        /// <summary>
        /// 向对象自定义对象添加 固定化存储
        /// </summary>
        public static void SetUserDefine(this GSOFeature feature, string key, string value)
        {
            // The string is stored as given in the entry's Value.
            var userDefine = new FeatureUserDefine(feature);
            userDefine.SetValue(key, value);
        }

        /// <summary>
        /// 专门用于模板的 存入
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="feature"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void SetUserDefine<T>(this GSOFeature feature, string key, T value)
        {
            // The value is serialised to JSON and that text becomes the entry's Value, so
            // GetUserDefine<T> with the same type reads it back.
            var userDefine = new FeatureUserDefine(feature);
            userDefine.SetValue(key, value);
        }

        /// <summary>
        /// 记录模板标签类型
        /// </summary>
        public static void SetUserDefineTemplateInfo(this GSOFeature feature, string kind)
        {
            // A stored TemplateInfo keeps its fields and only FeatureKind changes; with none
            // stored a new one is made. It is written under TemplateKey as JSON in which only
            // FeatureKind appears.
            var t=GetUserDefine<TemplateInfo>(feature, TemplateInfo.TemplateKey) ?? new TemplateInfo() { FeatureKind = kind };
            var  templateInfo=t;
            if (templateInfo != null)
            {
                templateInfo.FeatureKind = kind;
                SetUserDefine(feature, TemplateInfo.TemplateKey, templateInfo);
            }




        }
        #endregion

        #region 矢量简易描述管理

        public static T GetDescriptionHtmlParams<T>(this GSOFeature feature)
            where T : class
        {
            // The constructor has already unboxed, so DescriptionParams is ready: null when
            // Description is empty or has no params attribute.
            FeatureHtmlInfo<T> html = new FeatureHtmlInfo<T>(feature);
            return html.DescriptionParams;
        }

        public static FeatureHtmlInfo<T> GetDescriptionHtml<T>(this GSOFeature feature)
         where T : class
        {
            // The returned wrapper can be edited and written back with Packing.
            FeatureHtmlInfo<T> html = new FeatureHtmlInfo<T>(feature);
            return html;
        }

        public static T GetDescriptionJsonParams<T>(this GSOFeature feature)
            where T : class
        {
            // Parses the whole Description as JSON of T; null when it is empty.
            FeatureJsonInfo<T> json = new FeatureJsonInfo<T>(feature);
            return json.DescriptionParams;
        }

        public static FeatureJsonInfo<T> GetDescriptionJson<T>(this GSOFeature feature)
         where T : class
        {
            FeatureJsonInfo<T> json = new FeatureJsonInfo<T>(feature);
            return json;
        }
        #endregion
    }


    /// <summary>
    /// 矢量归档图片信息
    /// </summary>
    public class FeatureArchiveFile
    {
        /// <summary>
        /// 原始图片位置
        /// </summary>
        public string ResourcePath { get; set; }

        /// <summary>
        /// 拷贝后的位置
        /// fullPath
        /// </summary>
        public string NewPath { get; set; }


        /// <summary>
        /// Copies only when the source exists, creating the target folder and overwriting any file
        /// already at NewPath.
        /// </summary>
        public void DoCopy()
        {
            if (File.Exists(ResourcePath))
            {
                var dir = Path.GetDirectoryName(NewPath);
                if (!Directory.Exists(dir))
                    Directory.CreateDirectory(dir);
                File.Copy(ResourcePath, NewPath, true);
            }

        }
    }


    /// <summary>
    /// Progress data for FeatureArchive; CurrentCount is 0 at Start, 1..TotalCount during steps and
    /// TotalCount+1 at End.
    /// </summary>
    public class FeatureArchiveFileArgs : EventArgs
    {
        /// <summary>
        /// 过程状态
        /// </summary>
        public ProcessStatus Status { get; set; }
        /// <summary>
        /// feature
        /// </summary>
        public GSOFeature Feature { get; set; }

        /// <summary>
        /// 文件消息
        /// 当状态为start和end时为null
        /// </summary>
        public FeatureArchiveFile FileInfo { get; set; }

        /// <summary>
        /// 总数
        /// </summary>
        public int TotalCount { get; set; }

        /// <summary>
        /// 过程中的位置
        /// </summary>
        public int CurrentCount { get; set; }


    }

}
