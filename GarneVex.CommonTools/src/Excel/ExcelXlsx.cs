/*
 * Wraps an .xlsx workbook held in the inherited workbook field. The constructor loads the file at
 * path when it exists or starts an empty XSSFWorkbook, and CreateNewWorkbook replaces the current
 * workbook with an empty one.
 */
using NPOI;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using System.IO;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// Excel 2007
    /// </summary>
    public class ExcelXlsx : ExcelBase, IExcel
    {
        public ExcelXlsx(string path)
        {
            this.Path = path;
            if (workbook == null)
            {
                if (File.Exists(path))
                {
                    // The read-only stream is disposed as soon as the workbook has been built from
                    // it.
                    using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                    {
                        workbook = new XSSFWorkbook(fs);
                    }
                }
                else
                {
                    workbook = new XSSFWorkbook();
                }

            }
        }
        public override void CreateNewWorkbook()
        {
            workbook = new XSSFWorkbook();
        }
    }

}
