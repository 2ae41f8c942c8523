/*
 * Computes cut and fill earthwork volumes for one square grid cell from the signed height
 * difference at its four corners, then restricts the result to a boundary polygon.
 * CalculateProperties is the entry point: it clears old results, interpolates zero points on each
 * edge whose corner signs differ, classifies the cell against the boundary, and for inside or
 * intersecting cells calls CalculateVolume. That method picks one formula per sign pattern; the
 * formulas write FillVolume and CutVolume and may build SubCells whose vertex rings mix corners
 * with ZeroPoints, matched by EdgeIndex. For an intersecting cell the sub-regions, or otherwise
 * the corner ring itself, are then clipped to the boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DalnoLin.Data;
using DalnoLin.Utility;
using GarneVex.GlobeEngineExtension.Classes;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    /// <summary>
    /// State shared by all helpers: CornerPoints in ring order, which the index arithmetic next =
    /// (i+1)%4, previous = (i+3)%4 and diagonal = (i+2)%4 depends on, plus ZeroPoints and SubCells,
    /// which are rebuilt on every CalculateProperties call.
    /// </summary>
    public class GridCell
    {
        /// <summary>
        /// 顶角点数组：左下，左上，右上，右下
        /// </summary>
        public CornerPoint[] CornerPoints { get; set; } = new CornerPoint[4];

        /// <summary>
        /// 网格长度（米）
        /// </summary>
        public double GridSize;

        /// <summary>
        /// 填方量
        /// </summary>
        public double FillVolume { get; set; }

        /// <summary>
        /// 挖方量
        /// </summary>
        public double CutVolume { get; set; }

        /// <summary>
        /// 子区域集合（可能为空）
        /// </summary>
        public List<SubCell> SubCells { get; set; } = new List<SubCell>();

        /// <summary>
        /// 零点交点集合
        /// </summary>
        public List<CornerPoint> ZeroPoints { get; set; } = new List<CornerPoint>();

        /// <summary>
        /// Corners are stored in the order given, so callers must pass them around the ring as the
        /// CornerPoints doc lists, because adjacency and diagonal tests compare array positions.
        /// GridSize is not set here and stays 0 until assigned, which makes every volume formula
        /// yield 0.
        /// </summary>
        public GridCell(CornerPoint p1, CornerPoint p2, CornerPoint p3, CornerPoint p4)
        {
            CornerPoints[0] = p1;
            CornerPoints[1] = p2;
            CornerPoints[2] = p3;
            CornerPoints[3] = p4;
        }

        /// <summary>
        /// 四个角点构成的区域转换为PolygonGeometry
        /// </summary>
        /// <param name="cornerArray"></param>
        /// <returns></returns>
        public PolygonGeometry ToPolygonGeometry(CornerPoint[] cornerArray)
        {
            PolygonHierarchy hierarchy = new PolygonHierarchy();
            List<GeoPoint> vertices = new List<GeoPoint>();
            // Vertices are taken in array order with no repeated closing point; this serves both
            // the four-corner ring and SubCell vertex lists of any length.
            for (int id = 0; id < cornerArray.Length; id++)
            {
                CornerPoint point = cornerArray[id];
                vertices.Add(point.geoPoint);
            }
            hierarchy.Positions = vertices.ToArray();
            return new PolygonGeometry(hierarchy);
        }

        /// <summary>
        /// 四边形边界裁切后的角点重新赋值
        /// </summary>
        /// <param name="geoPoint"></param>
        /// <param name="cornerPoint"></param>
        private void SetClipedCornerPointValue(GeoPoint geoPoint, CornerPoint cornerPoint)
        {
            // Looks for an original corner at the same longitude and latitude within 1e-9
            // (AreEqual); on a match the clipped vertex inherits that corner's height and
            // attributes. Vertices created by the clip where edges cross the boundary find no
            // match and keep the new CornerPoint's defaults.
            for (int i = 0; i < CornerPoints.Length; i++)
            {
                GeoPoint point = CornerPoints[i].geoPoint;
                if (AreEqual(geoPoint.Longitude, point.Longitude) && AreEqual(geoPoint.Latitude, point.Latitude))
                {
                    geoPoint.Height = point.Height;
                    cornerPoint.CornerIndex = CornerPoints[i].CornerIndex;
                    cornerPoint.DesignHeight = CornerPoints[i].DesignHeight;
                    cornerPoint.IsHeightInvalid = CornerPoints[i].IsHeightInvalid;
                    cornerPoint.PreciseComparison = CornerPoints[i].PreciseComparison;
                    break;
                }
            }
            // Every clipped vertex is marked Inside, matched or not, because the intersection clip
            // leaves it within or on the boundary; the geocentric point is then recomputed from
            // the geodetic one.
            cornerPoint.enumStatus = EnumGeometrySpatialStatus.Inside;
            cornerPoint.geoPoint = geoPoint;
            cornerPoint.pntPoint = geoPoint.ToGeocenticPoint3D();
        }

        private bool AreEqual(double value1, double value2)
        {
            double diff = Math.Abs(value1 - value2);
            // The comparison is strict, so a difference of exactly 1e-9 counts as unequal.
            return diff < 1.0E-09;
        }

        /// <summary>
        /// 计算面积和体积属性值
        /// </summary>
        /// <param name="boundary"></param>
        public void CalculateProperties(PolygonGeometry boundary)
        {
            //重新开始计算初始化
            ResetResult();
            //每个网格的零地面点
            CalculateZeroPoints(boundary);
            // ZeroPoints were filled before the relation is known, so even Outside cells have
            // them. A null boundary gives UnknownOrError, which matches no case and leaves volumes
            // at zero and SubCells empty.
            EnumGeometrySpatialStatus status = GetSpatialRelation(boundary);
            switch (status)
            {
                // Nothing is computed here, so both volumes stay at the zeros ResetResult set.
                case EnumGeometrySpatialStatus.Outside: // 完全外部，不满足
                    for (int i = 0; i < CornerPoints.Length; i++)
                    {
                        CornerPoints[i].enumStatus = EnumGeometrySpatialStatus.Outside;
                    }
                    break;
                case EnumGeometrySpatialStatus.Inside: // 完全内部
                    for (int i = 0; i < CornerPoints.Length; i++)
                    {
                        // All corners are marked Inside before CalculateVolume, so every height
                        // enters the formulas unmasked.
                        CornerPoints[i].enumStatus = EnumGeometrySpatialStatus.Inside;
                    }
                    CalculateVolume();
                    break;
                case EnumGeometrySpatialStatus.Intersect: //部分相交
                    // Corners are tested as 2D longitude/latitude points built in CornerPoints
                    // order, so results[i] maps back to CornerPoints[i]. If the test reports
                    // failure, each corner keeps whatever status it had before.
                    List<Point2d> points = new List<Point2d>();
                    for (int i = 0; i < CornerPoints.Length; i++)
                    {
                        CornerPoint p = CornerPoints[i];
                        points.Add(new Point2d(p.geoPoint.Longitude, p.geoPoint.Latitude));
                    }
                    bool insideTestDone = GeometryUtility.IsPointsWithinPolygon(points.ToArray(), boundary, out bool[] results);
                    if (insideTestDone)
                    {
                        for (int i = 0; i < results.Length; i++)
                        {
                            CornerPoints[i].enumStatus = results[i] ? EnumGeometrySpatialStatus.Inside : EnumGeometrySpatialStatus.Outside;
                        }
                    }
                    //裁剪顶角点集合
                    CalculateVolume();
                    // CalculateVolume above ran on the whole unclipped cell, with Outside corners
                    // contributing height 0 in every formula. When it produced sub-regions, each
                    // is clipped to the boundary and rebuilt; a sub-region whose clip returns null
                    // is dropped.
                    if (SubCells.Count > 0) //有子区域的
                    {
                        List<SubCell> subCells = new List<SubCell>();
                        foreach (SubCell cell in SubCells)
                        {
                            SubCell newCell = new SubCell();
                            PolygonGeometry poly = ToPolygonGeometry(cell.Vertices.ToArray());
                            PolygonGeometry result = GeometryUtility.PolygonClipPolygon(poly, boundary, EnumClipType.Intersection);
                            if (result != null)
                            {
                                int length = result.Hierarchy.Positions.Length;
                                for (int i = 0; i < length; i++)
                                {
                                    GeoPoint position = result.Hierarchy.Positions[i];
                                    CornerPoint point = new CornerPoint();
                                    SetClipedCornerPointValue(position, point);
                                    newCell.Vertices.Add(point);
                                }
                                // Volumes and flags are carried over exactly as computed for the
                                // unclipped sub-region.
                                newCell.CutVolume = cell.CutVolume;
                                newCell.FillVolume = cell.FillVolume;
                                newCell.IsFillArea = cell.IsFillArea;
                                newCell.IsCutArea = cell.IsCutArea;
                                subCells.Add(newCell);
                            }
                        }
                        // The new list is swapped in only after the loop, because SubCells is
                        // being enumerated inside it.
                        SubCells.Clear();
                        SubCells.AddRange(subCells);
                    }
                    else //没有子区域的
                    {
                        // With no sub-regions (averaging cases, or volumes zeroed for invalid
                        // heights) the corner ring itself is clipped; a null clip leaves
                        // CornerPoints unchanged.
                        PolygonGeometry poly = ToPolygonGeometry(CornerPoints);
                        PolygonGeometry clipResult = GeometryUtility.PolygonClipPolygon(poly, boundary, EnumClipType.Intersection);
                        if (clipResult == null) break;
                        int length = clipResult.Hierarchy.Positions.Length;
                        CornerPoint[] cornerPoints = new CornerPoint[length];
                        for (int i = 0; i < length; i++)
                        {
                            GeoPoint position = clipResult.Hierarchy.Positions[i];
                            CornerPoint point = new CornerPoint();
                            SetClipedCornerPointValue(position, point);
                            cornerPoints[i] = point;
                        }
                        // CornerPoints becomes the clipped ring, which can hold other than four
                        // points, for example five when the boundary cuts off one corner of the
                        // square.
                        CornerPoints = new CornerPoint[length];
                        CornerPoints = cornerPoints;
                    }
                    break;
            }
        }

        /// <summary>
        /// 重新计算前的初始化
        /// </summary>
        private void ResetResult()
        {
            // Clearing here lets CalculateProperties be called again without accumulating SubCells
            // or ZeroPoints from an earlier run.
            FillVolume = 0;
            CutVolume = 0;
            SubCells.Clear();
            ZeroPoints.Clear();
        }

        /// <summary>
        /// 获取单元格和区域的空间关系
        /// </summary>
        /// <param name="boundary"></param>
        /// <returns></returns>
        private EnumGeometrySpatialStatus GetSpatialRelation(PolygonGeometry boundary)
        {
            EnumGeometrySpatialStatus status = EnumGeometrySpatialStatus.UnknownOrError;
            if (boundary != null)
            {
                // The relation is tested with the corner ring as a polygon in 2D.
                PolygonGeometry geometry = ToPolygonGeometry(CornerPoints);
                status = GeometryUtility.CheckSpatialRelation2D(geometry, boundary);
            }
            return status;
        }

        #region 方量计算

        /// <summary>
        /// Dispatches on how many corners are above, below or exactly at zero. Example: heights +2,
        /// +1, -1, -3 at indices 0..3 give fill 2 and cut 2; fill indices 0 and 1 differ by 1, so
        /// the adjacent formula is used.
        /// </summary>
        private void CalculateVolume()
        {
            // One corner with an invalid height and no PreciseComparison flag zeroes the whole
            // cell and creates no sub-regions.
            if (CornerPoints.Any(p => !p.PreciseComparison && p.IsHeightInvalid))
            {
                FillVolume = 0;
                CutVolume = 0;
                return;
            }
            // Sign is read from the raw HeightDiff whatever the enumStatus, so a corner outside
            // the boundary still counts as fill or cut even though later formulas mask its height
            // to 0.
            var fillPoints = CornerPoints.Where(p => p.HeightDiff > 0).ToList(); // 填方，值>0
            var cutPoints = CornerPoints.Where(p => p.HeightDiff < 0).ToList(); // 挖方， 值<0 
            // The test is an exact equality, so any tiny non-zero value is counted as fill or cut.
            var zeroPoints = CornerPoints.Where(p => p.HeightDiff == 0).ToList(); // 不需填挖方 ，值=0

            int fill = fillPoints.Count();
            int cut = cutPoints.Count();
            int zero = zeroPoints.Count();

            // 三点填方，一点挖方
            if (fill == 3 && cut == 1)
            {
                CalculateThreeFillOneCutVolume(fillPoints, cutPoints);
            }
            else if (cut == 3 && fill == 1) // 三点挖方，一点填方
            {
                CalculateThreeCutOneFillVolume(fillPoints, cutPoints);
            }
            else if (fill == 2 && cut == 2) // 二填方二挖方
            {
                // Two against two: same-sign corners sharing an edge give one zero line across the
                // cell, while same-sign corners on opposite corners give two zero lines.
                bool isAdjacent = AreTwoFillPointsAdjacent(fillPoints);
                if (isAdjacent == true) // 填方、挖方是相邻的
                {
                    CalculateTwoAdjacentVolume(fillPoints, cutPoints);
                }
                else // 填方、挖方是相对的
                {
                    CalculateTwoDiagonalVolume(fillPoints, cutPoints);
                }
            }
            else if (fill == 4 || cut == 4) // 四边形填充挖方
            {
                // All four corners share a sign, so no zero line crosses the cell.
                CalculateQuadrangularVolume(fillPoints, cutPoints);
            }
            else if (fill == 1 && cut == 1) // 一填一挖
            {
                // Reached only when the other two corners are exactly zero.
                bool isDiagonal = CheckOneOneDiagonal(fillPoints[0], cutPoints[0]); // 是否填挖方是否对角
                if (isDiagonal == true) // 对角的情况
                {
                    CalculateOneOneVolume(fillPoints[0], cutPoints[0], zeroPoints);
                }
                else // 非对角
                {
                    // One-one on neighbouring corners goes to the averaging formula and creates no
                    // sub-regions.
                    CalculateDefaultVolume(fillPoints, cutPoints);
                }
            }
            else
            {
                // Covers every other pattern, for example three fill with one zero, two fill with
                // one cut and one zero, or all zero.
                CalculateDefaultVolume(fillPoints,cutPoints);
            }
        }

        /// <summary>
        /// 一填一挖的体积计算，填挖方的点是对角线
        /// </summary>
        /// <param name="fillPoint">填方角点</param>
        /// <param name="cutPoint">挖方角点</param>
        /// <param name="zeroPoints">零地面角点</param>
        private void CalculateOneOneVolume(CornerPoint fillPoint, CornerPoint cutPoint, List<CornerPoint> zeroPoints)
        {
            //总的区域  三棱锥的体积就是 底面积*高/3
            FillVolume = GridSize * GridSize * (fillPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(fillPoint.HeightDiff)) / 6;
            // Each side is a pyramid over half the square (area a²/2) with apex height h, so
            // a²/2·h/3 = a²·h/6; the fill line above uses the same form. Example: a = 10, h = 3
            // gives 50. An Outside corner contributes 0.
            CutVolume = GridSize * GridSize * (cutPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(cutPoint.HeightDiff)) / 6;

            // Both sub-regions use the two zero-height corners passed in, not interpolated
            // ZeroPoints, since no edge changes sign strictly in this pattern.
            SubCell fill = new SubCell();
            fill.FillVolume = FillVolume;
            fill.Vertices.Add(fillPoint);
            fill.Vertices.AddRange(zeroPoints);

            SubCell cut = new SubCell();
            cut.CutVolume = CutVolume;
            cut.Vertices.Add(cutPoint);
            cut.Vertices.AddRange(zeroPoints);

            SubCells.Add(fill);
            SubCells.Add(cut);
        }

        /// <summary>
        /// 判断挖方 和 填方角点是否呈对角线
        /// </summary>
        /// <param name="fillPoint"></param>
        /// <param name="cutPoint"></param>
        /// <returns></returns>
        private bool CheckOneOneDiagonal(CornerPoint fillPoint, CornerPoint cutPoint)
        {
            // Positions follow the ring, so an absolute difference of 2 means opposite corners
            // (0–2 or 1–3), while 1 or 3 means a shared edge, 3 being the 0–3 wrap.
            int fill = Array.IndexOf(CornerPoints, fillPoint); // 左下0，左上1，右上2，右下3
            int cut = Array.IndexOf(CornerPoints, cutPoint);
            //  两点之间的距离（顺时针方向的）
            int distance = Math.Abs(fill - cut); // 左下-右上 ，右下-左上 ,必定是2 和 -2
            if (distance == 2)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 判断两个填挖方的点是否是相连（挖方两个连，填方两个连）
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        private bool AreTwoFillPointsAdjacent(List<CornerPoint> points)
        {
            if (points.Count() == 2)
            {
                int fill1 = Array.IndexOf(CornerPoints, points[0]);
                int fill2 = Array.IndexOf(CornerPoints, points[1]);
                int distance = Math.Abs(fill1 - fill2); // 顺时针方向
                // Example: indices 0 and 3 differ by 3 and are adjacent through the closing edge
                // of the ring.
                return distance == 1 || distance == 3;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fill and cut alternate around the ring. The two corners with the same sign as corner 0
        /// are cut off by zero lines as triangular pyramids a²·h³/(6·(h+f1)·(h+f2)), where f1 and
        /// f2 are the heights of the other sign; the rest of the cell forms the opposite region.
        /// Corner 0 is non-zero here because all four corners are signed.
        /// </summary>
        private void CalculateTwoDiagonalVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            // 两挖方
            double cutHeight1 = cutPoints[0].enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(cutPoints[0].HeightDiff);
            double cutHeight2 = cutPoints[1].enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(cutPoints[1].HeightDiff);
            // 两填方
            double fillHeight1 = fillPoints[0].enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(fillPoints[0].HeightDiff);
            double fillHeight2 = fillPoints[1].enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(fillPoints[1].HeightDiff);

            // 第一个角点高度为负：挖方角点在左下/右上
            if (CornerPoints[0].HeightDiff < 0)
            {
                // 左下 左边一块
                double cutVolume1 = 0;
                double cutVolume2 = 0;
                // 当左下/右上角点为负数时 dh=c,ed=e,gb=a,fa=h时
                // v 锥c平 = a3/6 *dh^3/(dh*ed*fa)
                // v 锥e平 = a3/6 *db^3/(gb*dh*ed)

                // 当左下/右上角点为正数时 dh=c,ed=e,gb=a,fa=h时
                // v锥c正=a3/6 *dh^3/(gb*dh*fa)
                // v锥e正=a3/6 *db^3/(gb*ed*fa)
                if (cutHeight1 + fillHeight1 == 0 || cutHeight1 + fillHeight2 == 0)
                {
                    cutVolume1 = 0;
                }
                else
                {
                    // Example: a = 10 with every height 1 gives 100·1/6/2/2 ≈ 4.17 per pyramid. A
                    // zero denominator, from both heights being masked to 0, yields 0 instead of a
                    // division by zero.
                    cutVolume1 = GridSize * GridSize * cutHeight1 * cutHeight1 * cutHeight1
                    / 6 / (cutHeight1 + fillHeight1) / (cutHeight1 + fillHeight2);
                }

                // 右下（右上） 右边一块
                if (cutHeight2 + fillHeight1 == 0 || cutHeight2 + fillHeight2 == 0)
                {
                    cutVolume2 = 0;
                }
                else
                {
                    cutVolume2 = GridSize * GridSize * cutHeight2 * cutHeight2 * cutHeight2
                        / 6 / (cutHeight2 + fillHeight1) / (cutHeight2 + fillHeight2);
                }

                CutVolume = cutVolume1 + cutVolume2;
                // The remaining region is a²·(2·Σfill − Σcut)/6 plus both pyramids; with the
                // example above that is 100·2/6 + 8.33 ≈ 41.67.
                FillVolume = GridSize * GridSize * (2 * fillHeight1 + 2 * fillHeight2 - cutHeight1 - cutHeight2) / 6 + cutVolume1 + cutVolume2;

                // Each pyramid's ring is its corner followed by the zero points on its outgoing
                // and incoming edges.
                SubCell subCellCut1 = new SubCell();
                subCellCut1.CutVolume = cutVolume1;
                subCellCut1.IsCutArea = true;

                CornerPoint cutPoint1 = cutPoints[0];
                subCellCut1.Vertices.Add(cutPoint1);
                AddUpAndDownZeroPoint(subCellCut1, cutPoint1);

                SubCell subCellCut2 = new SubCell();
                subCellCut2.CutVolume = cutVolume2;
                subCellCut2.IsCutArea = true;

                CornerPoint cutPoint2 = cutPoints[1];
                subCellCut2.Vertices.Add(cutPoint2);
                AddUpAndDownZeroPoint(subCellCut2, cutPoint2);
                // 填方
                SubCell subCellFill = new SubCell();
                subCellFill.FillVolume = FillVolume;
                subCellFill.IsFillArea = true;
                // The fill region's ring comes from walking the corners, collecting both fill
                // corners and all four zero points in ring order.
                SubCellAddZeroPoint(subCellFill, 1);

                SubCells.Add(subCellFill);
                SubCells.Add(subCellCut1);
                SubCells.Add(subCellCut2);
            }
            // 第一个角点高度为正：填方角点在左下/右上
            else if (CornerPoints[0].HeightDiff > 0)
            {
                // 左下 左边一块
                double fillVolume1 = 0;
                double fillVolume2 = 0;
                // Mirror of the branch above with the roles swapped: fill corners sit at 0 and 2
                // and form the pyramids, while the cut region takes the rest of the cell.
                if (fillHeight1 + cutHeight1 == 0 || fillHeight1 + cutHeight2 == 0)
                {
                    fillVolume1 = 0;
                }
                else
                {
                    fillVolume1 = GridSize * GridSize * fillHeight1 * fillHeight1 * fillHeight1
                        / 6 / (fillHeight1 + cutHeight1) / (fillHeight1 + cutHeight2);
                }
                // 右下（右上） 右边一块
                if (fillHeight2 + cutHeight1 == 0 || fillHeight2 + cutHeight2 == 0)
                {
                    fillVolume2 = 0;
                }
                else
                {
                    fillVolume2 = GridSize * GridSize * fillHeight2 * fillHeight2 * fillHeight2
                        / 6 / (fillHeight2 + cutHeight1) / (fillHeight2 + cutHeight2);
                }

                FillVolume = fillVolume1 + fillVolume2;
                CutVolume = GridSize * GridSize * (2 * cutHeight1 + 2 * cutHeight2 - fillHeight1 - fillHeight2) / 6 + fillVolume1 + fillVolume2;

                SubCell subCellFill1 = new SubCell();
                subCellFill1.FillVolume = fillVolume1;
                subCellFill1.IsFillArea = true;

                CornerPoint fillPoint1 = fillPoints[0];
                subCellFill1.Vertices.Add(fillPoint1);
                AddUpAndDownZeroPoint(subCellFill1, fillPoint1);

                SubCell subCellFill2 = new SubCell();
                subCellFill2.FillVolume = fillVolume2;
                subCellFill2.IsFillArea = true;

                CornerPoint fillPoint2 = fillPoints[1];
                subCellFill2.Vertices.Add(fillPoint2);
                AddUpAndDownZeroPoint(subCellFill2, fillPoint2);

                SubCell subCellCut = new SubCell();
                subCellCut.CutVolume = CutVolume;
                subCellCut.IsCutArea = true;
                SubCellAddZeroPoint(subCellCut, -1);

                // In this branch the large cut region is added before the two fill pyramids.
                SubCells.Add(subCellCut);
                SubCells.Add(subCellFill1);
                SubCells.Add(subCellFill2);
            }
        }

        /// <summary>
        /// One zero line crosses two opposite edges. Each side's volume is a²·(Σh of that
        /// side)²/(4·Σh of all corners). Example: a = 10, fill heights 1 and 1, cut heights 1 and 1
        /// gives 100·4/4/4 = 25 for each side.
        /// </summary>
        private void CalculateTwoAdjacentVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            // 填方点的高度
            double fillHeight = 0;
            foreach (var tempCornerPoint in fillPoints) //两个点
            {
                fillHeight += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(tempCornerPoint.HeightDiff);
            }

            double cutHeight = 0;
            foreach (var tempCornerPoint in cutPoints)
            {
                cutHeight += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(tempCornerPoint.HeightDiff);
            }

            // 角点高度总和
            double all = 0;
            foreach (var tempCornerPoint in CornerPoints) //四个角点
            {
                all += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(tempCornerPoint.HeightDiff);
            }

            //分母为 0
            if (all == 0)
            {
                // Every corner is signed here, so the sum is 0 only when all corners are Outside
                // and masked.
                FillVolume = 0;
                CutVolume = 0;
            }
            else
            {
                //a * a 表示平地面积
                //体积 = （1 / 4 * h1^2 * a^2）/ (h1 + h2 + h3 + h4) 
                FillVolume = GridSize * GridSize * fillHeight * fillHeight / 4 / all;
                CutVolume = GridSize * GridSize * cutHeight * cutHeight / 4 / all;
            }

            SubCell subFill = new SubCell();
            subFill.FillVolume = FillVolume;
            subFill.IsFillArea = true;
            // Rings come from the ring walk; for example, fill at corners 0 and 1 gives corner 0,
            // corner 1, the zero point on edge 2 and the zero point on edge 4.
            SubCellAddZeroPoint(subFill, 1);

            // 处理挖方区域
            SubCell subCut = new SubCell();
            subCut.CutVolume = CutVolume;
            subCut.IsCutArea = true;
            SubCellAddZeroPoint(subCut, -1);

            SubCells.Add(subFill);
            SubCells.Add(subCut);
        }

        /// <summary>
        /// The lone fill corner is cut off as a triangular pyramid bounded by the zero points on
        /// its two edges; the three cut corners form the rest. Example: fill at index 0 gives next
        /// 1, previous 3 and diagonal 2.
        /// </summary>
        private void CalculateThreeCutOneFillVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            CornerPoint fillPoint = fillPoints.First(); // 一个点
            int index = Array.IndexOf(CornerPoints, fillPoint); // 0  1  2  3
            int nextIndex = (index + 1) % 4;
            int prevIndex = (index - 1 + 4) % 4;
            int diagonalIndex = (index + 2) % 4;

            CornerPoint nextPoint = CornerPoints[nextIndex];
            CornerPoint prevPoint = CornerPoints[prevIndex];
            CornerPoint diagonalPoint = CornerPoints[diagonalIndex];

            double fillHeight = fillPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(fillPoint.HeightDiff);
            double nextHeight = nextPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(nextPoint.HeightDiff);
            double prevHeight = prevPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(prevPoint.HeightDiff);
            double diagonalHeight = diagonalPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(diagonalPoint.HeightDiff);
            // 填方锥体体积 = a^2 * h^3 / (6 * (h + h相邻1) * (h + h相邻2))
            if (fillHeight + nextHeight == 0 || fillHeight + prevHeight == 0)
            {
                FillVolume = 0;
            }
            else
            {
                // Example: a = 10 with all heights 1 gives fill 100/(6·2·2) ≈ 4.17 and cut
                // 100·(2+2+1−1)/6 + 4.17 ≈ 70.83.
                FillVolume = GridSize * GridSize * fillHeight * fillHeight * fillHeight
                / (6 * (fillHeight + nextHeight) * (fillHeight + prevHeight));
            }
            /*
             * 挖方体积 = 网格边长的平方 / 6 * （2*（相邻两挖方角点高度之和） + 对角挖方角点高度 - 填方角点高度）+ FillVolume（填方体积）
             */
            CutVolume = GridSize * GridSize * (2 * prevHeight + 2 * nextHeight + diagonalHeight - fillHeight) / 6 + FillVolume;

            SubCell subFill = new SubCell();
            // The fill ring is the fill corner followed by ZeroPoints, which in this pattern holds
            // exactly the two points on its edges, in edge-index order.
            subFill.Vertices.Add(fillPoint);
            subFill.Vertices.AddRange(ZeroPoints);
            subFill.IsFillArea = true;

            SubCell subCut = new SubCell();

            SubCellAddZeroPoint(subCut, -1);
            subCut.IsCutArea = true;

            subFill.FillVolume = FillVolume;
            subCut.CutVolume = CutVolume;
            SubCells.Add(subFill);
            SubCells.Add(subCut);
        }

        /// <summary>
        /// Mirror of the case above with the lone corner being cut. Here subFill holds the single
        /// cut corner and is flagged as the cut area, while subCut holds the fill region and is
        /// added first.
        /// </summary>
        private void CalculateThreeFillOneCutVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            CornerPoint cutPoint = cutPoints.First();
            int index = Array.IndexOf(CornerPoints, cutPoint);
            int nextIndex = (index + 1) % 4;
            int prevIndex = (index - 1 + 4) % 4;
            int diagonalIndex = (index + 2) % 4;

            CornerPoint nextPoint = CornerPoints[nextIndex];
            CornerPoint prevPoint = CornerPoints[prevIndex];
            CornerPoint diagonalPoint = CornerPoints[diagonalIndex];

            double cutHeight = cutPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(cutPoint.HeightDiff);
            double nextHeight = nextPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(nextPoint.HeightDiff);
            double prevHeight = prevPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(prevPoint.HeightDiff);
            double diagonalHeight = diagonalPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(diagonalPoint.HeightDiff);

            if (cutHeight + nextHeight == 0 || cutHeight + prevHeight == 0)
            {
                CutVolume = 0;
            }
            else
            {
                CutVolume = GridSize * GridSize * cutHeight * cutHeight * cutHeight
                / (6 * (cutHeight + nextHeight) * (cutHeight + prevHeight));
            }

            // Example: a = 10, cut height 2, neighbours 1 and 1, diagonal 1 gives cut
            // 100·8/(6·3·3) ≈ 14.81 and fill 100·(2+2+1−2)/6 + 14.81 ≈ 64.81.
            FillVolume = GridSize * GridSize * (2 * prevHeight + 2 * nextHeight + diagonalHeight - cutHeight) / 6 + CutVolume;

            SubCell subFill = new SubCell();
            subFill.Vertices.Add(cutPoint);
            subFill.Vertices.AddRange(ZeroPoints);
            subFill.IsCutArea = true;

            SubCell subCut = new SubCell();
            SubCellAddZeroPoint(subCut, 1);

            subCut.IsFillArea = true;

            subCut.FillVolume = FillVolume;
            subFill.CutVolume = CutVolume;
            SubCells.Add(subCut);
            SubCells.Add(subFill);
        }

        /// <summary>
        /// 默认四边形体积计算
        /// </summary>
        /// <param name="fillPoints"></param>
        /// <param name="cutPoints"></param>
        private void CalculateDefaultVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            double heightSum = 0;
            foreach (var tempCornerPoint in fillPoints)
            {
                // Heights are summed with their sign, so fill and cut cancel and only the net
                // volume is assigned to one side; the other stays at 0 from ResetResult. No
                // sub-regions are created.
                heightSum += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : tempCornerPoint.HeightDiff;
            }
            foreach (var tempCornerPoint in cutPoints)
            {
                heightSum += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : tempCornerPoint.HeightDiff;
            }

            // Example: heights +2, −1, 0, 0 give a sum of 1 and an average of 0.25, so with a = 10
            // the fill is 25. Outside corners add 0 but still count in the divisor 4.
            double height = heightSum / 4; // 平均高度为四个角点的高度
            
            // A net sum of exactly 0 leaves both volumes at 0.
            if (heightSum > 0) // 挖方的地方为负数 填方的地方为正数
            {
                FillVolume = Math.Abs(height) * GridSize * GridSize; // 方量（高度 * （网格边长）的平方）
            }
            else if (heightSum < 0)
            {
                CutVolume = Math.Abs(height) * GridSize * GridSize;
            }
        }
        
        /// <summary>
        /// 四边形体积计算
        /// </summary>
        /// <param name="fillPoints"></param>
        /// <param name="cutPoints"></param>
        private void CalculateQuadrangularVolume(List<CornerPoint> fillPoints, List<CornerPoint> cutPoints)
        {
            double heightSum = 0;
            foreach (var tempCornerPoint in fillPoints)
            {
                // All corners share a sign, so absolute values are summed. Example: heights 1, 2,
                // 3, 2 average 2, so with a = 10 the volume is 200. Masked Outside corners lower
                // the average because the divisor stays 4.
                heightSum += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(tempCornerPoint.HeightDiff);
            }
            foreach (var tempCornerPoint in cutPoints)
            {
                heightSum += tempCornerPoint.enumStatus == EnumGeometrySpatialStatus.Outside ? 0 : Math.Abs(tempCornerPoint.HeightDiff);
            }
            double height = heightSum / 4;
            if (fillPoints.Count == 4)
            {
                FillVolume = Math.Abs(height) * GridSize * GridSize;
            }
            else if (cutPoints.Count == 4)
            {
                CutVolume = Math.Abs(height) * GridSize * GridSize;
            }
        }

        #endregion

        #region 网格零线计算

        /// <summary>
        /// 网格零线计算
        /// </summary>
        /// <param name="boundary">边界信息</param>
        private void CalculateZeroPoints(PolygonGeometry boundary)
        {
            // Edge id runs from corner id to corner (id+1)%4, so id 3 closes the ring from corner
            // 3 back to corner 0; EdgeIndex stores id+1, giving values 1 to 4.
            for (int id = 0; id < 4; id++)
            {
                int id2 = (id + 1) % 4;
                CornerPoint corner1 = CornerPoints[id];
                CornerPoint corner2 = CornerPoints[id2];
                // The product must be strictly negative, so an edge touching a zero-height corner
                // gets no zero point.
                if (corner1.HeightDiff * corner2.HeightDiff < 0)
                {
                    //比例因子 = |h1| / (|h1| + |h2|)
                    double rate = Math.Abs(corner1.HeightDiff) / (Math.Abs(corner1.HeightDiff) + Math.Abs(corner2.HeightDiff));
                    //按比例在两角点之间线性插值零点坐标
                    Point3d pnt3d = new Point3d();
                    // Interpolation is done on the pntPoint coordinates and converted back to
                    // geodetic, so the point lies on the straight chord between the two corners.
                    pnt3d.X = corner1.pntPoint.X + rate * (corner2.pntPoint.X - corner1.pntPoint.X);
                    pnt3d.Y = corner1.pntPoint.Y + rate * (corner2.pntPoint.Y - corner1.pntPoint.Y);
                    pnt3d.Z = corner1.pntPoint.Z + rate * (corner2.pntPoint.Z - corner1.pntPoint.Z);
                    GeoPoint geoPoint = pnt3d.GeocenticToGeodeticGeoPnt();

                    CornerPoint point = new CornerPoint();

                    PointGeometry pnt = new PointGeometry();
                    pnt.Position = geoPoint;
                    EnumGeometrySpatialStatus status = GeometryUtility.CheckSpatialRelation2D(pnt, boundary);
                    // A point on the boundary (Intersect) is treated as Inside.
                    if (status == EnumGeometrySpatialStatus.Intersect || status == EnumGeometrySpatialStatus.Inside)
                    {
                        status = EnumGeometrySpatialStatus.Inside; // 在区域内（包含边界上）
                    }
                    else
                    {
                        status = EnumGeometrySpatialStatus.Outside; // 不在区域内（区域外）
                    }
                    point.enumStatus = status;
                    point.pntPoint = pnt3d;
                    point.geoPoint = geoPoint;
                    // The other helpers find this point by EdgeIndex. DesignHeight is copied from
                    // the edge's first corner.
                    point.EdgeIndex = id + 1;
                    point.DesignHeight = corner1.DesignHeight;
                    ZeroPoints.Add(point);
                }
            }
        }

        /// <summary>
        /// 增加上下的零地面点到子区域中
        /// </summary>
        /// <param name="subCell"></param>
        /// <param name="curCornerPont"></param>
        private void AddUpAndDownZeroPoint(SubCell subCell, CornerPoint curCornerPont)
        {
            // Adds the zero point on the corner's outgoing edge (EdgeIndex index+1), then the one
            // on its incoming edge (EdgeIndex prevIndex+1). After the corner itself this closes a
            // triangle; for example corner 2 uses edges 3 and 2.
            int index = Array.IndexOf(CornerPoints, curCornerPont);
            int nextIndex = (index + 1) % 4;
            CornerPoint nextPoint = CornerPoints[nextIndex];
            if (curCornerPont.HeightDiff * nextPoint.HeightDiff < 0)
            {
                foreach (var point in ZeroPoints)
                {
                    if (point.EdgeIndex == index + 1)
                    {
                        subCell.Vertices.Add(point);
                        break;
                    }
                }
            }

            int prevIndex = (index - 1 + 4) % 4;
            CornerPoint prevPoint = CornerPoints[prevIndex];
            if (curCornerPont.HeightDiff * prevPoint.HeightDiff < 0)
            {
                foreach (var point in ZeroPoints)
                {
                    if (point.EdgeIndex == prevIndex + 1)
                    {
                        subCell.Vertices.Add(point);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// 添加子区域的临边零点
        /// </summary>
        /// <param name="subArea"></param>
        /// <param name="heightDiff"></param>
        private void SubCellAddZeroPoint(SubCell subArea, int heightDiff)
        {
            // Walks corners 0 to 3, adding each corner whose sign matches heightDiff and then the
            // zero point on its outgoing edge, so the vertices come out in ring order. Only the
            // sign of heightDiff matters; 0 adds zero points only. The sign test on each edge
            // matches CalculateZeroPoints, so a point with that EdgeIndex exists.
            for (int i = 0; i < 4; i++)
            {
                CornerPoint curPoint = CornerPoints[i];
                if (heightDiff > 0 && curPoint.HeightDiff > 0)
                {
                    subArea.Vertices.Add(curPoint);
                }
                else if (heightDiff < 0 && curPoint.HeightDiff < 0)
                {
                    subArea.Vertices.Add(curPoint);
                }

                //额外添加的零点交点
                int nextIndex = (i + 1) % 4;
                CornerPoint nextPoint = CornerPoints[nextIndex];
                if (curPoint.HeightDiff * nextPoint.HeightDiff < 0)
                {
                    foreach (var point in ZeroPoints)
                    {
                        if (point.EdgeIndex == i + 1)
                        {
                            subArea.Vertices.Add(point);
                            break;
                        }
                    }
                }
            }
        }

        #endregion

    }
}
