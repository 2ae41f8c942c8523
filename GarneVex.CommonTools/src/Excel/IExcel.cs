using NPOI.SS.UserModel;
using System.Collections.Generic;
using System.Data;

namespace GarneVex.CommonTools.Excel
{
    /// <summary>
    /// excel接口服务
    /// </summary>
    public interface IExcel
    {
        /// <summary>
        /// 文件路径
        /// </summary>
        string Path { get; set; }

        /// <summary>
        /// 工作簿
        /// </summary>
        IWorkbook Workbook { get; }

        /// <summary>
        /// 读取Excel数据
        /// </summary>
        /// <returns>DataSet数据集合</returns>
        DataSet ReadData();

        /// <summary>
        /// 读取指定工作表并转为 CSV 行
        /// </summary>
        List<string> ReadToCsvLines(int sheetIndex);

        /// <summary>
        /// 读取指定工作表并转为 CSV 行及其附加信息
        /// </summary>
        TextCoordsCsvLinesReadResult ReadToCsvLinesWithMeta(int sheetIndex);

        /// <summary>
        /// 创建新工作簿
        /// </summary>
        void CreateNewWorkbook();

        /// <summary>
        /// 写入Excel数据
        /// </summary>
        /// <param name="dataSet">写入的数据</param>
        void WriteData(DataSet dataSet);

        /// <summary>
        /// 写入Excel数据
        /// </summary>
        /// <param name="list">写入的集合数据</param>
        void WriteData<T>(List<T> list);

        /// <summary>
        /// 写入Excel数据
        /// </summary>
        /// <param name="datas">写入的数据</param>
        void WriteData(List<ExcelData> datas);
    }
}
