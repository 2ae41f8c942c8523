/*
 * Wraps a 3D tiles layer for the scene. InitTxLayer builds the engine layer from DataPath, reads
 * the tiles info to learn the data type, and then sets up point-cloud shading, digging, flattening
 * and overlay membership to suit that type. AddToGlobe and Remove also add or drop a flatten
 * feature layer for oblique data. ProjectSave copies the live opacity and shading type back into
 * the serialized properties that InitTxLayer reads.
 */
using System.IO;
using System.Xml.Serialization;
using DalnoLin.Scene;
using DalnoLin.Utility;
using GarneVex.Core.Classes.Flatten;
using GarneVex.Core.Interface.Control.TreeView;

namespace GarneVex.Core.Scene.TxLayer
{
    public class TxTxe3DTilesLayer : TxLayerBase, ITxNode
    {
        [XmlIgnore]
        public Txe3DTilesLayer Tx3dLayer => TxLayer as Txe3DTilesLayer;
        [XmlIgnore]
        public override NodeType TxNodeType => NodeType.Txe3DTilesLayer;
        #region 图层类型
        /// <summary>
        /// Not serialized; InitTxLayer sets it again from the tiles info, and TxTilesType holds the
        /// saved int copy.
        /// </summary>
        [XmlIgnore]
        public Txe3DTileDataType TilesType { get; set; } = DalnoLin.Scene.Txe3DTileDataType.Undefined;
        /// <summary>
        /// 透明度
        /// </summary>
        public double Transparency { get; set; } = 1;
        #endregion

        #region 点云属性
        [XmlIgnore]
        public PointCloudInfo CloudInfo { get; set; }
        /// <summary>
        /// 点云大小
        /// </summary>
        public double PointCloudSize { get; set; } = 2;
        /// <summary>
        /// 点云着色器类型<see cref="DalnoLin.Scene.PointCloudShadingType"/>
        /// </summary>
        public int PCColorType { get; set; } = -1;
        #endregion

        #region 三维模型属性
        /// <summary>
        ///  是否开启悬浮显示
        /// </summary>
        public bool AltitudeMode { get; set; } = false;
        /// <summary>
        /// Read by SetObliquePhotographyDig: true shares the scene's model pit collection, false
        /// gives the layer its own empty one.
        /// </summary>
        public bool Digable { get; set; } = true;
        /// <summary>
        /// Read by SetOverrideLayer to add this layer to, or remove it from, the scene's overlay
        /// model lists.
        /// </summary>
        public bool Fuse { get; set; } = false;
        /// <summary>
        /// InitTxLayer forces this false for point clouds and Gaussian splats before SetAttachable
        /// reads it.
        /// </summary>
        public bool Attachable { get; set; } = true;


        #endregion

        #region 路面模型
        /// <summary>
        /// Created only for oblique photography; when it stays null, the flatten steps in
        /// AddToGlobe and Remove are skipped.
        /// </summary>
        [XmlIgnore]
        public FlattenManager FlattenManager { get; set; }

