namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// 写入Excel的单元格数据
    /// </summary>
    public class ExcelData
    {
        public string SheetName { get; set; }
        public int Row { get; set; }
        public int Column { get; set; }
        public string Value { get; set; }
    }
}
