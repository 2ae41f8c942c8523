using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene.TxLayer;
using Path = System.IO.Path;

namespace GarneVex.Core.Scene
{
    /// <summary>
    /// Loading data files into the scene and the layer tree.
    /// </summary>
    public partial class TxSceneControl
    {
        /// <summary>
        /// Handlers that plug-ins register for file types that need processing before they can be
        /// shown (for example .shp, .kml or .las), by lower-case extension.
        /// </summary>
        private readonly Dictionary<string, List<DataExcute>> _dataExcutes = new Dictionary<string, List<DataExcute>>();

        /// <summary>
        /// Makes AddData hand files with this extension (".shp") to excuteAction instead of loading
        /// them. With dataDetermination the handler takes only the files for which it returns true;
        /// several handlers may share an extension.
        /// </summary>
        public void RegisterDataExcute(string extension, Action<string, ITxNode> excuteAction, Func<string, bool> dataDetermination = null)
        {
            if (string.IsNullOrEmpty(extension) || excuteAction == null)
            {
                return;
            }
            string key = extension.ToLowerInvariant();
            if (!_dataExcutes.TryGetValue(key, out var list))
            {
                list = new List<DataExcute>();
                _dataExcutes[key] = list;
            }
            list.Add(new DataExcute { ExcuteAction = excuteAction, DataDetermination = dataDetermination });
        }

        /// <summary>
        /// The registered handler for the file: one whose test accepts it, else one registered
        /// without a test.
        /// </summary>
        private DataExcute FindDataExcute(string path)
        {
            string key = Path.GetExtension(path)?.ToLowerInvariant() ?? string.Empty;
            if (!_dataExcutes.TryGetValue(key, out var list))
            {
                return null;
            }
            var tested = list.FirstOrDefault(o => o.DataDetermination != null && o.DataDetermination(path));
            return tested ?? list.FirstOrDefault(o => o.DataDetermination == null);
        }

        /// <summary>
        /// Loads a data file under parentNode (the layer group by default). Files that a plug-in
        /// registered a handler for are passed to it and give null; so do files of unknown types,
        /// files that fail to load and additions beyond the licensed layer count.
        /// </summary>
        public ITxNode AddData(string path, ITxNode parentNode = null)
        {
            if (TreeView != null && !TreeView.IsBeyondMaxLayerCount(1))
            {
                return null;
            }
            return AddDataWithoutBeyondMax(path, parentNode);
        }

        /// <summary>
        /// AddData for callers that already checked the licensed layer count.
        /// </summary>
        public ITxNode AddDataWithoutBeyondMax(string path, ITxNode parentNode = null)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            DataExcute excute = FindDataExcute(path);
            if (excute != null)
            {
                excute.ExcuteAction(path, parentNode);
                return null;
            }
            TxLayerBase node = CreateLayerNode(path);
            if (node == null)
            {
                return null;
            }
            return AddLayerNode(node, path, parentNode);
        }

        /// <summary>
        /// Loads several files under one parent after checking the licensed layer count once;
        /// returns the nodes that were added.
        /// </summary>
        public List<ITxNode> AddDatas(IEnumerable<string> paths, ITxNode parentNode = null)
        {
            var nodes = new List<ITxNode>();
            var list = paths?.Where(o => !string.IsNullOrEmpty(o)).ToList() ?? new List<string>();
            if (list.Count == 0 || (TreeView != null && !TreeView.IsBeyondMaxLayerCount(list.Count)))
            {
                return nodes;
            }
            foreach (var path in list)
            {
                var node = AddDataWithoutBeyondMax(path, parentNode);
                if (node != null)
                {
                    nodes.Add(node);
                }
            }
            return nodes;
        }

        /// <summary>
        /// Loads the file as a layer of type T, without the registered handlers.
        /// </summary>
        public T AddDataDirectly<T>(string path, ITxNode parentNode = null) where T : TxLayerBase, new()
        {
            if (string.IsNullOrEmpty(path) || (TreeView != null && !TreeView.IsBeyondMaxLayerCount(1)))
            {
                return null;
            }
            return AddLayerNode(new T(), path, parentNode) as T;
        }

        /// <summary>
        /// Loads the file as a layer of type T (the licensed layer count is checked).
        /// </summary>
        public T AddData<T>(string path, ITxNode parentNode = null) where T : TxLayerBase, new()
        {
            return AddDataDirectly<T>(path, parentNode);
        }

        /// <summary>
        /// The layer node type for a file, by extension; null for types the scene cannot show.
        /// </summary>
        private static TxLayerBase CreateLayerNode(string path)
        {
            switch (Path.GetExtension(path)?.ToLowerInvariant())
            {
                case ".tpkg":
                    return new TxFeatureLayer();
                case ".lrp":
                case ".mbtiles":
                case ".lcad":
                case ".tif":
                case ".tiff":
                    return new TxImageryLayer();
                case ".lrc":
                case ".lra":
                    return new TxTerrainLayer();
                case ".json":
                    return new TxTxe3DTilesLayer();
                default:
                    return null;
            }
        }

