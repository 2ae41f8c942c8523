using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using NPOI.XSSF.UserModel;
using Path = System.IO.Path;

namespace GarneVex.EngineeringAnalysis.Classes.EarthWork
{
    // The other half of BaseEarthworkUIService (missing from the tree): the workbook that the
    // earthwork export writes for .xls and .xlsx files.
    public partial class BaseEarthworkUIService
    {
        /// <summary>
        /// Writes the grid-cell table to an .xls (or, by extension, .xlsx) workbook: the column
        /// captions as the first row, with the captions that span two or three columns merged
        /// (格网点坐标 over the three coordinates, the averages and the volumes over their fill
        /// and cut columns), then every row of the table (its first row is the second caption
        /// row), an empty row, and the summary (item, value, unit).
        /// </summary>
        public void CreateExcelData(string path)
        {
            IWorkbook workbook = Path.GetExtension(path).ToLower() == ".xlsx"
                ? (IWorkbook)new XSSFWorkbook()
                : new HSSFWorkbook();
            ISheet sheet = workbook.CreateSheet("土方量");

            int rowIndex = 0;
            IRow captionRow = sheet.CreateRow(rowIndex++);
            for (int c = 0; c < cellDataTable.Columns.Count; c++)
            {
                captionRow.CreateCell(c).SetCellValue(cellDataTable.Columns[c].Caption);
            }
            // A caption followed by blank captions spans those columns.
            for (int c = 0; c < cellDataTable.Columns.Count; c++)
            {
                int last = c;
                while (last + 1 < cellDataTable.Columns.Count && string.IsNullOrWhiteSpace(cellDataTable.Columns[last + 1].Caption))
                {
                    last++;
                }
                if (last > c && !string.IsNullOrWhiteSpace(cellDataTable.Columns[c].Caption))
                {
                    sheet.AddMergedRegion(new CellRangeAddress(0, 0, c, last));
                }
                c = last;
            }

            foreach (DataRow dataRow in cellDataTable.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int c = 0; c < cellDataTable.Columns.Count; c++)
                {
                    WriteCell(row.CreateCell(c), dataRow[c]);
                }
            }

            rowIndex++;
            foreach (DataRow summaryRow in resultSummaryTable.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int c = 0; c < resultSummaryTable.Columns.Count; c++)
                {
                    WriteCell(row.CreateCell(c), summaryRow[c]);
                }
            }

            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(stream);
            }
        }

        /// <summary>
        /// Numbers (and text that reads as a number) are written as numbers, the rest as text.
        /// </summary>
        private static void WriteCell(ICell cell, object value)
        {
            if (value == null || value is System.DBNull)
            {
                return;
            }
            if (value is double d)
            {
                cell.SetCellValue(d);
            }
            else if (double.TryParse(value.ToString(), System.Globalization.NumberStyles.Float,
                System.Globalization.CultureInfo.InvariantCulture, out double parsed))
            {
                cell.SetCellValue(parsed);
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }
    }
}
