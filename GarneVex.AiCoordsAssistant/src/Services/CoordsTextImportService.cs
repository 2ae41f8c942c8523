using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using DalnoLin.Data;
using GarneVex.DataProcessingBuilder.CoordinateSystem;
using Newtonsoft.Json.Linq;
using Path = System.IO.Path;

namespace GarneVex.AiCoordsAssistant.Services
{
    /// <summary>
    /// Local analysis of a coordinate table (the text of a .txt/.dat/.csv file or the CSV lines of a sheet):
    /// finds the delimiter, the header and first data row, the longitude/latitude or CGCS2000 plane
    /// north/east columns, the name and elevation columns, converts every row to WGS84 longitude/latitude
    /// and returns the points as plot JSON (<c>{"points":[{"lon","lat","name","z"}]}</c>) with what it found.
    /// </summary>
    public static class CoordsTextImportService
    {
        /// <summary>Rows past this count are not read; the count left out is reported as maxRowsCapped.</summary>
        internal const int MaxRows = 200000;

        private const double ChinaMinLon = 73, ChinaMaxLon = 136, ChinaMinLat = 3, ChinaMaxLat = 54;

        private static readonly string[] LonHeaders = { "经度", "longitude", "lon", "lng", "long" };
        private static readonly string[] LatHeaders = { "纬度", "latitude", "lat" };
        private static readonly string[] NorthHeaders = { "北坐标", "北", "x坐标", "x", "n", "north", "northing" };
        private static readonly string[] EastHeaders = { "东坐标", "东", "y坐标", "y", "e", "east", "easting" };
        private static readonly string[] ElevHeaders = { "高程", "高度", "h", "z", "elev", "elevation", "height", "alt", "altitude" };
        private static readonly string[] NameHeaders = { "名称", "点名", "点号", "桩号", "编号", "name", "id", "pt", "point" };

        private sealed class ColumnStats
        {
            public int NonEmpty;
            public int Numbers;
            public int Angles;
            public int DmsAngles;
            public double Min = double.MaxValue;
            public double Max = double.MinValue;
            public double Sum;
            public bool HasFraction;
            public bool Sequence = true;
            public double Last = double.NaN;

            public double Mean => Numbers > 0 ? Sum / Numbers : double.NaN;
            public bool MostlyNumeric => NonEmpty > 0 && Numbers >= 0.6 * NonEmpty;
            public bool MostlyAngles => NonEmpty > 0 && Angles >= 0.6 * NonEmpty;
            public bool MostlyText => NonEmpty > 0 && Angles < 0.5 * NonEmpty;
        }

        /// <summary>Analyses the text with the given options; never throws (a failure comes back as success = false).</summary>
        public static AiTextCoordsParsePreviewResult Analyze(string text, AiTextCoordsParseOptions opts)
        {
            opts = opts ?? new AiTextCoordsParseOptions();
            var r = new AiTextCoordsParsePreviewResult
            {
                reasons = new List<string>(),
                rowIssues = new List<TextCoordsRowIssue>(),
                attributeFieldNames = new List<string>(),
                attributeFieldTypes = new List<string>(),
                pointAttributeRows = new List<List<string>>(),
                tablePickNameColIndices = new List<int>(),
                tablePickElevNumericColIndices = new List<int>(),
                tablePickColumnHeaders = new List<string>(),
            };
            try
            {
                AnalyzeCore(text, opts, r);
            }
            catch (Exception ex)
            {
                r.success = false;
                r.error = "解析失败：" + ex.Message;
            }

            return r;
        }

        /// <summary>Splits text into non-empty lines, remembering each line's 1-based row in the file.</summary>
        internal static TextCoordsReadResult ReadLines(string text)
        {
            var read = new TextCoordsReadResult();
            if (string.IsNullOrEmpty(text))
                return read;
            var physical = text.Replace("\r\n", "\n").Replace('\r', '\n').Split('\n');
            int total = physical.Length;
            // A final newline does not make one more row.
            if (total > 0 && physical[total - 1].Length == 0)
                total--;
            read.TotalPhysicalRows = total;
            for (int i = 0; i < total; i++)
            {
                var line = physical[i].TrimStart('\uFEFF');
                if (string.IsNullOrWhiteSpace(line))
                {
                    read.SkippedEmptyRowNumbers.Add(i + 1);
                    continue;
                }

                read.Lines.Add(line);
                read.SourceRowNumbers.Add(i + 1);
            }

            return read;
        }

