/*
 * Describes one LAS point-cloud import: its source path, the derived .json output path and three
 * candidate coordinate systems (original, user-selected, recommended). Read-only properties turn
 * that state into UI text, a red-warning flag and button enablement. CoordinateEntity picks the
 * system to use. AddToGlobe loads the converted .json file into the globe, locates it and then
 * reads the tile height through SetTerrainPel and GetLastZ.
 */
using System;
using System.IO;
using System.Runtime.CompilerServices;
using DalnoLin.Scene;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Interface.Control.TreeView;
using GarneVex.Core.Scene;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.BasePlugin.Classes
{
    public class LasFileInfo
    {
        private TxSceneControl _globeControl = GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl;
        public OrginStatus OrginStatus { get; set; } = OrginStatus.None;
        public bool IsSetTerrainPel { get; set; } = false;
        private GarneVex.Core.Interface.Control.TreeView.ITxNode node;
        public LasFileInfo()
        {
            // Each instance gets a fresh GUID string, and Id has a public setter so it can be
            // overwritten afterwards.
            Id = Guid.NewGuid().ToString();
        }
        public string FileName
        {
            get { return Path.GetFileName(SourceFilePath); }
        }
        public string Id { get; set; }
        public string SourceFilePath { get; set; }
        /// <summary>
        /// Keeps the same folder and name with the extension swapped, e.g. C:\data\site.las becomes
        /// C:\data\site.json; a null SourceFilePath gives null.
        /// </summary>
        public string TargetFilePath { get { return Path.ChangeExtension(SourceFilePath, ".json"); } }
        public DalnoLin.Data.GeoPoint CenterPoint { get; set; }
        public bool IsScreenCenter { get; set; }
        public bool SourceFileIsLonLat { get; set; }
        public bool IsPart { get; set; }

        public CoordinateSQLData OrginCoordinateEntity { get; set; }
        public CoordinateSQLData SelectedCoordinateEntity { get; set; }
        public CoordinateSQLData RecommendCoordinateEntity { get; set; }
        public string CoordinateInfoStr
        {
            get
            {
                // The branches run in priority order and each one also sets _isRed, so IsRed is
                // only current after this getter has been read. For example, a projected file with
                // OrginStatus Error, no selected system and IsScreenCenter false gets the red
                // warning even if OrginCoordinateEntity is set.
                if (SourceFileIsLonLat)
                {
                    _isRed = false;
                    return $"当前为经纬度信息，不支持自定义工程坐标系。";
                }
                else if (OrginStatus == OrginStatus.Error && SelectedCoordinateEntity == null && !IsScreenCenter)
                {
                    _isRed = true;
                    return $"该数据投影信息不正确，建议配置工程坐标系或按屏幕中心点导入。";
                }
                else if (SelectedCoordinateEntity != null)
                {
                    _isRed = false;
                    return SelectedCoordinateEntity.ToSimpleLineString();
                }
                else if (OrginCoordinateEntity != null)
                {
                    _isRed = false;
                    return OrginCoordinateEntity.ToSimpleLineString();
                }
                else if (RecommendCoordinateEntity != null)
                {
                    _isRed = true;
                    return $"无投影（推荐投影为{RecommendCoordinateEntity.ToSimpleLineString()}）";
                }
                else
                {
                    _isRed = true;
                    // Reached only when no coordinate system of any kind is known; CenterPoint's
                    // fields are read here, so it must be non-null.
                    return $"无投影信息（屏幕中心点坐标：经度{CenterPoint.Longitude}；纬度{CenterPoint.Latitude}；高度{CenterPoint.Height}）";
                }
            }
        }
        private bool _isRed;
        public bool IsRed
        {
            get { return _isRed; }
        }
        public bool BtnCoodEnable
        {
            get
            {
                if (SourceFileIsLonLat)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// The centre-point button is offered only for projected files that have no original
        /// coordinate system.
        /// </summary>
        public bool BtnCenterEnable
        {
            get
            {
                if (OrginCoordinateEntity != null)
                {
                    return false;
                }
                else if (SourceFileIsLonLat)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        public CoordinateSQLData CoordinateEntity
        {
            // Falls back from selected to original to recommended, and returns null when none is
            // set.
            get { return SelectedCoordinateEntity != null ? SelectedCoordinateEntity : (OrginCoordinateEntity != null ? OrginCoordinateEntity : RecommendCoordinateEntity); }
        }
        public void AddToGlobe()
        {
            //定位
            var path = this.TargetFilePath;
            // Nothing is added until the converted .json file exists, so the conversion has to run
            // before this.
            if (string.IsNullOrEmpty(path))
                return;
            if (!System.IO.File.Exists(path))
                return;
            node = GarneVex.Core.VelviVio.Instance.MainForm.GlobeControl.AddData(path, null);
            if (node != null)
            {
                node.Location();
            }
            // Runs even when AddData returned null, in which case SetTerrainPel does nothing
            // because node is null.
            SetTerrainPel();
        }

        public void SetTerrainPel()
        {
            if (node != null)
            {
                // Height is read only for 3D Tiles layers; other layer types are left alone.
                var path = (node.TxLayer as DalnoLin.Scene.Txe3DTilesLayer);
                if (path != null)
                {
                    double lastZ = GetLastZ();
                }
            }
        }

        /// <summary>
        /// 获取高度信息
        /// </summary>
        /// <returns></returns>
        private double GetLastZ()
        {
            try
            {
                dynamic json = JsonHelp.Readjson<dynamic>(TargetFilePath);
                // In a 3D Tiles tileset the box holds twelve numbers: a centre followed by three
                // half-axis vectors. The last value is therefore the z component of the third
                // axis, which for an axis-aligned box is half its height.
                var last = json.root.boundingVolume.box.Last;

                if (last != null)
                {
                    return (double)last;
                }
                return 0;
            }
            catch (Exception e)
            {
                // Any failure, such as a missing file or a missing root.boundingVolume.box path,
                // yields 0, so 0 cannot be told apart from a real zero height.
                return 0;
            }
        }
    }
}
