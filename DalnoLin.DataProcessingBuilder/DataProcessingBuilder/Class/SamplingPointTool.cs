/*
 * Builds grids of sample points over a polygon's bounding rectangle and reads their heights from a
 * raster layer. Each grid step moves a fixed distance along a geocentric unit vector from the
 * south-west corner and is converted back to longitude and latitude. Heights come from one shared
 * ExtractElevationFromFile instance, which CreateandRefreshExtractTool must set up before any
 * StartExtract call; it keeps that instance and its layer path across calls and rebuilds it only
 * for a new path. The row-by-row methods set curCount and sumRowCount, so the batch progress
 * handler can turn per-row ratios into overall progress on SamplingProgressEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using GarneVex.GlobeEngineExtension.Classes;
using GarneVex.GlobeEngineExtension.Classes.Geometry;
using static DalnoLin.DataProcessingBuilder.Class.Analysis.TinGenerator;
using DalnoLin.Utility;
using DalnoLin.Analysis;
using DalnoLin.Scene;
using DalnoLin.Controls;

namespace DalnoLin.DataProcessingBuilder.Class
{
    /// <summary>
    /// Instances hold state: the extractor, its layer path and the progress counters are shared by
    /// the public methods, so concurrent calls on one instance share and overwrite them.
    /// </summary>
    public class SamplingPointTool
    {
        //地球半径
        private const int EARTH_RADIUS = 6378137;
        //无效高程值
        private const int InvalidHeightValue = -99999;
        //提取文件
        private ExtractElevationFromFile extractElevationFromFile = null;
        //提取图层路径
        private string extractLayerPath = string.Empty;

        private const int tdtEndLevel = 14;
        //计算采样点数的进度
        public event EventHandler<ProgressEventArgs> SamplingProgressEvent;
        //采样过程消息
        public event EventHandler<MessageLoggedEventArgs> SamplingMessageEvent;
        /// <summary>
        /// 获取预估的采样点个数
        /// </summary>
        /// <param name="lengthInterval">长度间隔</param>
        /// <param name="widthInterval">宽度间隔</param>
        /// <param name="samplingRange">裁剪范围框</param>
        /// <returns></returns>
        public int GetEstimatedSamplingPntsCount(
            double lengthInterval,//长度间隔
            double widthInterval,//宽度间隔
            PolygonGeometry samplingRange)//裁剪范围框
        {
            // There is no null check here, unlike GetSamplingPntsCount: a null samplingRange
            // throws as soon as its Hierarchy is read.
            int intReturn = 0;
            // 范围框外接矩形
            BoundingRegion boundPolygon = BoundingRegion.FromPoints(samplingRange.Hierarchy.Positions);
            // counts[0] is the number of points along the east-west edge and counts[1] the number
            // of rows along the south-north edge.
            int[] counts = SamplingCount(
                lengthInterval, widthInterval,
                boundPolygon);

            // The product is formed in long and clamped, so a huge range such as 50,000 by 50,000
            // points (2.5e9) returns int.MaxValue instead of wrapping to a negative int.
            intReturn = (int)Math.Min((long)counts[0] * counts[1], int.MaxValue);

            return intReturn;
        }

        /// <summary>
        /// 采样点数量
        /// </summary>
        /// <param name="lengthInterval">长度间隔</param>
        /// <param name="widthInterval">宽度间隔</param>
        /// <param name="samplingRange">裁剪范围框</param>
        /// <param name="samplingPnts">采样点输出集合</param>
        /// <returns></returns>
        public int GetSamplingPntsCount(
            double lengthInterval,//长度间隔
            double widthInterval,//宽度间隔
            PolygonGeometry samplingRange,//裁剪范围框
            out List<Point2d> samplingPnts)//采样点输出集合
        {
            // The out list is created first, so a null samplingRange gives the caller an empty
            // list and a count of 0.
            samplingPnts = new List<Point2d>();

            if (samplingRange != null )
            {
                List<Point2d> lstPoints = new List<Point2d>();
                // 范围框外接矩形
                BoundingRegion boundPolygon = BoundingRegion.FromPoints(samplingRange.Hierarchy.Positions);

                //面多边形点数
                var pntsCount = samplingRange.Hierarchy.Positions.Length;

                // 坐标点
                Point2d downLeft = new Point2d(boundPolygon.Rectangle.West, boundPolygon.Rectangle.South);
                Point2d upRight = new Point2d(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North);
                //矩形的左下角和右下角的坐标
                Point3d down = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, downLeft.Y, 0));
                // Only the bottom edge (west to east) and the west edge (south to north) become
                // geocentric chords; their unit vectors fix the step direction for every row and
                // column.
                Point3d right = GeoTransform.GeodeticToGeocentic(new GeoPoint(upRight.X, downLeft.Y, 0));
                Point3d up = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, upRight.Y, 0));

                Point3d toRight = right.GetVectorSubtraction(down);
                Point3d toUp = up.GetVectorSubtraction(down);

                // The unit vectors are computed once from the corner chords. Each step therefore
                // moves exactly lengthInterval or widthInterval along a fixed straight direction
                // in geocentric space, and the new longitude or latitude is whatever that
                // displaced point converts back to.
                Point3d toRightUnit = toRight.GetUnitVector();
                Point3d toUpUnit = toUp.GetUnitVector();

                Point3d target = new Point3d();
                GeoPoint targetPnt = new GeoPoint();
                // Height stays 0 throughout, so every conversion to and from geocentric
                // coordinates is done at height 0.
                targetPnt.Height = 0;
                targetPnt.Latitude = downLeft.Y;

                SamplingMessageEvent?.Invoke(null,
                    new MessageLoggedEventArgs("开始计算采样点集", 
                    LogMessageLevel.Info,
                    "采样点"));

                // Rows run while latitude is below the north edge and columns while longitude is
                // below the east edge. The first point is the south-west corner, and every point
                // lies strictly west of the east edge and south of the north edge.
                while (targetPnt.Latitude < upRight.Y)
                {
                    targetPnt.Longitude = downLeft.X;
                    while (targetPnt.Longitude < upRight.X)
                    {
                        Point2d pnt = new Point2d(targetPnt.Longitude, targetPnt.Latitude);
                        lstPoints.Add(pnt);
                        // Each step starts from the point just added rather than from the corner,
                        // so the positions along a row come from chained conversions.
                        down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                        target = down.VectorAddition(toRightUnit.VectorScalarMultiply(lengthInterval));
                        // Only the longitude of the converted point is kept; latitude stays at the
                        // row value, so all points in one row share a latitude.
                        targetPnt.Longitude = target.GeocenticToGeodeticGeoPnt().Longitude;
                        targetPnt.Height = 0;
                    }
                    //换行前重置经度值
                    targetPnt.Longitude = downLeft.X;
                    // The next row is found by stepping widthInterval along the north direction
                    // from the row's west-edge point; only the latitude of the result is kept.
                    down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                    target = down.VectorAddition(toUpUnit.VectorScalarMultiply(widthInterval));
                    targetPnt.Latitude = target.GeocenticToGeodeticGeoPnt().Latitude;
                    targetPnt.Height = 0;
                }

                SamplingMessageEvent?.Invoke(null,
                    new MessageLoggedEventArgs("判断点是否在面内", 
                    LogMessageLevel.Info,
                    "采样点"));

                // The hit test runs once on the whole grid; hitarray is parallel to lstPoints, so
                // index i in one belongs to index i in the other.
                bool isInside = GeometryUtility.IsPointsWithinPolygon(lstPoints.ToArray(),
                    samplingRange,
                    out bool[] hitarray);

                // When the call returns false, no grid point is added, and only outline and vertex
                // points end up in samplingPnts.
                if (isInside)
                {
                    for (int i = 0; i < hitarray.Length; i++) 
                    {
                        if (hitarray[i])
                        {
                            samplingPnts.Add(lstPoints[i]);
                        }
                    }
                }

                //计算轮廓点

                //面转线
                List<Point2d> outlinePnts = GetPolygonOutlineSamplingPntsWithoutHeight(samplingRange.ToClosedPolylineGeometry(),
                    lengthInterval,
                    out List<double> heighs);

                // Outline points are spaced lengthInterval along the closed ring, and their
                // heights output is not used here. They and the vertices added below can coincide
                // with grid points or with each other; GetSamplingPnts removes such repeats after
                // extraction.
                samplingPnts.AddRange(outlinePnts);

                //按照形状点计算
                List<Point2d> pnts = new List<Point2d>();
                // Every polygon vertex is appended as a sample point as well.
                int shapeCount = samplingRange.Hierarchy.Positions.Count();
                GeoPoint[] positions = samplingRange.Hierarchy.Positions;
                for (int i = 0; i < shapeCount; i++)
                {
                    //区块的形状点本身就是采样点，因为提取高程也是获取这些形状点上的位置
                    pnts.Add(new Point2d(positions[i].Longitude, positions[i].Latitude));
                }
                samplingPnts.AddRange(pnts);
            }

            // The count covers grid hits, outline points and vertices together, before any
            // duplicate removal.
            return samplingPnts.Count;
        }

        /// <summary>
        /// 附近框范围内栅格高程采样点
        /// </summary>
        /// <param name="interval">长宽间隔</param>
        /// <param name="samplingRange">采样范围</param>
        /// <param name="sourceLayer">采样高程图层</param>
        /// <returns></returns>
        public GeoPoint[,] GetSamplingPntsArray(
            double interval,//长宽间隔
            PolygonGeometry samplingRange,//采样范围
            Layer sourceLayer)//采样高程图层
        {
            // Returns a rows-by-columns grid of points with heights over the bounding rectangle of
            // the grown range, with row 0 at the south edge. No point-in-polygon test is made, so
            // cells outside the polygon carry whatever height the layer gives.
            try
            {
                //判空
                if (samplingRange == null || sourceLayer == null)
                {
                    return null;
                }
                //向外缓冲3个间距，确保采样点不会丢失缺少。
                PolygonGeometry enLargedSampleRange = BufferAnalysis.PolygonBufferAnalysis(samplingRange,
                    interval * (2) * 1.5);

                // 范围框外接矩形
                BoundingRegion boundPolygon = BoundingRegion.FromPoints(enLargedSampleRange.Hierarchy.Positions);

                //面多边形点数
                var pntsCount = enLargedSampleRange.Hierarchy.Positions.Length;

                //矩形数据块的行数
                int[] counts = SamplingCount(interval, interval,
                    boundPolygon);

                // curCount is the 1-based row being extracted and sumRowCount the expected row
                // total from SamplingCount; ArrayExtractElevationFromFile_BIDGetProgressInfoEvent
                // reads both.
                this.curCount = 1.0;
                this.sumRowCount = counts[1];

                // 坐标点
                Point2d downLeft = new Point2d(boundPolygon.Rectangle.West, boundPolygon.Rectangle.South);
                Point2d upRight = new Point2d(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North);
                //矩形的左下角和右下角的坐标
                Point3d down = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, downLeft.Y, 0));
                Point3d right = GeoTransform.GeodeticToGeocentic(new GeoPoint(upRight.X, downLeft.Y, 0));
                Point3d up = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, upRight.Y, 0));

                Point3d toRight = right.GetVectorSubtraction(down);
                Point3d toUp = up.GetVectorSubtraction(down);

                Point3d toRightUnit = toRight.GetUnitVector();
                Point3d toUpUnit = toUp.GetUnitVector();

                Point3d target = new Point3d();
                GeoPoint targetPnt = new GeoPoint();
                targetPnt.Height = 0;
                targetPnt.Latitude = downLeft.Y;

                List<List<GeoPoint>> elevationResult = new List<List<GeoPoint>>();
                // This must run before the loop, so extractElevationFromFile exists and reads
                // sourceLayer's file.
                CreateandRefreshExtractTool(sourceLayer);
                while (targetPnt.Latitude < upRight.Y)
                {
                    List<Point2d> lstPntsInOneRow = new List<Point2d>();
                    targetPnt.Longitude = downLeft.X;
                    while (targetPnt.Longitude < upRight.X)
                    {
                        Point2d pnt = new Point2d(targetPnt.Longitude, targetPnt.Latitude);
                        lstPntsInOneRow.Add(pnt);
                        down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                        target = down.VectorAddition(toRightUnit.VectorScalarMultiply(interval));
                        targetPnt.Longitude = target.GeocenticToGeodeticGeoPnt().Longitude;
                        targetPnt.Height = 0;
                    }

                    //做个批处理
                    extractElevationFromFile.BIDGetProgressInfoEvent -= ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;
                    // Paired with the removal just above, this keeps a single subscription of the
                    // batch handler however many rows run.
                    extractElevationFromFile.BIDGetProgressInfoEvent += ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;
                    List<GeoPoint> elevationResultinOneRow = new List<GeoPoint>();

                    // Each row is one batch call, and elevationArray[i] belongs to
                    // lstPntsInOneRow[i].
                    bool extractRes = extractElevationFromFile.StartExtract(lstPntsInOneRow.ToArray(),
                        out double[] elevationArray);

                    if (extractRes)
                    {
                        for (int i = 0; i < elevationArray.Length; i++)
                        {
                            elevationResultinOneRow.Add(new GeoPoint(
                                lstPntsInOneRow[i].X, lstPntsInOneRow[i].Y, elevationArray[i]));
                        }
                    }
                    // A failed extraction still adds an empty row, so row i remains the i-th
                    // latitude step.
                    elevationResult.Add(elevationResultinOneRow);

                    //换行前重置经度值
                    targetPnt.Longitude = downLeft.X;
                    down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                    target = down.VectorAddition(toUpUnit.VectorScalarMultiply(interval));
                    targetPnt.Latitude = target.GeocenticToGeodeticGeoPnt().Latitude;
                    targetPnt.Height = 0;

                    // Progress moves to the next row only after this row's extraction has
                    // reported.
                    this.curCount++;
                }
                extractElevationFromFile.BIDGetProgressInfoEvent -= ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;

                if (elevationResult.Count > 0)
                {
                    int m = elevationResult.Count;
                    // Rows are stepped separately and can differ in length, so the grid width n is
                    // the shortest row. For example, rows of 41, 42 and 41 points give n = 41, and
                    // the last point of the 42-point row is dropped. An empty failed row makes n
                    // zero.
                    int n = elevationResult.Min(line => line.Count);
                    GeoPoint[,] elevationResultArray = new GeoPoint[m, n];

                    for (int i = 0; i < m; i++)
                    {
                        for (int j = 0; j < n; j++)
                        {
                            GeoPoint pnt = elevationResult[i][j];
                            elevationResultArray[i, j] = pnt;
                        }
                    }

                    return elevationResultArray;
                }
                // Reached when the rectangle produced no rows at all.
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 附近框范围内栅格最高最低高程显示
        /// </summary>
        /// <param name="samplingRange">采样范围</param>
        /// <param name="sourceLayer">采样高程图层</param>
        /// <returns></returns>
        public void GetMaxMinHeight(
            PolygonGeometry samplingRange,//采样范围
            Layer sourceLayer,//采样高程图层
            out double minHeight,
            out double maxHeight)
        {
            // Both outputs are set first, so they are defined on every return. With no valid
            // height, minHeight stays double.MaxValue and maxHeight stays 0; maxHeight rises above
            // 0 only for heights greater than 0.
            minHeight = double.MaxValue;
            maxHeight = 0;

            //判空
            if (samplingRange == null || sourceLayer == null)
            {
                return;
            }
            try
            {
                // 范围框外接矩形
                BoundingRegion boundPolygon = BoundingRegion.FromPoints(samplingRange.Hierarchy.Positions);

                // 坐标点
                Point2d downLeft = new Point2d(boundPolygon.Rectangle.West, boundPolygon.Rectangle.South);
                Point2d upRight = new Point2d(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North);
                int rowInterval = 10;//范围过大时，每行采样点数会大于100，超过调用阈值
                int[] counts = SamplingCount(rowInterval, rowInterval,
                    boundPolygon);
                // The interval doubles until the whole grid has at most 100 points. For example,
                // edges of about 290 and 190 give 30 × 20 = 600 at 10, then 16 × 11 = 176 at 20,
                // then 9 × 6 = 54 at 40, which ends the loop.
                while (counts[0] * counts[1] > 100)
                {
                    rowInterval *= 2;
                    counts = SamplingCount(rowInterval, rowInterval,
                    boundPolygon);
                }
                //矩形的左下角和右下角的坐标
                Point3d down = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, downLeft.Y, 0));
                Point3d right = GeoTransform.GeodeticToGeocentic(new GeoPoint(upRight.X, downLeft.Y, 0));
                Point3d up = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, upRight.Y, 0));

                Point3d toRight = right.GetVectorSubtraction(down);
                Point3d toUp = up.GetVectorSubtraction(down);

                Point3d toRightUnit = toRight.GetUnitVector();
                Point3d toUpUnit = toUp.GetUnitVector();

                Point3d target = new Point3d();
                GeoPoint targetPnt = new GeoPoint();
                targetPnt.Height = 0;
                targetPnt.Latitude = downLeft.Y;

                // The extractor must exist before the first row's StartExtract below.
                CreateandRefreshExtractTool(sourceLayer);

                while (targetPnt.Latitude < upRight.Y)
                {
                    List<Point2d> lstPntsInOneRow = new List<Point2d>();
                    targetPnt.Longitude = downLeft.X;
                    while (targetPnt.Longitude < upRight.X)
                    {
                        Point2d pnt = new Point2d(targetPnt.Longitude, targetPnt.Latitude);
                        lstPntsInOneRow.Add(pnt);
                        down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                        target = down.VectorAddition(toRightUnit.VectorScalarMultiply(rowInterval));
                        targetPnt.Longitude = target.GeocenticToGeodeticGeoPnt().Longitude;
                        targetPnt.Height = 0;
                    }

                    List<GeoPoint> elevationResultinOneRow = new List<GeoPoint>();
                    // Both progress handlers are removed and none is added, so this method raises
                    // no SamplingProgressEvent and reports only through its outputs.
                    extractElevationFromFile.BIDGetProgressInfoEvent -= ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;
                    extractElevationFromFile.BIDGetProgressInfoEvent -= ExtractElevationFromFile_BIDGetProgressInfoEvent;
                    //做个批处理
                    bool extractRes = extractElevationFromFile.StartExtract(lstPntsInOneRow.ToArray(),
                        out double[] elevationArray);

                    // A failed row adds nothing to the extremes, and the scan goes on with the
                    // next row.
                    if (extractRes)
                    {
                        for (int i = 0; i < elevationArray.Length; i++)
                        {
                            // Points with InvalidHeightValue are skipped, so they do not drive
                            // minHeight down to that value.
                            if (elevationArray[i] == InvalidHeightValue)
                            {
                                continue;
                            }
                            if (elevationArray[i] < minHeight)
                            {
                                minHeight = elevationArray[i];
                            }
                            if (elevationArray[i] > maxHeight)
                            {
                                maxHeight = elevationArray[i];
                            }
                        }
                    }

                    //换行前重置经度值
                    targetPnt.Longitude = downLeft.X;
                    down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                    target = down.VectorAddition(toUpUnit.VectorScalarMultiply(rowInterval));
                    targetPnt.Latitude = target.GeocenticToGeodeticGeoPnt().Latitude;
                    targetPnt.Height = 0;
                }
                
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// 附近框范围内栅格高程采样点
        /// </summary>
        /// <param name="interval">长宽间隔</param>
        /// <param name="samplingRange">采样范围</param>
        /// <param name="sourceLayer">采样高程图层</param>
        /// <returns></returns>
        public float[][] GetSamplingPntsArrayToContour(
            double interval,//长宽间隔
            PolygonGeometry samplingRange,//采样范围
            Layer sourceLayer, 
            out double minLon,
            out double maxLon,
            out double minLat,
            out double maxLat)//采样高程图层
        {
            try
            {
                // The bounds outputs are assigned before the null check, so on a null return they
                // hold double.MaxValue and 0; otherwise they are set to the rectangle's edges
                // below.
                minLon = double.MaxValue;
                maxLon = 0;
                minLat = double.MaxValue;
                maxLat = 0;
                //判空
                if (samplingRange == null || sourceLayer == null)
                {
                    return null;
                }

                // 范围框外接矩形
                BoundingRegion boundPolygon = BoundingRegion.FromPoints(samplingRange.Hierarchy.Positions);

                // 坐标点
                Point2d downLeft = new Point2d(boundPolygon.Rectangle.West, boundPolygon.Rectangle.South);
                Point2d upRight = new Point2d(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North);

                //矩形数据块的行数
                int[] counts = SamplingCount(interval, interval,
                    boundPolygon);

                this.curCount = 1.0;
                this.sumRowCount = counts[1];

                minLon = downLeft.X;
                maxLon = upRight.X;
                minLat = downLeft.Y;
                maxLat = upRight.Y;

                //矩形的左下角和右下角的坐标
                Point3d down = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, downLeft.Y, 0));
                Point3d right = GeoTransform.GeodeticToGeocentic(new GeoPoint(upRight.X, downLeft.Y, 0));
                Point3d up = GeoTransform.GeodeticToGeocentic(new GeoPoint(downLeft.X, upRight.Y, 0));

                Point3d toRight = right.GetVectorSubtraction(down);
                Point3d toUp = up.GetVectorSubtraction(down);

                Point3d toRightUnit = toRight.GetUnitVector();
                Point3d toUpUnit = toUp.GetUnitVector();

                Point3d target = new Point3d();
                GeoPoint targetPnt = new GeoPoint();
                targetPnt.Height = 0;
                targetPnt.Latitude = downLeft.Y;

                List<List<GeoPoint>> elevationResult = new List<List<GeoPoint>>();
                CreateandRefreshExtractTool(sourceLayer);

                extractElevationFromFile.BIDGetProgressInfoEvent -= ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;
                // The batch handler is subscribed once for the whole loop, with the removal just
                // above preventing a second subscription.
                extractElevationFromFile.BIDGetProgressInfoEvent += ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;

                while (targetPnt.Latitude < upRight.Y)
                {
                    // Escape is checked before each row; once it is set through Escape(), the
                    // method returns null.
                    if (extractElevationFromFile.Escape)
                    {
                        return null;
                    }
                    List<Point2d> lstPntsInOneRow = new List<Point2d>();
                    targetPnt.Longitude = downLeft.X;
                    while (targetPnt.Longitude < upRight.X)
                    {
                        Point2d pnt = new Point2d(targetPnt.Longitude, targetPnt.Latitude);
                        lstPntsInOneRow.Add(pnt);
                        down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                        target = down.VectorAddition(toRightUnit.VectorScalarMultiply(interval));
                        targetPnt.Longitude = target.GeocenticToGeodeticGeoPnt().Longitude;
                        targetPnt.Height = 0;
                    }

                    // The hit test runs per row; hitarray lines up index for index with
                    // lstPntsInOneRow.
                    bool isInside = GeometryUtility.IsPointsWithinPolygon(lstPntsInOneRow.ToArray(), 
                        samplingRange, out bool[] hitarray);

                    //做个批处理
                    List<GeoPoint> elevationResultinOneRow = new List<GeoPoint>();

                    bool extractRes = extractElevationFromFile.StartExtract(lstPntsInOneRow.ToArray(),
                        out double[] elevationArray);

                    if (extractRes)
                    {
                        for (int i = 0; i < elevationArray.Length; i++)
                        {
                            // Cells inside the polygon keep the extracted height. Cells outside
                            // it, and every cell of a row whose hit test returned false, get
                            // InvalidHeightValue, so the grid stays rectangular.
                            if (isInside && hitarray[i])
                            {
                                elevationResultinOneRow.Add(new GeoPoint(
                                lstPntsInOneRow[i].X, lstPntsInOneRow[i].Y, elevationArray[i]));
                            }
                            else
                            {
                                elevationResultinOneRow.Add(new GeoPoint(
                                lstPntsInOneRow[i].X, lstPntsInOneRow[i].Y, InvalidHeightValue));
                            }
                        }
                    }
                    // Rows are inserted at the front, so index 0 ends up as the northernmost row,
                    // the reverse of GetSamplingPntsArray's order.
                    elevationResult.Insert(0, elevationResultinOneRow);


                    //换行前重置经度值
                    targetPnt.Longitude = downLeft.X;
                    down = GeoTransform.GeodeticToGeocentic(new GeoPoint(targetPnt.Longitude, targetPnt.Latitude, 0));
                    target = down.VectorAddition(toUpUnit.VectorScalarMultiply(interval));
                    targetPnt.Latitude = target.GeocenticToGeodeticGeoPnt().Latitude;
                    targetPnt.Height = 0;

                    this.curCount++;
                }

                extractElevationFromFile.BIDGetProgressInfoEvent -= ArrayExtractElevationFromFile_BIDGetProgressInfoEvent;
                extractElevationFromFile.BIDGetProgressInfoEvent -= ExtractElevationFromFile_BIDGetProgressInfoEvent;
                if (elevationResult.Count > 0)
                {
                    int m = elevationResult.Count;
                    // As in GetSamplingPntsArray, the width is cut to the shortest row, so one
                    // failed, empty row makes every row length zero.
                    int n = elevationResult.Min(line => line.Count);
                    float[][] elevationResultArray = new float[m][];

                    for (int i = 0; i < m; i++)
                    {
                        elevationResultArray[i] = new float[n];
                        for (int j = 0; j < n; j++)
                        {
                            GeoPoint pnt = elevationResult[i][j];
                            // Heights are narrowed to float; -99999 is exactly representable as a
                            // float, so outside cells still equal InvalidHeightValue.
                            elevationResultArray[i][j] = (float)pnt.Height;
                        }
                    }

                    return elevationResultArray;
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }

        /// <summary>
        /// 退出时释放
        /// </summary>
        public void ExtractFileDispose()
        {
            // Native resources are freed before Dispose. The field and extractLayerPath are left
            // unchanged, and CreateandRefreshExtractTool calls this before it replaces the
            // instance.
            extractElevationFromFile?.DeleteCPPResource();
            extractElevationFromFile?.Dispose();
        }

        /// <summary>
        /// 中止
        /// </summary>
        public void Escape()
        {
            // This does nothing before an extractor exists. Within this class only
            // GetSamplingPntsArrayToContour reads the flag, before each row.
            if (extractElevationFromFile != null)
            {
                extractElevationFromFile.Escape = true;
            }
        }

        /// <summary>
        /// 根据栅格面范围，推荐合适的采样间隔
        /// </summary>
        /// <param name="maxSamplingCount">最大采样数目，超过这个数目意味着内存溢出，这个值考虑当前计算机的内存条件自行设置</param>
        /// <returns></returns>
        public double CalculateRecommendedSamplingInterval(
            int maxSamplingCount, //最大采样数目，超过这个数目意味着内存溢出
            PolygonGeometry polygon, //范围面
            double minInterval = 0.5/*最小采样间隔*/)
        {
            double interval = 0.5;
            // There is no null check: a null polygon throws here.
            BoundingRegion boundPolygon = BoundingRegion.FromPoints(polygon.Hierarchy.Positions);
            // heightLength is the north edge measured east to west, and widthLength is the east
            // edge measured north to south. Both are space distances between rectangle corners.
            double heightLength = CalculatePntDist(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North,
            boundPolygon.Rectangle.West, boundPolygon.Rectangle.North);
            double widthLength = CalculatePntDist(boundPolygon.Rectangle.East, boundPolygon.Rectangle.North,
                    boundPolygon.Rectangle.East, boundPolygon.Rectangle.South);
            // 估计范围
            interval = Math.Round(Math.Sqrt(widthLength * heightLength / maxSamplingCount),1);
            if (interval < minInterval)
            {
                interval = minInterval;
            }
            return interval;
        }

        /// <summary>
        /// 计算采样点集
        /// </summary>
        /// <param name="lengthInterval">长度间隔(经度下)</param>
        /// <param name="widthInterval">宽度间隔(纬度下)</param>
        /// <param name="rcBounds">范围查找区域</param>
        /// <returns></returns>
        private int[] SamplingCount(double lengthInterval, double widthInterval,
           BoundingRegion rcBounds)
        {
            //矩形的左下角和右下角的坐标
            Point2d downLeft = new Point2d(rcBounds.Rectangle.West, rcBounds.Rectangle.South);
            Point2d upRight = new Point2d(rcBounds.Rectangle.East, rcBounds.Rectangle.North);
            // Edge lengths are straight geocentric chords between corners, not distances along the
            // surface.
            Point3d down = new GeoPoint(downLeft.X, downLeft.Y, 0).ToGeocenticPoint3D();
            Point3d right = new GeoPoint(upRight.X, downLeft.Y, 0).ToGeocenticPoint3D();
            Point3d up = new GeoPoint(downLeft.X, upRight.Y, 0).ToGeocenticPoint3D();

            Point3d toRight = right.GetVectorSubtraction(down);
            Point3d toUp = up.GetVectorSubtraction(down);

            double toRightLength = toRight.GetVectorLength();
            double toUpLength = toUp.GetVectorLength();

            double rowCount = toRightLength / lengthInterval;
            double columnCount = toUpLength / widthInterval;
            // intRow counts points along the east-west edge and intColumn counts rows along the
            // south-north edge. The ceiling is taken before adding one: a 1000 chord at interval
            // 300 gives 3.33, ceiling 4, plus 1 = 5.
            int intRow = (int)Math.Ceiling(rowCount) + 1;
            int intColumn = (int)Math.Ceiling(columnCount) + 1;
            return new int[] { intRow, intColumn };
        }

        /// <summary>
        /// sumRowCount stays 0 until a row-batched method sets it; a progress report before that
        /// divides by 0 and gives an infinite or NaN ratio.
        /// </summary>
        private double sumRowCount = 0.0;
        private double curCount = 1.0;
        /// <summary>
        /// 批处理提取的回调函数
        /// </summary>
        /// <param name="e"></param>
        private void ArrayExtractElevationFromFile_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            // This scales one row's ratio to the whole grid: row 3 of 10 at half done gives (2 +
            // 0.5) / 10 = 0.25.
            double showratio = ((this.curCount-1) + e.Ratio) / this.sumRowCount;
            this.SamplingProgressEvent?.Invoke(this,new ProgressEventArgs(showratio));
        }

        /// <summary>
        /// 高程采样点列表
        /// </summary>
        /// <param name="lengthInterval">长度间隔</param>
        /// <param name="widthInterval">宽度间隔</param>
        /// <param name="samplingRange">范围采样点</param>
        /// <param name="sourceLayer">采样高程图层</param>
        /// <returns></returns>
        public List<GeoPoint> GetSamplingPnts(
            double lengthInterval,//长度间隔
            double widthInterval,//宽度间隔
            PolygonGeometry samplingRange,//范围采样点
            Layer sourceLayer)//采样高程图层
        {
            // Points come from GetSamplingPntsCount and go to the extractor in one batch. Those
            // equal to InvalidHeightValue are dropped, and duplicates are then removed with
            // PointComparer.
            try
            {
                List<GeoPoint> lstPoints = new List<GeoPoint>();

                if (samplingRange != null)
                {
                    // 采样点集
                    List<Point2d> samplingPnts = new List<Point2d>();

                    int count = GetSamplingPntsCount(
                        lengthInterval,
                        widthInterval,
                        samplingRange,
                        out samplingPnts);

                    if (count > 0)
                    {
                        CreateandRefreshExtractTool(sourceLayer);
                        extractElevationFromFile.BIDGetProgressInfoEvent -= ExtractElevationFromFile_BIDGetProgressInfoEvent;
                        // Here the raw handler is used, because the whole point set is one batch
                        // and needs no per-row scaling.
                        extractElevationFromFile.BIDGetProgressInfoEvent += ExtractElevationFromFile_BIDGetProgressInfoEvent;
                        SamplingMessageEvent?.Invoke(null,
                            new MessageLoggedEventArgs("开始提取采样点集高程值", LogMessageLevel.Info, "采样点"));
                        bool extractRes = extractElevationFromFile.StartExtract(samplingPnts.ToArray(),
                            out double[] elevationArray);
                        if (extractRes)
                        {
                            for (int i = 0; i < elevationArray.Length; i++)
                            {
                                //代码略过无效的采样点、主要是窄小范围，避免生成连续采样时采样高程全部为无效值
                                if (elevationArray[i] == InvalidHeightValue)
                                {
                                    continue;
                                }
                                // elevationArray[i] belongs to samplingPnts[i], since both follow
                                // the order of the array passed to StartExtract.
                                lstPoints.Add(new GeoPoint(samplingPnts[i].X, samplingPnts[i].Y, elevationArray[i]));
                            }
                            SamplingMessageEvent?.Invoke(null,
                            new MessageLoggedEventArgs("采样点集高程值完成", LogMessageLevel.Info, "采样点"));
                        }
                        else
                        {
                            // On failure the message is still logged at Info level and the
                            // returned list stays empty.
                            SamplingMessageEvent?.Invoke(null,
                            new MessageLoggedEventArgs("采样点集高程值失败", LogMessageLevel.Info, "采样点"));
                        }
                        //采样点去重
                        lstPoints = lstPoints.Distinct(new PointComparer()).ToList();
                        extractElevationFromFile.BIDGetProgressInfoEvent -= ExtractElevationFromFile_BIDGetProgressInfoEvent;
                    }
                }

                return lstPoints;

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// This forwards the extractor's ratio unchanged, for calls that extract everything in one
        /// batch.
        /// </summary>
        private void ExtractElevationFromFile_BIDGetProgressInfoEvent(ProgressEventArgs e)
        {
            this.SamplingProgressEvent?.Invoke(this, e);
        }

        /// <summary>
        /// 创建和刷新提取工具
        /// </summary>
        /// <param name="sourceLayer"></param>
        private void CreateandRefreshExtractTool(Layer sourceLayer)
        {
            // A new extractor is built only when the layer path changes; otherwise the existing
            // one is reused, together with its Escape flag and its handlers. The replaced instance
            // is released before it is replaced.
            if (this.extractLayerPath.Equals(string.Empty)
                    || sourceLayer.GetLayerPath() != this.extractLayerPath)
            {
                ExtractFileDispose();
                // 对提取实例进行初始化
                extractElevationFromFile = new ExtractElevationFromFile(sourceLayer.GetLayerPath());
                // 提取图层路径
                this.extractLayerPath = sourceLayer.GetLayerPath();
            }
        }

        /// <summary>
        /// 计算两点之间的距离
        /// </summary>
        /// <param name="p1_lon"></param>
        /// <param name="p1_lat"></param>
        /// <param name="p2_lon"></param>
        /// <param name="p2_lat"></param>
        /// <returns></returns>
        private double CalculatePntDist(double p1_lon, double p1_lat,
            double p2_lon, double p2_lat)
        {
            // The distance is the length of a two-point polyline measured in MeasureMode.Space,
            // with both ends at height 0.
            GeoPoint[] geoPoints = new GeoPoint[2];
            geoPoints[0] = new GeoPoint(p1_lon, p1_lat, 0);
            geoPoints[1] = new GeoPoint(p2_lon, p2_lat, 0);
            PolylineGeometry polylineGeometry = new PolylineGeometry(geoPoints);
            DistanceMeasure distanceMeasure = new DistanceMeasure();
            return distanceMeasure.CalculatePolylineLength(polylineGeometry, MeasureMode.Space);
        }

        /// <summary>
        /// 按照采样间隔，获取轮廓点
        /// </summary>
        /// <param name="polygon"></param>
        /// <param name="interval"></param>
        /// <param name="sourceLayer"></param>
        /// <returns></returns>
        public List<GeoPoint> GetPolygonOutlineSamplingPnts(PolygonGeometry polygon,
            double interval, Layer sourceLayer)
        {
            CreateandRefreshExtractTool(sourceLayer);

            //轮廓点计算方法逻辑：面转线，按距离抽稀
            List<Point2d> polylinePointsArray = GetPolygonOutlineSamplingPntsWithoutHeight(polygon.ToClosedPolylineGeometry(),
                interval, out List<double> heights);
            
            // Heights output by the outline sampling are ignored and replaced by layer heights.
            // Points equal to InvalidHeightValue are dropped, so the result can be shorter than
            // the outline point list.
            List<GeoPoint> geoPointsRes = new List<GeoPoint>();

            bool extractRes = extractElevationFromFile.StartExtract(polylinePointsArray.ToArray(),
                    out double[] elevationArray);
            if (extractRes)
            {
                for (int i = 0; i < elevationArray.Length; i++)
                {
                    if (elevationArray[i] == InvalidHeightValue)
                    {
                        continue;
                    }
                    geoPointsRes.Add(new GeoPoint(polylinePointsArray[i].X,
                        polylinePointsArray[i].Y,
                        elevationArray[i]));
                }
            }
            return geoPointsRes;
        }

        /// <summary>
        /// 获取线的采样点集(不包含高程)
        /// </summary>
        /// <param name="line"></param>
        /// <param name="interval"></param>
        /// <param name="heighs"></param>
        /// <returns></returns>
        public List<Point2d> GetPolygonOutlineSamplingPntsWithoutHeight(PolylineGeometry line, double interval,
            out List<double> heighs)
        {
            double polygonOutlineLength = line.GetSpaceLength();
            // pntCount is floor(length / interval) + 1. For example, a 1050 ring at interval 100
            // gives 11 points at distances 0 to 1000, and the last 50 is not sampled. A length
            // that is an exact multiple puts the last point at the full length.
            int pntCount = (int)(polygonOutlineLength / interval) + 1;
            heighs = new List<double>();
            List<Point2d> points = new List<Point2d>();
            for (int i = 0; i < pntCount; i++)
            {
                GeoPoint linePosition = new GeoPoint();
                // Distances are measured from the start of the line, so point i lies i × interval
                // along it.
                double spaceLength = interval * i;

                linePosition = line.GetSpacePoint(spaceLength);
                bool isInsideofPolygon = true;

                points.Add(new Point2d(linePosition.Longitude, linePosition.Latitude));
                // The heights list stays parallel to points, one entry per sampled position.
                heighs.Add(linePosition.Height);
            }
            return points;
        }
        
        /// <summary>
        /// Height of the source layer under a point feature (its longitude and latitude); false
        /// when the feature is not a point or the layer has no height there.
        /// </summary>
        public bool ExtractSinglePointHeight(Feature pointFeature, out double height, Layer sourceLayer)
        {
            height = 0;
            // A null feature, a geometry that is not a PointGeometry, a missing position or a null
            // layer returns false with height 0.
            var point = pointFeature?.Geometry as PointGeometry;
            if (point?.Position == null || sourceLayer == null)
            {
                return false;
            }
            GeoPoint position = point.Position.GetValue();
            CreateandRefreshExtractTool(sourceLayer);
            bool extracted = extractElevationFromFile.StartExtract(new[] { new Point2d(position.Longitude, position.Latitude) },
                out double[] heights);
            // Only a failed call, an empty result or NaN returns false; a result equal to
            // InvalidHeightValue is returned as true with that value.
            if (!extracted || heights == null || heights.Length == 0 || double.IsNaN(heights[0]))
            {
                return false;
            }
            height = heights[0];
            return true;
        }

        /// <summary>
        /// 进度回调委托
        /// </summary>
        /// <param name="progress"></param>
        private void FunNowProgress(double progress)
        {
            try
            {
                // Progress is read as a percentage: 37.6 rounds to 38 and is sent as 0.38.
                int hasCompleted = (int)Math.Round(progress, 0);
                SamplingProgressEvent?.Invoke(this, new ProgressEventArgs(hasCompleted / 100.0));
            }
            catch (Exception e)
            {
                throw e;
            }
        }




    }
}
