/*
 * Builds an elevation profile along a polyline. Start samples the line's longitude and latitude at
 * a fixed interval, hands the samples to ExtractElevationFromFile and stores each sample that
 * received a valid height in GeoPoints. Extractor progress is forwarded through OnProcessBar,
 * completion through OnSuccess, and exceptions through OnError with Status set to Error.
 * SetInterval must be called before Start, because the interval is otherwise 0. Escape stops and
 * releases the extractor.
 */
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Analysis;
using DalnoLin.Data;
using GarneVex.DataProcessingBuilder;

namespace DalnoLin.DataProcessingBuilder.Class.TxDataProcessing
{
    public class TxExtractSectionLines : TxDataProcessingBase
    {
        private PolylineGeometry _polyline;
        private double _interval;

        private ExtractElevationFromFile extractElevationFromFile = null;
        /// <summary>
        /// Samples whose returned height equals this value exactly are left out of GeoPoints.
        /// </summary>
        private const int InvalidHeightValue = -99999;

        public TxExtractSectionLines(PolylineGeometry polyline)
        {
            _polyline = polyline;
            extractElevationFromFile = new ExtractElevationFromFile();
            extractElevationFromFile.BIDGetProgressInfoEvent += ExtractElevationFromFile_BIDGetProgressInfoEvent;
            GeoPoints = new List<GeoPoint>();
        }

        public List<GeoPoint> GeoPoints { get; set; }

        private void ExtractElevationFromFile_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            // Only ratios below 1 are forwarded, as a truncated percentage: 0.457 gives 45.
            if (e.Ratio < 1)
            {
                OnProcessBar(new DataProcessingBarEventArgs()
                {
                    CurrentSingleStep = (int)(e.Ratio * 100)
                });
            }
        }
        /// <summary>
        /// 设置线距
        /// </summary>
        /// <param name="lengthInterval">采样线距离，unit:M</param>
        public void SetInterval(double lengthInterval)
        {
            _interval = lengthInterval;
        }
        /// <summary>
        /// 开始
        /// </summary>
        public override void Start()
        {
            try
            {
                Status = ProcessStatus.Procc;
                // Cleared on each run, so GeoPoints holds only the latest run's result.
                GeoPoints.Clear();
                var pnts = GetPolyLineProjOutlinePoint(_polyline, _interval);

                double[] heights;
                // heights is read in step with pnts below, so each height belongs to the sample at
                // the same index.
                bool success = extractElevationFromFile.StartExtract(pnts.ToArray(), out heights);
                // When StartExtract returns false, neither event fires and Status stays Procc.
                if (success)
                {
                    for (int i = 0; i < heights.Length; i++)
                    {
                        if (heights[i] == InvalidHeightValue)
                        {
                            continue;
                        }
                        else
                        {
                            // Point2d X holds longitude and Y latitude, matching the GeoPoint
                            // argument order.
                            GeoPoints.Add(new GeoPoint(pnts[i].X, pnts[i].Y, heights[i]));
                        }
                    }
                    Status = ProcessStatus.Finish;
                    OnSuccess(new DataProcessingSucessEventArgs());
                }
            }
            catch (System.Exception ex)
            {
                Status = ProcessStatus.Error;
                OnError(new DataProcessingErrorEventArgs()
                {
                    ErrorInfo = "提取失败！" + ex.Message,
                    Exception = ex
                });
            }
        }
        /// <summary>
        /// 中断
        /// </summary>
        public override void Escape()
        {
            if (extractElevationFromFile != null)
            {
                // After this the field is null, so a later Start reaches the catch block and
                // reports an error.
                extractElevationFromFile.Escape = true;
                extractElevationFromFile.BIDGetProgressInfoEvent -= ExtractElevationFromFile_BIDGetProgressInfoEvent;
                extractElevationFromFile.DeleteCPPResource();
                extractElevationFromFile.Dispose();
                extractElevationFromFile = null;
            }
        }

        #region 创建采样点
        /// <summary>
        /// 获取等距采样点
        /// </summary>
        /// <param name="line"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static List<Point2d> GetPolylinenOutlinePoint(PolylineGeometry line, double interval)
        {
            var length = line.GetSpaceLength();
            // Sample count is the whole number of intervals plus one, covering distances 0,
            // interval, 2·interval and so on. Example: length 25 and interval 10 give samples at
            // 0, 10 and 20.
            var disCount = (int)(length / interval) + 1;  //向下取整并加一个　防止最后空出距离interval时数据为零

            List<Point2d> pnts = new List<Point2d>();
            //polyLine的所有点,按照等距离加入
            for (int i = 0; i < disCount; i++)
            {
                GeoPoint pnt = new GeoPoint();
                double Distance = (interval) * i;//n米
                pnt = line.GetSpacePoint(Distance);
                pnts.Add(new Point2d(pnt.Longitude, pnt.Latitude));
            }


            var pLast = line.Positions.LastOrDefault();
            var p2dLast = pnts.LastOrDefault();

            // The last vertex is appended when the final sample is not exactly on it. In the
            // example above, the end at 25 becomes a fourth point, while a length of exactly 20
            // whose last sample lands on the end adds nothing.
            if (pLast.Latitude != p2dLast.Y || pLast.Longitude != p2dLast.X)
                pnts.Add(new Point2d(pLast.Longitude, pLast.Latitude));

            return pnts;
        }

        /// <summary>
        /// 去除高程后获取等距采样点
        /// </summary>
        /// <param name="inline"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static List<Point2d> GetPolyLineProjOutlinePoint(PolylineGeometry inline, double interval)
        {
            var spaceLine = inline.Positions.ToList();
            var projPositions = new List<GeoPoint>();

            foreach (var p in spaceLine)
            {
                projPositions.Add(new GeoPoint(p.Longitude, p.Latitude, 0));
            }
            // Unlike GetPolylinenOutlinePoint, this samples a copy whose heights are all 0, so
            // length and spacing depend only on longitude and latitude.
            PolylineGeometry projLine = new PolylineGeometry(projPositions.ToArray());
            var length = projLine.GetSpaceLength();
            var disCount = (int)(length / interval) + 1;  //向下取整并加一个　防止最后空出距离interval时数据为零

            List<Point2d> pnts = new List<Point2d>();
            //polyLine的所有点,按照等距离加入
            for (int i = 0; i < disCount; i++)
            {
                GeoPoint pnt = new GeoPoint();
                double Distance = (interval) * i;//n米
                pnt = projLine.GetSpacePoint(Distance);
                pnts.Add(new Point2d(pnt.Longitude, pnt.Latitude));
            }


            var pLast = projLine.Positions.LastOrDefault();
            var p2dLast = pnts.LastOrDefault();

            if (pLast.Latitude != p2dLast.Y || pLast.Longitude != p2dLast.X)
                pnts.Add(new Point2d(pLast.Longitude, pLast.Latitude));

            return pnts;
        }
        #endregion

    }
}
