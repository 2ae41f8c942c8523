using NPOI.XSSF.UserModel;
using System.IO;
using System.Linq;
using System.Text;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// CSV文本：读入为单个工作表，写出为逗号分隔文本
    /// </summary>
    public class ExcelCsv : ExcelBase, IExcel
    {
        public ExcelCsv(string path)
        {
            this.Path = path;
            CreateNewWorkbook();
            if (File.Exists(path))
            {
                var sheet = workbook.CreateSheet(System.IO.Path.GetFileNameWithoutExtension(path));
                string[] lines = File.ReadAllLines(path, EncodingHelper.GetType(path));
                for (int r = 0; r < lines.Length; r++)
                {
                    var row = sheet.CreateRow(r);
                    string[] cells = lines[r].Split(',');
                    for (int c = 0; c < cells.Length; c++)
                    {
                        row.CreateCell(c).SetCellValue(cells[c]);
                    }
                }
            }
        }

        public override void CreateNewWorkbook()
        {
            workbook = new XSSFWorkbook();
        }

        protected override void Save()
        {
            StringBuilder sb = new StringBuilder();
            var sheet = workbook.GetSheetAt(0);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                var row = sheet.GetRow(r);
                if (row == null) { sb.AppendLine(); continue; }
                sb.AppendLine(string.Join(",", Enumerable.Range(0, System.Math.Max((int)row.LastCellNum, 0)).Select(c => CellText(row.GetCell(c)))));
            }
            File.WriteAllText(Path, sb.ToString(), Encoding.UTF8);
        }
    }
}