        private static void AnalyzeCore(string text, AiTextCoordsParseOptions opts, AiTextCoordsParsePreviewResult r)
        {
            var read = opts.readResult ?? ReadLines(text);
            r.totalPhysicalRows = read.TotalPhysicalRows;
            r.emptyRowsSkipped = read.SkippedEmptyRowNumbers?.Count ?? 0;
            if (read.Lines == null || read.Lines.Count == 0)
            {
                r.error = "文件中没有数据行。";
                return;
            }

            string delim = NormalizeDelimiter(opts.delimiter) ?? CoordsTextValueParser.DetectDelimiter(read.Lines);
            r.delimiter = delim;
            var rows = read.Lines.Select(l => CoordsTextValueParser.Split(l, delim)).ToList();
            r.rowCount = rows.Count;
            int colCount = rows.Max(x => x.Count);
            if (colCount < 2)
            {
                r.error = "未能识别分隔符：每行至少需要两列坐标。";
                return;
            }

            // First data row: the first of the opening rows with two cells that read as numbers.
            int dataStart;
            if (opts.dataStartIndex.HasValue && opts.dataStartIndex.Value >= 0 && opts.dataStartIndex.Value < rows.Count)
                dataStart = opts.dataStartIndex.Value;
            else
            {
                dataStart = -1;
                for (int i = 0; i < Math.Min(rows.Count, 50) && dataStart < 0; i++)
                {
                    if (rows[i].Count(c => CoordsTextValueParser.TryParseAngle(c, out _, out _)) >= 2)
                        dataStart = i;
                }

                if (dataStart < 0)
                {
                    r.error = "前 50 行中没有找到含两个数值的坐标行。";
                    return;
                }
            }

            r.dataStartIndex = dataStart;
            bool hasHeader = opts.hasHeader ?? (dataStart > 0 && LooksLikeHeader(rows[dataStart - 1]));
            r.tablePickHasHeader = hasHeader && dataStart > 0;
            var headerRow = r.tablePickHasHeader ? rows[dataStart - 1] : null;
            for (int c = 0; c < colCount; c++)
            {
                var h = headerRow != null && c < headerRow.Count ? headerRow[c]?.Trim() : null;
                r.tablePickColumnHeaders.Add(string.IsNullOrEmpty(h) ? "列" + (c + 1) : h);
            }

            var stats = CollectStats(rows, dataStart, colCount);

            // Coordinate columns and mode.
            int lonOrNorth = -1, latOrEast = -1;
            string mode = null;
            CoordinateInfo projectCi = null;
            bool geographic;
            string ext = string.IsNullOrEmpty(opts.sourceFilePath) ? string.Empty : (Path.GetExtension(opts.sourceFilePath) ?? string.Empty);

            if (opts.useAdvancedProjectCrsOnce && opts.projectCoordinateInfoForPlane?.Project != null
                && opts.planePrjPointColumnX.HasValue && opts.planePrjPointColumnY.HasValue)
            {
                projectCi = opts.projectCoordinateInfoForPlane;
                latOrEast = opts.planePrjPointColumnX.Value;
                lonOrNorth = opts.planePrjPointColumnY.Value;
                mode = "project";
                geographic = false;
                r.usedProjectCoordinateSystemAdvanced = true;
                try { r.crsDefinitionDetailForMore = CoordinateHelper.GetCoordinfoDescription(projectCi); }
                catch { r.crsDefinitionDetailForMore = null; }
            }
            else if (opts.lonOrNorthCol.HasValue && opts.latOrEastCol.HasValue
                     && opts.lonOrNorthCol.Value >= 0 && opts.latOrEastCol.Value >= 0
                     && opts.lonOrNorthCol.Value < colCount && opts.latOrEastCol.Value < colCount
                     && opts.lonOrNorthCol.Value != opts.latOrEastCol.Value)
            {
                lonOrNorth = opts.lonOrNorthCol.Value;
                latOrEast = opts.latOrEastCol.Value;
                geographic = !string.IsNullOrEmpty(opts.coordMode)
                    ? string.Equals(opts.coordMode, "geographic", StringComparison.OrdinalIgnoreCase)
                    : stats[lonOrNorth].MostlyAngles && Math.Abs(stats[lonOrNorth].Max) <= 180 && Math.Abs(stats[latOrEast].Max) <= 90;
                mode = geographic ? "geographic" : null;
            }
            else if (string.Equals(ext, ".dat", StringComparison.OrdinalIgnoreCase) && colCount >= 4
                     && IsPlaneColumn(stats[2]) && IsPlaneColumn(stats[3]))
            {
                // Survey DAT layout: point name, code, east (Y), north (X)[, elevation].
                latOrEast = 2;
                lonOrNorth = 3;
                geographic = false;
                r.usedSurveyDatFixedLayout = true;
            }
            else if (!FindCoordinateColumns(stats, r.tablePickColumnHeaders, headerRow != null, out lonOrNorth, out latOrEast, out geographic))
            {
                r.error = "未能识别经纬度或平面坐标列，请在高级设置中指定。";
                return;
            }

            if (!geographic && mode != "project" && opts.swapPlaneAxes == true)
            {
                var t = lonOrNorth;
                lonOrNorth = latOrEast;
                latOrEast = t;
            }

            if (geographic)
                mode = "geographic";
            r.northOrLonCol = lonOrNorth;
            r.eastOrLatCol = latOrEast;

            // Plane coordinates: zone from an easting prefix, else the meridian or zone given by the caller.
            double? cm = null;
            string band = null;
            bool prefixed = false;
            if (!geographic && mode != "project")
            {
                if (stats[latOrEast].Min >= 1e7)
                {
                    prefixed = true;
                    int z;
                    var east = stats[latOrEast].Mean;
                    if (Cgcs2000GaussInverse.TryInferPrefixedZone(east, "cgcs2000_6", out z))
                        band = "cgcs2000_6";
                    else if (Cgcs2000GaussInverse.TryInferPrefixedZone(east, "cgcs2000_3", out z))
                        band = "cgcs2000_3";
                    else
                    {
                        Cgcs2000GaussInverse.TryInferPrefixedZone(east, null, out z);
                        band = IsSixDegree(opts.coordMode) ? "cgcs2000_6" : "cgcs2000_3";
                    }

                    r.inferredZone = z;
                    cm = band == "cgcs2000_6" ? Cgcs2000GaussInverse.CentralMeridian6Deg(z) : Cgcs2000GaussInverse.CentralMeridian3Deg(z);
                    if (double.IsNaN(cm.Value))
                    {
                        r.error = "东坐标带号 " + z + " 超出 3°/6° 分带范围。";
                        mode = band;
                        return;
                    }
                }
                else
                {
                    band = IsSixDegree(opts.coordMode) ? "cgcs2000_6" : "cgcs2000_3";
                    if (opts.centralMeridian.HasValue && !double.IsNaN(opts.centralMeridian.Value))
                        cm = opts.centralMeridian.Value;
                    else if (opts.zone.HasValue && opts.zone.Value >= 1)
                    {
                        r.inferredZone = opts.zone.Value;
                        cm = band == "cgcs2000_6"
                            ? Cgcs2000GaussInverse.CentralMeridian6Deg(opts.zone.Value)
                            : Cgcs2000GaussInverse.CentralMeridian3Deg(opts.zone.Value);
                    }

                    if (!cm.HasValue || double.IsNaN(cm.Value))
                    {
                        r.mode = band;
                        r.needsMeridianFromPlaceName = true;
                        r.error = "平面坐标未带带号，无法确定中央子午线：请输入项目所在城市后点击「推荐」。";
                        FillTablePick(r, stats, lonOrNorth, latOrEast, colCount);
                        FillFirstRow(r, rows, dataStart, lonOrNorth, latOrEast);
                        return;
                    }
                }

                mode = band;
                r.inferredCentralMeridian = cm;
            }

            r.mode = mode;

            int elevCol = ChooseElevationColumn(opts.elevPick, stats, r.tablePickColumnHeaders, headerRow != null,
                r.usedSurveyDatFixedLayout, lonOrNorth, latOrEast, colCount);
            int nameCol = ChooseNameColumn(opts.namePick, stats, r.tablePickColumnHeaders, headerRow != null,
                r.usedSurveyDatFixedLayout, lonOrNorth, latOrEast, elevCol, colCount, out bool autoNumber, out bool emptyNames);
            r.elevCol = elevCol >= 0 ? elevCol : (int?)null;
            r.nameCol = nameCol >= 0 ? nameCol : (int?)null;
            r.nameUsesAutoNumbering = autoNumber;
            r.nameUsesEmptyStrings = emptyNames;

            // Attribute columns: name and elevation first, then every other column of the table.
            var attrCols = new List<int>();
            r.attributeFieldNames.Add("名称");
            r.attributeFieldTypes.Add("STRING");
            r.attributeFieldNames.Add("高程");
            r.attributeFieldTypes.Add("NUMBER");
            for (int c = 0; c < colCount; c++)
            {
                if (c == lonOrNorth || c == latOrEast || c == elevCol || c == nameCol)
                    continue;
                attrCols.Add(c);
                r.attributeFieldNames.Add(UniqueName(r.attributeFieldNames, r.tablePickColumnHeaders[c]));
                r.attributeFieldTypes.Add(stats[c].MostlyNumeric ? "NUMBER" : "STRING");
            }

            var points = new JArray();
            int inChina = 0;
            for (int i = dataStart; i < rows.Count; i++)
            {
                if (points.Count + r.invalidCoordRowsSkipped >= MaxRows)
                {
                    r.maxRowsCapped = rows.Count - i;
                    r.reasons.Add("数据超过 " + MaxRows + " 行，其余 " + r.maxRowsCapped + " 行未读取。");
                    break;
                }

                var row = rows[i];
                int sourceRow = read.SourceRowNumbers != null && i < read.SourceRowNumbers.Count ? read.SourceRowNumbers[i] : i + 1;
                r.dataRowsAttempted++;
                string a = Cell(row, lonOrNorth), b = Cell(row, latOrEast);
                double lon, lat;
                if (!TryRowToLonLat(a, b, geographic, projectCi, cm, band, prefixed, opts.zone, out lon, out lat, out var why))
                {
                    r.invalidCoordRowsSkipped++;
                    r.rowIssues.Add(new TextCoordsRowIssue
                    {
                        sourceRowIndex = sourceRow,
                        issueType = "invalidCoord",
                        columnName = r.tablePickColumnHeaders[lonOrNorth] + "/" + r.tablePickColumnHeaders[latOrEast],
                        rawValue = a + " , " + b,
                        message = why,
                    });
                    continue;
                }

                double z = 0;
                string elevRaw = elevCol >= 0 ? Cell(row, elevCol) : null;
                if (!string.IsNullOrWhiteSpace(elevRaw))
                {
                    if (!CoordsTextValueParser.TryParseNumber(elevRaw, out z))
                    {
                        z = 0;
                        r.rowIssues.Add(new TextCoordsRowIssue
                        {
                            sourceRowIndex = sourceRow,
                            issueType = "invalidElevation",
                            columnName = r.tablePickColumnHeaders[elevCol],
                            rawValue = elevRaw,
                            resolvedValue = "0",
                            message = "高程不是数值，按 0 导入。",
                        });
                    }
                }

                string name;
                if (autoNumber)
                    name = (points.Count + 1).ToString(CultureInfo.InvariantCulture);
                else if (nameCol >= 0)
                {
                    name = Cell(row, nameCol);
                    if (string.IsNullOrEmpty(name))
                    {
                        r.rowIssues.Add(new TextCoordsRowIssue
                        {
                            sourceRowIndex = sourceRow,
                            issueType = "emptyName",
                            columnName = r.tablePickColumnHeaders[nameCol],
                            rawValue = string.Empty,
                            resolvedValue = string.Empty,
                            message = "名称为空。",
                        });
                    }
                }
                else
                    name = string.Empty;

                if (points.Count == 0)
                {
                    r.firstFeatureRowRawCells = new List<string>(row);
                    r.firstFeatureRowDisplaySummary = string.Format(CultureInfo.InvariantCulture,
                        "{0}经度 {1:0.########}，纬度 {2:0.########}，高程 {3:0.###}",
                        string.IsNullOrEmpty(name) ? string.Empty : name + "：", lon, lat, z);
                }

                if (lon >= ChinaMinLon && lon <= ChinaMaxLon && lat >= ChinaMinLat && lat <= ChinaMaxLat)
                    inChina++;

                var attrs = new List<string> { name, z.ToString("R", CultureInfo.InvariantCulture) };
                foreach (var c in attrCols)
                    attrs.Add(Cell(row, c));
                r.pointAttributeRows.Add(attrs);

                points.Add(new JObject
                {
                    ["lon"] = lon,
                    ["lat"] = lat,
                    ["name"] = name,
                    ["z"] = z,
                });
            }

            FillTablePick(r, stats, lonOrNorth, latOrEast, colCount);
            if (r.firstFeatureRowRawCells == null)
                FillFirstRow(r, rows, dataStart, lonOrNorth, latOrEast);

            r.pointCount = points.Count;
            if (points.Count == 0)
            {
                r.error = "没有解析出有效坐标（" + r.invalidCoordRowsSkipped + " 行坐标无效）。";
                return;
            }

            r.plotJson = new JObject { ["mode"] = mode, ["points"] = points }.ToString(Newtonsoft.Json.Formatting.None);
            r.success = true;
            r.domesticChinaGeoLikely = inChina * 2 > points.Count;

            // Confidence: how sure the mode is, lowered by rows that could not be read and by points outside China.
            double conf;
            if (r.usedProjectCoordinateSystemAdvanced)
                conf = 0.9;
            else if (geographic)
                conf = headerRow != null && HeaderMatches(r.tablePickColumnHeaders[lonOrNorth], LonHeaders) ? 0.97 : 0.9;
            else if (prefixed)
                conf = 0.9;
            else
            {
                conf = 0.7;
                r.reasons.Add(string.Format(CultureInfo.InvariantCulture,
                    "平面坐标按中央子午线 {0:0.###}° 换算，请在地图预览中核对位置。", cm));
            }

            if (!r.domesticChinaGeoLikely)
            {
                conf = Math.Min(conf, 0.45);
                r.reasons.Add("多数点不在中国范围内，请核对坐标列与坐标系。");
            }

            double valid = (double)points.Count / Math.Max(1, r.dataRowsAttempted);
            if (valid < 0.9)
            {
                conf *= valid;
                r.reasons.Add("有 " + r.invalidCoordRowsSkipped + " 行坐标无效，已跳过。");
            }

            r.confidence = Math.Round(conf, 3);
        }