        /// <summary>
        /// Puts the node at the top of the layer group (the parent, or the tree's layer group) and
        /// adds its layer to the scene; null when the layer could not be added.
        /// </summary>
        private ITxNode AddLayerNode(TxLayerBase node, string path, ITxNode parentNode)
        {
            TxLayerGroup group = parentNode as TxLayerGroup ?? TreeView?.LayerGroup as TxLayerGroup;
            node.DataPath = path;
            node.Caption = Path.GetFileNameWithoutExtension(path);
            node.Visible = true;
            node.SceneCtl = this;
            if (group == null)
            {
                // No tree: the layer goes to the scene only.
                node.TreeList = TreeView;
                node.AddToGlobe();
                return node.AppendSuccess ? node : null;
            }
            node.ParentNode = group;
            node.TpzPath = group.TpzPath;
            group.AddChildNode(node);
            return node.AppendSuccess ? node : null;
        }

        /// <summary>
        /// Adds a model file at the view's focal point to the destination feature layer.
        /// </summary>
        public ITxNode AddModel(string path, ITxNode parentNode)
        {
            GeoPoint focal = GlobeManipulator.Viewpoint.FocalPoint;
            var position = new GeoPoint(focal.Longitude, focal.Latitude, Math.Max(0.0, focal.Height));
            return AddModel(path, position, parentNode);
        }

        /// <summary>
        /// Adds a model file at the position to parentNode, or to the tree's destination layer
        /// (the favorites when none is chosen); returns the feature's node.
        /// </summary>
        public ITxNode AddModel(string path, GeoPoint position, ITxNode parentNode)
        {
            if (string.IsNullOrEmpty(path))
            {
                return null;
            }
            ITxNode target = parentNode ?? TreeView?.DestLayerNode ?? TreeView?.Favorites;
            if (target == null)
            {
                return null;
            }
            var style = new PointStyle();
            style.ModelSymbol = new ModelSymbol { Model = path };
            var feature = new Feature
            {
                Name = Path.GetFileNameWithoutExtension(path),
                Geometry = new PointGeometry(position),
                Style = style
            };
            return target.AddFeature(feature);
        }

        /// <summary>
        /// Whether two layer names or file paths name the same data: equal apart from the slash
        /// direction, or the same file on disk. Empty names never match.
        /// </summary>
        public bool isSameName(string srcLayerName, string destLayerName)
        {
            if (string.IsNullOrWhiteSpace(srcLayerName) || string.IsNullOrWhiteSpace(destLayerName))
            {
                return false;
            }
            bool same = srcLayerName.Replace("\\", "/") == destLayerName.Replace("\\", "/");
            if (!same && File.Exists(srcLayerName) && File.Exists(destLayerName))
            {
                same = new FileInfo(srcLayerName).FullName.Replace("\\", "/") == new FileInfo(destLayerName).FullName.Replace("\\", "/");
            }
            return same;
        }

        /// <summary>
        /// The scene layer loaded from the file, or null.
        /// </summary>
        public Layer GetLayerByPath(string filePath)
        {
            return AllLayers(Scene.Layers).FirstOrDefault(o => isSameName(o.Url, filePath));
        }

        /// <summary>
        /// Whether the file is already loaded as a scene layer.
        /// </summary>
        public bool IsLayerExist(string filePath)
        {
            return GetLayerByPath(filePath) != null;
        }

        /// <summary>
        /// The layer tree node loaded from the file (its data path or its layer's file), or null.
        /// </summary>
        public ITxNode GetNode(string url)
        {
            ITxNode root = TreeView?.LayerGroup;
            return root == null ? null : FindNode(root, url);
        }

        private ITxNode FindNode(ITxNode node, string url)
        {
            if (node is TxLayerBase layerNode &&
                (isSameName(layerNode.TxLayer?.Url, url) || isSameName(layerNode.DataPath, url)))
            {
                return node;
            }
            if (node.TxNodes == null)
            {
                return null;
            }
            foreach (var child in node.TxNodes)
            {
                var found = FindNode(child, url);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// The scene's layers, groups opened up.
        /// </summary>
        public SceneLayerManager LayerManager => new SceneLayerManager(AllLayers(Scene.Layers).ToList());

        private static IEnumerable<Layer> AllLayers(LayerGroup group)
        {
            for (int i = 0; i < group.Count; i++)
            {
                Layer layer = group[i];
                if (layer is LayerGroup child)
                {
                    foreach (var inner in AllLayers(child))
                    {
                        yield return inner;
                    }
                }
                else if (layer != null)
                {
                    yield return layer;
                }
            }
        }
    }

    /// <summary>
    /// The layers in the scene (TxSceneControl.LayerManager).
    /// </summary>
    public class SceneLayerManager
    {
        public SceneLayerManager(IList<Layer> layers)
        {
            Layers = layers;
        }

        public IList<Layer> Layers { get; }
    }
}
