/*
 * Keeps the resources of a feature's description usable when the feature moves between layers, and
 * repacks KMZ layers after they are saved. AfterPasteCtrAction reads the target layer from the
 * pasted tree node and the source layer from its former parent. When the two differ, it passes the
 * feature, or every feature inside a folder found recursively, to ModifyFeatureDescription. That
 * method archives the feature into KML targets through FeatureMethEx. For KMZ targets it copies
 * each existing resource file into the KMZ temp folder and rewrites the description with relative
 * paths. Globe_AfterLayerSave reopens a saved .kmz file and writes it again through
 * LayerMethEx.SaveAsKmz under a shared lock.
 */
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using Newtonsoft.Json.Linq;
using System;
using System.IO;
using System.Collections.Generic;
using DalnoLin.Core;
using DalnoLin.Core.Scene.Description.DescContent;
using DalnoLin.Core.Scene.FeatureAnalysis;
using DalnoLin.Core.Scene.Layer;

namespace DalnoLin.Feature.Class
{
    public class LayerFeatureTool
    {
        /// <summary>
        /// Shared lock object, so only one after-save KMZ repack runs at a time.
        /// </summary>
        private static readonly object kmzSave = new object();

        public static void AfterPasteCtrAction(object sender, TreeNodePasteArgs e)
        {
            GSOLayer oldLayer = null;

            // 获取到目标节点 图层
            if (e.Node.LayerHandle is FeatureHandle)
            {
                // oldLayer ends up holding the layer of the pasted node, which is the destination.
                var layer = e.Node.LayerHandle as FeatureHandle;
                oldLayer = layer.Layer;
            }
            else
            {

                if (e.Node.LayerHandle is FeatureFolderHandle)
                {
                    var layer = e.Node.LayerHandle as FeatureFolderHandle;
                    oldLayer = layer.Layer;
                }

            }


            // 移动前的时候保存的对象
            GSOLayer newLayer = null;

            // 获取移动前图层
            if (e.OldParentTreeNode.LayerHandle is LayerHandle)
            {
                // newLayer holds the layer of the node's previous parent, which is the source; for
                // a plain LayerHandle it comes from Data and not from Layer.
                var layer = e.OldParentTreeNode.LayerHandle as LayerHandle;
                newLayer = layer.Data as GSOLayer;
            }
            else
            {
                if (e.OldParentTreeNode.LayerHandle is FeatureFolderHandle)
                {
                    var layer = e.OldParentTreeNode.LayerHandle as FeatureFolderHandle;
                    newLayer = layer.Layer;
                }
            }

            // Layer names are used as file paths, and their extensions decide how descriptions are
            // rewritten.
            string destLayerPath = oldLayer.Name;
            string srcLayerPath = newLayer.Name;


            // A move within the same layer needs no path changes.
            if (oldLayer.Equals(newLayer)) { }
            else
            {
                if (e.Node.LayerHandle is FeatureHandle)//是要素
                {
                    var layer = e.Node.LayerHandle as FeatureHandle;
                    GSOFeature feature = layer.Data as GSOFeature;
                    ModifyFeatureDescription(destLayerPath, srcLayerPath, feature);
                }
                else if (e.Node.LayerHandle is FeatureFolderHandle)//要素文件夹
                {
                    var layer = e.Node.LayerHandle as FeatureFolderHandle;
                    GSOFeatureFolder featureFolder = layer.Data as GSOFeatureFolder;
                    ModifyFeatureFolderDescription(destLayerPath, srcLayerPath, featureFolder);
                }
            }
        }
        /// <summary>
        /// 修改富编辑内图片的路径
        /// </summary>
        /// <param name="destLayerPath"></param>
        /// <param name="srcLayerPath"></param>
        /// <param name="featureFolder"></param>
        private static void ModifyFeatureFolderDescription(string destLayerPath, string srcLayerPath, GSOFeatureFolder featureFolder)
        {
            GSOFeatures features = featureFolder.Features;
            for (int i = 0; i < features.Length; i++)
            {
                GSOFeature feature = features[i];
                // Nested folders recurse, so leaf features at any depth are processed.
                if (feature.Type == EnumFeatureType.GSO_FT_FOLDER)
                {
                    GSOFeatureFolder newfolder = feature as GSOFeatureFolder;
                    ModifyFeatureFolderDescription(destLayerPath, srcLayerPath, newfolder);
                    continue;
                }
                ModifyFeatureDescription(destLayerPath, srcLayerPath, feature);
            }
        }
        /// <summary>
        /// 修改富编辑内图片的路径
        /// </summary>
        /// <param name="destLayerPath"></param>
        /// <param name="srcLayerPath"></param>
        /// <param name="feature"></param>
        private static void ModifyFeatureDescription(string destLayerPath, string srcLayerPath, GSOFeature feature)
        {
            // The extension checks ignore case and match the suffix without a dot, so a name like
            // D:\a\x.KML takes the KML branch.
            if (destLayerPath.ToLower().EndsWith("kml"))
            {
                FeatureMethEx.FeatureArchive(feature, srcLayerPath, destLayerPath);
            }
            else if (destLayerPath.ToLower().EndsWith("kmz"))
            {
                // A feature without a description has no resources to move.
                if (!string.IsNullOrWhiteSpace(feature.Description))
                {
                    string Ident = FeatureDescHelp.GetIdentificatiom(feature);
                    IBaseDescContent desc = FeatureDescHelp.GetDescOntentObj(Ident, feature);
                    // Set from the source layer before GetResources is called on the description
                    // object.
                    desc.GsoLayerPath = srcLayerPath;
                    if (srcLayerPath.ToLower().EndsWith("kmz"))
                    {
                        desc.IsKmz = true;
                    }
                    else
                    {
                        desc.IsKmz = false;
                    }
                    List<string> list = new List<string>();
                    list = desc.GetResources();
                    for (int i = 0; i < list.Count; i++)
                    {
                        if (destLayerPath.ToLower().EndsWith("kmz"))
                        {
                            string r = list[i];
                            // Entries that do not exist as files stay unchanged in the list.
                            if (File.Exists(r))
                            {
                                // Resources are copied into a files subfolder of the KMZ temp
                                // directory, which is created on first use.
                                string tempKMZDir = GSOUtility.GetKMZFileTempDir(destLayerPath);
                                string dirname = System.IO.Path.Combine(tempKMZDir, "files");
                                if (!Directory.Exists(dirname))
                                {
                                    Directory.CreateDirectory(dirname);
                                }
                                string rs = System.IO.Path.Combine(dirname, System.IO.Path.GetFileName(r));
                                // If a different file with the same name is already there, the
                                // copy gets a new 32-hex-digit GUID name and keeps its extension,
                                // so a.png becomes <guid>.png. If the existing file is the same
                                // file, nothing is copied.
                                if (File.Exists(rs))
                                {
                                    FileInfo fileinfo = new FileInfo(r);
                                    FileInfo fileinfo2 = new FileInfo(rs);
                                    if (fileinfo.FullName != fileinfo2.FullName)
                                    {
                                        string suffix = System.IO.Path.GetExtension(rs);//后缀名
                                        string prefix = System.IO.Path.GetDirectoryName(rs);//路径
                                        string newname = Guid.NewGuid().ToString().Replace("-", "");
                                        rs = System.IO.Path.Combine(prefix, newname + suffix);
                                        File.Copy(r, rs, true);
                                    }
                                }
                                else
                                {
                                    File.Copy(r, rs, true);
                                }

                                // The entry becomes relative to the temp directory itself (the
                                // parent of files), so T\files\a.png turns into a path like
                                // files\a.png.
                                list[i] = global::GarneVex.CommonTools.PathWrap.GetRelativePath(Path.GetDirectoryName(dirname), rs);
                            }
                        }
                        else
                        {

                            list[i] = global::GarneVex.CommonTools.PathWrap.GetRelativePath(Path.GetDirectoryName(destLayerPath), list[i]);
                        }
                    }

                    // The rewritten list replaces the description's resources without copying the
                    // files again.
                    desc.UpdateDescWithOutCopy(list);
                }
            }
        }

        public static void Globe_AfterLayerSave(object sender, AfterLayerSaveEventArgs e)
        {
            // The lock is held for the whole handler, including opening the dataset and writing
            // the KMZ.
            lock (kmzSave)
            {
            GSOLayer layer = e.Layer;
            // Null or invalid layers are skipped.
            if (layer == null || !layer.Valid) return;

            if (layer.Name.ToLower().EndsWith(".kmz"))
            {
                string pName = layer.Name;

                // A separate data manager opens the saved file, and the using block disposes it
                // after the repack.
                using (GSODataManager _dm = new GSODataManager())
                {
                    GSOFeatureDataset fds = _dm.AddFileDataset(pName) as GSOFeatureDataset;
                    // If the file does not open as a feature dataset, nothing is written, and
                    // returning here also releases the lock.
                    if (fds == null) return;
                    //图层另存压缩包 2021-03-30
                    LayerMethEx.SaveAsKmz(fds, layer.Name, null,null);
                }
            }
            else if (layer.Name.ToLower().EndsWith(".kml"))
            {
                

            }
            }
        }
    }
}