        private static bool TryRowToLonLat(string a, string b, bool geographic, CoordinateInfo projectCi, double? cm, string band,
            bool prefixed, int? zone, out double lon, out double lat, out string why)
        {
            lon = lat = double.NaN;
            why = null;
            if (geographic)
            {
                if (!CoordsTextValueParser.TryParseAngle(a, out lon, out _) || !CoordsTextValueParser.TryParseAngle(b, out lat, out _))
                {
                    why = "经纬度不是数值或度分秒。";
                    return false;
                }

                if (Math.Abs(lon) > 180 || Math.Abs(lat) > 90)
                {
                    why = "经纬度超出范围。";
                    return false;
                }

                return true;
            }

            if (!CoordsTextValueParser.TryParseNumber(a, out var north) || !CoordsTextValueParser.TryParseNumber(b, out var east))
            {
                why = "平面坐标不是数值。";
                return false;
            }

            if (projectCi != null)
            {
                // As in the coordinate-table conversion: x is the X column (east), y the Y column (north).
                if (!CoordinateHelper.Prj2LatLong(projectCi, new Point3d(east, north, 0), out GeoPoint gp) || gp == null)
                {
                    why = "按项目坐标系换算失败。";
                    return false;
                }

                lon = gp.Longitude;
                lat = gp.Latitude;
            }
            else
            {
                var bandType = band == "cgcs2000_6" ? "6" : "3";
                // Zone-prefixed eastings carry their own zone; others use the meridian found for the file.
                Cgcs2000GaussInverse.PlaneCgcs2000ToLatLon(north, east, bandType, zone, prefixed ? null : cm, out lon, out lat);
            }

            if (double.IsNaN(lon) || double.IsNaN(lat) || Math.Abs(lon) > 180 || Math.Abs(lat) > 90)
            {
                why = "平面坐标换算经纬度失败。";
                return false;
            }

            return true;
        }

