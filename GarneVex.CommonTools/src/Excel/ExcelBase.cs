using NPOI.SS.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// Excel读写基类：每个工作表对应一个DataTable，首行为列名
    /// </summary>
    public abstract class ExcelBase
    {
        protected IWorkbook workbook;

        /// <summary>
        /// 文件路径
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 工作簿
        /// </summary>
        public IWorkbook Workbook => workbook;

        public abstract void CreateNewWorkbook();

        public virtual DataSet ReadData()
        {
            DataSet ds = new DataSet();
            for (int s = 0; s < workbook.NumberOfSheets; s++)
            {
                ISheet sheet = workbook.GetSheetAt(s);
                DataTable dt = new DataTable(sheet.SheetName);
                IRow header = sheet.GetRow(sheet.FirstRowNum);
                if (header != null)
                {
                    for (int c = 0; c < header.LastCellNum; c++)
                    {
                        string name = CellText(header.GetCell(c));
                        dt.Columns.Add(string.IsNullOrEmpty(name) || dt.Columns.Contains(name) ? "Column" + (c + 1) : name);
                    }
                    for (int r = sheet.FirstRowNum + 1; r <= sheet.LastRowNum; r++)
                    {
                        IRow row = sheet.GetRow(r);
                        if (row == null) continue;
                        DataRow dr = dt.NewRow();
                        for (int c = 0; c < dt.Columns.Count; c++)
                        {
                            dr[c] = CellText(row.GetCell(c));
                        }
                        dt.Rows.Add(dr);
                    }
                }
                ds.Tables.Add(dt);
            }
            return ds;
        }

        public virtual List<string> ReadToCsvLines(int sheetIndex)
        {
            // Each cell is Base64 text, so a comma inside a cell cannot split it; the reader decodes after splitting.
            return ReadCsvLines(sheetIndex, v => v.Base64()).Lines;
        }

        public virtual TextCoordsCsvLinesReadResult ReadToCsvLinesWithMeta(int sheetIndex)
        {
            // Plain CSV text, as the text-coordinates parser reads a .csv file: a cell holding a comma or a quote is quoted.
            return ReadCsvLines(sheetIndex, v => v.IndexOfAny(new[] { ',', '"' }) < 0 ? v : "\"" + v.Replace("\"", "\"\"") + "\"");
        }

        private TextCoordsCsvLinesReadResult ReadCsvLines(int sheetIndex, Func<string, string> cellText)
        {
            TextCoordsCsvLinesReadResult result = new TextCoordsCsvLinesReadResult();
            if (sheetIndex < 0 || sheetIndex >= workbook.NumberOfSheets) return result;
            ISheet sheet = workbook.GetSheetAt(sheetIndex);
            result.SheetName = sheet.SheetName;
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null || row.LastCellNum <= 0) continue;
                string[] cells = new string[row.LastCellNum];
                for (int c = 0; c < cells.Length; c++)
                {
                    cells[c] = cellText(CellText(row.GetCell(c)));
                }
                result.Lines.Add(string.Join(",", cells));
            }
            return result;
        }

        public virtual void WriteData(DataSet dataSet)
        {
            foreach (DataTable dt in dataSet.Tables)
            {
                ISheet sheet = GetOrCreateSheet(dt.TableName);
                IRow header = sheet.CreateRow(0);
                for (int c = 0; c < dt.Columns.Count; c++)
                {
                    header.CreateCell(c).SetCellValue(dt.Columns[c].ColumnName);
                }
                for (int r = 0; r < dt.Rows.Count; r++)
                {
                    IRow row = sheet.CreateRow(r + 1);
                    for (int c = 0; c < dt.Columns.Count; c++)
                    {
                        row.CreateCell(c).SetCellValue(Convert.ToString(dt.Rows[r][c]));
                    }
                }
            }
            Save();
        }

        public virtual void WriteData<T>(List<T> list)
        {
            DataTable dt = new DataTable(typeof(T).Name);
            var props = typeof(T).GetProperties();
            foreach (var p in props) dt.Columns.Add(p.Name);
            foreach (T item in list)
            {
                dt.Rows.Add(props.Select(p => (object)Convert.ToString(p.GetValue(item, null))).ToArray());
            }
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            WriteData(ds);
        }

        public virtual void WriteData(List<ExcelData> datas)
        {
            foreach (ExcelData data in datas)
            {
                ISheet sheet = GetOrCreateSheet(data.SheetName);
                IRow row = sheet.GetRow(data.Row) ?? sheet.CreateRow(data.Row);
                ICell cell = row.GetCell(data.Column) ?? row.CreateCell(data.Column);
                cell.SetCellValue(data.Value);
            }
            Save();
        }

        protected ISheet GetOrCreateSheet(string name)
        {
            if (string.IsNullOrEmpty(name)) name = "Sheet" + (workbook.NumberOfSheets + 1);
            return workbook.GetSheet(name) ?? workbook.CreateSheet(name);
        }

        protected virtual void Save()
        {
            using (FileStream fs = new FileStream(Path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(fs);
            }
        }

        protected static string CellText(ICell cell)
        {
            if (cell == null) return string.Empty;
            CellType type = cell.CellType == CellType.Formula ? cell.CachedFormulaResultType : cell.CellType;
            switch (type)
            {
                case CellType.Numeric:
                    return DateUtil.IsCellDateFormatted(cell) ? cell.DateCellValue.ToString() : cell.NumericCellValue.ToString(System.Globalization.CultureInfo.InvariantCulture);
                case CellType.Boolean:
                    return cell.BooleanCellValue.ToString();
                case CellType.String:
                    return cell.StringCellValue;
                default:
                    return string.Empty;
            }
        }
    }
}
