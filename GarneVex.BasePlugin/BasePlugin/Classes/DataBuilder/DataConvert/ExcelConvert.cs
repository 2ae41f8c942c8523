/*
 * Reads a workbook through ExcelHelp instead of as text, then runs the base separator detection
 * and splitting; ConvertBase passes each Excel cell through StringHelper.Base64ToString.
 */
using GarneVex.CommonTools;
using GarneVex.CommonTools.Excel;

namespace GarneVex.BasePlugin.Classes.DataBuilder.DataConvert
{
    public class ExcelConvert : ConvertBase
    {
        public ExcelConvert(string path) : base(path)
        {
        }
        public override void ReadText()
        {
            IExcel excel = ExcelHelp.GetExcel(this.FilePath);
            // Without a workbook nothing is read or split.
            if (excel != null)
            {
                this.FileLines = excel.ReadToCsvLines(0);
                this.GetSplitSymbol();
                this.SplitLine();
            }
        }
    }
}