        private static List<ColumnStats> CollectStats(List<List<string>> rows, int dataStart, int colCount)
        {
            var stats = Enumerable.Range(0, colCount).Select(_ => new ColumnStats()).ToList();
            int end = Math.Min(rows.Count, dataStart + 5000);
            for (int i = dataStart; i < end; i++)
            {
                for (int c = 0; c < colCount; c++)
                {
                    var cell = Cell(rows[i], c);
                    if (string.IsNullOrWhiteSpace(cell))
                        continue;
                    var s = stats[c];
                    s.NonEmpty++;
                    if (CoordsTextValueParser.TryParseAngle(cell, out var ang, out var dms))
                    {
                        s.Angles++;
                        if (dms) s.DmsAngles++;
                    }

                    if (CoordsTextValueParser.TryParseNumber(cell, out var v) || (dms && !double.IsNaN(v = ang)))
                    {
                        s.Numbers++;
                        s.Sum += v;
                        s.Min = Math.Min(s.Min, v);
                        s.Max = Math.Max(s.Max, v);
                        if (Math.Abs(v - Math.Round(v)) > 1e-9) s.HasFraction = true;
                        if (!double.IsNaN(s.Last) && Math.Abs(v - s.Last - 1) > 1e-9) s.Sequence = false;
                        s.Last = v;
                    }
                    else
                        s.Sequence = false;
                }
            }

            return stats;
        }

