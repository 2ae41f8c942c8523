/*
 * Adds computed geometry values to a feature layer's attribute table: longitude and latitude or
 * elevation for points, length for lines, and perimeter or area for polygons. The file also
 * provides column-header sorting for the attribute grids. Each toolbar handler checks that data is
 * loaded and that the tab whose text matches the geometry kind (点, 线 or 面) is selected, shows a
 * settings dialog, resolves the target column and calls an Apply…Async method. Every Apply method
 * runs the same steps: build a GeometryFieldApplySession, prepare the column according to the
 * apply mode, then hand a per-feature work delegate and a completion delegate to
 * RunGeometryFieldApplyAsync. featuresDic and gridDatasource are looked up by that same tab text,
 * and featurelayer holds the schema that all of them change.
 */
using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DalnoLin.Analysis;
using DalnoLin.CommonTools;
using DalnoLin.Data;
using DalnoLin.Scene;
using GarneVex.Controls.FormBase;
using GarneVex.CommonTools;
using GarneVex.Core;
using GarneVex.Core.Scene;
using GarneVex.Core.Scene.TxLayer;
using GarneVex.Features.Forms;

namespace GarneVex.Features.Forms.LayerAttributeEdit
{
    public partial class FormTpkgLayerAttribute : XtraFormBase
    {
        /// <summary>按类型自动补 DataTable 与 Schema 列（添加几何/新字段前保证列存在）</summary>
        private void EnsureAttributeFieldColumn(string fieldName, AttributeType fieldType)
        {
            // The schema alone decides whether anything is added. When the name is already listed,
            // no DataTable column is added either, even if a table lacks it.
            if (featurelayer.AttributeSchema.Any(a => a.name == fieldName)) return;
            featurelayer.AddAttributeField(fieldName, fieldType);
            // Double fields get a double column. Every other attribute type gets a string column
            // in the grid tables.
            var clrType = fieldType == AttributeType.Double ? typeof(double) : typeof(string);
            // The new column is added to every tab's DataTable, not only the one being filled, so
            // all grids keep the same shape as the layer schema.
            foreach (var kv in gridDatasource)
            {
                if (!kv.Value.Columns.Contains(fieldName))
                    kv.Value.Columns.Add(new DataColumn { ColumnName = fieldName, DataType = clrType });
            }
        }

