/*
 * Ties one globe layer, its saved workspace record and its tree node together, so that actions in
 * the layer tree become globe operations and are written back into the record. The constructor
 * stores the record in XmlData and calls Init. SetLayerAttr then copies record settings onto the
 * engine layer, IsParenNode loads the layer's features as child nodes, and UpdateXmlData copies
 * engine state back into the record. InitLayer loads the data file, checking JSON files first to
 * tell point clouds from three-dimensional models. Rename, remove, check and move handlers change
 * both the globe and the record's LayerFolder lists, and every move handler reorders the globe
 * through MoveLayer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GeoScene.Data;
using GeoScene.Engine;
using GeoScene.Globe;
using HtmlAgilityPack;
using DalnoLin.Core.Scene;
using DalnoLin.Core.Scene.Layer;
using DalnoLin.Core.WorkSpace;
using DataTable = System.Data.DataTable;
using File = System.IO.File;
using Path = System.IO.Path;
using Point = GeoScene.Data.GSOPoint3d;

namespace DalnoLin.Core
{
    /// <summary>
    /// The engine layer is kept in _layer and the saved record in XmlData. IsParenNode,
    /// SetLayerAttr, UpdateXmlData, FlyTo, TreeNodeRemoveCtrAction and Remove check _layer for
    /// null. Most other members use it directly and need a layer that has loaded.
    /// </summary>
    public class LayerHandle : BaseHandle, ILayerHandle
    {
        /// <summary>
        /// Set in InitLayer from the record's DataPath. It stays null when that path is empty or
        /// loading throws.
        /// </summary>
        public GSOLayer _layer;
        /// <summary>
        /// The point-cloud flags are set only in the JSON point-cloud branch of InitLayer.
        /// IsPointCloud makes UpdateXmlData save the shading size and colour type, and HasRGB
        /// drives the automatic colour choice.
        /// </summary>
        public bool IsPointCloud { get; set; } = false;
        public bool HasRGB { get; set; } = false;
        public bool HasReturnNumber { get; set; } = false;
        public bool HasIntensity { get; set; } = false;
        /// <summary>
        /// 右键菜单key
        /// </summary>
        private List<string> _menuKey = new List<string> {"LayerMenuKey"};


        /// <summary>
        /// 使用浮动菜单key
        /// </summary>
        private string _floatMenuKey = "LayerFloatMenuKey";

        /// <summary>
        /// SetLayerAttr, IsParenNode and UpdateXmlData each return early while _layer is null, so a
        /// layer that failed to load leaves the record as it was. UpdateXmlData runs last so the
        /// record takes in values SetLayerAttr forced, such as Edit = true.
        /// </summary>
        public LayerHandle(GlobeLayer globeLayer, SceneControl globe, ITree parentNode) : base(globe, parentNode)
        {
            XmlData = globeLayer;
            Init(globeLayer.AppendNode);
            SetLayerAttr();
            IsParenNode();
            UpdateXmlData();
        }

        /// <summary>
        /// 是否有父节点
        /// </summary>

        public virtual void IsParenNode()
        {
            // Without a loaded layer there is nothing to read features from.
            if (_layer == null) return;
            // The name check is case-insensitive. A non-.lcad layer with at least one feature
            // becomes a parent node and has its features loaded at once (last argument true). A
            // .lcad layer is always marked as having no children.
            if (!_layer.Name.ToLower().EndsWith(".lcad"))
            {
                var dataset = _layer.GetAllFeatures();
                if (dataset.Length > 0)
                {
                    TreeListNode?.SetAsParentNode(true);
                    InitFeature(dataset, TreeListNode as ITree, _layer, this, true);
                    
                    // The node's check state is refreshed after the children are added, and only
                    // when the record is a Layer.
                    if (XmlData is Layer layer)
                    {
                        TreeListNode.RefreshNodeCheckStat();
                    }
                }
            }
            else
            {
                TreeListNode.SetAsParentNode(false);
            }
        }

        public override void InitTreeNode()
        {
            base.InitTreeNode();
        }

        
        public override void InitLayer()
        {
            try
            {
                // DataPath is read through a cast to Layer, so a record of another type leaves
                // path null and nothing is loaded.
                var globeLayer = XmlData as Layer;
                var path = (XmlData as Layer)?.DataPath;
                if (!string.IsNullOrEmpty(path))
                {
                    // The comparison is exact, so only a lower-case ".json" extension takes the
                    // inspection branch.
                    if (Path.GetExtension(path).Equals(".json"))
                    {
                        //如果是点云数据json,需要读取加载
                        GSOJsonFileInfo fileInfo = new GSOJsonFileInfo();
                        fileInfo.FilePath = path;
                        fileInfo.CheckMode = EnumCheckJsonType.JCMForced;
                        // Forced check mode makes the file info inspect the file before the layer
                        // is added, so the point-cloud decision below is made from its content.
                        fileInfo.startCheck();

                        EnumLayerType layerType = fileInfo.getType();
                        bool is_pointcloud = fileInfo.isPointCloud();
                        if (is_pointcloud == true)
                        {
                            // Point clouds are added as point layers. The shading methods called
                            // next cast _layer to GSO3DTilesLayer.
                            _layer = GlobeControl.Globe.Layers.Add(path, EnumLayerType.PointLayer);
                            IsPointCloud = true;
                            HasRGB = fileInfo.hasPointCloudRGB();
                            HasReturnNumber = fileInfo.hasPointCloudReturnNumber();
                            HasIntensity = fileInfo.hasPointCloudIntensity();
                            // The three Has flags must be set before this call, because the
                            // automatic colour choice reads HasRGB.
                            GSOPointCloudShadingType shadingType = GetGSOPointCloudShadingType(globeLayer.PCColorType);
                            SetPointCloudShadingType(shadingType);
                            SetPointCloudShading(globeLayer.PointCloudSize);
                        }
                        else
                        {
                            //如果是三维模型数据json
                            _layer = GlobeControl.Globe.Layers.Add(path, EnumLayerType.TModelLayer);
                        }
                    }
                    else
                    {
                        // Any other extension is passed to Layers.Add without a layer type, after
                        // its path is logged.
                        GarneVex.Instance.LogManager.Logger.Info("加载图层路径" + path);
                        _layer = GlobeControl.Globe.Layers.Add(path);
                    }
                    // This check is case-insensitive, unlike the JSON check above. For a loaded
                    // KMZ layer, the temp directory GSOUtility gives for the layer name is created
                    // if it is missing. Nothing is created when that name comes back empty.
                    if (Path.GetExtension(path).ToLower().Equals(".kmz"))
                    {
                        if (_layer != null)
                        {
                            string layerTempDir = GSOUtility.GetKMZFileTempDir(_layer.Name);
                            if (!string.IsNullOrEmpty(layerTempDir) && !Directory.Exists(layerTempDir))
                            {
                                Directory.CreateDirectory(layerTempDir);
                            }
                        }
                    }
                    // The fly-to runs for every loaded path when the record asks for it. Any
                    // exception in this method is logged and swallowed, which can leave _layer
                    // null.
                    if (XmlData.FlyTo)
                    {
                        FlyTo();
                    }
                }
            }
            catch (Exception ex)
            {
                GarneVex.Instance.LogManager.Logger.Error(ex);
            }
        }

        /// <summary>
        /// -1 means automatic: RGB when the file has RGB values, otherwise Elevation. Any other
        /// number is cast straight to the enum with no range check. For example, a stored -1 with
        /// HasRGB false gives Elevation.
        /// </summary>
        public GSOPointCloudShadingType GetGSOPointCloudShadingType(int pCColorType)
        {
            if (pCColorType == -1)//自动选择
            {
                if (HasRGB)
                    return GSOPointCloudShadingType.RGB;
                else
                    return GSOPointCloudShadingType.Elevation;
            }
            else
            {
                return (GSOPointCloudShadingType)pCColorType;
            }
        }

        /// <summary>
        /// Needs _layer to be a GSO3DTilesLayer, otherwise layer is null and the next call throws.
        /// The current shading is read, the point size is put into MaximumAttenuation with
        /// attenuation on and a geometric error scale of 1.0, and the object is passed back with
        /// setPointCloudShading.
        /// </summary>
        public void SetPointCloudShading(double pointCloudSize)
        {
            GSO3DTilesLayer layer = _layer as GSO3DTilesLayer;
            GSOPointCloudShading pointcloudShading = layer.getPointCloudShading();
            pointcloudShading.MaximumAttenuation = pointCloudSize;
            pointcloudShading.Attenuation = true;
            pointcloudShading.GeometricErrorScale = 1.0;
            layer.setPointCloudShading(pointcloudShading);
        }

        /// <summary>
        /// Has the same GSO3DTilesLayer precondition as SetPointCloudShading.
        /// </summary>
        public void SetPointCloudShadingType(GSOPointCloudShadingType pCColorType)
        {
            GSO3DTilesLayer layer = _layer as GSO3DTilesLayer;
            layer.setPointCloudShadingType(pCColorType);
        }

        /// <summary>
        /// 添加xml节点数据
        /// </summary>
        public override void InitWorkFolder()
        {
            // Registers this handle on the record. The record is linked into the parent folder
            // only when the parent node's record is a LayerFolder. The Contains check keeps the
            // record from being listed twice.
            XmlData.LayerHandle = this;
            LayerFolder parentFolder = (_parentNode as ITreeNode)?.LayerHandle?.XmlData as LayerFolder;
            if (parentFolder != null)
            {
                if (!parentFolder.Layers.Contains(XmlData))
                {
                    parentFolder.Layers.Add(XmlData as Layer);
                }
                XmlData.ParentLayer = parentFolder;
            }
        }

        public override GlobeDataType DataType => GlobeDataType.Layer;

        /// <summary>
        /// 显示文本
        /// </summary>
        public override string Caption => Path.GetFileName(_layer?.Name);

        /// <summary>
        /// The setter also pushes the new keys to the tree node when one exists, so the node's menu
        /// stays in step.
        /// </summary>
        public override List<string> MenuKey
        {
            get => _menuKey;
            set
            {
                _menuKey = value;
                if (TreeListNode != null)
                    TreeListNode.MenuKey = value;
            }
        }

        public override string FloatMenuKey
        {
            get => _floatMenuKey;
            set => _floatMenuKey = value;
        }

        /// <summary>
        /// 数据库key
        /// </summary>
        public override string TableGroupKey { get; set; }

        public override object Data => _layer;

        /// <summary>
        /// Throws when no layer has loaded, because _layer is not checked.
        /// </summary>
        public override int Id => _layer.ID;

        /// <summary>
        /// 图层数据文件扩展名
        /// </summary>
        private string fileextension
        {
            get
            {
                var path = (XmlData as Layer)?.DataPath;
                if (!string.IsNullOrEmpty(path))
                {
                    return Path.GetExtension(path);
                }
                else
                    return null;
            }
        }

        /// <summary>
        /// 获取图片key
        /// </summary>
        public override string ImageKey
        {
            get
            {
                // The extension without its dot is used as the image key. For example,
                // ".../roads.shp" gives ".shp", then "shp". A record with no path gets the fixed
                // imagery-layer key instead.
                var extension = fileextension;
                if (!string.IsNullOrEmpty(extension))
                {
                    var imageKey = extension.Replace(".", "");
                    return imageKey;
                }
                else
                    return "影像图层";
            }
        }

        public override string Name => _layer.Name;

        /// <summary>
        /// The layer's position within its globe group. GetTargetIndex uses it to work out where a
        /// dragged layer goes.
        /// </summary>
        public override int GlobeIndex => GlobeControl.Globe.Layers.GetIndexInGroup(_layer);

        public override void TreeListNodeBeforeExpandCtrAction(object sender, TreeNodeArgs e)
        {
            // Features are loaded into the tree lazily, only on the first expand when the node has
            // no children yet. Unlike IsParenNode, this passes false as the last argument.
            if (TreeListNode?.ChildNodes == null || TreeListNode.ChildNodes.Count == 0)
            {
                var features = _layer.GetAllFeatures();
                InitFeature(features, TreeListNode as ITree, _layer, this, false);
            }
        }

        /// <summary>
        /// 重新加载子节点
        /// </summary>
        public virtual void ReloadChildNode()
        {
            (TreeListNode as IControl)?.removeChildItemAll();
            // Children are cleared first and rebuilt only when the node is expanded. A collapsed
            // node is refilled later by the expand handler above, because it is then empty.
            if (TreeListNode != null && TreeListNode.IsExpended)
            {
                var features = _layer.GetAllFeatures();
                InitFeature(features, TreeListNode as ITree, _layer, this, false);
            }
        }

        /// <summary>
        /// 节点双击（跳转到目标数据位置）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void TreeNodeDoubleClickCtrAction(object sender, ControlClickArgs e)
        {
            FlyTo();
        }

        /// <summary>
        /// 飞行到图层
        /// </summary>
        public override void FlyTo()
        {
            // Three cases, chosen in order. A .json layer recomputes its bounds and flies to its
            // box. A feature layer with exactly one feature outside folders flies to that feature.
            // Any other layer flies to its lat/lon bounds, or to the layer itself when those
            // bounds are empty.
            if (_layer == null) return;
            if (!Path.GetExtension(_layer.Name).Equals(".json"))
            {
                if (_layer.Type == EnumLayerType.Feature)
                {
                    var featureDataSet = _layer.Dataset as GSOFeatureDataset;
                    if (featureDataSet != null)
                    {
                        List<GSOFeature> list = featureDataSet.GetAllFeaturesWithOutFolder();
                        if (list.Count == 1)
                        {
                            var feature = list[0];
                            GlobeControl.Globe.FlyToFeature(feature);
                            return;
                        }
                    }
                }

                if (_layer.LatLonBoxBounds.IsEmpty())
                {
                    GlobeControl.Globe.FlyToLayer(_layer);
                }
                else
                {
                    GlobeControl.Globe.FlyToBounds(_layer.LatLonBoxBounds);
                }
            }
            else
            {
                _layer.UpdateBounds();
                GlobeControl.Globe.FlyToLayerBox(_layer);
            }
        }

        /// <summary>
        /// Does nothing unless all four edges of the bounds are non-zero. Each non-zero part of
        /// centerPoint overrides the bounds centre, and Z defaults to 0.
        /// </summary>
        public static void flyToLayerOrTerrain(GSOGlobeControl globeControl1, GSORect2d latLonBounds, Point centerPoint = default, bool isJump = false)
        {
            try
            {
                if (!latLonBounds.Left.Equals(0.0) && !latLonBounds.Bottom.Equals(0.0) && !latLonBounds.Top.Equals(0.0) && !latLonBounds.Right.Equals(0.0))
                {
                    GSOPoint2d latlon = latLonBounds.Center;
                    Point center = new Point();
                    center.X = centerPoint.X != 0.0 ? centerPoint.X : latlon.X;
                    center.Y = centerPoint.Y != 0.0 ? centerPoint.Y : latlon.Y;
                    center.Z = centerPoint.Z != 0.0 ? centerPoint.Z : 0.0;

                    // The larger side in degrees is turned into a length: side × π × 6378137 / 90.
                    // For a 0.5° side that is 0.5 × 20037508.34 / 90 ≈ 111319.
                    double maxLength = Math.Max(latLonBounds.Width, latLonBounds.Height);
                    double model_pic_length = maxLength * Math.PI * 6378137 / 90;
                    double distance = GSOMath.ComputeVincentyDist(latLonBounds.Left, latLonBounds.Bottom, latLonBounds.Right, latLonBounds.Top);
                    // The viewing distance is that length capped at 10,000,000. A flight then goes
                    // to 1.5 times it, about 166979 in the 0.5° example.
                    distance = model_pic_length > 10000000 ? 10000000 : model_pic_length;
                    if (!isJump)
                    {
                        globeControl1.Globe.FlyToPosition(center, EnumAltitudeMode.RelativeToTerrain, 0, 0, distance * 1.5);
                    }
                    else
                    {
                        // A jump uses centerPoint.Z as the altitude instead of the computed
                        // distance.
                        globeControl1.Globe.JumpToPosition(center, EnumAltitudeMode.RelativeToTerrain, centerPoint.Z);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 节点的check状态改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void TreeNodeAfterCheckCtrAction(object sender, TreeNodeArgs e)
        {
            // Only IControl nodes are handled. The base handler runs first, then the layer is
            // shown for any non-zero check value and hidden for zero, and the globe control is
            // redrawn.
            if (e.Node is IControl node)
            {
                base.TreeNodeAfterCheckCtrAction(sender, e);

                _layer.Visible = node.itemChecked != 0;
                ((Control)GlobeControl).Refresh();
            }
        }

        /// <summary>
        /// 删除图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeNodeRemoveCtrAction(object sender, TreeNodeArgs e)
        {
            if (_layer == null)
            {
                return false;
            }

            // If new features are being added to this layer, the destination moves to the
            // favourite node before the layer goes away.
            if (_layer.IsDestLayerFeatureAdd())
            {
                ITreeList treeList = GarneVex.Instance.MainForm.TreeView;
                treeList.DestLayerNode = treeList.FavoriteNode;
            }

            if (XmlData != null)
            {
                //从根节点删除子节点,删除所有数据
                if (XmlData is Layer layer && layer != null)
                {
                    // Removes the record from its parent folder's list so the layer is no longer
                    // saved with the workspace.
                    XmlData?.ParentLayer?.Layers?.Remove(layer);
                }
            }
            // The dataset and its data source are read before the layer is removed from the globe.
            // After removal, the dataset is dropped from its source when the source exists.
            GSODataSource dataSource = _layer.Dataset?.DataSource;
            GSODataset dataset = _layer.Dataset;
            GlobeControl.Globe.Layers.RemoveLayerByID(_layer.ID);

            if (dataSource != null)
            {
                dataSource.RemoveDataset(dataset);
            }
            return true;
        }

        /// <summary>
        /// 设置图层的属性
        /// </summary>
        private void SetLayerAttr()
        {
            // Copies the record onto the engine layer, the reverse of UpdateXmlData. A hidden
            // record hides the layer and unchecks the node. A visible record only checks the node
            // and does not set _layer.Visible.
            if (_layer == null) return;
            var globeLayer = XmlData as Layer;
            if (!XmlData.Visible)
            {
                _layer.Visible = false;
                TreeListNode?.SetChecked(CheckState.Unchecked);
            }
            else
            {
                TreeListNode?.SetChecked(CheckState.Checked);
            }

            TreeListNode?.RefreshNodeCheckStat();
            // .lcad layers always use Terrain altitude. All others use the stored code through
            // GetAltitudeMode.
            if (_layer.Name.ToLower().EndsWith(".lcad"))
                _layer.AltitudeMode = EnumAltitudeMode.Terrain;
            else
                _layer.AltitudeMode = GetAltitudeMode();

            // Excavation applies only to paged LOD feature layers, and skip-level-of-detail only
            // to 3D tiles layers. Both types take the Fuse value as Override.
            if (_layer is GSOPageLODFeatureLayer lodLayer)
            {
                lodLayer.Excavation = globeLayer.Digable;
                lodLayer.Override = globeLayer.Fuse;
            }
            if (_layer is GSO3DTilesLayer tilesLayer)
            {
                tilesLayer.Override = globeLayer.Fuse;
                tilesLayer.setSkipLevelOfDetail(globeLayer.SkipLod);
            }

            _layer.Collidable = globeLayer.Collide;
            // Sets both the layer and the record to editable, whatever Edit held before.
            _layer.Editable = globeLayer.Edit = true;
            _layer.Selectable = globeLayer.Selectable;
            // The record's Transparency value is used as the layer's Opaque value. UpdateXmlData
            // copies it back the same way.
            _layer.Opaque = globeLayer.Transparency;
            _layer.MaxVisibleAltitude = globeLayer.MaxVisibleAltitude;
        }

        /// <summary>
        /// Codes 0 and 3 both give Terrain, 1 gives Absolute and 2 gives RelativeToTerrain. Any
        /// other code gives Invalid. UpdateXmlData stores the enum's integer value, and this switch
        /// reads that number on the next load.
        /// </summary>
        private EnumAltitudeMode GetAltitudeMode()
        {
            var globeLayer = XmlData as Layer;
            switch (globeLayer.AltitudeMode)
            {
                case 0:
                    return EnumAltitudeMode.Terrain;
                case 1:
                    return EnumAltitudeMode.Absolute;
                case 2:
                    return EnumAltitudeMode.RelativeToTerrain;
                case 3:
                    return EnumAltitudeMode.Terrain;
                default:
                    return EnumAltitudeMode.Invalid;
            }
        }

        /// <summary>
        /// 更新xml文件（节点树展开/合并状态、节点属性等）
        /// </summary>
        public override void UpdateXmlData()
        {
            // Copies engine state and tree state into the record so the workspace file can be
            // written from it.
            if (_layer == null) return;
            if (XmlData == null)
            {
                return;
            }

            // The node's position and check state are saved only when a tree node exists.
            if (TreeListNode != null)
                XmlData.Index = TreeListNode.GetNodeIndex();
            Layer globelayer = XmlData as Layer;
            globelayer.Id = _layer.ID;
            globelayer.Caption = _layer.Caption;
            if (TreeListNode != null)
                globelayer.Visible = (TreeListNode as IControl).itemChecked != 0;
            globelayer.AltitudeMode = (int)_layer.AltitudeMode;
            if (_layer is GSOPageLODFeatureLayer lodLayer)
            {
                globelayer.Digable = lodLayer.Excavation;
                globelayer.Fuse = lodLayer.Override;
            }

            if (_layer is GSO3DTilesLayer tilesLayer)
            {
                globelayer.Fuse = tilesLayer.Override;
                globelayer.SkipLod = tilesLayer.getSkipLevelOfDetail();
            }
            globelayer.Collide = _layer.Collidable;
            globelayer.Edit = _layer.Editable;
            globelayer.Selectable = _layer.Selectable;
            globelayer.Transparency = _layer.Opaque;
            globelayer.MaxVisibleAltitude = _layer.MaxVisibleAltitude;

            //相对路径
            if (!string.IsNullOrEmpty(GarneVex.Instance.MainForm?.WorkSpaceMgr?.RealWorkPath))
            {
                string filePath = GarneVex.Instance.MainForm.WorkSpaceMgr.WorkPath;
                string previewWorkPath = GarneVex.Instance.MainForm.WorkSpaceMgr.PreviewWorkPath;
                if (!string.IsNullOrWhiteSpace(previewWorkPath) && previewWorkPath != filePath)
                {
                    string configDir = Path.GetDirectoryName(_layer.Name);
                    string configDir2 = Path.Combine($@"{Path.GetDirectoryName(previewWorkPath)}", $@"{Path.GetFileNameWithoutExtension(previewWorkPath)}");
                    if (configDir.Equals(configDir2))
                    {
                        string configDir3 = Path.Combine($@"{Path.GetDirectoryName(filePath)}", $@"{Path.GetFileNameWithoutExtension(filePath)}");
                        string layerPath = Path.Combine(configDir3, Path.GetFileName(globelayer.DataPath));
                        if (_layer.Dataset is GSOFeatureDataset featuredataset)
                        {
                            featuredataset.SaveAs(layerPath, null, false, null, null, true);
                        }
                        _layer.Name = layerPath;
                    }
                }
                // DataPath is stored relative to the directory of RealWorkPath, so the workspace
                // can be moved together with its data.
                globelayer.DataPath = ConfigPath.GetRelativePath(Path.GetDirectoryName(GarneVex.Instance.MainForm.WorkSpaceMgr.RealWorkPath), _layer.Name);
            }


            // Saves the point size and the colour type actually in use. A stored automatic choice
            // (-1) is therefore saved as the type it resolved to.
            if (IsPointCloud)
            {
                GSO3DTilesLayer layer = _layer as GSO3DTilesLayer;
                GSOPointCloudShading pointcloudShading = layer.getPointCloudShading();
                globelayer.PointCloudSize = pointcloudShading.MaximumAttenuation;
                GSOPointCloudShadingType pointCloudShadingType = layer.getPointCloudShadingType();
                globelayer.PCColorType = (int)pointCloudShadingType;
            }
        }

        /// <summary>
        /// 移动图层到目标节点（仅限结点同级移动）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeListNodeMoveToCtrAction(object sender, TreeNodeArgs e)
        {
            // Returns false with no target. Otherwise the record is reparented under the target
            // handle.
            if (e.TargetNode == null)
            {
                return false;
            }
            return UpdateXml(e.TargetNode.LayerHandle);
        }
        /// <summary>
        /// Acts only when the target's record is a LayerFolder. The record is removed from its old
        /// parent list, appended to the folder and given the folder as ParentLayer. Moving within
        /// the same folder puts the record last. Always returns true.
        /// </summary>
        private bool UpdateXml(ILayerHandle layerHandle)
        {
            if (XmlData is GlobeLayer globeLayer)
            {
                if (layerHandle?.XmlData is LayerFolder folder)
                {
                    GlobeLayer globelayer = XmlData;
                    LayerFolder parentFolder = globelayer?.ParentLayer;
                    parentFolder?.Layers?.Remove(globelayer as Layer);

                    folder?.Layers.Add(globelayer as Layer);
                    globelayer.ParentLayer = folder;
                }
            }
            return true;
        }

        /// <summary>
        /// On a feature layer, a feature folder is added to the layer and wrapped in a
        /// FeatureFolderHandle under this node, which is then expanded. Other layer types pass the
        /// request to the parent node's handle. Returns null when there is no tree node.
        /// </summary>
        public override ILayerHandle AddGroup(string caption, bool visible = true)
        {
            if (_layer.Type == EnumLayerType.Feature)
            {
                var folder = _layer.AddFeature(new GSOFeatureFolder() { Name = caption, Visible = visible }) as GSOFeatureFolder;
                var parentnode = TreeListNode as ITree;
                if (parentnode != null)
                {
                    FeatureFolderHandle folderHandle = new FeatureFolderHandle(folder, GlobeControl, this, parentnode, true, true, false);
                    folderHandle.Layer = this._layer;
                    folderHandle.LayerHandle = this;

                    (TreeListNode as ITree)?.Expend();
                    return folderHandle;
                }
            }
            else
            {
                return TreeListNode.ParentTreeNode.LayerHandle.AddGroup(caption, visible);
            }
            return null;
        }

        /// <summary>
        /// 重命名
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override void TreeListNodeRenameCtrAction(object sender, TreeNodeArgs e)
        {
            // The new name comes from the node's edited caption. Each rejected name restores the
            // caption, refocuses the node and reopens editing.
            string oldFielPath = _layer.Name;
            string newName = (e.Node as IControl).itemCaption;
            var b = ContainsSpecialCharacters(newName);

            if (string.IsNullOrEmpty(newName))
            {
                GarneVex.Instance.MainForm.MessageBox("文件名称不能为空，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                (TreeListNode as IControl).setCaption(Caption);
                GarneVex.Instance.MainForm.TreeView.FocusNode = TreeListNode;
                TreeListNode.Rename();
            }

            else if (!b)
            {
                GarneVex.Instance.MainForm.MessageBox("文件名称不能包含特殊字符，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                (TreeListNode as IControl).setCaption(Caption);
                GarneVex.Instance.MainForm.TreeView.FocusNode = TreeListNode;
                TreeListNode.Rename();
            }
            else
            {
                // A name without the layer file's own extension gets it appended. If that equals
                // the old caption, only the caption is reset and no file is touched.
                string ext = Path.GetExtension(oldFielPath);
                // The extension comparison is case-insensitive. For example, renaming "roads.shp"
                // to "main" gives "main.shp".
                if (!newName.EndsWith(ext, StringComparison.OrdinalIgnoreCase))
                {
                    newName += ext;
                    if (newName == e.OldCaption)
                    {
                        (TreeListNode as IControl).setCaption(newName);
                        return;
                    }
                }
                // The renamed file stays in the same directory as the old one.
                string newFielPath = Path.Combine(Path.GetDirectoryName(oldFielPath), newName);
                if (File.Exists(newFielPath))
                {
                    GarneVex.Instance.MainForm.MessageBox("文件已存在，请重新命名！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    (TreeListNode as IControl).setCaption(Caption);
                    GarneVex.Instance.MainForm.TreeView.FocusNode = TreeListNode;
                    TreeListNode.Rename();
                }
                else
                {
                    // The parent is read before the node is removed, because the reloaded layer is
                    // attached under it.
                    ITree parentNode = TreeListNode.ParentTreeNode as ITree;
                    TreeListNode.Remove();
                    File.Move(oldFielPath, newFielPath);
                    // The files sharing the old base name (a shapefile's .dbf, .shx, .prj...) move
                    // with it, each keeping its own extension.
                    string oldBase = Path.GetFileNameWithoutExtension(oldFielPath);
                    // The main file has already moved, so the pattern matches only the sibling
                    // files. The part after the old base name is kept. For example, roads.dbf
                    // becomes main.dbf and roads.shp.xml becomes main.shp.xml.
                    foreach (string part in Directory.GetFiles(Path.GetDirectoryName(oldFielPath), oldBase + ".*"))
                        File.Move(part, Path.Combine(Path.GetDirectoryName(newFielPath), Path.GetFileNameWithoutExtension(newFielPath) + Path.GetFileName(part).Substring(oldBase.Length)));

                    // The moved file is loaded again as new data under the old parent. Its node
                    // becomes the destination layer node.
                    var layerhandle = GlobeControl.AddData<DefaultDataHandle>(newFielPath, parentNode, true, false);

                    if (layerhandle?.TreeListNode != null)
                        GarneVex.Instance.MainForm.TreeView.DestLayerNode = layerhandle.TreeListNode;
                }
            }
        }

        /// <summary>
        /// Only feature layers accept features. The handle wraps the feature returned by
        /// AddFeature, or the one passed in when that is null. Bounds are updated so FlyTo sees the
        /// new extent. Returns null for other layer types or when there is no tree node.
        /// </summary>
        public override ILayerHandle AddFeature(GSOFeature feature)
        {
            if (_layer.Type == EnumLayerType.Feature)
            {
                var newfeature = _layer.AddFeature(feature);
                if (TreeListNode is ITree parentnode)
                {
                    FeatureHandle folderHandle = new FeatureHandle(newfeature ?? feature, GlobeControl, parentnode, true, true);
                    folderHandle.Layer = this._layer;
                    folderHandle.LayerHandle = this;
                    _layer.UpdateBounds();
                    (TreeListNode as ITree)?.Expend();

                    return folderHandle;
                }
            }

            return null;
        }

        /// <summary>
        /// 保存图层
        /// </summary>
        public override void SaveLayer()
        {
            // Writes only when the engine reports the layer as valid.
            if (_layer.Valid)
            {
                _layer.Save();
            }
        }

        /// <summary>
        /// 判断拖动的条件
        /// </summary>
        /// <param name="layerHandle"></param>
        /// <returns></returns>
        public override bool GetCanDragEnable(ILayerHandle layerHandle)
        {
            // Paged LOD layers and .lcad layers never accept drops. A feature layer accepts a
            // dragged feature or feature folder, and the final decision then rests with the base
            // class.
            var data = layerHandle.Data;
            if (Data is GSOPageLODFeatureLayer)
            {
                return false;
            }
            if (Path.GetExtension(Name).ToLower() == ".lcad")
            {
                return false;
            }
            if ((Data is GSOFeatureLayer) && ((data is GSOFeatureFolder) || (data is GSOFeature)))
            {
                return base.GetCanDragEnable(layerHandle);
            }

            return false;
        }

        /// <summary>
        /// 判断是否可以粘贴（节点类型及目标）
        /// </summary>
        /// <param name="layerHandle"></param>
        public override bool GetCanPasteCut(ILayerHandle layerHandle)
        {
            // Both the base check and a GSOFeatureLayer target are required.
            if (base.GetCanPasteCut(layerHandle))
            {
                var folder = _layer as GSOFeatureLayer;
                if (folder != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// The globe order changes first. The record then moves to the folder that holds the target
        /// node.
        /// </summary>
        public override bool TreeListNodeMoveAfterToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        public override bool TreeListNodeMoveBeforeToCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.ParentTreeNode.LayerHandle);
            return true;
        }

        /// <summary>
        /// 要素拖动到图层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeListNodeMoveAsChildLastToCtrAction(object sender, TreeNodeArgs e)
        {
            // Unlike the before and after drops, the record moves under the target itself.
            MoveLayer(e.UpperNodes);

            if (e.TargetNode != null)
                UpdateXml(e.TargetNode.LayerHandle);
            return true;
        }

        /// <summary>
        /// Plain moves and the up, top, down and bottom commands change only the globe order. The
        /// record's parent stays the same.
        /// </summary>
        public override bool TreeListNodeMoveCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            return true;
        }

        /// <summary>
        /// 上移一层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeNodeMoveUpCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            return true;
        }

        /// <summary>
        /// 移到顶层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeNodeMoveTopCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            return true;
        }

        /// <summary>
        /// 下移一层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeNodeMoveDownCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            return true;
        }

        /// <summary>
        /// 移到底层
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public override bool TreeNodeMoveBottomCtrAction(object sender, TreeNodeArgs e)
        {
            MoveLayer(e.UpperNodes);
            return true;
        }

        /// <summary>
        /// 移动图层
        /// </summary>
        /// <param name="upperNodes"></param>
        private void MoveLayer(List<ITreeNode> upperNodes)
        {
            // Example: a layer at index 1 whose nearest layer above has GlobeIndex 3 gets target
            // 4. Because 1 < 4, the target drops to 3 to allow for the shift when the layer is
            // taken out, so it ends up just below that layer. Equal indices mean nothing is moved.
            var index = GlobeControl.Globe.Layers.GetIndexInGroup(_layer);
            var targetIndex = GetTargetIndex(upperNodes);
            if (index < targetIndex)
            {
                targetIndex--;
            }
            if (index != targetIndex)
                GlobeControl.Globe.Layers.MoveTo(index, targetIndex);
        }

        private int GetTargetIndex(List<ITreeNode> upperNodes)
        {
            // Only layer handles are counted, and the last one is the nearest above. When there is
            // none the target is 0.
            var layerhandles = upperNodes.Select(o => o.LayerHandle).Where(o => o.DataType == GlobeDataType.Layer);
            var target = layerhandles.LastOrDefault();
            return target == null ? 0 : target.GlobeIndex + 1;
        }

        /// <summary>
        /// 从地球中移除图层
        /// </summary>
        public override void Remove()
        {
            // With a tree node, removal goes through the node. Without one, the engine layer is
            // removed from the globe directly.
            if (TreeListNode != null)
            {
                TreeListNode.Remove();
            }
            else
            {
                if (_layer != null)
                    GlobeControl.Globe.Layers.Remove(_layer);
            }
        }
    }
}
