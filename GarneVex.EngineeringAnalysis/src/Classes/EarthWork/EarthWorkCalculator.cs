/*
 * Builds a list of grid cells from a rectangular array of geographic points, then has every cell
 * compute its properties. Progress events are raised along the way, and work stops early when the
 * cancellation token is signaled. CreateGrid measures each point's height against one fixed design
 * height, DesignZ. CreateCompareGrid instead uses the heights of a second array as per-corner
 * design heights and turns on the 0.01 tolerance in CornerPoint.HeightDiff. Both fill GridCells,
 * where neighboring cells share CornerPoint objects, and CalculateAllVolumes must be called
 * afterwards to pass BoundaryPolygon to each cell.
 */
using System;
using System.Collections.Generic;
using DalnoLin.Data;
using GarneVex.GlobeEngineExtension.Classes;
using System.Threading;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    /// <summary>
    /// 土方计算及土方结果生成计算器
    /// </summary>
    public class EarthWorkCalculator
    {
        // 无效高度值常量定义
        private const double InvalidHeightValue = -99999;

        /// <summary>
        /// 网格大小
        /// </summary>
        public double GridSize { get; set; }

        /// <summary>
        /// 设计高度
        /// </summary>
        public double DesignZ { get; set; }

        /// <summary>
        /// 土方计算面状选择
        /// </summary>
        public PolygonGeometry BoundaryPolygon { get; set; }

        // 进度和消息事件
        public event EventHandler<ProgressEventArgs> CalcutatingProgressEvent;
        public event EventHandler<DalnoLin.Controls.MessageLoggedEventArgs> CalcutatingMessageEvent;
        
        /// <summary>
        /// 方格网单元列表
        /// </summary>
        public List<GridCell> GridCells { get; } = new List<GridCell>();

        // 取消令牌
        public CancellationToken cancellationToken{ get; set; }

        /// <summary>
        /// 构造方法
        /// </summary>
        public EarthWorkCalculator()
        {
            // Both start at zero. Assign them before building a grid: GridSize is copied into each
            // new cell, and DesignZ becomes each corner's design height in CreateGrid.
            GridSize = 0;
            DesignZ = 0;
        }

        /// <summary>
        /// 创建土方方格网
        /// </summary>
        /// <param name="pointArray">土方方格网点</param>
        public void CreateGrid(GeoPoint[,] pointArray)
        {
            // Clearing first means a null input leaves GridCells empty, and a cancellation partway
            // through leaves only the cells built so far.
            this.GridCells.Clear();
            if (pointArray != null)
            {
                //计算
                int rowCount = pointArray.GetLength(0);
                // Rows are the first array dimension and columns the second, so R by C points
                // yield (R-1) by (C-1) cells.
                int colCount = pointArray.GetLength(1);

                //生成所有角点
                CornerPoint[,] cornerPoints = new CornerPoint[rowCount, colCount];

                //计算进度
                long nTotalCount = (rowCount - 1) * (colCount - 1);
                // nTotalCount counts cells: 3 by 4 points give 2*3 = 6. nIndex starts at 1, so
                // reports run from 1/6 to 6/6. With a single row or column the cell loop never
                // runs, so a zero total is never divided by.
                long nIndex = 1;

                // All corners are created up front so that one CornerPoint object is shared by up
                // to four adjacent cells. Each later cell touching a corner rewrites it with
                // values taken from the same array element.
                for (int row = 0; row <= rowCount - 1; row++)
                {
                    for (int col = 0; col <= colCount - 1; col++)
                    {
                        CornerPoint cp = new CornerPoint();
                        cornerPoints[row, col] = cp;
                    }
                }

                // 创建网格
                for (int row = 0; row <= rowCount - 2; row++)
                {
                    for (int col = 0; col <= colCount - 2; col++)
                    {
                        // Cancellation is checked once per cell and ends the method with a log
                        // entry rather than an exception. A default token never reports
                        // cancellation.
                        if (cancellationToken.IsCancellationRequested)
                        {
                            GarneVex.Core.VelviVio.Instance.LogManager.Logger.Info("创建方格网终止");
                            return;
                        }
                        // Progress is reported before the cell is built, so the final n/n report
                        // comes just ahead of the last cell.
                        double progress = (double)nIndex / (double)nTotalCount;
                        string infoStr = "创建方格网";
                        ProgressEventArgs args = new ProgressEventArgs(progress, infoStr);
                        this.CalcutatingProgressEvent?.Invoke(this, args);
                        nIndex = nIndex + 1;

                        // Corners are taken in order around the cell: (row,col), (row,col+1),
                        // (row+1,col+1), (row+1,col). The GridCell constructor receives them in
                        // this same order.
                        GeoPoint ptXYZ00 = pointArray[row, col];
                        GeoPoint ptXYZ01 = pointArray[row, col + 1];
                        GeoPoint ptXYZ11 = pointArray[row + 1, col + 1];
                        GeoPoint ptXYZ10 = pointArray[row + 1, col];

                        //生成网格单元
                        CornerPoint corner00 = cornerPoints[row, col];
                        CornerPoint corner01 = cornerPoints[row, col + 1];
                        CornerPoint corner11 = cornerPoints[row + 1, col + 1];
                        CornerPoint corner10 = cornerPoints[row + 1, col];
                        //判定角点无效性
                        bool invalidXYZ00 = false;
                        bool invalidXYZ01 = false;
                        bool invalidXYZ11 = false;
                        bool invalidXYZ10 = false;
                        // A height exactly equal to -99999 is replaced by DesignZ in the local
                        // variable and flagged. Because DesignHeight is also DesignZ, such a
                        // corner's HeightDiff comes out as 0.
                        this.FixGeoPointHeight(ref ptXYZ00, DesignZ, ref invalidXYZ00);
                        this.FixGeoPointHeight(ref ptXYZ01, DesignZ, ref invalidXYZ01);
                        this.FixGeoPointHeight(ref ptXYZ11, DesignZ, ref invalidXYZ11);
                        this.FixGeoPointHeight(ref ptXYZ10, DesignZ, ref invalidXYZ10);

                        //转三维地心坐标系
                        Point3d point3D00 = ptXYZ00.ToGeocenticPoint3D();
                        Point3d point3D01 = ptXYZ01.ToGeocenticPoint3D();
                        Point3d point3D11 = ptXYZ11.ToGeocenticPoint3D();
                        Point3d point3D10 = ptXYZ10.ToGeocenticPoint3D();
                        corner00.pntPoint = point3D00;
                        corner01.pntPoint = point3D01;
                        corner11.pntPoint = point3D11;
                        corner10.pntPoint = point3D10;
                        corner00.geoPoint = ptXYZ00;
                        corner01.geoPoint = ptXYZ01;
                        corner11.geoPoint = ptXYZ11;
                        corner10.geoPoint = ptXYZ10;
                        //角点编号一维表达
                        int cornerIndex01 = row * colCount + col + 1;
                        // Corner numbers are 1-based row-major positions in the whole point array.
                        // With 4 columns, the point at row 1, col 2 gets 1*4+2+1 = 7. A flagged
                        // corner gets 0 instead.
                        this.FixCornerPointIndex(invalidXYZ00, corner00, cornerIndex01);

                        //角点编号一维表达
                        int cornerIndex02 = row * colCount + col + 1 + 1;
                        this.FixCornerPointIndex(invalidXYZ01, corner01, cornerIndex02);

                        //角点编号一维表达
                        int cornerIndex03 = (row + 1) * colCount + col + 1 + 1;
                        this.FixCornerPointIndex(invalidXYZ11, corner11, cornerIndex03);

                        //角点编号一维表达
                        int cornerIndex04 = (row + 1) * colCount + col + 1;
                        this.FixCornerPointIndex(invalidXYZ10, corner10, cornerIndex04);

                        // Every corner shares one flat design height here. IsHeightInvalid is left
                        // unset, so CornerIndex 0 is the only invalid marker this method leaves.
                        corner00.DesignHeight = DesignZ;
                        corner01.DesignHeight = DesignZ;
                        corner11.DesignHeight = DesignZ;
                        corner10.DesignHeight = DesignZ;

                        GridCell GridCell = new GridCell(corner00, corner01, corner11, corner10);
                        // GridSize is a double copied at creation, so later changes to this
                        // calculator's GridSize do not reach cells already built.
                        GridCell.GridSize = this.GridSize;
                        GridCells.Add(GridCell);
                    }
                }
            }
        }

        /// <summary>
        /// 修正角点编号
        /// </summary>
        /// <param name="bInvalidFlag">是否修正</param>
        /// <param name="cornerPoint">矫正的角点</param>
        /// <param name="cornerIndex">角点编号</param>
        private void FixCornerPointIndex(bool bInvalidFlag , CornerPoint cornerPoint, int cornerIndex)
        {
            // Zero marks an invalid corner and cannot clash with a real number, since real numbers
            // start at 1.
            if (bInvalidFlag)
            {
                cornerPoint.CornerIndex = 0;
            }
            else
            {
                cornerPoint.CornerIndex = cornerIndex;
            }
        }
       
        /// <summary>
        /// 创建土方比较方格网
        /// </summary>
        /// <param name="srcPointArray">原始点数据</param>
        /// <param name="destPointArray">比较点数据</param>
        public void CreateCompareGrid(GeoPoint[,] srcPointArray, GeoPoint[,] destPointArray)
        {
            this.GridCells.Clear();
            // Nothing is built unless both arrays exist and hold the same total number of points.
            // Row and column counts are read from the source array.
            if (srcPointArray != null && destPointArray != null && srcPointArray.Length == destPointArray.Length)
            {
                //比较计算
                int rowCount = srcPointArray.GetLength(0);
                int colCount = srcPointArray.GetLength(1);

                //生成所有角点
                CornerPoint[,] cornerPoints = new CornerPoint[rowCount, colCount];

                //计算进度
                long nTotalCount = (rowCount - 1) * (colCount - 1);
                long nIndex = 1;

                for (int row = 0; row <= rowCount - 1; row++)
                {
                    for (int col = 0; col <= colCount - 1; col++)
                    {
                        CornerPoint cp = new CornerPoint();
                        // This lets HeightDiff treat source and compare heights within 0.01 of
                        // each other as equal.
                        cp.PreciseComparison = false; //比较分析要做近似处理
                        cornerPoints[row, col] = cp;
                    }
                }

                // 创建网格
                for (int row = 0; row <= rowCount - 2; row++)
                {
                    for (int col = 0; col <= colCount - 2; col++)
                    {
                        if (cancellationToken.IsCancellationRequested)
                        {
                            GarneVex.Core.VelviVio.Instance.LogManager.Logger.Info("创建方格网终止");
                            return;
                        }
                        double progress = (double)nIndex / (double)nTotalCount;
                        string infoStr = "创建方格网";
                        ProgressEventArgs args = new ProgressEventArgs(progress, infoStr);
                        this.CalcutatingProgressEvent?.Invoke(this, args);
                        nIndex = nIndex + 1;

                        // The source array supplies the coordinates and ground height of each
                        // corner. The compare array at the same position supplies only the design
                        // height.
                        GeoPoint ptXYZ00 = srcPointArray[row, col];
                        GeoPoint ptXYZ01 = srcPointArray[row, col + 1];
                        GeoPoint ptXYZ11 = srcPointArray[row + 1, col + 1];
                        GeoPoint ptXYZ10 = srcPointArray[row + 1, col];

                        GeoPoint ptCompareXYZ00 = destPointArray[row, col];
                        GeoPoint ptCompareXYZ01 = destPointArray[row, col + 1];
                        GeoPoint ptCompareXYZ11 = destPointArray[row + 1, col + 1];
                        GeoPoint ptCompareXYZ10 = destPointArray[row + 1, col];

                        //生成网格单元
                        CornerPoint corner00 = cornerPoints[row, col];
                        CornerPoint corner01 = cornerPoints[row, col + 1];
                        CornerPoint corner11 = cornerPoints[row + 1, col + 1];
                        CornerPoint corner10 = cornerPoints[row + 1, col];
                        //判定角点无效性
                        bool invalidXYZ00 = false;
                        bool invalidXYZ01 = false;
                        bool invalidXYZ11 = false;
                        bool invalidXYZ10 = false;
                        // Unlike CreateGrid, invalid heights are only flagged here, not replaced.
                        // A -99999 value therefore stays in geoPoint or DesignHeight and is
                        // signaled through IsHeightInvalid and CornerIndex 0.
                        this.MarkCompareInvalidHeight(ptXYZ00, ref invalidXYZ00);
                        this.MarkCompareInvalidHeight(ptXYZ01, ref invalidXYZ01);
                        this.MarkCompareInvalidHeight(ptXYZ11, ref invalidXYZ11);
                        this.MarkCompareInvalidHeight(ptXYZ10, ref invalidXYZ10);
                        //判定比较角点无效性
                        bool invalidCompareXYZ00 = false;
                        bool invalidCompareXYZ01 = false;
                        bool invalidCompareXYZ11 = false;
                        bool invalidCompareXYZ10 = false;
                        this.MarkCompareInvalidHeight(ptCompareXYZ00, ref invalidCompareXYZ00);
                        this.MarkCompareInvalidHeight(ptCompareXYZ01, ref invalidCompareXYZ01);
                        this.MarkCompareInvalidHeight(ptCompareXYZ11, ref invalidCompareXYZ11);
                        this.MarkCompareInvalidHeight(ptCompareXYZ10, ref invalidCompareXYZ10);

                        //转三维地心坐标系
                        Point3d point3D00 = ptXYZ00.ToGeocenticPoint3D();
                        Point3d point3D01 = ptXYZ01.ToGeocenticPoint3D();
                        Point3d point3D11 = ptXYZ11.ToGeocenticPoint3D();
                        Point3d point3D10 = ptXYZ10.ToGeocenticPoint3D();

                        corner00.pntPoint = point3D00;
                        corner01.pntPoint = point3D01;
                        corner11.pntPoint = point3D11;
                        corner10.pntPoint = point3D10;
                        corner00.geoPoint = ptXYZ00;
                        corner01.geoPoint = ptXYZ01;
                        corner11.geoPoint = ptXYZ11;
                        corner10.geoPoint = ptXYZ10;
                        //角点编号一维表达
                        int cornerIndex01 = row * colCount + col + 1;
                        // A corner counts as invalid when the point at that position is invalid in
                        // either array.
                        this.FixCompareCornerPoint(invalidXYZ00, invalidCompareXYZ00, corner00, cornerIndex01);

                        int cornerIndex02 = row * colCount + col + 1 + 1;
                        this.FixCompareCornerPoint(invalidXYZ01, invalidCompareXYZ01, corner01, cornerIndex02);

                        int cornerIndex03 = (row + 1) * colCount + col + 1 + 1;
                        this.FixCompareCornerPoint(invalidXYZ11, invalidCompareXYZ11, corner11, cornerIndex03);

                        int cornerIndex04 = (row + 1) * colCount + col + 1;
                        this.FixCompareCornerPoint(invalidXYZ10, invalidCompareXYZ10, corner10, cornerIndex04);

                        // HeightDiff becomes compare minus source. Source 10.004 against compare
                        // 10.0 differs by 0.004 and gives 0, while compare 10.5 gives 0.496.
                        corner00.DesignHeight = ptCompareXYZ00.Height;
                        corner01.DesignHeight = ptCompareXYZ01.Height;
                        corner11.DesignHeight = ptCompareXYZ11.Height;
                        corner10.DesignHeight = ptCompareXYZ10.Height;

                        GridCell GridCell = new GridCell(corner00, corner01, corner11, corner10);
                        GridCell.GridSize = this.GridSize;
                        GridCells.Add(GridCell);
                    }
                }
            }
        }
        /// <summary>
        /// 比对场景标记无效高度
        /// </summary>
        /// <param name="geoPoint">判断的地理坐标</param>
        /// <param name="invalidFlag">是否无效</param>
        private void MarkCompareInvalidHeight(GeoPoint geoPoint, ref bool invalidFlag)
        {
            //判断是否为无效的高度值
            if (geoPoint.Height == InvalidHeightValue)
            {
                // The test is exact equality with the marker. The flag is only ever set, never
                // cleared, so callers must start it at false.
                invalidFlag = true;
            }
        }

        /// <summary>
        /// 比较分析矫正角点
        /// </summary>
        /// <param name="srcInvalid">源数据是否无效</param>
        /// <param name="destInvalid">比较数据是否无效</param>
        /// <param name="cornerPoint">矫正的角点</param>
        /// <param name="cornerIndex">角点编号</param>
        private void FixCompareCornerPoint(bool srcInvalid, bool destInvalid, CornerPoint cornerPoint, int cornerIndex)
        {
            // IsHeightInvalid is stored first, and that stored value then decides whether the
            // index becomes 0.
            cornerPoint.IsHeightInvalid = (srcInvalid || destInvalid);
            FixCornerPointIndex(cornerPoint.IsHeightInvalid, cornerPoint, cornerIndex);
        }

        /// <summary>
        /// 修复高度值
        /// </summary>
        /// <param name="geoPoint">矫正的地理坐标</param>
        public void FixGeoPointHeight(ref GeoPoint geoPoint, double height ,ref bool bInvalidFlag)
        {
            //判断是否为无效的高度值
            if (geoPoint.Height == InvalidHeightValue)
            {
                // Because geoPoint is passed by ref, the caller's variable receives the substitute
                // height. The flag is only set here, so it must start false.
                geoPoint.Height = height;
                bInvalidFlag = true;
            }
        }

        /// <summary>
        /// 计算体积
        /// </summary>
        public void CalculateAllVolumes()
        {
            // Works on whatever GridCells currently holds, so CreateGrid or CreateCompareGrid must
            // run first. An empty list reports no progress and computes nothing.
            int totalCount = this.GridCells.Count;
            int index = 1;
            foreach (GridCell cell in this.GridCells)
            {
                // On cancellation, cells already computed keep their results and the remaining
                // cells are left uncomputed.
                if (cancellationToken.IsCancellationRequested)
                {
                    GarneVex.Core.VelviVio.Instance.LogManager.Logger.Info("计算方格网体积终止");
                    return;
                }
                double progress = (double)index / (double)totalCount;
                string infoStr = "计算方格网体积";
                ProgressEventArgs args = new ProgressEventArgs(progress, infoStr);
                this.CalcutatingProgressEvent?.Invoke(this, args);
                index = index + 1;
                // Every cell receives the same BoundaryPolygon, so it must be assigned before this
                // runs.
                cell.CalculateProperties(this.BoundaryPolygon);
            }
        }
    }
}
