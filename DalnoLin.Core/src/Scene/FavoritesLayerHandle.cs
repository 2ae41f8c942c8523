/*
 * Tree-node handle for the favorites layer. Construction makes this node the tree view's
 * destination layer node. InitLayer adds the globe layer from the Favorites data path.
 * UpdateXmlData writes the layer to a KML file beside the workspace file, then lets the base class
 * record its settings. The handle also reports the favorites data type, icon key and menu keys,
 * and keeps the node's menu keys in step when they are replaced.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;

using DalnoLin.Core.Scene.Layer;

using DalnoLin.Core.WorkSpace;

namespace DalnoLin.Core.Scene
{
    /// <summary>
    /// 收藏夹
    /// </summary>
    public class FavoritesLayerHandle : LayerHandle
    {
        private string _floatMenuKey = "FavoritesFloatMenuKey";

        private List<string> _menuKey = new List<string> { "FavoritesMenuKey" };

        public FavoritesLayerHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globeLayer, globe, parentNode)
        {
            // Because DestLayerNode is set in the constructor, the most recently constructed
            // favorites handle is the tree's destination node.
            var treeList = GarneVex.Instance.MainForm.TreeView;
            treeList.DestLayerNode = this.TreeListNode;
        }

        /// <summary>
        /// 初始化图层
        /// </summary>
        public override void InitLayer()
        {
            // XmlData that is not a Favorites object gives a null path here.
            var dataPath = (XmlData as Favorites)?.DataPath;
            if (!string.IsNullOrEmpty(dataPath))
            {
                if (File.Exists(dataPath))
                {
                    _layer = GlobeControl.Globe.Layers.Add(dataPath);
                }
                else
                {
                    _layer = GlobeControl.Globe.Layers.Add(dataPath);
                }
            }
            else
            {
                _layer = GlobeControl.Globe.Layers.Add(dataPath);
            }

        }

        public override void UpdateXmlData()
        {
            var workspace = GarneVex.Instance.MainForm.WorkSpaceMgr;
            if (!string.IsNullOrEmpty(workspace.RealWorkPath))
            {
                var workSpaceDir = Path.GetDirectoryName(workspace.RealWorkPath);
                if (!Directory.Exists(workSpaceDir))
                {
                    Directory.CreateDirectory(workSpaceDir);
                }

                var workspaceName = Path.GetFileName(workspace.RealWorkPath);
                // Example: RealWorkPath D:\proj\city.tpz gives D:\proj\cityFavorites.kml. A
                // workspace name without .tpz keeps its full name and only gains .kml.
                var filePath = Path.Combine(workSpaceDir, workspaceName.Replace(".tpz", "Favorites") + ".kml");

                string workPath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                string previewWorkPath = GarneVex.Instance.MainForm.WorkSpaceMgr.PreviewWorkPath;
                // When a preview path is set and differs from the work path, the dataset goes
                // through the archiving SaveAs extension instead of the layer's plain SaveAs. That
                // call passes no progress callback, uses the default _Resc resource folder and
                // sets isUpdatePopu true. In both cases the layer is renamed to the new file path.
                if (!string.IsNullOrWhiteSpace(previewWorkPath) && previewWorkPath != workPath)
                {
                    // A dataset that is not a GSOFeatureDataset is not saved, but the layer is
                    // still renamed.
                    var oldDataset = _layer.Dataset as GSOFeatureDataset;
                    if (oldDataset != null)
                    {
                        oldDataset.SaveAs(filePath, null, false, null, null, true);
                    }
                    _layer.Name = filePath;
                }
                else
                {
                    _layer.Name = filePath;
                    _layer.SaveAs(filePath);
                }
                // Runs only when a real work path exists; with none, nothing is written and the
                // base update is skipped.
                base.UpdateXmlData();
            }
        }

        public override void InitWorkFolder()
        {
            XmlData.LayerHandle = this;
        }
        public override GlobeDataType DataType
        {
            get
            {
                return GlobeDataType.FavoritesLayer;
            }
        }

        public override string ImageKey
        {
            get
            {
                return LayerImage.收藏夹key;
            }
        }

        public override string FloatMenuKey
        {
            get
            {
                return _floatMenuKey;
            }

            set
            {
                _floatMenuKey = value;
            }
        }

        public override List<string> MenuKey
        {
            get
            {
                return _menuKey;
            }

            set
            {
                _menuKey = value;
                // The setter also pushes the keys to the tree node so its menus match.
                TreeListNode.MenuKey = value;
            }
        }

        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {

        }
    }
}
