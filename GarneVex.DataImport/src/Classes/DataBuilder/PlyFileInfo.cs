/*
 * Holds the state of one PLY import and works out which coordinate system and origin to load it
 * with. InitData either takes a single .ply file or, for any other source, gathers one .ply from
 * each subfolder of the first block folder beside it. It then derives OrginCoordinateEntity and
 * the origin point from an embedded EPSG code, a metadata.xml, a .prj file or the source's own
 * metadata. SetCoordinate and SetCenterPoint switch between a chosen system and placing the model
 * at the screen centre, which a viewpoint handler keeps current. CoordinateInfoStr turns the
 * resulting state into message text.
 */
using GarneVex.Core;
using GarneVex.Core.Scene;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using GarneVex.DataProcessingBuilder;
using DalnoLin.Data;
using DalnoLin.DataProcessingBuilder.Class.TxDataProcessing;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using Path = System.IO.Path;

namespace GarneVex.DataImport.Classes.DataBuilder
{
    /// <summary>
    /// ply文件信息
    /// </summary>
    public class PlyFileInfo:IDisposable
    {
        /// <summary>
        /// Read when the object is created, so the main form's globe control must already exist at
        /// that point.
        /// </summary>
        private TxSceneControl _globeControl = VelviVio.Instance.MainForm.GlobeControl;

        /// <summary>
        /// Raised only while IsScreenCenter is set, and it passes on the viewpoint event's
        /// arguments.
        /// </summary>
        public event EventHandler CenterPointChanged;

        public PlyFileInfo()
        {
            this.Id = Guid.NewGuid().ToString();
            PlyFiles = new List<string>();
            // This subscription keeps the instance reachable from the globe control until Dispose
            // removes it.
            _globeControl.GlobeManipulator.ViewpointChangedEvent += GlobeManipulator_ViewpointChangedEvent;
        }

        /// <summary>
        /// 视点改变
        /// </summary>
        /// <param name="e"></param>
        private void GlobeManipulator_ViewpointChangedEvent(DalnoLin.Controls.ViewpointChangedEventArgs e)
        {
            // CenterPoint follows the focal point on every viewpoint change, even while
            // screen-centre mode is off.
            this.CenterPoint = _globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            if (IsScreenCenter)
                CenterPointChanged?.Invoke(this, e);
        }


        /// <summary>
        /// 三维瓦片
        /// </summary>
        public CalreRix.Engine.PribeVikPlyDataInfo PribeVikPly { get; set; }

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
        public string Id { get; private set; }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string SourceFilePath { get; set; }

        /// <summary>
        /// 数据有误
        /// </summary>
        public bool IsDataError { get; set; }

