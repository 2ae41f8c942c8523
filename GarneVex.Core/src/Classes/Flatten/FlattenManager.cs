/*
 * Keeps the flatten regions of one 3D tiles layer in step with a feature layer stored beside the
 * tile data. Construction gives the tiles layer a fresh region collection. When the companion
 * package file exists, construction also loads it and wraps each feature through the private
 * AddFlatten. The public AddFlatten registers a caller-built FlattenInfo and puts its feature into
 * the layer. SaveFlatten writes the layer out, and InitFlattenInfos rebuilds the list and the
 * collection from the layer. Each FlattenInfo receives the collection, the list and this manager
 * so it can remove itself.
 */
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Core.Scene;

namespace GarneVex.Core.Classes.Flatten
{
    /// <summary>
    /// 融合管理
    /// </summary>
    public class FlattenManager
    {
        private TxSceneControl _sceneCtl;
        private Txe3DTilesLayer _tx3dLayer;
        private FeatureLayer _flattenFeatureLayer;

        public FlattenManager(Txe3DTilesLayer tx3dLayer, TxSceneControl sceneCtl)
        {
            // _tx3dLayer and the list must be set before SetObliquePhotographyFallent runs,
            // because it reads Tx3dLayer and DataPath and appends to FlattenInfos.
            _sceneCtl = sceneCtl;
            _tx3dLayer=tx3dLayer;
            FlattenInfos = new List<FlattenInfo>();
            SetObliquePhotographyFallent();
        }

        /// <summary>
        /// 数据库加载 只读，直接返回 _tx3dLayer
        /// </summary>
        public Txe3DTilesLayer Tx3dLayer
        {
            get
            {
                return _tx3dLayer;
            }
        }


        public string DataPath
        {
            get { return _tx3dLayer.Url; }
        }

        /// <summary>
        /// 融合信息图层
        /// </summary>
        public FeatureLayer FlattenFeatureLayer
        {
            get
            {
                // Created lazily from FlattenPath and added to the scene's layers on first read.
                // The setter below only stores a layer and does not add it to the scene.
                if (_flattenFeatureLayer == null)
                {
                    _flattenFeatureLayer = new FeatureLayer(this.FlattenPath);
                    _sceneCtl.Scene.Layers.Add(_flattenFeatureLayer);
                }
                return _flattenFeatureLayer;
            }
            set
            {
                _flattenFeatureLayer = value;
            }
        }

        /// <summary>
        /// 融合信息相关
        /// </summary>
        public List<FlattenInfo> FlattenInfos { get; private set; }

        public string FlattenPath { get; set; }

        /// <summary>
        /// 设置倾斜摄影图层冲突模型  和 flatten.xml
        /// </summary>
        void SetObliquePhotographyFallent() //融合图层管理
        {

            Tx3dLayer.FlattenRegions = new FlattenRegionCollection(); //融合区设置
            Tx3dLayer.FlattenRegions.MaximumDistance = 1000000; //最大显示距离


            // For example, a DataPath of tiles/city.json gives cityFlatten.tpkg, which is combined
            // into tiles/cityFlatten.tpkg.
            string flattenPath = Path.GetFileNameWithoutExtension(DataPath) + "Flatten.tpkg";
            string fallentPath = System.IO.Path.Combine(Path.GetDirectoryName(DataPath), flattenPath);
            FlattenPath = fallentPath;
            // When no file exists yet, FlattenPath is still recorded, so the lazy getter can later
            // create the layer at that path.
            if (System.IO.File.Exists(fallentPath))
            {
                this.FlattenFeatureLayer = new FeatureLayer(fallentPath); //融合图层
                this.FlattenFeatureLayer.Root.Show = true; //图层及对象显示
                FeatureGroup flattenGroup = this.FlattenFeatureLayer.Root;
                if (flattenGroup.Length > 0)
                {
                    foreach (Feature f in flattenGroup)
                    {
                        AddFlatten(f);
                    }
                }
            }
        }


        /// <summary>
        /// 添加融合
        /// </summary>
        private FlattenInfo AddFlatten(Feature feature)
        {
            // Building the FlattenInfo hides the feature and replaces its style. The feature is
            // not added to the layer because it was read from the layer root.
            FlattenInfo flattenRegion = new FlattenInfo(feature);
            flattenRegion.FlattenRegions = Tx3dLayer.FlattenRegions;
            flattenRegion.FlattenInfos = FlattenInfos;
            flattenRegion.FlattenManager = this;

            Tx3dLayer.FlattenRegions.AddFlattenRegion(flattenRegion.Flatten);
            FlattenInfos.Add(flattenRegion);

            return flattenRegion;
        }

        /// <summary>
        /// 添加融合区
        /// </summary>
        /// <param name="flattenInfo"></param>
        public void AddFlatten(FlattenInfo flattenInfo)
        {
            flattenInfo.FlattenRegions = Tx3dLayer.FlattenRegions;
            flattenInfo.FlattenInfos = FlattenInfos;
            flattenInfo.FlattenManager = this;

            Tx3dLayer.FlattenRegions.AddFlattenRegion(flattenInfo.Flatten);
            FlattenInfos.Add(flattenInfo);
            // The feature is added to the layer only when no feature with its Id is already there,
            // so adding the same feature again does not put a second copy in the layer.
            DalnoLin.Data.Feature featureInLayer = this.FlattenFeatureLayer.Root.GetById(flattenInfo.Fture.Id);
            if (featureInLayer == null)
                this.FlattenFeatureLayer.Root.Add(flattenInfo.Fture);
        }

        /// <summary>
        /// 保存融合
        /// </summary>
        public void SaveFlatten( )
        {
            FlattenFeatureLayer?.Save();
        }

        /// <summary>
        /// 初始化融合信息集合
        /// </summary>
        public void InitFlattenInfos()
        {
            // The list and Tx3dLayer.FlattenRegions are rebuilt together, so every region in the
            // list is the one registered with the tiles layer.
            FlattenInfos.Clear();
            // FlattenInfo objects made before this call still point at the replaced collection.
            // Only MaximumDistance is carried over to the new collection.
            FlattenRegionCollection oldRegions = Tx3dLayer.FlattenRegions;
            Tx3dLayer.FlattenRegions = new FlattenRegionCollection();
            Tx3dLayer.FlattenRegions.MaximumDistance = oldRegions.MaximumDistance;
            FeatureGroup flattenGroup = this.FlattenFeatureLayer.Root;
            if (flattenGroup.Length > 0)
            {
                foreach (Feature f in flattenGroup)
                {
                    AddFlatten(f);
                }
            }
        }
    }
}
