using System.Collections.Generic;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// 工作表转出的CSV行及其来源工作表
    /// </summary>
    public class TextCoordsCsvLinesReadResult
    {
        public string SheetName { get; set; }
        public List<string> Lines { get; set; } = new List<string>();
    }
}
