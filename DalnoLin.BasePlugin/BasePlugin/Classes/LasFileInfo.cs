/*
 * Describes one source file queued for import: its paths, its original, selected and recommended
 * coordinate systems, and the flags that drive the status text and button states shown for it.
 * CoordinateInfoStr builds that text and, as a side effect, sets the flag that IsRed returns, so
 * IsRed is only current after CoordinateInfoStr has been read. AddToGlobe loads the converted
 * .json file into the main globe and then checks whether the loaded tiles sit at or below the
 * terrain under their corners.
 */
using GeoScene.Data;
using GeoScene.Globe;
using Newtonsoft.Json;
using System;
using DalnoLin.Core;
using DalnoLin.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.BasePlugin.Classes
{
    public class LasFileInfo
    {
        public OrginStatus OrginStatus { get; set; } = OrginStatus.None;

        public bool IsSetTerrainPel { get; set; } = false;

        private bool _isRed;

        /// <summary>
        /// Captured when the object is constructed, so an instance can only be created once the
        /// main form and its globe control exist.
        /// </summary>
        private SceneControl _globeControl = GarneVex.Instance.MainForm.GlobeControl;

        private ILayerHandle handle = null;

        /// <summary>
        /// Each instance gets a new GUID string as its Id, which the public setter can replace
        /// later.
        /// </summary>
        public LasFileInfo()
        {
            Id = Guid.NewGuid().ToString();
        }
        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName => System.IO.Path.GetFileName(SourceFilePath);
        /// <summary>
        /// 数据唯一标识
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 文件路径
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// 转换json文件后的路径
        /// </summary>
        public string TargetFilePath => System.IO.Path.ChangeExtension(SourceFilePath, ".json");


        /// <summary>
        /// 模型中心点坐标
        /// </summary>
        public GSOPoint3d CenterPoint { get; set; }

        /// <summary>
        /// 是否按屏幕中心导入
        /// </summary>
        public bool IsScreenCenter { get; set; }

        /// <summary>
        /// 源文件是经纬度吗
        /// </summary>
        public bool SourceFileIsLonLat { get; set; }

        /// <summary>
        /// 是否是分块数据
        /// </summary>
        public bool IsPart { get; set; }





        /// <summary>
        /// 原始坐标系
        /// </summary>
        public CoordinateEntity OrginCoordinateEntity { get; set; }


        /// <summary>
        /// Takes precedence over the other two entities in CoordinateEntity, but CoordinateInfoStr
        /// shows an original entity ahead of it.
        /// </summary>
        public CoordinateEntity SelectedCoordinateEntity { get; set; } 

        public CoordinateEntity RecommendCoordinateEntity { get; set; }


        /// <summary>
        /// 坐标系显示信息
        /// </summary>
        public string CoordinateInfoStr
        {
            // The checks run in a fixed order: a lon/lat source first, then an Error status with
            // nothing selected and no screen-centre import, then the original, selected and
            // recommended entities, and last the centre point. For example, an Error status with a
            // selected entity skips the warning and shows the original entity if one exists,
            // otherwise the selected one.
            get
            {
                if (this.SourceFileIsLonLat)
                {
                    this._isRed = false;
                    return "当前为经纬度信息，不支持自定义工程坐标系。";
                }
                else if (this.OrginStatus == OrginStatus.Error&& SelectedCoordinateEntity ==null &&!IsScreenCenter)
                {
                    this._isRed = true;
                    return "该数据投影信息不正确，建议配置工程坐标系或按屏幕中心点导入。";
                }
                else if (OrginCoordinateEntity != null)
                {
                    this._isRed = false;
                    return this.OrginCoordinateEntity.ToSimpleLineString();
                }
                else if (SelectedCoordinateEntity != null)
                {
                    this._isRed = false;
                    return this.SelectedCoordinateEntity.ToSimpleLineString();
                }
                else if (RecommendCoordinateEntity != null)
                {
                    this._isRed = true;
                    return "无投影（推荐投影为" + this.RecommendCoordinateEntity.ToSimpleLineString()+"）";
                }
                else
                {
                    this._isRed = true;
                    // CenterPoint X, Y and Z are printed as longitude, latitude and height.
                    return $"无投影信息（屏幕中心点坐标：经度{CenterPoint.X}；纬度{CenterPoint.Y}；高度{CenterPoint.Z}）";
                }
            }
        }

        /// <summary>
        /// Changed only by the CoordinateInfoStr getter, and false until that getter first runs.
        /// </summary>
        public bool IsRed
        {
            get
            {
                return _isRed;
            }
        }

        /// <summary>
        /// 设置坐标系按钮可用
        /// </summary>
        public bool BtnCoodEnable
        {
            get
            {
                if (SourceFileIsLonLat)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// 按中心点导入可用
        /// </summary>
        public bool BtnCenterEnable
        {
            // Import by centre point is offered only when the file has no original coordinate
            // system and is not already in lon/lat.
            get
            {
                if (OrginCoordinateEntity != null)
                    return false;
                if (SourceFileIsLonLat)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Effective system: the selected entity over the original over the recommended one; null
        /// when none of them is set.
        /// </summary>
        public CoordinateEntity CoordinateEntity => SelectedCoordinateEntity ?? OrginCoordinateEntity ?? RecommendCoordinateEntity;

        /// <summary>
        /// Does nothing when the .json file is missing, so conversion must have produced it first;
        /// the returned layer handle is kept for SetTerrainPel.
        /// </summary>
        public void AddToGlobe()
        {
            if (!string.IsNullOrEmpty(TargetFilePath) && System.IO.File.Exists(TargetFilePath))
            {
           

                handle =GarneVex.Instance.MainForm.GlobeControl.AddData(TargetFilePath, null, true, true);
                SetTerrainPel();
            }
        }
        /// <summary>
        /// Acts only on a GSO3DTilesLayer: it samples the terrain height at the four corners of
        /// LatLonBounds and sets IsSetTerrainPel when every corner is at or above Position.Z. For
        /// example, corners at 50, 52, 49 and 51 with the model at 48 set the flag, while one
        /// corner at 47 leaves it as it was. This method never sets the flag back to false.
        /// </summary>
        public void SetTerrainPel()
        {
            if (handle != null)
            {
                var model = handle.Data as GSO3DTilesLayer;
                if (model != null)
                {
                    //获取模型最高点
                    double lastZ = GetLastZ();
                    double cur = model.Position.Z;
                    double mdl_1 = _globeControl.Globe.GetTerrainZ(model.LatLonBounds.Left, model.LatLonBounds.Bottom);
                    double mdl_2 = _globeControl.Globe.GetTerrainZ(model.LatLonBounds.Left, model.LatLonBounds.Top);
                    double mdl_3 = _globeControl.Globe.GetTerrainZ(model.LatLonBounds.Right, model.LatLonBounds.Bottom);
                    double mdl_4 = _globeControl.Globe.GetTerrainZ(model.LatLonBounds.Right, model.LatLonBounds.Top);
                    if (mdl_1 >= cur && mdl_2 >= cur && mdl_3>= cur && mdl_4 >= cur)
                    {
                        IsSetTerrainPel = true;
                    }
                }
            }
        }
        /// <summary>
        /// Reads the last entry of root.boundingVolume.box from the .json file, and returns 0 when
        /// that entry is missing or when reading or casting throws.
        /// </summary>
        private  double GetLastZ()
        {
            try
            {
                dynamic dynJson = global::GarneVex.CommonTools.JsonHelp.Readjson<object>(TargetFilePath);
                var json = dynJson.root.boundingVolume.box.Last;
                double doubleValue;
                if (json != null)
                {
                    doubleValue = (double)json;
                    return doubleValue;
                }
                else
                {
                    return 0.00;
                }

            }
            catch (Exception)
            {
                return 0.00;
            }
        }
    }
}
