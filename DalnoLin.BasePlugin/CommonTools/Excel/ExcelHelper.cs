// Program D's Excel reader of the base plug-in's import forms (DalnoLin.CommonTools.Excel), missing from the tree:
// it reads through the shared library's readers (GarneVex.CommonTools.ExcelHelp, NPOI for .xls/.xlsx, text for .csv).
using System.Data;
using GarneVex.CommonTools;

namespace DalnoLin.CommonTools.Excel
{
    /// <summary>
    /// Reads one sheet of a workbook into a table.
    /// </summary>
    public static class ExcelHelper
    {
        /// <summary>
        /// The sheet at <paramref name="sheetIndex"/> (0 is the first) as a table whose columns are named by the
        /// sheet's first row and whose rows are the rows below it, cell values as text. Null when the file is not
        /// .xls, .xlsx or .csv, or the workbook has no such sheet. A file another program holds open throws IOException.
        /// </summary>
        public static DataTable ImportExcel(string filePath, int sheetIndex)
        {
            DataSet ds = ExcelHelp.GetExcelData(filePath);
            if (ds == null || sheetIndex < 0 || sheetIndex >= ds.Tables.Count) return null;
            return ds.Tables[sheetIndex];
        }
    }
}
