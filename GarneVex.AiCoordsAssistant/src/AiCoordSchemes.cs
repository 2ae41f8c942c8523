/*
 * Describes the data passed between the coordinate-parsing dialog and its preview step, and
 * supplies JSON helpers that pull a plot object out of free text. AiTextCoordsParseOptions carries
 * the user's parse choices in, and AiTextCoordsParsePreviewResult carries back the inferred
 * layout, row statistics, attribute table and plotJson. TextCoordsReadResult holds the non-empty
 * lines along with their source row numbers. AiCoordsJsonUtil finds the first brace-balanced
 * object in a text, or the first one that has a non-empty points array. It then turns that
 * object's points into WGS84 lon/lat tuples with a name and a height.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Globalization;

namespace GarneVex.AiCoordsAssistant
{
    /// <summary>对话框解析选项 → JSON。</summary>
    public class AiTextCoordsParseOptions
    {
        public string delimiter { get; set; }
        /// <summary>
        /// Nullable members let a value the user did not set be told apart from zero or false.
        /// </summary>
        public bool? hasHeader { get; set; }
        public int? dataStartIndex { get; set; }
        public int? lonOrNorthCol { get; set; }
        public int? latOrEastCol { get; set; }
        public int? nameCol { get; set; }
        public string coordMode { get; set; }
        public int? zone { get; set; }
        public double? centralMeridian { get; set; }
        public bool? swapPlaneAxes { get; set; }
        public string regionHint { get; set; }

        public int? lonLatFormat { get; set; }

        /// <summary>DAT 定宽布局：统第数据文件路径。</summary>
        public string sourceFilePath { get; set; }

        /// <summary>自动解析：文件是分隔符还是 DAT 定宽。</summary>
        public TextCoordsReadResult readResult { get; set; }

        /// <summary>为 true 时平面向 WGS84 换算使用「动态参数」面板内信息（EPSG/WKT）而非内置 WKID 表；应用后由对话框复位为 false。</summary>
        public bool useAdvancedProjectCrsOnce { get; set; }

        /// <summary>动态高级参数选项卡「变量集合」中选定的东向/北向字段索引。</summary>
        public int? planePrjPointColumnX { get; set; }

        public int? planePrjPointColumnY { get; set; }

        /// <summary>与面板一致的「平面坐标」投影（用于命名）；non-null 时源 CRS 名称以该配置为准。</summary>
        public GarneVex.DataProcessingBuilder.CoordinateSystem.CoordinateInfo projectCoordinateInfoForPlane { get; set; }

        /// <summary>表格选取：命名数据框位置在 <see cref="namePick"/>.nameCol + namePickHasHeader（相对文件行）；为 'ai'|'empty'。</summary>
        public string namePick { get; set; }

        /// <summary>列表选中列（越过分隔列）且从该非序号数值建 ZG；为 'empty' / 'ai' / 整数列竖。</summary>
        public string elevPick { get; set; }
    }

    /// <summary>预览（供 Ai 分析后可点应用按语义填表）。</summary>
    public class AiTextCoordsParsePreviewResult
    {
        public bool success { get; set; }
        public string error { get; set; }
        public string mode { get; set; }
        public double confidence { get; set; }
        public List<string> reasons { get; set; }
        public int? inferredZone { get; set; }
        public double? inferredCentralMeridian { get; set; }
        public string delimiter { get; set; }
        public int rowCount { get; set; }
        public int dataStartIndex { get; set; }
        public int? northOrLonCol { get; set; }
        public int? eastOrLatCol { get; set; }
        public int? nameCol { get; set; }
        public int? elevCol { get; set; }
        public int pointCount { get; set; }
        /// <summary>
        /// ParsePlotPoints reads this as an object whose points array holds lng or lon, lat, an
        /// optional name, and z, alt or elevation.
        /// </summary>
        public string plotJson { get; set; }
        public bool usedSurveyDatFixedLayout { get; set; }
        public bool needsMeridianFromPlaceName { get; set; }
        public bool domesticChinaGeoLikely { get; set; }

        /// <summary>平面坐标路径用了「动态参数」中的投影定义（含完整名称（显示格式）时仍可分栏命题词表区）。</summary>
        public bool usedProjectCoordinateSystemAdvanced { get; set; }

        /// <summary>随预览结果向本弹窗传递的「投影定义」摘要，供「文件属性 > 命题词表」复用（不含地图绘制）。</summary>
        public string crsDefinitionDetailForMore { get; set; }

        /// <summary>「命题词表」/数据FID 以外的 名称, 高程 及须在导出区原分隔数据开头插入的逗号（与读入列一致）的列名。</summary>
        public List<string> attributeFieldNames { get; set; }

        /// <summary>与上列索引一致：NUMBER、STRING。</summary>
        public List<string> attributeFieldTypes { get; set; }

        /// <summary>每点一行，列=<see cref="attributeFieldNames"/>。</summary>
        public List<List<string>> pointAttributeRows { get; set; }

        /// <summary>选定名称列为 true 时须 true（空名导为 0 以避免 ArcGIS 的 NULL 警告）。</summary>
        public bool nameUsesEmptyStrings { get; set; }

        /// <summary>表格选取：名称列为自动=数据FID 数值 1, 2, 3…（供 AI 推断与分析助手避免对其提示空白占位名称）。</summary>
        public bool nameUsesAutoNumbering { get; set; }

        /// <summary>表格选取跨 CGCS2000（先转 WGS84 再绘图）须接前当表解析（含 meta、原始单元）。</summary>
        public bool tablePickUiSupported { get; set; }

        public bool tablePickHasHeader { get; set; }
        public List<int> tablePickNameColIndices { get; set; }
        public List<int> tablePickElevNumericColIndices { get; set; }
        public List<string> tablePickColumnHeaders { get; set; }

        /// <summary>解析第一个数据行（不跳行开始）原始单元，供摘要核对。</summary>
        public List<string> firstFeatureRowRawCells { get; set; }

        public string firstFeatureRowDisplaySummary { get; set; }

        /// <summary>文本/分隔时：文件中的物理行数（含空行）。</summary>
        public int totalPhysicalRows { get; set; }

        /// <summary>跳过的空行数（物理行，不含已作表头/数据跳过的行—由 <see cref="TextCoordsReadResult"/> 已排除）。</summary>
        public int emptyRowsSkipped { get; set; }

        /// <summary>进入坐标逻辑、尝试解析为坐标的行数（即 <see cref="TextCoordsReadResult.Lines"/>）。</summary>
        public int dataRowsAttempted { get; set; }

        public int invalidCoordRowsSkipped { get; set; }
        public int maxRowsCapped { get; set; }

        public List<TextCoordsRowIssue> rowIssues { get; set; }
    }

    /// <summary>表格选取：记录在线表中非 ZG 格、或「名称」判为空的行；不用数值剔除。</summary>
    public sealed class TextCoordsRowIssue
    {
        public int sourceRowIndex { get; set; }
        public string issueType { get; set; }
        public string columnName { get; set; }
        public string rawValue { get; set; }
        public string resolvedValue { get; set; }
        public string message { get; set; }
    }

    /// <summary>读文本得到已去重空行的行集合。</summary>
    public sealed class TextCoordsReadResult
    {
        /// <summary>
        /// The lists start empty, so counts can be read without null checks, but a setter can still
        /// assign null, and JoinLines guards against that.
        /// </summary>
        public List<string> Lines { get; set; } = new List<string>();
        public List<int> SourceRowNumbers { get; set; } = new List<int>();
        public List<int> SkippedEmptyRowNumbers { get; set; } = new List<int>();
        public int TotalPhysicalRows { get; set; }

        /// <summary>
        /// Uses Environment.NewLine when newline is null; a null or empty Lines gives an empty
        /// string rather than null.
        /// </summary>
        public string JoinLines(string newline = null)
        {
            if (Lines == null || Lines.Count == 0)
                return string.Empty;
            return string.Join(newline ?? Environment.NewLine, Lines);
        }
    }

    /// <summary>
    /// For missing or unparseable JSON, the parse steps return null or an empty list instead of
    /// letting JObject.Parse throw.
    /// </summary>
    internal static class AiCoordsJsonUtil
    {
        /// <summary>从 JSON 文本解析 <c>points</c> 数组；坐标为 WGS84 经纬度。</summary>
        public static List<(double lon, double lat, string name, double z)> ParsePlotPoints(string plotJson)
        {
            var list = new List<(double, double, string, double)>();
            if (string.IsNullOrWhiteSpace(plotJson))
                return list;
            // Only the object that starts at the first '{' is tried, so in text like "see {x} then
            // {...points...}" the invalid {x} fails to parse and no points are returned.
            var plot = TryExtractFirstJsonObject(plotJson);
            // A points value that is not a JSON array is treated as absent.
            var pts = plot?["points"] as JArray;
            if (pts == null)
                return list;
            foreach (var it in pts)
            {
                // Entries that are not objects, or that lack a coordinate, are skipped silently,
                // so the result can be shorter than the array.
                if (!(it is JObject o))
                    continue;
                // lng takes precedence over lon when both are present.
                var ltk = o["lng"] ?? o["lon"];
                var latTk = o["lat"];
                if (ltk == null || latTk == null)
                    continue;
                // InvariantText lets both numbers and numeric strings parse with '.' as the
                // decimal mark whatever the current culture, so 116.39 and "116.39" both yield
                // 116.39.
                if (!double.TryParse(InvariantText(ltk), NumberStyles.Float, CultureInfo.InvariantCulture, out var lon))
                    continue;
                if (!double.TryParse(InvariantText(latTk), NumberStyles.Float, CultureInfo.InvariantCulture, out var lat))
                    continue;
                var nameTk = o["name"];
                var name = nameTk?.Value<string>();
                // Height falls back through z, then alt, then elevation; a missing, unparseable,
                // NaN or infinite height becomes 0.
                var zTk = o["z"] ?? o["alt"] ?? o["elevation"];
                double z = 0;
                if (zTk != null && double.TryParse(InvariantText(zTk), NumberStyles.Float, CultureInfo.InvariantCulture,
                        out var zv) &&
                    !double.IsNaN(zv) && !double.IsInfinity(zv))
                    z = zv;
                list.Add((lon, lat, name, z));
            }

            return list;
        }

        /// <summary>
        /// A JValue payload is formatted with the invariant culture so that a double survives the
        /// round trip through TryParse; other tokens use their JSON text.
        /// </summary>
        private static string InvariantText(JToken t)
        {
            return t is JValue v ? Convert.ToString(v.Value, CultureInfo.InvariantCulture) : t.ToString();
        }

        /// <summary>尝试解析第一个平衡大括号片段为 JObject（跳过内容中的字符串与转义）。</summary>
        public static JObject TryExtractFirstJsonObject(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var t = text.Trim();
            var o = t.IndexOf('{');
            if (o < 0)
                return null;
            return TryParseBalancedJsonObject(t, o);
        }

        public static JObject TryParseBalancedJsonObject(string s, int openBraceIndex)
        {
            // Rejects a start index that is out of range or not on a '{', so callers can pass any
            // index.
            if (s == null || openBraceIndex < 0 || openBraceIndex >= s.Length || s[openBraceIndex] != '{')
                return null;
            // Brace counting isolates one candidate object first, so trailing prose after the JSON
            // does not make JObject.Parse fail.
            var end = FindBalancedObjectEnd(s, openBraceIndex);
            if (end < 0)
                return null;
            try
            {
                return JObject.Parse(s.Substring(openBraceIndex, end - openBraceIndex + 1));
            }
            catch
            {
                // Balanced braces do not guarantee valid JSON, for example {a b}, and such parse
                // errors become null.
                return null;
            }
        }

        /// <summary>遍历 <paramref name="text"/> 中每个候选 <c>{</c> 起点，取首个带有非空 <c>points</c> 数组且含元素的对象（容错模型先答文本或前文含噪 JSON）。解析失败返回 <c>null</c>。</summary>
        public static JObject TryFindFirstObjectWithPoints(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return null;
            var s = text;
            // Every '{' is a candidate start, including braces nested inside an earlier object, so
            // an inner object with points can be returned when the outer one has none.
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '{')
                    continue;
                var o = TryParseBalancedJsonObject(s, i);
                if (o == null)
                    continue;
                // Objects with no points array, or with an empty one, are passed over, and
                // scanning continues at the next '{'.
                if (!(o["points"] is JArray pt))
                    continue;
                if (pt.Count > 0)
                    return o;
            }

            return null;
        }

        /// <param name="start">必须是 <c>{</c> ，无效则返回 <c>-1</c>。</param>
        private static int FindBalancedObjectEnd(string s, int start)
        {
            // Depth is counted only outside string literals; inside a string, a backslash escapes
            // the next character so that \" does not end it. For {"a":"}"} the quoted brace is
            // ignored and the index of the last character is returned.
            int depth = 0;
            bool inString = false;
            bool esc = false;
            for (int i = start; i < s.Length; i++)
            {
                char c = s[i];
                if (inString)
                {
                    if (esc)
                        esc = false;
                    else if (c == '\\')
                        esc = true;
                    else if (c == '"')
                        inString = false;
                    continue;
                }

                if (c == '"')
                {
                    inString = true;
                    continue;
                }

                if (c == '{')
                    depth++;
                else if (c == '}')
                {
                    depth--;
                    if (depth == 0)
                        return i;
                }
            }

            // Reaching the end with depth still above zero, as with truncated output, gives -1.
            return -1;
        }
    }
}