        /// <summary>
        /// Writes longitude and latitude into two fields of every point feature. The two fields can
        /// have different types and apply modes, and the values come from
        /// settings.CalculateCoordinateValue.
        /// </summary>
        private async Task ApplyCoordinateGeometryAttributeAsync(
            string longitudeFieldName,
            string latitudeFieldName,
            GeometryAttributeFieldApplyMode lonApplyMode,
            GeometryAttributeFieldApplyMode latApplyMode,
            DalnoLin.Data.AttributeType lonFieldType,
            DalnoLin.Data.AttributeType latFieldType,
            CoordinateGeometryAttributeSettings settings)
        {
            // With no point feature list there is nothing to write, so the method returns
            // silently. It does this before any schema change.
            if (!featuresDic.TryGetValue("点", out var pointFeatures) || pointFeatures == null) return;
            // The DataTable may be missing. pointDataTable is then null and is passed as such to
            // the sync step.
            gridDatasource.TryGetValue("点", out var pointDataTable);

            // The session is built before ApplyGeometryFieldColumnPrepare deletes or adds any
            // column, so both rollback entries are built while the schema is still unchanged. It
            // covers both fields, so one session governs the whole coordinate write.
            var rollbackSession = new GeometryFieldApplySession
            {
                TabKey = "点",
                Features = pointFeatures,
                Fields = new List<GeometryFieldRollbackEntry>
                {
                    BuildGeometryFieldRollbackEntry(longitudeFieldName, lonFieldType, lonApplyMode, pointFeatures),
                    BuildGeometryFieldRollbackEntry(latitudeFieldName, latFieldType, latApplyMode, pointFeatures)
                }
            };

            // Both columns are prepared before the background work starts, so SetAttribute always
            // targets fields that the chosen mode has already set up.
            ApplyGeometryFieldColumnPrepare(longitudeFieldName, lonFieldType, lonApplyMode);
            ApplyGeometryFieldColumnPrepare(latitudeFieldName, latFieldType, latApplyMode);

            // Only a Double field gets a double. Any other field type receives the decimal value.
            var writeLonAsDouble = lonFieldType == DalnoLin.Data.AttributeType.Double;
            var writeLatAsDouble = latFieldType == DalnoLin.Data.AttributeType.Double;
            var total = pointFeatures.Count;
            await RunGeometryFieldApplyAsync(
                rollbackSession,
                total,
                delegate (IProgress<GeometryApplyProgress> progress, CancellationToken token) {
                    // done counts only features that were actually written. Features without point
                    // geometry are skipped, and on cancellation the loop stops with the count
                    // reached so far.
                    var done = 0;
                    for (var i = 0; i < total; i++)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        // Progress is reported before the geometry check, so skipped features
                        // still advance the bar. For 50 features it runs 1/50 up to 50/50.
                        ReportGeometryApplyProgress(progress, i + 1, total);
                        var f = pointFeatures[i];
                        if (!(f.Geometry is PointGeometry pg))
                            continue;
                        // The call without the flag feeds the longitude field and the call with
                        // false feeds the latitude field. Both results go through decimal before
                        // the type choice above.
                        var lonDecimal = Convert.ToDecimal(settings.CalculateCoordinateValue(pg.Position));
                        var latDecimal = Convert.ToDecimal(settings.CalculateCoordinateValue(pg.Position, false));
                        object lonVal = writeLonAsDouble ? Convert.ToDouble(lonDecimal) : lonDecimal;
                        object latVal = writeLatAsDouble ? Convert.ToDouble(latDecimal) : latDecimal;
                        f.SetAttribute(longitudeFieldName, lonVal);
                        f.SetAttribute(latitudeFieldName, latVal);
                        done++;
                    }
                    return done;
                },
                delegate (int appliedCount) {
                    // Only the two coordinate columns are copied from the features into the point
                    // DataTable. The grids are then refreshed with both field names.
                    SyncGeometryFieldValuesToDataTable(pointFeatures, pointDataTable, new[] { latitudeFieldName, longitudeFieldName });
                    RefreshAllGridControlDataSource(longitudeFieldName, latitudeFieldName);
                    VelviVio.Instance.MainForm.Output(
                        $"添加成功！经度、纬度（{appliedCount}条）。",
                        InfoType.Info);
                });
        }

        /// <summary>按字段选择结果准备列（写入前）</summary>
        private void ApplyGeometryFieldColumnPrepare(
            string fieldName,
            DalnoLin.Data.AttributeType fieldType,
            GeometryAttributeFieldApplyMode applyMode)
        {
            // ReplaceDifferentType drops the existing field and recreates it with the requested
            // type. AddNewField only creates it. OverwriteSameType keeps the field and its type.
            // Any other mode leaves the columns untouched.
            switch (applyMode)
            {
                case GeometryAttributeFieldApplyMode.ReplaceDifferentType:
                    // EnsureAttributeFieldColumn returns early while the schema still lists the
                    // name. The recreated type therefore depends on DeleteDataSourceColumn running
                    // first.
                    if (featurelayer.AttributeSchema.Any(a => a.name == fieldName))
                        DeleteDataSourceColumn(fieldName);
                    EnsureAttributeFieldColumn(fieldName, fieldType);
                    break;
                case GeometryAttributeFieldApplyMode.AddNewField:
                    EnsureAttributeFieldColumn(fieldName, fieldType);
                    break;
                case GeometryAttributeFieldApplyMode.OverwriteSameType:
                    // 不修改字段类型
                    break;
            }
        }