        private static bool IsPlaneColumn(ColumnStats s) => s.MostlyNumeric && s.DmsAngles == 0 && Math.Abs(s.Min) >= 1000;

        private static bool IsSixDegree(string coordMode) =>
            !string.IsNullOrEmpty(coordMode) && coordMode.StartsWith("cgcs", StringComparison.OrdinalIgnoreCase) && coordMode.IndexOf('6') >= 0;

        /// <summary>
        /// Coordinate columns from the header words, else from the values: two angle columns within
        /// longitude/latitude ranges (the larger mean is the longitude), or two plane columns of metres
        /// (an easting of eight or more digits carries the zone; otherwise a six-digit column is the easting;
        /// otherwise the survey order X = north, then Y = east).
        /// </summary>
        private static bool FindCoordinateColumns(List<ColumnStats> stats, List<string> headers, bool hasHeader,
            out int lonOrNorth, out int latOrEast, out bool geographic)
        {
            lonOrNorth = latOrEast = -1;
            geographic = false;
            if (hasHeader)
            {
                int lonH = FindHeader(headers, LonHeaders, stats, s => s.MostlyAngles);
                int latH = FindHeader(headers, LatHeaders, stats, s => s.MostlyAngles);
                if (lonH >= 0 && latH >= 0 && lonH != latH && Math.Abs(stats[lonH].Max) <= 180 && Math.Abs(stats[latH].Max) <= 90)
                {
                    lonOrNorth = lonH;
                    latOrEast = latH;
                    geographic = true;
                    return true;
                }
            }

            var angleCols = Enumerable.Range(0, stats.Count)
                .Where(c => stats[c].MostlyAngles && (stats[c].HasFraction || stats[c].DmsAngles > 0)
                            && stats[c].Min >= -180 && stats[c].Max <= 180 && !stats[c].Sequence)
                .ToList();
            // Every pair is scored: both means inside China's box count most, then neighbouring columns;
            // the first pair wins a tie.
            int bestScore = -1;
            for (int i = 0; i < angleCols.Count; i++)
            {
                for (int j = i + 1; j < angleCols.Count; j++)
                {
                    var s1 = stats[angleCols[i]];
                    var s2 = stats[angleCols[j]];
                    bool firstIsLon = Math.Abs(s1.Mean) >= Math.Abs(s2.Mean);
                    var lonS = firstIsLon ? s1 : s2;
                    var latS = firstIsLon ? s2 : s1;
                    if (latS.Min < -90 || latS.Max > 90)
                        continue;
                    int score = 0;
                    if (lonS.Min >= ChinaMinLon && lonS.Max <= ChinaMaxLon && latS.Min >= ChinaMinLat && latS.Max <= ChinaMaxLat)
                        score += 2;
                    if (angleCols[j] - angleCols[i] == 1)
                        score += 1;
                    if (score <= bestScore)
                        continue;
                    bestScore = score;
                    lonOrNorth = firstIsLon ? angleCols[i] : angleCols[j];
                    latOrEast = firstIsLon ? angleCols[j] : angleCols[i];
                    geographic = true;
                }
            }

            if (geographic)
                return true;

            var planeCols = Enumerable.Range(0, stats.Count).Where(c => IsPlaneColumn(stats[c]) && !stats[c].Sequence).ToList();
            if (hasHeader)
            {
                int northH = FindHeader(headers, NorthHeaders, stats, IsPlaneColumn);
                int eastH = FindHeader(headers, EastHeaders, stats, IsPlaneColumn);
                if (northH >= 0 && eastH >= 0 && northH != eastH)
                {
                    lonOrNorth = northH;
                    latOrEast = eastH;
                    OrderByMagnitude(stats, ref lonOrNorth, ref latOrEast);
                    return true;
                }
            }

            if (planeCols.Count < 2)
                return false;
            lonOrNorth = planeCols[0];
            latOrEast = planeCols[1];
            OrderByMagnitude(stats, ref lonOrNorth, ref latOrEast);
            return true;
        }

