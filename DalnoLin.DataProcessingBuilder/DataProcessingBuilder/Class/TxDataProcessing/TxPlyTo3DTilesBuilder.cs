/*
 * Converts PLY input to 3D Tiles through PribeVikPlyTo3DTilesBuilder, whose spatial reference
 * comes from a .txprj file beside the source file. Start writes that file from whichever
 * coordinate option PlyCoordParams selects and then starts the build. The builder's progress event
 * reports results, and this class turns them into OnProcessBar, OnError and OnSuccess. Dispose
 * removes the .txprj again, but only when it did not exist before the constructor ran.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Path = System.IO.Path;
using DalnoLin.Data;
using CalreRix.Engine;
using GarneVex.DataProcessingBuilder;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace DalnoLin.DataProcessingBuilder.Class.TxDataProcessing
{
    public class TxPlyTo3DTilesBuilder : TxDataProcessingBase
    {
        private PribeVikPlyTo3DTilesBuilder pribeVikPlyTo3DTiles;
        private PlyCoordParams _plyCoordParams;
        //TEC文件生成有效路径　无就删除
        private string txprjPath;
        private bool txprjExistedBefore;

        public TxPlyTo3DTilesBuilder(PlyCoordParams plyCoordParams)
        {
            pribeVikPlyTo3DTiles = new PribeVikPlyTo3DTilesBuilder();
            pribeVikPlyTo3DTiles.SetSourceFile(plyCoordParams.InputFiles);
            pribeVikPlyTo3DTiles.SetOutputFileName(plyCoordParams.OutputFileName);
            pribeVikPlyTo3DTiles.SetAutoBuildLOD(true);

            _plyCoordParams = plyCoordParams;
            // The txprj file sits beside the source with the same name; Dispose deletes it only if
            // it did not exist before the build.
            txprjPath = Path.ChangeExtension(plyCoordParams.SrcFilePath, ".txprj");
            txprjExistedBefore = File.Exists(txprjPath);

            pribeVikPlyTo3DTiles.BIDGetProgressInfoEvent += PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent;
        }

        void PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent(object sender, CalreRix.Parameter.BIDGetProgressInfoEventArgs e)
        {
            // Any message at warning level or above unsubscribes the handler, so later progress
            // and success messages are no longer relayed, and reports the text as an error.
            if (e.LogLevel >= CalreRix.Parameter.TxmLogLevel.WarningLevel)
            {
                string f = e.MsgInfo;
                pribeVikPlyTo3DTiles.BIDGetProgressInfoEvent -= PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent;
                OnError(new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = f
                });
                return;
            }
            if (e.LogLevel == CalreRix.Parameter.TxmLogLevel.ProcessLevel)
            {
                // ProgressRadio is truncated to a whole percentage, e.g. 0.999 gives 99.
                OnProcessBar(new DataProcessingBarEventArgs()
                {
                    CurrentSingleStep = (int)(e.ProgressRadio * 100)
                });
            }
            // Success requires a ratio of exactly 1.0; a process-level message with that ratio
            // reports 100 first and then success with OutputFileName.
            if (e.ProgressRadio == 1.0)
            {
                pribeVikPlyTo3DTiles.BIDGetProgressInfoEvent -= PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent;
                OnSuccess(new DataProcessingSucessEventArgs()
                {
                    FilePath = new List<string>() {_plyCoordParams.OutputFileName}
                });

            }

        }

        public override void Start()
        {
            try
            {
                // Options are checked in a fixed order: screen center, then origin center point,
                // then a plain CoordInfo, and only the first one set is used. IsScreenCenter
                // without CenterPnt writes nothing here and relies on an existing .txprj.
                if (_plyCoordParams.IsScreenCenter)
                {
                    if (_plyCoordParams.CenterPnt.HasValue)
                    {
                        bool isTxprjFileOk = CoordinateHelper.GenerateTxprjFile(txprjPath, new CoordinateInfo() { CenterPnt = _plyCoordParams.CenterPnt });
                        if (!isTxprjFileOk)
                        {
                            OnError(new DataProcessingErrorEventArgs()
                            {
                                ErrorInfo = "生成txprj文件失败！"
                            });
                            return;
                        }
                    }
                }
                else if (_plyCoordParams.IsOrginCenterPoint)
                {
                    if (_plyCoordParams.OrginCenterPointType == EnumCoordType.LonLat)
                    {
                        // For a longitude/latitude origin, an explicit CoordInfo wins; otherwise
                        // the origin's X, Y and Z become longitude, latitude and height of the
                        // center.
                        if (_plyCoordParams.CoordInfo != null)
                        {
                            bool isTxprjFileOk = CoordinateHelper.GenerateTxprjFile(txprjPath, _plyCoordParams.CoordInfo);
                            if (!isTxprjFileOk)
                            {
                                OnError(new DataProcessingErrorEventArgs()
                                {
                                    ErrorInfo = "生成txprj文件失败！"
                                });
                                return;
                            }
                        }
                        else
                        {
                            var orgin = _plyCoordParams.OrginCenterPoint;
                            bool isTxprjFileOk = CoordinateHelper.GenerateTxprjFile(txprjPath, new CoordinateInfo() { CenterPnt = new GeoPoint(orgin.X, orgin.Y, orgin.Z) });
                            if (!isTxprjFileOk)
                            {
                                OnError(new DataProcessingErrorEventArgs()
                                {
                                    ErrorInfo = "生成txprj文件失败！"
                                });
                                return;
                            }
                        }
                        
                    }
                    else
                    {
                        // For other origin types the caller's CoordInfo object is modified in
                        // place, so SRSOrigin and CoordType remain set on PlyCoordParams after
                        // Start.
                        var coordInfo = _plyCoordParams.CoordInfo ?? new CoordinateInfo();
                        coordInfo.SRSOrigin = new SRSOrigin()
                        {
                            OriginPostion = _plyCoordParams.OrginCenterPoint,
                            Type = _plyCoordParams.OrginCenterPointType
                        };
                        coordInfo.CoordType = _plyCoordParams.OrginCenterPointType;
                        bool isTxprjFileOk = CoordinateHelper.GenerateTxprjFile(txprjPath, coordInfo);
                        if (!isTxprjFileOk)
                        {
                            OnError(new DataProcessingErrorEventArgs()
                            {
                                ErrorInfo = "生成txprj文件失败！"
                            });
                            return;
                        }
                    }
                    
                }
                else if (_plyCoordParams.CoordInfo!= null)
                {
                    bool isTxprjFileOk = CoordinateHelper.GenerateTxprjFile(txprjPath, _plyCoordParams.CoordInfo);
                    if (!isTxprjFileOk)
                    {
                        OnError(new DataProcessingErrorEventArgs()
                        {
                            ErrorInfo = "生成txprj文件失败！"
                        });
                        return;
                    }
                }

                // Even if no branch wrote a file, a .txprj already beside the source is used; only
                // its absence is reported as an error.
                if (File.Exists(txprjPath))
                {
                    pribeVikPlyTo3DTiles.SetSRSFile(txprjPath);
                    // The build's outcome is reported through the progress event handler.
                    bool ok = pribeVikPlyTo3DTiles.StartBuild();
                }
                else
                {
                    OnError(new DataProcessingErrorEventArgs()
                    {
                        ErrorInfo = "生成txprj文件失败！"
                    });
                    return;
                }

            }
            catch (Exception ex)
            {
                // Any exception, whether from writing the file or from the builder, is reported
                // with the same message asking to choose the projection again.
                OnError(new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "请重新选择投影！",
                    Exception = ex
                });

            }
        }

        public override void Escape()
        {
            if (pribeVikPlyTo3DTiles != null)
            {
                // With the handler removed, no error or success event reaches subscribers after
                // Escape.
                pribeVikPlyTo3DTiles.Escape = true;
                pribeVikPlyTo3DTiles.BIDGetProgressInfoEvent -= PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent;
            }
        }

        public void Dispose()
        {
            if (pribeVikPlyTo3DTiles != null)
            {
                pribeVikPlyTo3DTiles.BIDGetProgressInfoEvent -= PribeVikPlyTo3DTiles_BIDGetProgressInfoEvent;
                pribeVikPlyTo3DTiles = null;
            }
            // A .txprj that existed before construction is never removed, and a failed delete is
            // ignored.
            if (!txprjExistedBefore && File.Exists(txprjPath))
            {
                try
                {
                    File.Delete(txprjPath);
                }
                catch (Exception)
                {
                    
                }
            }

        }
    }

    /// <summary>
    /// PLY　投影坐标设置
    /// </summary>
    public class PlyCoordParams
    {
        /// <summary>
        /// Here SrcFilePath only decides where the .txprj is written; the builder reads InputFiles.
        /// </summary>
        public string SrcFilePath { get; set; }
        public List<string> InputFiles { get; set; }
        public string OutputFileName { get; set; }
        public CoordinateInfo CoordInfo { get; set; }

        /// <summary>
        /// 按照原点自动计算投影坐标
        /// </summary>
        public bool IsOrginCenterPoint { get; set; }

        /// <summary>
        /// Chooses the Start branch that builds the coordinate information when IsOrginCenterPoint
        /// is set.
        /// </summary>
        public EnumCoordType OrginCenterPointType { get; set; }
        public Point3d OrginCenterPoint { get; set; }

        /// <summary>
        /// 按照屏幕中心设置投影坐标
        /// </summary>
        public bool IsScreenCenter { get; set; }
        /// <summary>
        /// Read only when IsScreenCenter is set.
        /// </summary>
        public GeoPoint? CenterPnt { get; set; }
    }
}
