/*
 * Loads a table of coordinates from a text, dat, csv or Excel file and works out its layout: the
 * separator, which columns hold X, Y and height, the row where data starts, and whether values are
 * longitude/latitude. GetConvertByExtension picks the reader; ReadText then fills FileLines,
 * detects the separator from the first line and calls SplitLine, which builds SplitDataTable and
 * runs GetStartLineBySplitLine on candidate lines. Detection results live in instance properties
 * that SplitLine resets, and SetSplitSymbol overrides the separator and re-splits the same lines.
 * FileEncoding must be set, for example by GetEncoding, before text is read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using GarneVex.CommonTools;
using GarneVex.CommonTools.Coordinate;
using GarneVex.CommonTools.Excel;
using GarneVex.DataProcessingBuilder.CoordinateSystem;

namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    public abstract class ConvertBase
    {

        /// <summary>
        /// 根据扩展名获取读取方式
        /// </summary>
        /// <param name="path">文件的完整路径</param>
        /// <returns></returns>
        public static ConvertBase GetConvertByExtension(string path)
        {
            // Matching ignores case, so ".CSV" and ".csv" pick the same reader; any other
            // extension, including none, returns null, so callers must check the result.
            string extension = Path.GetExtension(path);
            ConvertBase convertBase = null;
            switch (extension.ToLower())
            {
                case ".txt":
                    convertBase = new TxtConvert(path); break;
                case ".dat":
                    convertBase = new DatConvert(path); break;
                case ".csv":
                    convertBase = new CsvConvert(path); break;
                case ".xls":
                case ".xlsx":
                    convertBase = new ExcelConvert(path); break;
                default:
                    break;
            }
            return convertBase;
        }

        #region 防止程序读取表头的特殊性,防止X,Lon 与Y，Lat 冲突打乱数据 程序会排查表头是否为y heightLat 如果是会略过xyh
        /// <summary>
        /// X值
        /// </summary>
        public int XIndex { get; set; } = -1;

        /// <summary>
        /// Y值
        /// </summary>
        public int YIndex { get; set; } = -1;

        /// <summary>
        /// 高度
        /// </summary>
        public int HIndex { get; set; } = -1;

        /// <summary>
        /// 真实数据开始行 默认情况下为-1
        /// </summary>
        public int StartLineIndex { get; set; } = -1;

        /// <summary>
        /// 经纬度
        /// </summary>
        public bool IsLonLat = false;
        #endregion

        /// <summary>
        /// Header names are compared with each first-line cell after Trim and ToLower; the first
        /// cell matching each list sets XIndex, YIndex or HIndex. "x" and "y" are in these lists
        /// too.
        /// </summary>
        private List<string> lons = new List<string>() { "经度", "longitude", "lon", "x" };
        private List<string> lats = new List<string>() { "纬度", "latitude", "lat", "y" };
        private List<string> hs = new List<string>() { "高度", "高程", "elevation", "height" };

        /// <summary>
        /// Set true in start-line detection only when X comes from a cell with an 8-digit integer
        /// part, with CoordinateString then holding that number; cleared at the start of each
        /// header-less line check.
        /// </summary>
        public bool IsSetCoordinate { get; set; } = false;

        /// <summary>
        /// Set when a header cell is literally x or y; GetStartLineBySplitLine then ignores the
        /// header positions and re-derives X and Y from the values.
        /// </summary>
        private bool isXy = false;

        /// <summary>
        /// Cell count of the first line, or -1 before splitting or when FileLines is empty; later
        /// longer lines add table columns but do not change it.
        /// </summary>
        public int ColumnLength { get; set; } = -1;


        /// <summary>
        /// 经纬度类型 0--纯角度 1--两位度 2--三位度 3--冒号
        /// </summary>
        public int LonLatType { get; set; } = -1;

        /// <summary>
        /// 通过不同方式读取文件
        /// </summary>
        /// <param name="path"></param>
        public ConvertBase(string path)
        {
            this.FilePath = path;
        }

        /// <summary>
        /// 文件路径
        /// </summary>
        public string FilePath { get; }

        /// <summary>
        /// 文件字符编码
        /// </summary>
        public Encoding FileEncoding { get; set; }

        /// <summary>
        /// Non-empty lines from ReadTextList or, for Excel, from the workbook; separator detection
        /// and splitting read only this list.
        /// </summary>
        public List<string> FileLines { get; set; }

        /// <summary>
        /// 已分割数据的表格
        /// </summary>
        public DataTable SplitDataTable { get; set; }

        /// <summary>
        /// 分隔符
        /// </summary>
        public SplitSymbolEnu SplitSymbol { get; set; }

        /// <summary>
        /// 分隔符
        /// </summary>
        protected char SplitSymbolStr { get; set; }

        public bool HasHeader { get; set; }

        public string CoordinateString { get; set; }

        /// <summary>
        /// The order matters: separator detection reads FileLines, and SplitLine needs both the
        /// lines and the separator.
        /// </summary>
        public virtual void ReadText()
        {
            this.ReadTextList();
            this.GetSplitSymbol();
            this.SplitLine();
        }

        /// <summary>
        /// 获取分隔符
        /// </summary>
        protected void GetSplitSymbol()
        {
            // Only the first line decides, checking comma, semicolon, space, then tab, so "x;y z"
            // picks ';'. If none occurs, SplitSymbol and SplitSymbolStr keep their earlier values,
            // which on a fresh instance is the '\0' char, and each line then splits into a single
            // cell.
            string splitLineSymbol = this.FileLines.FirstOrDefault();


            if (splitLineSymbol != null)
            {
                int i = splitLineSymbol.IndexOf(',');
                if (i < 0)
                {
                    int j = splitLineSymbol.IndexOf(';');
                    if (j < 0)
                    {
                        int k = splitLineSymbol.IndexOf(' ');
                        if (k < 0)
                        {
                            int l = splitLineSymbol.IndexOf('\t');
                            if (l < 0)
                            {

                            }
                            else
                            {
                                this.SplitSymbol = SplitSymbolEnu.Tab制表符;
                                SplitSymbolStr = '\t';
                            }

                        }
                        else
                        {
                            this.SplitSymbol = SplitSymbolEnu.空格;
                            SplitSymbolStr = ' ';
                        }
                    }
                    else
                    {
                        this.SplitSymbol = SplitSymbolEnu.分号;
                        SplitSymbolStr = ';';
                    }
                }
                else
                {
                    this.SplitSymbol = SplitSymbolEnu.逗号;
                    SplitSymbolStr = ',';
                }
            }
        }

        /// <summary>
        /// 设置分隔符
        /// </summary>
        /// <param name="splitSymbol"></param>
        public void SetSplitSymbol(SplitSymbolEnu splitSymbol)
        {
            // An enum value outside the four cases still updates SplitSymbol but leaves
            // SplitSymbolStr unchanged.
            this.SplitSymbol = splitSymbol;

            switch (splitSymbol)
            {
                case SplitSymbolEnu.Tab制表符:
                    SplitSymbolStr = '\t';
                    break;
                case SplitSymbolEnu.空格:
                    SplitSymbolStr = ' ';
                    break;
                case SplitSymbolEnu.分号:
                    SplitSymbolStr = ';';
                    break;
                case SplitSymbolEnu.逗号:
                    SplitSymbolStr = ',';
                    break;
                default:
                    break;
            }

            // Column positions found with the old separator no longer apply, so they are cleared;
            // SplitLine then rebuilds the table from the existing FileLines without rereading the
            // file.
            this.HIndex = this.StartLineIndex = this.YIndex = this.XIndex = -1;
            this.SplitLine();
        }

        /// <summary>
        /// 分割数据
        /// </summary>
        public void SplitLine()
        {
            // Clears the detection results (HIndex excepted) so a repeated split does not mix old
            // and new findings.
            this.isXy = false;
            this.HasHeader = false;
            this.IsLonLat = false;
            this.LonLatType = -1;
            this.StartLineIndex = -1;
            this.XIndex = this.YIndex = -1;
            // A new table per call, so a caller still holding the previous SplitDataTable keeps
            // the old rows.
            this.SplitDataTable = new DataTable();
            this.ColumnLength = -1;

            var line = this.FileLines.FirstOrDefault();
            if (line != null)
            {
                // Any exception ends splitting silently, leaving the table with the rows added so
                // far and the indices as found so far.
                try
                {
                    // The initial column count and the names "1列", "2列" and so on come from the
                    // first line only.
                    var valuess = line.Split(this.SplitSymbolStr).ToList();
                    this.ColumnLength = valuess.Count;

                    //获取经纬度列 获取表头属性 高度默认为-1 row 添加列
                    for (int i = 1; i <= valuess.Count; i++)
                    {
                        this.SplitDataTable.Columns.Add(string.Format("{0}列", i));
                    }
                    //若是Excel文件则需要转换
                    if (this is ExcelConvert)
                    {
                        List<string> tempValuess = new List<string>();
                        foreach (var item in valuess)
                        {
                            string tempString = StringHelper.Base64ToString(item);
                            tempValuess.Add(tempString);
                        }
                        valuess = tempValuess;
                    }

                    // For duplicate header names valuess.IndexOf returns the first position.
                    // Example: "Lon,Lat,Height" gives XIndex 0, YIndex 1, HIndex 2, and since X
                    // and Y are both found, HasHeader.
                    foreach (var item in valuess)
                    {
                        if (this.lons.Contains(item.Trim().ToLower()))
                        {
                            //判断是否为真正的经度
                            if (XIndex == -1)
                                this.XIndex = valuess.IndexOf(item);
                        }

                        if (this.lats.Contains(item.Trim().ToLower()))
                        {
                            if (YIndex == -1)
                                this.YIndex = valuess.IndexOf(item);
                        }

                        if (this.hs.Contains(item.Trim().ToLower()))
                        {
                            if (HIndex == -1)
                                this.HIndex = valuess.IndexOf(item);
                        }

                        if (item.Trim().ToLower().Equals("x") || item.Trim().ToLower().Equals("y"))
                        {
                            isXy = true;
                        }
                    }

                    if (this.XIndex >= 0 && this.YIndex >= 0)
                    {
                        this.HasHeader = true;
                    }

                    List<string> splitLines = new List<string>();

                    if (this.HasHeader)
                    {
                        splitLines = this.FileLines.Skip(1).ToList();
                    }
                    else
                    {
                        splitLines = this.FileLines.ToList();
                    }

                    //获取坐标起始行，有些文件不能读到真实坐标数据开始行
                    foreach (var item in splitLines)
                    {
                        // The search stops at the first line GetStartLineBySplitLine accepts;
                        // FileLines.IndexOf gives the first occurrence, so a line repeated earlier
                        // reports that earlier index. If no line qualifies, StartLineIndex stays
                        // -1.
                        if (this.StartLineIndex == -1)
                        {
                            var isSet = this.GetStartLineBySplitLine(item);
                            if (isSet)
                            {
                                this.StartLineIndex = FileLines.IndexOf(item);
                                break;
                            }
                        }
                    }
                    var allLines = this.FileLines.ToList();

                    // Lines above a detected start count as header: two title lines before the
                    // data give StartLineIndex 2 and HasHeader true.
                    if (this.StartLineIndex > 0)
                    {
                        HasHeader = true;
                    }

                    // Every line, header included, goes into the table; a longer line adds columns
                    // with the same naming, and earlier rows hold DBNull in them.
                    foreach (var item in allLines)
                    {
                        List<string> values = item.Split(this.SplitSymbolStr).ToList();
                        if (this is ExcelConvert)
                        {
                            List<string> tempValuess = new List<string>();
                            foreach (var itemValue in values)
                            {
                                string temp = StringHelper.Base64ToString(itemValue);
                                tempValuess.Add(temp);
                            }
                            values = tempValuess;
                        }
                        if (values.Count > this.SplitDataTable.Columns.Count)
                        {
                            for (int i = SplitDataTable.Columns.Count + 1; i <= values.Count; i++)
                            {
                                this.SplitDataTable.Columns.Add(string.Format("{0}列", i));
                            }
                        }
                        DataRow row = SplitDataTable.NewRow();
                        row.ItemArray = values.ToArray();
                        SplitDataTable.Rows.Add(row);
                    }

                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Returns whether this line looks like the first row of coordinate data, and as a side
        /// effect sets XIndex, YIndex, IsLonLat, LonLatType and possibly CoordinateString.
        /// </summary>
        private bool GetStartLineBySplitLine(string line)
        {
            var values = line.Split(this.SplitSymbolStr).ToList();

            // A header naming the columns without bare x or y is trusted; the line is only checked
            // for parseable values at those positions, and a line too short for either index is
            // rejected.
            if (HasHeader && !isXy)
            {
                //此时已经获取首行表头 确定XY为实际值类型 需判断数据是否为实际经纬度
                if (values.Count > XIndex && values.Count > YIndex)
                {
                    string lonString = values[XIndex];
                    string latString = values[YIndex];

                    if (this is ExcelConvert)
                    {
                        lonString = StringHelper.Base64ToString(lonString);
                        latString = StringHelper.Base64ToString(latString);
                    }
                    // LonLatType is taken from the raw X text, before degree conversion.
                    SetLonlatType(lonString);
                    lonString = DFMToDecmail(lonString);
                    latString = DFMToDecmail(latString);
                    if (double.TryParse(lonString, out double lon) && double.TryParse(latString, out double lat))
                    {
                        // Example: header 经度,纬度 and line "116.39,39.90" both parse, 116.39 lies
                        // between 0 and 180, so IsLonLat is true and the line is the start; an X
                        // value of 500000 gives IsLonLat false but still accepts the line.
                        if (lon > 0 && lon < 180)
                        {
                            IsLonLat = true;
                        }
                        else
                        {
                            IsLonLat = false;
                        }
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                // Without a usable header each candidate line re-detects its columns from scratch,
                // so indices found on a rejected line do not carry over.
                IsSetCoordinate = false;
                CoordinateString = "";
                //仅判断
                double tempX = -1;
                // tempX and tempXIndex hold the first latitude-range candidate until a second one
                // or a longitude-range value decides which is X.
                int tempXIndex = -1;
                this.XIndex = this.YIndex = -1;
                for (int i = 0; i <= values.Count - 1; i++)
                {
                    string wkoriginalValue = values[i];
                    string orignalValue = values[i];
                    if (this is ExcelConvert)
                    {
                        wkoriginalValue = orignalValue = StringHelper.Base64ToString(orignalValue);
                    }
                    orignalValue = DFMToDecmail(orignalValue);
                    if (double.TryParse(orignalValue, out double value))
                    {
                        // Once both columns are known, the scan stops at the next numeric cell.
                        if (XIndex >= 0 && YIndex >= 0)
                        {
                            break;
                        }
                        // Cells are classified by the digit count of their integer part: 8 gives X
                        // plus CoordinateString, 7 gives Y, 6 gives X, 5 accepts the line. Example
                        // "3512345.12,39512345.67": 3512345 has 7 digits so YIndex 0, and 39512345
                        // has 8 so XIndex 1 with CoordinateString "39512345".
                        double intZheng = Math.Floor(value);
                        if (intZheng.ToString().Length == 8)
                        {
                            if (this.XIndex == -1)
                            {
                                this.IsLonLat = false;
                                this.XIndex = i;
                                this.CoordinateString = intZheng.ToString();
                                this.IsSetCoordinate = true;
                            }
                        }
                        else if (intZheng.ToString().Length == 7)
                        {
                            if (this.YIndex == -1)
                            {
                                this.IsLonLat = false;
                                this.YIndex = i;
                            }
                        }
                        else if (intZheng.ToString().Length == 6)
                        {
                            //6位整数的投影坐标，作为X列，不记录坐标串
                            if (this.XIndex == -1)
                            {
                                this.IsLonLat = false;
                                this.XIndex = i;
                                this.IsSetCoordinate = false;
                            }
                        }
                        else if (intZheng.ToString().Length == 5)
                        {
                            //5位整数的投影坐标，直接作为起始行
                            this.IsLonLat = false;
                            // A 5-digit integer part accepts the line without setting X or Y.
                            return true;
                        }
                        else
                        {
                            // Other values count only if the integer part is 1 to 89 or 91 to 179
                            // and the original text has at least 5 digits after the '.', so
                            // "116.12345" qualifies but "116.1234" and "90.12345" do not.
                            if (intZheng > 0 && intZheng < 180)
                            {
                                double trueValue = (value - intZheng);
                                string[] valueStrs = wkoriginalValue.Split('.');
                                int valueLength = 0;
                                if (valueStrs.Length > 1)
                                {
                                    valueLength = valueStrs[1].Length;
                                }
                                // 91 to 179 is read as longitude and becomes X, and a buffered
                                // earlier candidate becomes Y: "39.12345,116.54321" gives XIndex
                                // 1, YIndex 0.
                                if (intZheng > 90 && intZheng < 180 && valueLength >= 5)
                                {
                                    if (this.XIndex == -1)
                                    {
                                        this.IsLonLat = true;
                                        this.XIndex = i;
                                        if (tempX != -1)
                                        {
                                            this.YIndex = tempXIndex;
                                        }
                                    }
                                }
                                // 1 to 89 becomes Y if X is already known; otherwise the first is
                                // buffered, and of two such values the larger is X:
                                // "39.12345,40.54321" gives XIndex 1, YIndex 0.
                                if (intZheng < 90 && intZheng > 0 && valueLength >= 5)
                                {
                                    this.IsLonLat = true;

                                    {
                                        if (this.XIndex >= 0)
                                            this.YIndex = i;
                                        else
                                        {
                                            if (tempX == -1)
                                            {
                                                tempX = value;
                                                tempXIndex = i;
                                            }
                                            else
                                            {
                                                if (tempX > value)
                                                {
                                                    this.XIndex = tempXIndex;
                                                    this.YIndex = i;
                                                }
                                                else
                                                {
                                                    this.YIndex = tempXIndex;
                                                    this.XIndex = i;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // A line is accepted when X or Y was found; LonLatType comes from that cell's
                // unconverted text.
                if (XIndex >= 0)
                {
                    string lonValue = values[this.XIndex];
                    if (this is ExcelConvert)
                    {
                        lonValue = StringHelper.Base64ToString(lonValue);
                    }
                    this.SetLonlatType(lonValue);
                    return true;
                }
                else if (YIndex >= 0)
                {
                    string latValue = values[this.YIndex];
                    if (this is ExcelConvert)
                    {
                        latValue = StringHelper.Base64ToString(latValue);
                    }
                    this.SetLonlatType(latValue);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// 将度分秒转化为度
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public string DFMToDecmail(string item)
        {
            // Returns the helper's decimal value as text when it gives one, otherwise the input
            // unchanged; an exception in the helper also returns the input, so callers simply
            // TryParse the result.
            try
            {
                string value = item;
                double? doubleValue = DuFenMiaoHelper.ConvertDMSToDecimal(item);

                if (doubleValue != null)
                {
                    value = doubleValue.ToString();
                }
                return value;
            }
            catch (System.Exception)
            {
                return item;
            }

        }

        /// <summary>
        /// Each branch assigns only while LonLatType is -1, so the first classification after
        /// SplitLine's reset sticks. Examples: "116.5" gives 0, "116°30′" gives 1, "116°30′15″"
        /// gives 2, "116:30:15" gives 3; text with only '°', or non-numeric plain text, leaves it
        /// unchanged.
        /// </summary>
        private void SetLonlatType(string item)
        {
            if (!item.Contains("°") && !item.Contains("′") && !item.Contains("″") && !item.Contains(":"))
            {
                if (double.TryParse(item, out double d))
                {
                    if (this.LonLatType == -1)
                    {
                        this.LonLatType = 0;
                    }
                }
            }
            if (item.Contains("°") && item.Contains("′") && !item.Contains("″") && !item.Contains(":"))
            {
                if (this.LonLatType == -1)
                {
                    this.LonLatType = 1;
                }
            }
            if (item.Contains("°") && item.Contains("′") && item.Contains("″") && !item.Contains(":"))
            {
                if (this.LonLatType == -1)
                {
                    this.LonLatType = 2;
                }
            }
            if (!item.Contains("°") && !item.Contains("′") && !item.Contains("″") && item.Contains(":"))
            {
                if (this.LonLatType == -1)
                {
                    this.LonLatType = 3;
                }
            }
        }

        /// <summary>
        /// 读取XYZ文本文件全部行
        /// </summary>
        /// <returns></returns>
        public List<string> ReadTextList()
        {
            // Leading empty lines are skipped and reading stops at the first empty line after
            // content; isPreBlank holds whether the previous line was non-empty. Lines "", "a",
            // "b", "", "c" give "a", "b". Whitespace-only lines count as content. FileEncoding
            // must be non-null, since File.ReadAllLines throws ArgumentNullException otherwise.
            this.FileLines = new List<string>();
            string[] lines = File.ReadAllLines(this.FilePath, this.FileEncoding);
            bool isPreBlank = false;
            foreach (var item in lines)
            {
                bool isNotBlankLine = !string.IsNullOrEmpty(item);

                if (isPreBlank && !isNotBlankLine)
                {
                    break;
                }
                if (isNotBlankLine)
                    this.FileLines.Add(item);

                isPreBlank = isNotBlankLine;
            }
            return this.FileLines;
        }

        /// <summary>
        /// 获取当前文件编码格式
        /// </summary>
        /// <returns></returns>
        public Encoding GetEncoding()
        {
            // EncodingHelper.GetType decides the encoding, with GBK as the fallback if it throws;
            // the result is also stored in FileEncoding for ReadTextList.
            try
            {
                this.FileEncoding = Encoding.GetEncoding("GBK");
                this.FileEncoding = EncodingHelper.GetType(FilePath);
            }
            catch (Exception)
            {
                this.FileEncoding = Encoding.GetEncoding("GBK");
            }
            return this.FileEncoding;
        }
    }

    public class LineValue
    {
        public LineValue()
        {
            this.Values = new List<string>();
        }
        /// <summary>
        /// 坐标值集合
        /// </summary>
        public List<string> Values { get; set; }
    }
}