        /// <summary>An easting with a zone prefix (eight digits) or with the 500 km false easting (six digits) beside a seven-digit northing decides the order.</summary>
        private static void OrderByMagnitude(List<ColumnStats> stats, ref int north, ref int east)
        {
            var n = stats[north];
            var e = stats[east];
            bool nPrefixed = n.Min >= 1e7, ePrefixed = e.Min >= 1e7;
            bool nSix = n.Min >= 1e5 && n.Max < 1e6, eSix = e.Min >= 1e5 && e.Max < 1e6;
            bool swap = (nPrefixed && !ePrefixed) || (nSix && !eSix && e.Min >= 1e6 && e.Max < 1e7);
            if (swap)
            {
                var t = north;
                north = east;
                east = t;
            }
        }

        private static int ChooseElevationColumn(string pick, List<ColumnStats> stats, List<string> headers, bool hasHeader,
            bool datLayout, int c1, int c2, int colCount)
        {
            if (IsEmptyPick(pick))
                return -1;
            if (TryPickColumn(pick, colCount, out var col))
                return col;
            if (datLayout)
                return colCount > 4 && stats[4].MostlyNumeric ? 4 : -1;
            if (hasHeader)
            {
                int h = FindHeader(headers, ElevHeaders, stats, s => s.MostlyNumeric, c1, c2);
                if (h >= 0)
                    return h;
            }

            // Without a header word: the only other numeric column with fractions, within ground heights.
            var candidates = Enumerable.Range(0, colCount)
                .Where(c => c != c1 && c != c2 && stats[c].MostlyNumeric && !stats[c].Sequence && stats[c].HasFraction
                            && stats[c].Min >= -500 && stats[c].Max <= 9000)
                .ToList();
            return candidates.Count == 1 ? candidates[0] : -1;
        }