        /// <summary>
        /// 是否为单片ply
        /// </summary>
        public bool IsPly
        {
            get
            {
                // The extension is compared case-insensitively, so .PLY also counts. A null
                // SourceFilePath yields a null extension, and ToLower then throws.
                string extension = Path.GetExtension(SourceFilePath);

                if (extension.ToLower().Equals(".ply"))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// ply文件路径
        /// </summary>
        public List<string> PlyFiles { get; set; }

        /// <summary>
        /// 输出文件路径
        /// </summary>
        public string TargetFilePath { get; set; }
        /// <summary>
        /// 屏幕中心点
        /// </summary>
        public GeoPoint CenterPoint { get; private set; } = new GeoPoint(0, 0, 0);

        /// <summary>
        /// 是否按原始中心点
        /// </summary>
        public bool IsOrginCenterPoint { get; set; } = false;


        /// <summary>
        /// 原始中心点
        /// </summary>
        public Point3d OrginCenterPoint { get; set; } = new Point3d(0, 0, 0);

        /// <summary>
        /// 屏幕中心点
        /// </summary>
        public bool IsScreenCenter { get; private set; }

        /// <summary>
        /// 原始中心点坐标系类型
        /// </summary>
        public EnumCoordType OrginCenterPointType { get; set; }

        /// <summary>
        /// 配置的坐标系
        /// </summary>
        public CoordinateSQLData SelectedCoordinateEntity { get; private set; }

        /// <summary>
        /// 配置的原始坐标系
        /// </summary>
        public CoordinateSQLData OrginCoordinateEntity { get; private set; }

        /// <summary>
        /// 配置的原始坐标系
        /// </summary>
        public CoordinateSQLData CoordinateEntity
        {
            get
            {
                // A chosen system overrides the one detected from the data.
                return this.SelectedCoordinateEntity ?? this.OrginCoordinateEntity;
            }
        }

        /// <summary>
        /// 坐标信息
        /// </summary>
        public string CoordinateInfoStr
        {
            get
            {
                // The branches form a priority order: data error, selected system, screen centre,
                // longitude/latitude origin, then the detected system. If none of them applies,
                // the text is empty.
                string str = "";
               
                if (this.IsDataError)
                {
                    str = "数据选择错误！";
                }                
                else if (this.SelectedCoordinateEntity != null)
                {
                    str = this.SelectedCoordinateEntity.ToSimpleString();
                }
                else if (IsScreenCenter)
                {
                    str = $"未读取到模型的坐标信息；\r\n若数据采用工程坐标系生成，请勾选\"工程坐标系转换\"后进行配置；\r\n未勾选，按照当前屏幕中心点经纬度加载模型。\r\n经度：{CenterPoint.Longitude}\r\n纬度：{CenterPoint.Latitude}\r\n高度：{CenterPoint.Height}";
                   
                }
                else if (this.IsOrginCenterPoint && this.OrginCenterPointType == EnumCoordType.LonLat)
                {
                    str = $"经度：{OrginCenterPoint.X}\r\n纬度：{OrginCenterPoint.Y}\r\n高度：{OrginCenterPoint.Z}";
                  
                }
                else if (this.CoordinateEntity != null)
                {
                    str = this.CoordinateEntity.ToSimpleString();
                }
                return str;
            }
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        public void InitData()
        {
            // Each call appends to PlyFiles, so calling InitData twice lists the same files twice.
            if (IsPly)
            {
                PlyFiles.Add(this.SourceFilePath);

                PribeVikPly = new CalreRix.Engine.PribeVikPlyDataInfo();
                PribeVikPly.FilePath = this.SourceFilePath;
                var epsgid = PribeVikPly.GetEPSG();

                // The EPSG code read from the PLY is matched against the known coordinate list. If
                // there is no match, OrginCoordinateEntity stays null and the file searches below
                // run.
                this.OrginCoordinateEntity = CoordinateHelper.coordinates.Where(o => o.epsg == epsgid).FirstOrDefault()?.Clone();

                if (this.OrginCoordinateEntity == null)
                {
                    // Looks for metadata.xml in the file's folder, then its parent, then its
                    // grandparent; for C:\a\b\c\m.ply these are C:\a\b\c, C:\a\b and C:\a. At a
                    // drive root GetDirectoryName returns null, so the last candidate path is
                    // kept.
                    string dirpath = Path.GetDirectoryName(this.SourceFilePath);
                    //读取metadata
                    string filepath = Path.Combine(dirpath, "metadata.xml");
                    if (!File.Exists(filepath))
                    {
                        dirpath = Path.GetDirectoryName(dirpath);
                        if (dirpath != null)
                            filepath = Path.Combine(dirpath, "metadata.xml");
                        if (!File.Exists(filepath))
                        {
                            dirpath = Path.GetDirectoryName(dirpath);
                            if (dirpath != null)
                                filepath = Path.Combine(dirpath, "metadata.xml");
                        }
                    }
                    if (File.Exists(filepath))
                    {
                        MetaData metaData = null;
                        var point = TxDataProcessingBase.ReadMetadata(ref metaData, filepath);
                        SetOrginCoordinateEntity(metaData, point);
                    }
                    else
                    {
                        // A .prj with the same base name is read as WKT, using the system default
                        // encoding, only when no metadata.xml was found.
                        string prjfile = Path.ChangeExtension(this.SourceFilePath, ".prj");
                        if (File.Exists(prjfile))
                        {
                            var wkt = File.ReadAllText(prjfile, Encoding.Default);
                            this.OrginCoordinateEntity = CoordinateHelper.decodeWKTstr(wkt);
                        }
                    }
                }
                else
                {
                    // With an embedded EPSG match the origin is treated as a projected point. It
                    // is taken from the PLY only when it is neither Zero nor Empty.
                    this.OrginCenterPointType = EnumCoordType.Project;
                    var point = PribeVikPly.GetOrigin();
                    if (point != CalreRix.Engine.TXBPoint3d.Zero && point != CalreRix.Engine.TXBPoint3d.Empty)
                    {
                        IsOrginCenterPoint = true;
                        OrginCenterPoint = new Point3d(point.X, point.Y, point.Z);
                    }

                }
            }
            else
            {
                string dirPath = Path.GetDirectoryName(this.SourceFilePath);
                // For a non-PLY source, the search uses the first subfolder of the source's folder
                // whose name starts with block, in any letter case.
                var dirs = Directory.GetDirectories(dirPath);
                string blockDirPath = "";
                foreach (var dir in dirs)
                {
                    string dirname = Path.GetFileName(dir);
                    if (dirname.ToLower().StartsWith("block"))
                    {
                        blockDirPath = dir;
                        break;
                    }
                }
                if (string.IsNullOrEmpty(blockDirPath))
                {
                    this.IsDataError = true;
                }
                else if (!string.IsNullOrEmpty(blockDirPath) && !Directory.Exists(blockDirPath))
                {
                    this.IsDataError = true;
                }
                else
                {
                    var blockDirs = Directory.GetDirectories(blockDirPath);
                    foreach (var blockDir in blockDirs)
                    {
                        // Only the first .ply in each block subfolder is taken, and subfolders
                        // without one are skipped.
                        var plyFile = Directory.GetFiles(blockDir, "*.ply").FirstOrDefault();
                        if (!string.IsNullOrEmpty(plyFile))
                        {
                            this.PlyFiles.Add(plyFile);
                        }
                    }
                    // Finding no PLY in any block subfolder marks the data as wrong, and no
                    // coordinate system is derived.
                    if (this.PlyFiles.Count == 0)
                    {
                        this.IsDataError = true;
                    }
                    else
                    {
                        MetaData metaData = null;
                        // Here the source file itself is read as the metadata file.
                        var point = TxDataProcessingBase.ReadMetadata(ref metaData, this.SourceFilePath);
                        SetOrginCoordinateEntity(metaData, point);
                    }
                }

            }
        }

        /// <summary>
        /// 设置坐标系信息
        /// </summary>
        /// <param name="metaData"></param>
        /// <param name="point"></param>
        private void SetOrginCoordinateEntity(MetaData metaData, Point3d point)
        {
            // Chooses the source by metaData.Project.Type. EPSG looks up the list entry with type
            // 0 and that code, prjfile reads WKT from the path in Param, and LOCAL keeps only the
            // origin point. A null metaData or any other type treats the point as
            // longitude/latitude. A point is used only when both X and Y are nonzero, so (0,
            // 250.5, 10) is ignored. A non-numeric EPSG Param makes Convert.ToInt64 throw out of
            // this method.
            if (metaData != null && metaData.Project.Type == "EPSG")
            {
                OrginCoordinateEntity = CoordinateHelper.coordinates.Where(item => item.type == 0 && item.epsg == Convert.ToInt64(metaData.Project.Param)).FirstOrDefault()?.Clone();

                if (point.X != 0 && point.Y != 0)
                {
                    IsOrginCenterPoint = true;
                    OrginCenterPoint = point;
                }
                // EPSG data is marked as projected even when no origin point was taken.
                OrginCenterPointType = EnumCoordType.Project;
            }
            else if (metaData != null && metaData.Project.Type == "prjfile")
            {
                if (File.Exists(metaData.Project.Param))
                {
                    var wkt = File.ReadAllText(metaData.Project.Param, Encoding.Default);
                    OrginCoordinateEntity = CoordinateHelper.decodeWKTstr(wkt);
                }
            }
            else if (metaData != null && metaData.Project.Type == "LOCAL")
            {
                if (point.X != 0 && point.Y != 0)
                {
                    IsOrginCenterPoint = true;
                    OrginCenterPoint = point;
                    OrginCenterPointType = EnumCoordType.Project;
                }
            }
            else
            {
                if (point.X != 0 && point.Y != 0)
                {
                    IsOrginCenterPoint = true;
                    OrginCenterPoint = point;
                    OrginCenterPointType = EnumCoordType.LonLat;
                }
            }
        }

        /// <summary>
        /// 用屏幕中心点的坐标系
        /// </summary>
        public void SetCenterPoint()
        {
            // Switching to screen-centre mode captures the current focal point and clears any
            // selected system, so CoordinateInfoStr then shows the screen-centre text.
            this.CenterPoint = _globeControl.GlobeManipulator.Viewpoint.FocalPoint;
            IsScreenCenter = true;
            this.SetCoordinate(null);
        }

        /// <summary>
        /// 设置坐标系信息
        /// </summary>
        /// <param name="coordinateSQLData"></param>
        public void SetCoordinate(CoordinateSQLData coordinateSQLData)
        {
            // A non-null system turns screen-centre mode off. Passing null clears the selection
            // but leaves the mode as it was, which SetCenterPoint relies on.
            SelectedCoordinateEntity = coordinateSQLData;
            if (SelectedCoordinateEntity != null)
                this.IsScreenCenter = false;
        }

        public void Dispose()
        {
            // Until this runs, the globe control keeps calling the handler and holding this
            // instance.
            _globeControl.GlobeManipulator.ViewpointChangedEvent -= GlobeManipulator_ViewpointChangedEvent;
        }
    }
}
