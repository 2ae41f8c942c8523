/*
 * Describes one model dataset to load, either a single .ply file or another file whose sibling
 * "block" folder holds .ply files, and works out the coordinate system and origin to place it
 * with. InitData fills PlyFiles and sets the original system and origin from the PLY's EPSG code,
 * a nearby metadata.xml, a .prj file or the given file's metadata, through
 * SetOrginCoordinateEntity. SetCoordinate or SetCenterPoint then override that choice, and
 * CoordinateEntity and CoordinateInfoStr read the combined result. The constructor subscribes to
 * globe viewpoint changes, and Dispose removes that subscription.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CalreRix.Engine;
using DalnoLin.Controls;
using DalnoLin.Data;
using GarneVex.Core.Scene;
using GarneVex.Core;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using GarneVex.DataProcessingBuilder;
using CoordinateHelper = GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateHelper;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using Path = System.IO.Path;

namespace GarneVex.BasePlugin.Classes.DataBuilder
{
    public class PlyFileInfo : IDisposable
    {
        /// <summary>
        /// Raised on globe viewpoint changes only while IsScreenCenter is true.
        /// </summary>
        public event EventHandler CenterPointChanged;

        #region 展示中心点
        /// <summary>
        /// The initializer runs at construction, so VelviVio.Instance.MainForm must already exist
        /// when an instance is created.
        /// </summary>
        private TxSceneControl _globeControl = VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        ///  地球屏幕中心点
        /// </summary>
        public GeoPoint CenterPoint { get; private set; } = new GeoPoint(0, 0, 0);

        /// <summary>
        /// 是否获取Ply写入的原点
        /// </summary>
        public bool IsOrginCenterPoint { get; set; } = false;

        /// <summary>
        /// Ply写入的原点
        /// </summary>
        public Point3d OrginCenterPoint { get; set; } = new Point3d(0, 0, 0);
        #endregion
        public PlyFileInfo()
        {
            Id = Guid.NewGuid().ToString();
            PlyFiles = new List<string>();
            // The subscription keeps this object referenced by the globe manipulator until Dispose
            // removes it.
            _globeControl.GlobeManipulator.ViewpointChangedEvent += new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);
        }

        private void GlobeManipulator_ViewpointChangedEvent(ViewpointChangedEventArgs e)
        {
            // CenterPoint follows the focal point on every change, even outside screen-center
            // mode.
            this.CenterPoint = _globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            if (IsScreenCenter)
                CenterPointChanged?.Invoke(this, e);
        }

        /// <summary>
        /// 引擎读取的ply
        /// </summary>
        public PribeVikPlyDataInfo PribeVikPly { get; set; }

        /// <summary>
        /// ply文件名称
        /// </summary>
        public string FileName { get { return Path.GetFileName(this.SourceFilePath); } }

        /// <summary>
        /// ply文件Id
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// 原始文件Path
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// Set by InitData when a non-PLY source has no block folder or no .ply files under it;
        /// CoordinateInfoStr then shows only the error text.
        /// </summary>
        public bool IsDataError { get; set; }

        /// <summary>
        /// 是否是单体模型格式
        /// </summary>
        public bool IsPly
        {
            get
            {
                // Case-insensitive ".ply" check; SourceFilePath must be set, since a null path
                // makes ToLower throw.
                string extension = Path.GetExtension(this.SourceFilePath);
                if (extension.ToLower().Equals(".ply"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Filled by InitData: the source itself for a .ply, otherwise the first .ply in each
        /// subfolder of the block folder.
        /// </summary>
        public List<string> PlyFiles { get; set; }

        /// <summary>
        /// 目标文件路径
        /// </summary>
        public string TargetFilePath { get; set; }

        /// <summary>
        /// 是否以当前屏幕鼠标中心加载
        /// </summary>
        public bool IsScreenCenter { get; private set; }

        /// <summary>
        /// Tells whether OrginCenterPoint is in LonLat or projected coordinates; CoordinateInfoStr
        /// shows the point only for LonLat.
        /// </summary>
        public EnumCoordType OrginCenterPointType { get; set; }

        #region 坐标系定义
        /// <summary>
        /// 界面取值的坐标系信息
        /// </summary>
        public CoordinateSQLData SelectedCoordinateEntity { get; private set; }

        /// <summary>
        /// 原始坐标系信息
        /// </summary>
        public CoordinateSQLData OrginCoordinateEntity { get; private set; }

        /// <summary>
        /// 当前实际去的坐标信息
        /// </summary>
        public CoordinateSQLData CoordinateEntity
        {
            get
            {
                // A system picked in the UI wins over the one read from the data; null when
                // neither exists.
                if (this.SelectedCoordinateEntity != null)
                    return this.SelectedCoordinateEntity;
                else if (this.OrginCoordinateEntity != null)
                    return this.OrginCoordinateEntity;
                else
                    return null;
            }
        }

        /// <summary>
        /// 坐标系简要信息
        /// </summary>
        public string CoordinateInfoStr
        {
            get
            {
                // Text priority: data error, selected system, screen-center notice with the
                // current focal point, a LonLat origin, then the original system; empty when none
                // applies.
                string str = "";
                if (this.IsDataError)
                {
                    str = "数据选择错误！";
                }
                else if (this.SelectedCoordinateEntity != null)
                {
                    str = this.SelectedCoordinateEntity.ToSimpleString();
                }
                else if (this.IsScreenCenter)
                {
                    str = $"未读取到模型的坐标信息；\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。\r\n经度：{this.CenterPoint.Longitude}\r\n纬度：{this.CenterPoint.Latitude}\r\n高度：{this.CenterPoint.Height}";
                }
                else if (this.IsOrginCenterPoint && this.OrginCenterPointType == EnumCoordType.LonLat)
                {
                    str = $"经度：{this.OrginCenterPoint.X}\r\n纬度：{this.OrginCenterPoint.Y}\r\n高度：{this.OrginCenterPoint.Z}";
                }
                else if (this.CoordinateEntity != null)
                {
                    str = this.CoordinateEntity.ToSimpleString();
                }
                return str;
            }
        }
        #endregion 坐标系定义
        #region 初始化PLY数据
        /// <summary>
        /// 初始化PLY数据
        /// </summary>
        public void InitData()
        {
            // SourceFilePath must be set first. A .ply source is read directly; any other file is
            // treated as the metadata file next to a folder whose name starts with "block".
            if (this.IsPly)
            {
                this.PlyFiles.Add(this.SourceFilePath);

                this.PribeVikPly = new PribeVikPlyDataInfo();
                this.PribeVikPly.FilePath = this.SourceFilePath;
                // The EPSG code stored in the PLY is looked up in CoordinateHelper.coordinates,
                // and the match's Clone(false) becomes the original system.
                int epsgid = this.PribeVikPly.GetEPSG();

                this.OrginCoordinateEntity = CoordinateHelper.coordinates.Where(o => o.epsg == epsgid).FirstOrDefault()?.Clone(false);
                // With no matching EPSG, metadata.xml is searched in the file's folder, then its
                // parent, then the grandparent; if none exists, a .prj with the same base name
                // supplies WKT text instead.
                if (this.OrginCoordinateEntity == null)
                {
                    //获取同级Metadata.xml 向上两级
                    string folderPath = Path.GetDirectoryName(this.SourceFilePath);
                    string metadataPath = Path.Combine(folderPath, "metadata.xml");
                    if (!File.Exists(metadataPath))
                    {
                        folderPath = Path.GetDirectoryName(folderPath);
                        if (folderPath != null)
                            metadataPath = Path.Combine(folderPath, "metadata.xml");

                        if (!File.Exists(metadataPath))
                        {
                            folderPath = Path.GetDirectoryName(folderPath);
                            if (folderPath != null)
                                metadataPath = Path.Combine(folderPath, "metadata.xml");
                        }
                    }
                    if (File.Exists(metadataPath))
                    {
                        MetaData metaData = null;

                        var point = TxDataProcessingBase.ReadMetadata(ref metaData, metadataPath);

                        SetOrginCoordinateEntity(metaData,point);

                    }
                    else //从.prj文件读取坐标
                    {
                        string prjPath = Path.ChangeExtension(this.SourceFilePath, ".prj");
                        if (File.Exists(prjPath))
                        {
                            string wktString = File.ReadAllText(prjPath, Encoding.Default);
                            this.OrginCoordinateEntity = CoordinateHelper.decodeWKTstr(wktString);
                        }
                    }
                }
                else
                {
                    // With a matching EPSG the origin stored in the PLY is treated as projected,
                    // and is kept only when it is neither Zero nor Empty.
                    this.OrginCenterPointType = EnumCoordType.Project;
                    TXBPoint3d txbPoint = this.PribeVikPly.GetOrigin();
                    if (txbPoint != TXBPoint3d.Zero && txbPoint != TXBPoint3d.Empty)
                    {
                        this.IsOrginCenterPoint = true;
                        this.OrginCenterPoint = new Point3d(txbPoint.X, txbPoint.Y, txbPoint.Z);
                    }
                }
            }
            else
            {
                // The first subdirectory, in GetDirectories order, whose name starts with "block"
                // in any case is taken; without one the data is marked in error.
                string folderPath = Path.GetDirectoryName(this.SourceFilePath);
                string[] folders = Directory.GetDirectories(folderPath);
                string blockFolder = "";
                foreach (var item in folders)
                {
                    string name = Path.GetFileName(item);
                    if (name.ToLower().StartsWith("block"))
                    {
                        blockFolder = item;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(blockFolder))
                {
                    this.IsDataError = true;
                }
                else if (!string.IsNullOrEmpty(blockFolder) && !Directory.Exists(blockFolder))
                {
                    this.IsDataError = true;
                }
                else
                {
                    string[] subFolders = Directory.GetDirectories(blockFolder);
                    // Only the first .ply from each direct subfolder is taken; .ply files directly
                    // inside the block folder are not.
                    foreach (var subFolder in subFolders)
                    {
                        string plyPath = Directory.GetFiles(subFolder, "*.ply").FirstOrDefault();
                        if (!string.IsNullOrEmpty(plyPath))
                        {
                            this.PlyFiles.Add(plyPath);
                        }
                    }
                    if (this.PlyFiles.Count == 0)
                    {
                        this.IsDataError = true;
                    }
                    else
                    {
                        MetaData metaData = null;

                        // Here the source file itself is passed as the metadata path.
                        var point = TxDataProcessingBase.ReadMetadata(ref metaData, this.SourceFilePath);

                        SetOrginCoordinateEntity(metaData, point);
                    }
                }
            }
        }

        /// <summary>
        /// 设置原始坐标系信息
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="point"></param>
        void SetOrginCoordinateEntity(MetaData metaData, Point3d point)
        {
            // An origin point is kept only when both X and Y are non-zero, so (0, 500, 0) is
            // ignored. For EPSG, Param is parsed with Convert.ToInt64, which throws
            // FormatException if it is not numeric, and matched against type-0 entries; the origin
            // type becomes LonLat even when no point is kept.
            if (metaData != null && metaData.Project.Type == "EPSG")
            {
                this.OrginCoordinateEntity = CoordinateHelper.coordinates.Where(item => item.type == 0 && item.epsg == Convert.ToInt64(metaData.Project.Param))?.FirstOrDefault()?.Clone(false);
                if (point.X != 0 && point.Y != 0)
                {
                    this.IsOrginCenterPoint = true;
                    this.OrginCenterPoint = point;
                }
                this.OrginCenterPointType = EnumCoordType.LonLat;
            }
            else if (metaData != null && metaData.Project.Type == "prjfile")
            {
                // Param is read as the path of a WKT file; a missing file leaves
                // OrginCoordinateEntity unchanged.
                if (File.Exists(metaData.Project.Param))
                {
                    string wktString = File.ReadAllText(metaData.Project.Param, Encoding.Default);
                    this.OrginCoordinateEntity = CoordinateHelper.decodeWKTstr(wktString);
                }
            }
            else if (metaData != null && metaData.Project.Type == "LOCAL")
            {
                // LOCAL keeps only the origin point, marked as LonLat.
                if (point.X != 0 && point.Y != 0)
                {
                    this.IsOrginCenterPoint = true;
                    this.OrginCenterPoint = point;
                    this.OrginCenterPointType = EnumCoordType.LonLat;
                }
            }
            else
            {
                // Any other type, or no metadata at all, keeps the origin as projected
                // coordinates.
                if (point.X != 0 && point.Y != 0)
                {
                    this.IsOrginCenterPoint = true;
                    this.OrginCenterPoint = point;
                    this.OrginCenterPointType = EnumCoordType.Project;
                }
            }
        }

        /// <summary>
        /// 设置地球屏幕中心点
        /// </summary>
        public void SetCenterPoint()
        {
            // Takes the current focal point, enters screen-center mode and clears any selected
            // system, so CoordinateEntity falls back to the original one.
            this.CenterPoint = _globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            this.IsScreenCenter = true;
            this.SetCoordinate(null);
        }

        /// <summary>
        /// 设置坐标系
        /// </summary>
        /// <param name="coordinateSQLData"></param>
        public void SetCoordinate(CoordinateSQLData coordinateSQLData)
        {
            // A non-null system leaves screen-center mode; null clears the selection but keeps the
            // mode as it was.
            this.SelectedCoordinateEntity = coordinateSQLData;
            if (this.SelectedCoordinateEntity != null)
                this.IsScreenCenter = false;
        }


        #endregion 初始化PLY数据

        public void Dispose()
        {
            // Removing a new delegate works because delegates with the same target and method
            // compare equal; without this call the globe keeps raising events into this object.
            _globeControl.GlobeManipulator.ViewpointChangedEvent -= new ViewpointChangedEventHandler(GlobeManipulator_ViewpointChangedEvent);
        }
    }
}