        private static int ChooseNameColumn(string pick, List<ColumnStats> stats, List<string> headers, bool hasHeader,
            bool datLayout, int c1, int c2, int elev, int colCount, out bool autoNumber, out bool emptyNames)
        {
            autoNumber = false;
            emptyNames = false;
            if (IsEmptyPick(pick))
            {
                emptyNames = true;
                return -1;
            }

            if (string.Equals(pick, "auto", StringComparison.OrdinalIgnoreCase))
            {
                autoNumber = true;
                return -1;
            }

            if (TryPickColumn(pick, colCount, out var col))
                return col;
            if (datLayout)
                return 0;
            if (hasHeader)
            {
                int h = FindHeader(headers, NameHeaders, stats, s => s.NonEmpty > 0, c1, c2, elev);
                if (h >= 0)
                    return h;
            }

            for (int c = 0; c < colCount; c++)
            {
                if (c != c1 && c != c2 && c != elev && stats[c].NonEmpty > 0 && stats[c].MostlyText)
                    return c;
            }

            for (int c = 0; c < colCount; c++)
            {
                if (c != c1 && c != c2 && c != elev && stats[c].Numbers > 1 && stats[c].Sequence)
                    return c;
            }

            autoNumber = true;
            return -1;
        }

        private static bool IsEmptyPick(string pick) =>
            string.Equals(pick, "empty", StringComparison.OrdinalIgnoreCase) || string.Equals(pick, "none", StringComparison.OrdinalIgnoreCase);

        /// <summary>A column pick written "col:N" or "N" (0-based).</summary>
        private static bool TryPickColumn(string pick, int colCount, out int col)
        {
            col = -1;
            if (string.IsNullOrWhiteSpace(pick))
                return false;
            var t = pick.StartsWith("col:", StringComparison.OrdinalIgnoreCase) ? pick.Substring(4) : pick;
            return int.TryParse(t, NumberStyles.Integer, CultureInfo.InvariantCulture, out col) && col >= 0 && col < colCount;
        }

        private static int FindHeader(List<string> headers, string[] words, List<ColumnStats> stats, Func<ColumnStats, bool> fits, params int[] skip)
        {
            // Exact words first, then a header that starts with one of them (e.g. "经度(°)", "X坐标(m)").
            for (int pass = 0; pass < 2; pass++)
            {
                for (int c = 0; c < headers.Count && c < stats.Count; c++)
                {
                    if (skip.Contains(c) || !fits(stats[c]))
                        continue;
                    var h = headers[c].Trim().ToLowerInvariant();
                    foreach (var w in words)
                    {
                        if (pass == 0 ? h == w : (w.Length > 1 && h.StartsWith(w)))
                            return c;
                    }
                }
            }

            return -1;
        }

        private static bool HeaderMatches(string header, string[] words)
        {
            var h = (header ?? string.Empty).Trim().ToLowerInvariant();
            return words.Any(w => h == w || (w.Length > 1 && h.StartsWith(w)));
        }

        /// <summary>A header row has no more than one cell that reads as a coordinate number.</summary>
        private static bool LooksLikeHeader(List<string> row)
        {
            int nonEmpty = row.Count(c => !string.IsNullOrWhiteSpace(c));
            int numeric = row.Count(c => CoordsTextValueParser.TryParseAngle(c, out _, out _));
            return nonEmpty > 0 && numeric <= 1 && nonEmpty - numeric >= 2;
        }

