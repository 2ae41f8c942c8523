/*
 * Static registry of handle types and data handles, filled by the static constructor the first
 * time the class is used. It first registers the data handles, each of which adds its own
 * extensions to supportDataExt, then the tree handle types keyed by class name, and last reads or
 * writes an extension config file. GetHandleType builds a registered handle from its class name
 * and constructor arguments, and GetDataHandleByPath picks the data handles for a file by its
 * extension. RemoveAllHandleTreeNode clears the tree, the workspace and the globe in one pass.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using GarneVex.CommonTools;

namespace DalnoLin.Core
{
    public class HandleManager
    {
        /// <summary>
        /// Keyed by the short type name, so two types with the same name in different namespaces
        /// cannot both be registered.
        /// </summary>
        private static Dictionary<string, Type> handleTypes = new Dictionary<string, Type>();
        /// <summary>
        /// These lists are public and mutable, and ReadExtConfig replaces them wholesale when the
        /// config file exists.
        /// </summary>
        public static List<string> supportModelExt = new List<string>() { ".3ds", ".gcm", ".obj", ".las", ".osgb" };

        public static List<string> supportDataExt = new List<string>() { ".mbtiles",".lrp", ".tif" ,".tiff", ".img", ".git", ".lrc", ".lfp", ".lpc", ".json", ".kml", ".shp", ".kmz", ".dwg", ".dxf", ".lgd", ".lcad", ".gpx", ".gft", ".lra", ".fbx", ".skp"};
        public static List<string> batchDropSupportDataExt = new List<string>() { ".mbtiles", ".lrp", ".lrc", ".lfp", ".lcad"};
        /// <summary>
        /// One shared instance per registered data-handle type; GetDataHandleByPath writes FilePath
        /// onto these same instances.
        /// </summary>
        private static List<IDataHandle> DataHandles = new List<IDataHandle>();
        /// <summary>
        /// Initializes static members of the <see cref="HandleManager"/> class.
        /// </summary>
        static HandleManager()
        {
            // Order matters: the config is read last, so an existing file replaces the lists,
            // including the extensions the data handles just added, while a new file is written
            // with those extensions in it.
            RegisterDataHandle();
            RegisterHandle();
            ReadExtConfig();
        }
        /// <summary>
        /// The register data handle.
        /// </summary>
        public static void RegisterDataHandle()
        {
            // Handles whose HandLevel is equal keep this registration order, because the stable
            // OrderByDescending in GetDataHandleByPath preserves it.
            RegisterDataHandle<CurrencyDataHandle>();
            RegisterDataHandle<PribeVikCustomDataHandle>();

            RegisterDataHandle<DefaultDataHandle>();
        }

        /// <summary>
        /// The register handle.
        /// </summary>
        public static void RegisterHandle()
        {
            // Each type is stored under its class name, for example "FeatureHandle", which is the
            // key GetHandleType expects.
            RegisterHandleTypes<DalnoLin.Core.Scene.FavoritesLayerHandle>();
            RegisterHandleTypes<FeatureFolderHandle>();
            RegisterHandleTypes<FeatureHandle>();
            RegisterHandleTypes<LayerGroupHandle>();
            RegisterHandleTypes<LayerHandle>();
            RegisterHandleTypes<TerrainHandle>();
        }

        /// <summary>
        /// 根图层
        /// </summary>
        public static ILayerHandle RootLayerHandle { get; set; }
        /// <summary>
        /// 收藏图层
        /// </summary>
        public static ILayerHandle FavoritesLayerHandle { get; set; }
        /// <summary>
        /// 目标节点
        /// </summary>
        public static ILayerHandle DestLayerHandle
        {
            get
            {
                // Read from the tree on each access, never cached.
                return GarneVex.Instance.MainForm.TreeView.DestLayerNode.LayerHandle;
            }
        }

        /// <summary>
        /// 删除树节点
        /// </summary>
        public static void RemoveAllHandleTreeNode()
        {
            #region 删除TreeNode
            var mainform = GarneVex.Instance.MainForm;
            var globe = mainform.GlobeControl;
            var tree = mainform.TreeView;
            var workspace = mainform.WorkSpaceMgr;
            GarneVex.Instance.LogManager.Logger.Info("删除所有树节点");

            // Tree nodes and the workspace are cleared first, then globe layers, terrains and data
            // sources, and last a forced collection.
            tree.RemoveAllChilds();

            GarneVex.Instance.LogManager.Logger.Info("重置workspace");

            workspace.Reset();

            // The globe step is skipped while the control has no globe.
            if (globe.Globe != null)
            {
                GarneVex.Instance.LogManager.Logger.Info("删除球图层");
                globe.Globe.RemoveAllPits();
                globe.Globe.ClearSelection();

                globe.Globe.Layers.RemoveAll();
                globe.Globe.Terrains.RemoveAll();
                globe.Globe.DataManager.RemoveAllDataSources();
                globe.Globe.DataManager.DeleteAllDataSources();


                globe.Refresh();
            }
            #endregion

            GarneVex.Instance.LogManager.Logger.Info("回收资源");
            GC.Collect();
        }


        /// <summary>
        /// The register handle types.
        /// </summary>
        /// <typeparam name="T">
        /// </typeparam>
        /// <returns>
        /// The <see cref="Tuple"/>.
        /// </returns>
        public static Tuple<bool, string> RegisterHandleTypes<T>() where T : ILayerHandle
        {
            // A duplicate name returns false with a message and keeps the type registered first.
            Type type = typeof(T);
            string name = type.Name;
            if (handleTypes.ContainsKey(name))
            {
                return new Tuple<bool, string>(false, name + "已注册");
            }
            handleTypes.Add(name, type);
            return new Tuple<bool, string>(true, "注册成功");
        }




        /// <summary>
        /// The get handle type.
        /// </summary>
        /// <param name="handleKey">
        /// The handle key.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        /// <returns>
        /// The <see cref="ILayerHandle"/>.
        /// </returns>
        public static ILayerHandle GetHandleType(string handleKey, params object[] args)
        {
            // An unknown key returns null; a known key whose type has no constructor matching args
            // makes Activator throw MissingMethodException.
            if (handleTypes.ContainsKey(handleKey))
            {
                Type type = handleTypes[handleKey];
                var returnObj = Activator.CreateInstance(type, args) as ILayerHandle;
                return returnObj;

            }


            return null;

        }

        public static bool IsExistHandleType(string handleKey)
        {
            return handleTypes.ContainsKey(handleKey);
        }
        /// <summary>
        /// 读取解释配置文件
        /// </summary>
        private static void ReadExtConfig()
        {

            // The config file sits next to the assembly with its extension changed to .txt, for
            // example DalnoLin.Core.dll becomes DalnoLin.Core.txt.
            var configPath = Path.ChangeExtension(typeof(HandleManager).Assembly.Location, ".txt");
            if (File.Exists(configPath))
            {
                var exts = JsonHelp.ReadText(configPath);
                // The file must hold exactly two entries, model extensions then data extensions;
                // any other count is ignored. The split does not trim, so spaces stay in the
                // extensions.
                if (exts.Count == 2)
                {
                    supportModelExt = exts[0].Split(',').ToList(); supportDataExt = exts[1].Split(',').ToList();
                }
            }
            else
            {
                JsonHelp.WriteText(new List<string>() { string.Join(",", supportModelExt), string.Join(",", supportDataExt) }, configPath);
            }
        }


        public static void RegisterDataHandle<T>() where T : IDataHandle
        {
            var handle = (IDataHandle)Activator.CreateInstance(typeof(T));
            // SupportDataExt is a comma-separated string; only extensions found in neither list
            // are added to the data list.
            var exts = handle.SupportDataExt.Split(',');
            foreach (var ext in exts)
            {
                if (!supportModelExt.Contains(ext) && !supportDataExt.Contains(ext))
                    supportDataExt.Add(ext);
            }

            DataHandles.Add(handle);
        }

        public static List<IDataHandle> GetDataHandleBykey(string key)
        {
            // Matches on a substring of the comma-separated string, so the key ".tif" also matches
            // a handle listing ".tiff".
            var dealhandle = DataHandles.Where(o => o.SupportDataExt.Contains(key))?.ToList();

            return dealhandle;
        }

        public static List<IDataHandle> GetDataHandleByPath(string path)
        {

            // The extension is lower-cased before matching, so ".SHP" and ".shp" select the same
            // handles.
            var dealhandle = GetDataHandleBykey(Path.GetExtension(path).ToLower());

            // FilePath is set on every matched handle before IsCanDeal runs; the last path given
            // stays on the shared instances.
            dealhandle.ForEach(item => { item.FilePath = path; });

            var datahandleList = dealhandle.Where(o => o.IsCanDeal()).OrderByDescending(o => o.HandLevel)?.ToList();

            return datahandleList;
        }
    }
}