        #endregion
        public int TxTilesType { get; set; } = 0;
        public bool IsDj { get; set; } = false;
        /// <summary>
        /// TilesType has to be known before SetAttachable and SetOverrideLayer run, because both
        /// branch on it. PointCloudSize, PCColorType, Transparency and the flags are applied with
        /// whatever values they hold when this runs.
        /// </summary>
        protected override void InitTxLayer()
        {
            TxLayer = new Txe3DTilesLayer(DataPath);
            TxLayer.Editable = false;
            TxLayer.Selectable = true;
            // When no info comes back, TilesType keeps its current value and only the DJI check,
            // opacity, attach and override steps run.
            var info = Toolkit.Get3DTilesInfo(DataPath);
            if (info != null)
            {
                Txe3DTilesInfo tilesInfo = (Txe3DTilesInfo)info;
                TilesType = tilesInfo.DataType;
                TxTilesType = (int)TilesType;
                if (TilesType == Txe3DTileDataType.PointCloud)
                {
                    var pcShading = Tx3dLayer.GetPointCloudShading();
                    // The point size becomes the maximum attenuation; with the default of 2,
                    // points attenuate up to 2.
                    pcShading.MaximumAttenuation = PointCloudSize;
                    pcShading.Attenuation = true;
                    pcShading.GeometricErrorScale = 1;
                    Tx3dLayer.SetPointCloudShading(pcShading);
                    if (tilesInfo.PointCloudInfo != null)
                    {
                        CloudInfo = (PointCloudInfo)tilesInfo.PointCloudInfo;
                    }
                    // For example, PCColorType -1 with colour data gives Color, -1 without colour
                    // gives Height, and 3 is cast directly.
                    Tx3dLayer.PointCloudShadingType = GetGSOPointCloudShadingType(PCColorType); //点显示基于数据属性设置的颜色值
                }
                else if (TilesType == Txe3DTileDataType.ObliquePhotography)
                {
                    SetObliquePhotographyDig();
                    FlattenManager = new FlattenManager(Tx3dLayer, SceneCtl);
                    Tx3dLayer.OverlayModels = SceneCtl.OverlayObModel;
                    Tx3dLayer.EnableCollision = true;
                }
                else if (TilesType == Txe3DTileDataType.Undefined && Toolkit.Get3DTilesIsDJITerra(Tx3dLayer.Url))
                {
                    SetObliquePhotographyDig();
                }

            }
            // This check uses DataPath, while the branch above checks Tx3dLayer.Url.
            IsDj = Toolkit.Get3DTilesIsDJITerra(DataPath);
            if (IsDj)
            {
                Tx3dLayer.MaximumScreenSpaceError = 1;
            }
            Tx3dLayer.Opacity = (float)Transparency;
            // Both types lose imagery overlay even when the saved flag was true.
            if (TilesType == Txe3DTileDataType.PointCloud || TilesType == Txe3DTileDataType.GaussianSplat)
                Attachable = false;
            SetAttachable();
            SetOverrideLayer();
        }
        public void SetAttachable()
        {
            // True shares the scene-wide imagery collection; false assigns a new, empty collection
            // so nothing drapes onto this layer.
            if (Attachable)
                Tx3dLayer.OverlayImageries = SceneCtl.OverlayImageryCollection;
            else
                Tx3dLayer.OverlayImageries = new OverlayImageryCollection();
        }
        public override void AddToGlobe()
        {
            base.AddToGlobe();
            if (AppendSuccess)
            {
                // The flatten layer is added only when a manager exists, its file is on disk and
                // the data is oblique, and the add is passed to Main.InvokeTask.
                if (this.FlattenManager != null && File.Exists(this.FlattenManager.FlattenPath) && TilesType == Txe3DTileDataType.ObliquePhotography)
                {
                    Main.InvokeTask(() =>
                    {
                        SceneCtl.Scene.Layers.Add(FlattenManager.FlattenFeatureLayer);//关联的空间数据。如实景模型路面能减碎片开挖
                    });
                }
            }
        }
        public override void Remove()
        {
            base.Remove();
            // The same three conditions as in AddToGlobe decide whether a flatten layer was added
            // and must now be removed and disposed.
            if (this.FlattenManager != null && File.Exists(this.FlattenManager.FlattenPath) && TilesType == Txe3DTileDataType.ObliquePhotography)
            {
                if (this.FlattenManager.FlattenFeatureLayer != null)
                {
                    SceneCtl.Scene.Layers.Remove(FlattenManager.FlattenFeatureLayer);
                    FlattenManager.FlattenFeatureLayer.Dispose();
                }
            }
        }
        public void SetOverrideLayer()
        {
            // Point clouds and other types are never touched here.
            if (TilesType == Txe3DTileDataType.ObliquePhotography || TilesType == Txe3DTileDataType.ObliquePhotography || TilesType == Txe3DTileDataType.Undefined)
            {
                if (Fuse)
                {
                    // The Contains checks keep the layer from being added twice when this runs
                    // again after a Fuse change.
                    if (!SceneCtl.OverlayModel.Contains(Tx3dLayer)) SceneCtl.OverlayModel.Add(Tx3dLayer);
                    //倾斜、实景模型都作为底板模型
                    if ((TilesType == Txe3DTileDataType.ObliquePhotography) ||
                        (TilesType == Txe3DTileDataType.Undefined))
                    {
                        if (!SceneCtl.OverlayObModel.Contains(Tx3dLayer))
                            SceneCtl.OverlayObModel.Add(Tx3dLayer);
                    }
                }
                else
                {
                    if (SceneCtl.OverlayModel.Contains(Tx3dLayer)) SceneCtl.OverlayModel.Remove(Tx3dLayer);
                    if (TilesType == Txe3DTileDataType.ObliquePhotography ||
                        (TilesType == Txe3DTileDataType.Undefined))
                    {
                        if (SceneCtl.OverlayObModel.Contains(Tx3dLayer))
                            SceneCtl.OverlayObModel.Remove(Tx3dLayer);
                    }
                }
            }
        }
        public void SetObliquePhotographyDig()
        {
            if (Digable)
            {
                // The shared collection lets this model take part in the scene's model pits.
                Tx3dLayer.Pits = SceneCtl.PitCollectionOnModel;
            }
            else
            {
                // A new, empty collection means scene pits do not cut into this layer.
                Tx3dLayer.Pits = new PitCollection();
                Tx3dLayer.Pits.TextureSize = 1024;
            }
        }

        public PointCloudShadingType GetGSOPointCloudShadingType(int pCColorType)
        {
            // -1 means no scheme has been chosen, so the default depends on whether the cloud has
            // colour.
            if (pCColorType == -1)//未设置过着色器方案
            {
                if (HasRGB())
                {
                    return PointCloudShadingType.Color;//有颜色的显示rgb
                }
                else
                {
                    return PointCloudShadingType.Height;//没有颜色显示海拔渐变色
                }
            }
            else
            {
                return (PointCloudShadingType)pCColorType;
            }
        }

        /// <summary>
        /// CloudInfo is assigned only in InitTxLayer for point-cloud data that reports point-cloud
        /// info.
        /// </summary>
        public bool HasIntensity()
        {
            return CloudInfo.HasIntensity;
        }
        public bool HasRGB()
        {
            return CloudInfo.HasColor;
        }

        public bool HasReturnNumber()
        {
            return CloudInfo.HasEcho;
        }
        /// <summary>
        /// 所有可改设置保存
        /// </summary>
        public override void ProjectSave(bool isSaveAs)
        {
            // Copying live opacity and shading type back into the serialized properties lets the
            // next InitTxLayer restore them.
            base.ProjectSave(isSaveAs);
            Transparency = Tx3dLayer.Opacity;
            if (TilesType == Txe3DTileDataType.PointCloud)
            {
                PCColorType = (int)Tx3dLayer.PointCloudShadingType;
                var pcShading = Tx3dLayer.GetPointCloudShading();
            }
        }

        /// <summary>
        /// Writes the engine layer's own parameters, separate from the project properties saved by
        /// ProjectSave.
        /// </summary>
        public override void SaveLayer()
        {
            //保存图层修改参数
            Tx3dLayer.Save();
        }
    }
}