        private static void FillTablePick(AiTextCoordsParsePreviewResult r, List<ColumnStats> stats, int c1, int c2, int colCount)
        {
            r.tablePickNameColIndices.Clear();
            r.tablePickElevNumericColIndices.Clear();
            for (int c = 0; c < colCount; c++)
            {
                if (c == c1 || c == c2)
                    continue;
                r.tablePickNameColIndices.Add(c);
                if (stats[c].MostlyNumeric)
                    r.tablePickElevNumericColIndices.Add(c);
            }

            r.tablePickUiSupported = r.tablePickNameColIndices.Count > 0;
        }

        private static void FillFirstRow(AiTextCoordsParsePreviewResult r, List<List<string>> rows, int dataStart, int c1, int c2)
        {
            if (dataStart < 0 || dataStart >= rows.Count)
                return;
            r.firstFeatureRowRawCells = new List<string>(rows[dataStart]);
            r.firstFeatureRowDisplaySummary = Cell(rows[dataStart], c1) + " , " + Cell(rows[dataStart], c2);
        }

        private static string UniqueName(List<string> taken, string name)
        {
            var n = string.IsNullOrWhiteSpace(name) ? "字段" : name.Trim();
            var candidate = n;
            for (int i = 2; taken.Contains(candidate); i++)
                candidate = n + "_" + i;
            return candidate;
        }

        private static string Cell(List<string> row, int c) => c >= 0 && c < row.Count ? (row[c] ?? string.Empty).Trim() : string.Empty;

        /// <summary>"\t" written as two characters becomes a tab; a blank option means "detect".</summary>
        private static string NormalizeDelimiter(string d)
        {
            if (string.IsNullOrEmpty(d))
                return null;
            if (d == "\\t")
                return "\t";
            return d;
        }

        /// <summary>True when rows were skipped or capped, cells were replaced, or every name is empty.</summary>
        public static bool HasQualityIssues(AiTextCoordsParsePreviewResult r)
        {
            if (r == null)
                return false;
            return r.invalidCoordRowsSkipped > 0 || r.maxRowsCapped > 0 || r.nameUsesEmptyStrings
                   || (r.rowIssues != null && r.rowIssues.Count > 0);
        }

        /// <summary>Maximum row issues listed in the warning block; the rest are counted.</summary>
        private const int MaxIssuesListed = 10;

        /// <summary>The warning block shown above the summary (label HTML: bold, colour, line breaks).</summary>
        public static string BuildRecognIssueHtmlBlock(AiTextCoordsParsePreviewResult r)
        {
            if (r == null || !HasQualityIssues(r))
                return string.Empty;
            var sb = new StringBuilder();
            sb.Append("<color=192,57,43><b>数据质量提示</b></color><br>");
            if (r.invalidCoordRowsSkipped > 0)
                sb.Append("· 跳过无效坐标 ").Append(r.invalidCoordRowsSkipped).Append(" 行<br>");
            if (r.maxRowsCapped > 0)
                sb.Append("· 超出上限未读取 ").Append(r.maxRowsCapped).Append(" 行<br>");
            if (r.nameUsesEmptyStrings)
                sb.Append("· 未选择名称列，名称为空<br>");
            if (r.rowIssues != null)
            {
                foreach (var issue in r.rowIssues.Take(MaxIssuesListed))
                {
                    sb.Append("· 第 ").Append(issue.sourceRowIndex).Append(" 行");
                    if (!string.IsNullOrEmpty(issue.columnName))
                        sb.Append("「").Append(Escape(issue.columnName)).Append("」");
                    sb.Append("：").Append(Escape(issue.message ?? issue.issueType));
                    if (!string.IsNullOrEmpty(issue.rawValue))
                        sb.Append("（").Append(Escape(issue.rawValue)).Append("）");
                    sb.Append("<br>");
                }

                if (r.rowIssues.Count > MaxIssuesListed)
                    sb.Append("· 另有 ").Append(r.rowIssues.Count - MaxIssuesListed).Append(" 条<br>");
            }

            sb.Append("<br>");
            return sb.ToString();
        }

        /// <summary>Escapes the markup characters and turns line breaks into &lt;br&gt;.</summary>
        public static string PlainTextToHtml(string plain)
        {
            if (string.IsNullOrEmpty(plain))
                return string.Empty;
            return Escape(plain).Replace("\r\n", "\n").Replace("\n", "<br>");
        }

        private static string Escape(string s) =>
            (s ?? string.Empty).Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
    }
}