        /// <summary>点图层添加几何属性：高程</summary>
        private async void barBtnHeight_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Writes elevation into one Double field of the point features. It does nothing until
            // attribute data is loaded and a layer is set.
            if (!_attributeDataLoaded || featurelayer == null) return;

            // Elevation only applies to the point tab. Clicks on any other tab are ignored.
            if (xtraTabLayerAttribute.SelectedTabPage?.Text != "点")
                return;

            if (!featuresDic.TryGetValue("点", out var pointFeatures) || pointFeatures == null || pointFeatures.Count == 0)
            {
                XtraMessageBox.Show(this, "当前点图层没有可写入高程的要素。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // The dialog is reopened whenever the chosen column cannot be resolved. Cancel ends
            // the loop, and a successful apply returns. Because continue in a do-while jumps to
            // the while check, setting retryConfig first is what makes the loop run again.
            bool retryConfig;
            do
            {
                retryConfig = false;
                // Each pass creates a new dialog and disposes it at the end of the using block, so
                // a retry starts from fresh dialog state.
                using (var frm = new FormAddGeometryElevation())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        break;

                    // The column is resolved for Double. The final name and the apply mode come
                    // from this call, not from the dialog directly.
                    if (!TryResolveGeometryFieldColumn(frm.ColumnName, DalnoLin.Data.AttributeType.Double, out var resolvedName, out var applyMode))
                    {
                        retryConfig = true;
                        continue;
                    }

                    // The await sits inside the using block, so the dialog stays alive until the
                    // write finishes. The handler then returns without looping.
                    await ApplyElevationGeometryAttributeAsync(resolvedName, frm.ElevationUnit, frm.DecimalPlaces, applyMode);
                    return;
                }
            }
            while (retryConfig);
        }

