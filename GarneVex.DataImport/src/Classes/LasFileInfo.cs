/*
 * Holds the settings of one LAS import and derives message text and enable flags from them. The
 * output path is the source path with a .json extension, and AddToGlobe loads that file into the
 * globe control only if it exists. CoordinateInfoStr picks a message from several inputs: the
 * longitude/latitude flag, the origin status, the selected, original and recommended systems, and
 * the screen centre. While doing so it records whether the text should be red.
 */
using GarneVex.Core;
using GarneVex.Core.Scene;
using System;
using System.IO;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using DalnoLin.Data;
using GarneVex.CommonTools;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Classes
{
    /// <summary>
    /// las文件信息
    /// </summary>
    public class LasFileInfo
    {
        /// <summary>
        /// Written only by the CoordinateInfoStr getter, so IsRed reflects the last time that text
        /// was read.
        /// </summary>
        private bool _isRed = false;
        private TxSceneControl _globeControl = VelviVio.Instance.MainForm.GlobeControl;
        public LasFileInfo()
        {   
            this.Id = Guid.NewGuid().ToString();
        }

        /// <summary>
        /// 文件名
        /// </summary>
        public string FileName
        {
            get
            {                
                return Path.GetFileName(SourceFilePath);
            }
        }
        /// <summary>
        /// 文件id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// 输出文件路径
        /// </summary>
        public string TargetFilePath
        {
            get
            {
                // For C:\data\x.las this gives C:\data\x.json, and a null source path gives null.
                return Path.ChangeExtension(SourceFilePath, ".json");
            }
        }
       

        /// <summary>
        /// 屏幕中心点
        /// </summary>
        public GeoPoint CenterPoint { get; set; }

        /// <summary>
        /// 屏幕中心点
        /// </summary>
        public bool IsScreenCenter { get; set; }
        /// <summary>
        /// 是否是经纬度数据
        /// </summary>
        public bool SourceFileIsLonLat { get; set; }

        public OrginStatus OrginStatus { get; set; } = OrginStatus.None;

        public bool IsPart { get; set; }
        public bool IsSetTerrainPel { get; set; } = false;
        /// <summary>
        /// 原始坐标系
        /// </summary>
        public CoordinateSQLData OrginCoordinateEntity { get; set; }
        /// <summary>
        /// 配置的坐标系
        /// </summary>
        public CoordinateSQLData SelectedCoordinateEntity { get; set; }

        public CoordinateSQLData RecommendCoordinateEntity { get; set; }
        /// <summary>
        /// 坐标信息
        /// </summary>
        public string CoordinateInfoStr
        {
            get
            {
                // The first matching branch wins, in this order: longitude/latitude data, an
                // erroneous origin with neither a selection nor screen centre, the selected
                // system, the original system, a recommended system, then the screen centre. The
                // last branch reads CenterPoint, which has no default, so it must be set before
                // this text is read.
                if (SourceFileIsLonLat)
                {
                    _isRed = false;
                    return "当前为经纬度信息，不支持自定义工程坐标系。";
                }
                else if (OrginStatus == OrginStatus.Error && SelectedCoordinateEntity == null && IsScreenCenter == false)
                {
                    _isRed = true;
                    return "该数据投影信息不正确，建议配置工程坐标系或按屏幕中心点导入。";
                }
                else if (SelectedCoordinateEntity != null)
                {
                    _isRed = false;
                    return SelectedCoordinateEntity.ToSimpleLineString();
                }
                else if (OrginCoordinateEntity != null)
                {
                    _isRed = false;
                    return OrginCoordinateEntity?.ToSimpleLineString();
                }
                else if (RecommendCoordinateEntity!=null)
                {
                    _isRed = true;
                    return "无投影（推荐投影为"+RecommendCoordinateEntity.ToSimpleLineString()+"）";
                }
                else
                {
                    _isRed = true;
                    return $"无投影信息（屏幕中心点坐标：经度{CenterPoint.Longitude}；纬度{CenterPoint.Latitude}；高度{CenterPoint.Height}）";
                }
            }
        }
        /// <summary>
        /// 字体颜色是否为红色
        /// </summary>
        public bool IsRed { get {
                return _isRed;
            } }

        public bool BtnCoodEnable { get {
                // Custom projected systems are offered only for data that is not already in
                // longitude/latitude.
                if (SourceFileIsLonLat)
                {
                    return false;
                }
                else          
                    return true; 
            } }
        public bool BtnCenterEnable { get {
                // Screen-centre placement is offered only when the data has no original system and
                // is not in longitude/latitude.
                if (OrginCoordinateEntity != null)
                {
                    return false;
                }
                else if (SourceFileIsLonLat)
                {
                    return false;
                }
                else
                    return true;
            } }

        public CoordinateSQLData CoordinateEntity
        {
            get
            {
                // Falls back from the chosen system to the original one, then to the recommended
                // one, and is null when all three are unset.
                return this.SelectedCoordinateEntity ?? this.OrginCoordinateEntity ?? RecommendCoordinateEntity;
            }
        }

        /// <summary>
        /// Set by AddToGlobe to the node the globe returns and read by SetTerrainPel; it stays null
        /// until then.
        /// </summary>
        GarneVex.Core.Interface.Control.TreeView.ITxNode node=null;
        /// <summary>
        /// 添加模型
        /// </summary>
        public void AddToGlobe()
        {
            var path = this.TargetFilePath;
            // Nothing is loaded unless the converted .json file already exists.
            if (!string.IsNullOrEmpty(path)&&File.Exists(path))
            {
              node=  VelviVio.Instance.MainForm.GlobeControl.AddData(path);
                node?.Location();
                SetTerrainPel();
            }
        }
        public void SetTerrainPel()
        {
            if (node != null)
            {
                // Acts only when the added layer is a 3D Tiles layer; other layer types and a null
                // node are ignored.
                var layer = node.TxLayer as DalnoLin.Scene.Txe3DTilesLayer;
                if (layer != null)
                {
                    var _height = GetLastZ();
                }
            }
        }
        private double GetLastZ()
        {
            try
            {
                // Parses the output JSON dynamically and returns the last number in
                // root.boundingVolume.box. A missing file, a missing member or a value that cannot
                // be converted ends in the null check or the catch, and 0 is returned.
                dynamic temp = JsonHelp.Readjson<dynamic>(this.TargetFilePath);

                var _pel = temp.root.boundingVolume.box.Last;

                if (_pel != null)
                {
                    return (double)_pel;
                }
                return 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

    }
}
