/*
 * Builds and runs the archive of every layer listed in the open workspace. The constructor opens
 * the workspace XML at WorkSpace.WorkPath and registers TxLayersCallBack. That callback turns the
 * favorites entry and each file layer of the layer tree into a BaseDataArchive from
 * DataArchiveFactory, creates a matching folder tree under ArchiveDir, and stores the archives in
 * baseDatas. DoArchive runs each one in turn, rewrites its Tpz.DataPath relative to ArchiveDir,
 * and finally saves the workspace file into ArchiveDir. Per-file progress from each layer is
 * forwarded through OnDoArchiveChanged, together with the layer index held in current.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using DalnoLin.Scene;

using GarneVex.CommonTools;
using GarneVex.CommonTools.Xml;
using GarneVex.Controls.Entity.WorkSpace;
using GarneVex.ProjectArchive.Classes.DataArchive;
using GarneVex.ProjectArchive.Classes.DataArchive.LayerArchive;
using GarneVex.Core;
using GarneVex.Core.Interface.WorkSpace.Tpz;
using GarneVex.Core.Scene.TxLayer;

namespace GarneVex.ProjectArchive.Classes
{
    public class LayerArchive : BaseArchive
    {
        private XmlConfigNodeMgr ProjectMgr;

        /// <summary>
        /// 图层文件
        /// </summary>
        public TxLayers Layers { get; set; }
        /// <summary>
        /// 当前归档数据
        /// </summary>
        private BaseDataArchive currentData;
        /// <summary>
        /// 归档数据集
        /// </summary>
        private List<BaseDataArchive> baseDatas = new List<BaseDataArchive>();

        /// <summary>
        /// One-based index of the layer being archived, shared by DoArchive and the progress
        /// handlers.
        /// </summary>
        private int current = 0;


        public LayerArchive(string archiveDir) : base(archiveDir)
        {
            ProjectMgr = new XmlConfigNodeMgr();
            ProjectMgr.RootName = "GlobeWorkSpace";
            ProjectMgr.Version = "1.0";
            ProjectMgr.Encoding = "GB18030";
            ProjectMgr.RegisterConfig<TxLayers>(TxLayersCallBack);

            ProjectMgr.Path = WorkSpace.WorkPath;
            ProjectMgr.Open(0);


        }

        /// <summary>
        /// 获取图层文件回调函数
        /// </summary>
        /// <param name="node"></param>
        private void TxLayersCallBack(XmlConfigNode node)
        {
            TxLayers layers = node.GetConfig<TxLayers>();
            if (layers != null)
            {
                this.Layers = layers;
                // Favorites are archived straight into ArchiveDir, while the layer tree goes under
                // a folder named after the root group's caption, used as it stands without the
                // cleanup that layer folders get.
                var bData = GetDataArchive(layers.Favorites);
                if (bData != null)
                {
                    bData.TargetDir = ArchiveDir;
                    baseDatas.Add(bData);
                }

                string layerPath = Path.Combine(ArchiveDir, layers.RootGroup.Caption);
                if (!Directory.Exists(layerPath))
                {
                    Directory.CreateDirectory(layerPath);
                }
                AddDataArchive(layers.RootGroup, layerPath);
            }
        }

        /// <summary>
        /// 添加归档数据
        /// </summary>
        /// <param name="layerGroup"></param>
        /// <param name="parentDir"></param>
        private void AddDataArchive(TxLayerGroup layerGroup, string parentDir)
        {
            foreach (TxLayerBase child in layerGroup.Children)
            {
                // Anything that is neither a group nor a server layer is treated as a file layer;
                // server layers are skipped, and a layer for which GetDataArchive returns null is
                // skipped too.
                if (child.TxNodeType != Core.Interface.Control.TreeView.NodeType.LayerGroup && child.TxNodeType != Core.Interface.Control.TreeView.NodeType.ServerLayer)
                {
                    var bData = GetDataArchive(child);
                    if (bData != null)
                    {
                        // The folder name is the caption without its extension, with spaces and
                        // invalid characters removed, so "Road Net.tif" becomes "RoadNet".
                        string layerNmae = System.IO.Path.GetFileNameWithoutExtension(child.Caption);
                        //修改文件夹名
                        string dirName = RemoveInvalidFileNameChars(layerNmae);
                        string layerPath = Path.Combine(parentDir, dirName);
                        if (!Directory.Exists(layerPath))
                        {
                            Directory.CreateDirectory(layerPath);
                        }
                        else
                        {
                            // A folder that already exists gets a numbered sibling, so two layers
                            // named Roads end up in Roads and Roads_1 and each keeps its own
                            // TargetDir.
                            layerPath = GetDirName(layerPath);
                            Directory.CreateDirectory(layerPath);
                        }
                        bData.TargetDir = layerPath;
                        baseDatas.Add(bData);
                    }
                }
                else if (child.TxNodeType == Core.Interface.Control.TreeView.NodeType.LayerGroup)
                {
                    var childGourp = child as TxLayerGroup;
                    // Group folders reuse an existing folder of the same name, so sibling groups
                    // with one caption share a folder, unlike layer folders.
                    string layerPath = Path.Combine(parentDir, childGourp.Caption);
                    if (!Directory.Exists(layerPath))
                    {
                        Directory.CreateDirectory(layerPath);
                    }
                    if (childGourp.Children != null)
                        AddDataArchive(childGourp, layerPath);
                }
            }

        }

        /// <summary>
        /// 获取需要归档的数据
        /// </summary>
        /// <param name="tpz"></param>
        /// <returns></returns>
        private BaseDataArchive GetDataArchive(ITpz tpz)
        {
            // DataPath is resolved against the folder that holds the workspace file, so relative
            // layer paths work wherever the workspace sits.
            string dataPath = PathWrap.GetFullPathName(Path.GetDirectoryName(WorkSpace.WorkPath), tpz.DataPath);
            if (!File.Exists(dataPath))
            {
                // For a missing file under either of the two resource folder markers, a
                // replacement is looked up among the files of ConfigPath.OldGISDataFilePath.
                if (dataPath.Contains(@"Resources\GisLayer") || dataPath.Contains(@"资源文件\在线地图"))
                {
                    string name = Path.GetFileNameWithoutExtension(dataPath);
                    string sea = ConfigPath.OldGISDataFilePath;
                    string[] layerPath = Directory.GetFiles(sea);
                    // The name is cut at its first dash, and the first listed file whose full path
                    // contains what is left wins, so "osm-2" is searched as "osm"; if nothing
                    // matches, dataPath stays the missing path.
                    if (name.Contains("-"))
                    {
                        name = name.Split('-')[0];
                    }
                    for (int i = 0; i < layerPath.Length; i++)
                    {
                        string path1 = layerPath[i];
                        if (path1.Contains(name))
                        {
                            if (File.Exists(path1))
                            {
                                dataPath = path1;
                                break;
                            }
                        }
                    }
                }
            }
            BaseDataArchive data = DataArchiveFactory.GetBaseDataArchiveByPath(dataPath);
            if (data != null)
            {
                // Start, change and end events feed the shared progress handlers, and Tpz is
                // attached so the layer's DoArchive can record where its copy went.
                data.DataArchiveStart += BaseData_DataArchiveStart;
                data.DataArchiveChanged += BaseData_DataArchiveChanged;
                data.DataArchiveEnd += BaseData_DataArchiveEnd;
                data.Tpz = tpz;
            }
            return data;
        }
        public override void Stop()
        {
            // The flag ends the layer loop in DoArchive after the running layer, and setting
            // IsStop on currentData makes that layer stop at its next file.
            isStop = true;
            if (DoArchiving)
            {
                if (currentData != null)
                    currentData.IsStop = true;
                while (!DoArchiving)
                {
                    System.Threading.Thread.Sleep(2000);
                    return;
                }
            }
        }

        /// <summary>
        /// One result per layer: the path and existence of its main file, with a size that also
        /// counts the layer's related files and folders.
        /// </summary>
        public override List<CheckFileResult> CheckFile()
        {
            //遍历baseDatas，检查每个图层文件是否存在，大小，拼接成CheckFileResult集合
            List<CheckFileResult> results = baseDatas.Select(o => new CheckFileResult()
            {
                FilePath = o.FilePath,
                FileSize = o.GetDataSize(),
                IsExist = File.Exists(o.FilePath)
            }).ToList();
            return results;
        }

        public override bool DoArchive()
        {
            current = 0;
            // The start event's total is one more than the layer count, while the per-layer events
            // report baseDatas.Count.
            OnDoArchiveStart(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = current,
                Total = baseDatas.Count + 1,
                DataArchive = null
            });
            DoArchiving = true;
            foreach (var layerData in baseDatas)
            {
                this.currentData = layerData;
                // current is raised before the layer runs, so handlers see 1 for the first layer.
                current++;
                // A layer's DoArchive catches its own errors, so one failing layer does not end
                // the loop.
                layerData.DoArchive();
                // The layer left an absolute path in Tpz.DataPath; it is made relative to
                // ArchiveDir before the workspace is saved there.
                layerData.Tpz.DataPath = ConfigPath.GetRelativePath(ArchiveDir, layerData.Tpz.DataPath);

                // A stop is seen only after the running layer returns; the method then returns
                // false without raising the end event or saving the workspace.
                if (isStop)
                {
                    DoArchiving = false;
                    return false;
                }
            }
            DoArchiving = false;
            OnDoArchiveEnd();
            ProjectMgr.Save(Path.Combine(ArchiveDir, Path.GetFileName(WorkSpace.WorkPath)));
            return true;
        }
        /// <summary>
        /// 获取目录名
        /// </summary>
        /// <param name="layerPath"></param>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetDirName(string layerPath, int index = 1)
        {
            // Tries name_1, name_2 and so on beside the given folder, recursing until a name is
            // free; the folder must have a parent.
            DirectoryInfo dirInfo = new DirectoryInfo(layerPath);
            string newPath = Path.Combine(dirInfo.Parent.FullName, string.Format("{0}_{1}", dirInfo.Name, index));
            if (Directory.Exists(newPath))
            {
                index++;
                newPath = GetDirName(layerPath, index);
            }
            return newPath;
        }

        /// <summary>
        /// /移除文件夹无效字符
        /// </summary>
        /// <param name="dirName"></param>
        /// <returns></returns>
        private string RemoveInvalidFileNameChars(string dirName)
        {            // 定义一个包含不允许的文件名字符的字符数组
            // Spaces go first, then every character from Path.GetInvalidFileNameChars is dropped
            // by splitting on them and joining the pieces, so on Windows "My Layer:1" becomes
            // "MyLayer1".
            string newName = dirName.Replace(" ", "");
            // 去除空格;
            char[] invalidChars = Path.GetInvalidFileNameChars();
            // 将任何不允许的字符替换为空字符
            string sanitizedName = string.Join("", newName.Split(invalidChars));
            return sanitizedName;
        }
        #region 图层归档回调事件
        private void BaseData_DataArchiveStart(object sender, DataArchiveArgs e)
        {
            // Each per-file event of the running layer is wrapped with the layer index and layer
            // count, so listeners get both levels of progress; start, change and end all go out as
            // a change.
            OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = current,
                Total = baseDatas.Count,
                DataArchive = e
            });

        }
        private void BaseData_DataArchiveChanged(object sender, DataArchiveArgs e)
        {
            OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = current,
                Total = baseDatas.Count,
                DataArchive = e
            });
        }
        private void BaseData_DataArchiveEnd(object sender, DataArchiveArgs e)
        {
            OnDoArchiveChanged(new ArchiveArgs()
            {
                ArchiveName = "图层归档",
                Current = current,
                Total = baseDatas.Count,
                DataArchive = e
            });
        }
        #endregion
    }
}