        /// <summary>
        /// Writes point elevations, converted from meters to the chosen unit and rounded, into one
        /// Double field.
        /// </summary>
        private async Task ApplyElevationGeometryAttributeAsync(
            string fieldName,
            GeometryElevationUnit unit,
            int decimalPlaces,
            GeometryAttributeFieldApplyMode applyMode)
        {
            if (!featuresDic.TryGetValue("点", out var pointFeatures) || pointFeatures == null) return;
            gridDatasource.TryGetValue("点", out var pointDataTable);

            var rollbackSession = new GeometryFieldApplySession
            {
                TabKey = "点",
                Features = pointFeatures,
                Fields = new List<GeometryFieldRollbackEntry> { BuildGeometryFieldRollbackEntry(fieldName, DalnoLin.Data.AttributeType.Double, applyMode, pointFeatures) }
            };

            ApplyGeometryFieldColumnPrepare(fieldName, DalnoLin.Data.AttributeType.Double, applyMode);

            var total = pointFeatures.Count;
            await RunGeometryFieldApplyAsync(
                rollbackSession,
                total,
                delegate (IProgress<GeometryApplyProgress> progress, CancellationToken token) {
                    var done = 0;
                    for (var i = 0; i < total; i++)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        ReportGeometryApplyProgress(progress, i + 1, total);
                        var f = pointFeatures[i];
                        if (!(f.Geometry is PointGeometry pg))
                            continue;
                        // The height read from the point's position is treated as meters. It is
                        // converted with FormAddGeometryElevation.ConvertMetersToUnit.
                        var heightMeter = pg.Position.GetValue().Height;
                        var value = FormAddGeometryElevation.ConvertMetersToUnit(heightMeter, unit);
                        // AwayFromZero rounds halves outward, so 2.5 with 0 decimals gives 3
                        // rather than the banker's 2. decimalPlaces must be between 0 and 15, or
                        // Math.Round throws.
                        value = Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                        f.SetAttribute(fieldName, value);
                        done++;
                    }
                    return done;
                },
                delegate (int appliedCount) {
                    // Only the elevation column is copied into the point DataTable before the
                    // grids refresh.
                    SyncGeometryFieldValuesToDataTable(pointFeatures, pointDataTable, new[] { fieldName });
                    RefreshAllGridControlDataSource(fieldName, "");
                    VelviVio.Instance.MainForm.Output($"添加成功！高程（{appliedCount}条）。", InfoType.Info);
                });
        }

        /// <summary>线图层添加几何属性：长度</summary>
        private async void barBtnLineLength_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Line tab only. It needs loaded data and at least one line feature before the length
            // dialog is shown.
            if (!_attributeDataLoaded || featurelayer == null) return;
            if (xtraTabLayerAttribute.SelectedTabPage?.Text != "线")
                return;

            if (!featuresDic.TryGetValue("线", out var lineFeatures) || lineFeatures == null || lineFeatures.Count == 0)
            {
                XtraMessageBox.Show(this, "当前线图层没有可计算长度的要素。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This is the same retry loop as elevation: cancel exits, a column that cannot be
            // resolved reopens the dialog, and success applies the length and returns.
            bool retryConfig;
            do
            {
                retryConfig = false;
                using (var frm = new FormAddGeometryLineLength())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        break;

                    if (!TryResolveGeometryFieldColumn(frm.ColumnName, DalnoLin.Data.AttributeType.Double, out var resolvedName, out var applyMode))
                    {
                        retryConfig = true;
                        continue;
                    }

                    await ApplyLineLengthGeometryAttributeAsync(resolvedName, frm.LengthUnit, frm.DecimalPlaces, applyMode);
                    return;
                }
            }
            while (retryConfig);
        }

        /// <summary>生成推荐字段名（当前名称已被占用时）</summary>
        private string GenerateSuggestedFieldName(string baseName)
        {
            // Name matching is ordinal, so "Len_1" and "len_1" count as different names.
            var schemaNames = new HashSet<string>(featurelayer.AttributeSchema.Select(a => a.name), StringComparer.Ordinal);
            // The suffixes 1 to 9999 are tried in order, and the first one not in the schema wins.
            // For baseName "Len" with "Len_1" taken, the result is "Len_2". Each candidate is
            // limited to 64 bytes by StringHelper.ToBytelimitedStr before it is checked.
            for (var suffix = 1; suffix < 10000; suffix++)
            {
                var candidate = StringHelper.ToBytelimitedStr($"{baseName}_{suffix}", 64);
                if (!schemaNames.Contains(candidate))
                    return candidate;
            }
            // If every suffix is taken, the byte-limited base name is returned without a check
            // against the schema.
            return StringHelper.ToBytelimitedStr(baseName, 64);
        }

        /// <summary>
        /// Writes spherical line length, converted from meters and rounded, into one Double field
        /// of the line features.
        /// </summary>
        private async Task ApplyLineLengthGeometryAttributeAsync(
            string fieldName,
            LineLengthUnit unit,
            int decimalPlaces,
            GeometryAttributeFieldApplyMode applyMode)
        {
            if (!featuresDic.TryGetValue("线", out var lineFeatures) || lineFeatures == null) return;
            gridDatasource.TryGetValue("线", out var lineDataTable);

            var rollbackSession = new GeometryFieldApplySession
            {
                TabKey = "线",
                Features = lineFeatures,
                Fields = new List<GeometryFieldRollbackEntry> { BuildGeometryFieldRollbackEntry(fieldName, DalnoLin.Data.AttributeType.Double, applyMode, lineFeatures) }
            };

            ApplyGeometryFieldColumnPrepare(fieldName, DalnoLin.Data.AttributeType.Double, applyMode);

            var total = lineFeatures.Count;
            await RunGeometryFieldApplyAsync(
                rollbackSession,
                total,
                delegate (IProgress<GeometryApplyProgress> progress, CancellationToken token) {
                    var done = 0;
                    for (var i = 0; i < total; i++)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        ReportGeometryApplyProgress(progress, i + 1, total);
                        var f = lineFeatures[i];
                        // Features whose geometry is not a polyline, or a multi-polyline with at
                        // least one polyline part, are skipped and not counted.
                        if (!GetLineLengthMeters(f.Geometry, out var lengthMeters))
                            continue;
                        // FormAddGeometryLineLength.ConvertMetersToUnit turns meters into the unit
                        // chosen in the dialog before rounding.
                        var value = FormAddGeometryLineLength.ConvertMetersToUnit(lengthMeters, unit);
                        value = Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                        f.SetAttribute(fieldName, value);
                        done++;
                    }
                    return done;
                },
                delegate (int appliedCount) {
                    SyncGeometryFieldValuesToDataTable(lineFeatures, lineDataTable, new[] { fieldName });
                    RefreshAllGridControlDataSource(fieldName, "");
                    VelviVio.Instance.MainForm.Output($"添加成功！长度（{appliedCount}条）。", InfoType.Info);
                });
        }

        /// <summary>面图层添加几何属性：周长</summary>
        private async void barBtnPerimeter_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Polygon tab only. Perimeter needs loaded data and at least one polygon feature.
            if (!_attributeDataLoaded || featurelayer == null) return;
            if (xtraTabLayerAttribute.SelectedTabPage?.Text != "面")
                return;

            if (!featuresDic.TryGetValue("面", out var polygonFeatures) || polygonFeatures == null || polygonFeatures.Count == 0)
            {
                XtraMessageBox.Show(this, "当前面图层没有可计算周长的要素。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            bool retryConfig;
            do
            {
                retryConfig = false;
                // The line-length dialog is reused with a perimeter default column name and title,
                // so perimeter shares LineLengthUnit and its conversion.
                using (var frm = new FormAddGeometryLineLength("投影周长(km)", "添加几何属性 - 周长"))
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        break;

                    if (!TryResolveGeometryFieldColumn(frm.ColumnName, DalnoLin.Data.AttributeType.Double, out var resolvedName, out var applyMode))
                    {
                        retryConfig = true;
                        continue;
                    }

                    await ApplyPerimeterGeometryAttributeAsync(resolvedName, frm.LengthUnit, frm.DecimalPlaces, applyMode);
                    return;
                }
            }
            while (retryConfig);
        }

        /// <summary>线/多线几何长度（米）</summary>
        private bool GetLineLengthMeters(Geometry geometry, out double lengthMeters)
        {
            // lengthMeters is set to 0 first, so it is defined on every false return. The Type
            // check and the cast must both agree; a Polyline type that is not a PolylineGeometry
            // returns false.
            lengthMeters = 0;
            if (geometry == null) return false;
            switch (geometry.Type)
            {
                case GeometryType.Polyline:
                    if (!(geometry is PolylineGeometry polyline))
                        return false;
                    lengthMeters = _distanceMeasure.CalculatePolylineLength(polyline, MeasureMode.Sphere);
                    return true;
                case GeometryType.MultiPolyline:
                    // An empty multi-geometry returns false rather than a length of 0.
                    if (!(geometry is MultiGeometry multi) || multi.Count == 0)
                        return false;
                    var any = false;
                    // Only parts that are PolylineGeometry are summed, and other parts are
                    // skipped. For parts of 1200 m and 800 m the result is 2000 m. The result is
                    // true if at least one part was measured.
                    for (var i = 0; i < multi.Count; i++)
                    {
                        if (!(multi[i] is PolylineGeometry child))
                            continue;
                        lengthMeters += _distanceMeasure.CalculatePolylineLength(child, MeasureMode.Sphere);
                        any = true;
                    }
                    return any;
                default:
                    return false;
            }
        }

        /// <summary>由单面外圈构造闭合多线，用于周长量算</summary>
        private static PolylineGeometry CreatePerimeterPolylineFromPolygon(PolygonGeometry polygon)
        {
            // Returns null for a null polygon or fewer than two positions. Callers treat that as
            // not measurable.
            if (polygon == null) return null;
            var positions = polygon.Hierarchy.Positions;
            if (positions == null || positions.Length < 2) return null;
            var path = positions.ToList();
            var first = path[0];
            // The first position is appended again as a new GeoPoint, so the closing edge is
            // measured. A square A,B,C,D becomes A,B,C,D,A. If the ring is already closed, this
            // only adds a zero-length segment.
            path.Add(new GeoPoint(first.Longitude, first.Latitude, first.Height));
            return new PolylineGeometry { Positions = path.ToArray() };
        }

        /// <summary>
        /// Measures the closed ring from CreatePerimeterPolylineFromPolygon as a spherical
        /// polyline. It returns false when no ring could be built.
        /// </summary>
        private bool GetPerimeterMetersFromPolygon(PolygonGeometry polygon, out double perimeterMeters)
        {
            perimeterMeters = 0;
            var polyline = CreatePerimeterPolylineFromPolygon(polygon);
            if (polyline == null) return false;
            perimeterMeters = _distanceMeasure.CalculatePolylineLength(polyline, MeasureMode.Sphere);
            return true;
        }

        /// <summary>面/多面外圈周长（米）</summary>
        private bool GetPerimeterMeters(Geometry geometry, out double perimeterMeters)
        {
            perimeterMeters = 0;
            if (geometry == null) return false;
            switch (geometry.Type)
            {
                case GeometryType.Polygon:
                    // The as-cast gives null for a non-PolygonGeometry, and
                    // GetPerimeterMetersFromPolygon then returns false.
                    return GetPerimeterMetersFromPolygon(geometry as PolygonGeometry, out perimeterMeters);
                case GeometryType.MultiPolygon:
                    if (!(geometry is MultiGeometry multi) || multi.Count == 0)
                        return false;
                    // Perimeters of the parts that yield a ring are summed, and other parts are
                    // skipped. Two parts of 4000 m and 1500 m give 5500 m. The result is true only
                    // if at least one part counted.
                    var any = false;
                    for (var i = 0; i < multi.Count; i++)
                    {
                        if (!GetPerimeterMetersFromPolygon(multi[i] as PolygonGeometry, out var childPerimeter))
                            continue;
                        perimeterMeters += childPerimeter;
                        any = true;
                    }
                    return any;
                default:
                    return false;
            }
        }

        /// <summary>面/多面几何面积（平方米）</summary>
        private bool GetAreaSquareMeters(Geometry geometry, out double areaSquareMeters)
        {
            // This follows the same pattern as the length helpers: the out value starts at 0,
            // Polygon is measured directly, MultiPolygon sums its PolygonGeometry parts, and
            // anything else returns false.
            areaSquareMeters = 0;
            if (geometry == null) return false;
            switch (geometry.Type)
            {
                case GeometryType.Polygon:
                    if (!(geometry is PolygonGeometry polygon))
                        return false;
                    // Area uses _areaMeasure in Sphere mode and is returned in square meters.
                    areaSquareMeters = _areaMeasure.CalculatePolygonArea(polygon, MeasureMode.Sphere);
                    return true;
                case GeometryType.MultiPolygon:
                    if (!(geometry is MultiGeometry multi) || multi.Count == 0)
                        return false;
                    var any = false;
                    for (var i = 0; i < multi.Count; i++)
                    {
                        if (!(multi[i] is PolygonGeometry child))
                            continue;
                        areaSquareMeters += _areaMeasure.CalculatePolygonArea(child, MeasureMode.Sphere);
                        any = true;
                    }
                    return any;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Writes the ring perimeter of polygon features, converted from meters with the
        /// line-length unit conversion and rounded, into one Double field.
        /// </summary>
        private async Task ApplyPerimeterGeometryAttributeAsync(
            string fieldName,
            LineLengthUnit unit,
            int decimalPlaces,
            GeometryAttributeFieldApplyMode applyMode)
        {
            if (!featuresDic.TryGetValue("面", out var polygonFeatures) || polygonFeatures == null) return;
            gridDatasource.TryGetValue("面", out var polygonDataTable);

            var rollbackSession = new GeometryFieldApplySession
            {
                TabKey = "面",
                Features = polygonFeatures,
                Fields = new List<GeometryFieldRollbackEntry> { BuildGeometryFieldRollbackEntry(fieldName, DalnoLin.Data.AttributeType.Double, applyMode, polygonFeatures) }
            };

            ApplyGeometryFieldColumnPrepare(fieldName, DalnoLin.Data.AttributeType.Double, applyMode);

            var total = polygonFeatures.Count;
            await RunGeometryFieldApplyAsync(
                rollbackSession,
                total,
                delegate (IProgress<GeometryApplyProgress> progress, CancellationToken token) {
                    var done = 0;
                    for (var i = 0; i < total; i++)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        ReportGeometryApplyProgress(progress, i + 1, total);
                        var f = polygonFeatures[i];
                        // Polygons without a measurable ring are skipped and do not count toward
                        // appliedCount.
                        if (!GetPerimeterMeters(f.Geometry, out var perimeterMeters))
                            continue;
                        var value = FormAddGeometryLineLength.ConvertMetersToUnit(perimeterMeters, unit);
                        value = Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                        f.SetAttribute(fieldName, value);
                        done++;
                    }
                    return done;
                },
                delegate (int appliedCount) {
                    SyncGeometryFieldValuesToDataTable(polygonFeatures, polygonDataTable, new[] { fieldName });
                    RefreshAllGridControlDataSource(fieldName, "");
                    VelviVio.Instance.MainForm.Output($"添加成功！周长（{appliedCount}条）。", InfoType.Info);
                });
        }

        /// <summary>面图层添加几何属性：面积</summary>
        private async void barButtonArea_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Polygon tab only. Area needs loaded data and at least one polygon feature before
            // FormAddGeometryArea opens.
            if (!_attributeDataLoaded || featurelayer == null) return;
            if (xtraTabLayerAttribute.SelectedTabPage?.Text != "面")
                return;

            if (!featuresDic.TryGetValue("面", out var polygonFeatures) || polygonFeatures == null || polygonFeatures.Count == 0)
            {
                XtraMessageBox.Show(this, "当前面图层没有可计算面积的要素。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // This is the same retry loop as the other geometry handlers: cancel exits, a column
            // that cannot be resolved reopens the dialog, and success applies the area and
            // returns.
            bool retryConfig;
            do
            {
                retryConfig = false;
                using (var frm = new FormAddGeometryArea())
                {
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        break;

                    if (!TryResolveGeometryFieldColumn(frm.ColumnName, DalnoLin.Data.AttributeType.Double, out var resolvedName, out var applyMode))
                    {
                        retryConfig = true;
                        continue;
                    }

                    await ApplyAreaGeometryAttributeAsync(resolvedName, frm.AreaUnit, frm.DecimalPlaces, applyMode);
                    return;
                }
            }
            while (retryConfig);
        }

        /// <summary>
        /// Writes spherical polygon area, converted from square meters and rounded, into one Double
        /// field of the polygon features.
        /// </summary>
        private async Task ApplyAreaGeometryAttributeAsync(
            string fieldName,
            GeometryAreaUnit unit,
            int decimalPlaces,
            GeometryAttributeFieldApplyMode applyMode)
        {
            if (!featuresDic.TryGetValue("面", out var polygonFeatures) || polygonFeatures == null) return;
            gridDatasource.TryGetValue("面", out var polygonDataTable);

            var rollbackSession = new GeometryFieldApplySession
            {
                TabKey = "面",
                Features = polygonFeatures,
                Fields = new List<GeometryFieldRollbackEntry> { BuildGeometryFieldRollbackEntry(fieldName, DalnoLin.Data.AttributeType.Double, applyMode, polygonFeatures) }
            };

            ApplyGeometryFieldColumnPrepare(fieldName, DalnoLin.Data.AttributeType.Double, applyMode);

            var total = polygonFeatures.Count;
            await RunGeometryFieldApplyAsync(
                rollbackSession,
                total,
                delegate (IProgress<GeometryApplyProgress> progress, CancellationToken token) {
                    var done = 0;
                    for (var i = 0; i < total; i++)
                    {
                        if (token.IsCancellationRequested)
                            break;
                        ReportGeometryApplyProgress(progress, i + 1, total);
                        var f = polygonFeatures[i];
                        if (!GetAreaSquareMeters(f.Geometry, out var areaSquareMeters))
                            continue;
                        // Area uses its own square-meter conversion, not the line-length one.
                        var value = FormAddGeometryArea.ConvertSquareMetersToUnit(areaSquareMeters, unit);
                        value = Math.Round(value, decimalPlaces, MidpointRounding.AwayFromZero);
                        f.SetAttribute(fieldName, value);
                        done++;
                    }
                    return done;
                },
                delegate (int appliedCount) {
                    SyncGeometryFieldValuesToDataTable(polygonFeatures, polygonDataTable, new[] { fieldName });
                    RefreshAllGridControlDataSource(fieldName, "");
                    VelviVio.Instance.MainForm.Output($"添加成功！面积（{appliedCount}条）。", InfoType.Info);
                });
        }

        private void barBtnSetLabelText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Opens the label field dialog for the current layer, passing the layer's user-defined
            // info.
            FormSetLabeltextField fd = new FormSetLabeltextField(featurelayer, featurelayer.GetUserDefineInfo());
            fd.ShowDialog();
        }

        /// <summary>属性表列标题右键升序排序</summary>
        private void barBtnAscendingOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyAttributeGridColumnSort(ColumnSortOrder.Ascending);
        }

        /// <summary>属性表列标题右键降序排序</summary>
        private void barBtnDescendingOrder_ItemClick(object sender, ItemClickEventArgs e)
        {
            ApplyAttributeGridColumnSort(ColumnSortOrder.Descending);
        }

        /// <summary>属性表列标题右键取消排序</summary>
        private void barBtnCancelSort_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A null order clears the sorting and adds no new sort.
            ApplyAttributeGridColumnSort(null);
        }
        /// <summary>应用当前 Tab 列标题排序；ID 列不纳入排序</summary>
        private void ApplyAttributeGridColumnSort(ColumnSortOrder? sortOrder)
        {
            // Sorts the grid on the selected tab by its focused column. Nothing happens before
            // data loads.
            if (!_attributeDataLoaded) return;
            var tab = xtraTabLayerAttribute?.SelectedTabPage;
            if (tab?.Controls.Count <= 0) return;
            // The grid is taken to be the first control on the tab page. Any other control or view
            // type ends the call.
            if (!(tab.Controls[0] is GridControl gridControl) || !(gridControl.MainView is GridView gridView))
                return;

            var column = gridView.FocusedColumn;
            if (column == null || string.IsNullOrEmpty(column.FieldName))
                return;
            // The feature ID column is never sorted; it is compared ordinally against
            // featureIDColumnName.
            if (string.Equals(column.FieldName, featureIDColumnName, StringComparison.Ordinal))
                return;

            // curGridView is pointed at the grid being sorted, so it tracks the view from the
            // latest sort.
            curGridView = gridView;
            // BeginSort and EndSort group the clear and the add into one re-sort. The finally
            // block makes sure EndSort runs even if one of them throws.
            gridView.BeginSort();
            try
            {
                // All existing sorts are cleared first, so at most one column is ever sorted.
                gridView.ClearSorting();
                if (sortOrder.HasValue)
                {
                    // This is recorded only when an order is applied, not when sorting is
                    // cancelled.
                    VelviVio.Instance.BuriedMgr.BuriedInfo(5183);
                    gridView.SortInfo.Add(new GridColumnSortInfo(column, sortOrder.Value));
                }
            }
            finally
            {
                gridView.EndSort();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are disposed only on an explicit dispose. The base class is
            // called in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
