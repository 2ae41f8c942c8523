using NPOI.HSSF.UserModel;
using System.IO;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// Excel 97-2003
    /// </summary>
    public class ExcelXls : ExcelBase, IExcel
    {
        public ExcelXls(string path)
        {
            this.Path = path;
            if (File.Exists(path))
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    workbook = new HSSFWorkbook(fs);
                }
            }
            else
            {
                workbook = new HSSFWorkbook();
            }
        }

        public override void CreateNewWorkbook()
        {
            workbook = new HSSFWorkbook();
        }
    }
}
