/*
 * Picks a spreadsheet reader/writer from the file extension and offers static shortcuts that read
 * a workbook into a DataSet or write a DataSet or list into it. When the extension is unsupported,
 * the shortcuts do nothing. GetData turns each DataTable row into a new object of the caller's
 * type by matching column names to property names.
 */
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System;
using System.Data;
using System.IO;
using System.Collections.Generic;
using GarneVex.CommonTools.Excel;
using System.Reflection;

namespace GarneVex.CommonTools
{
    public class ExcelHelp
    {
        /// <summary>
        /// 获取当前excel读写对象
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static IExcel GetExcel(string path)
        {
            IExcel excel = null;
            string extension = Path.GetExtension(path);

            // The comparison is case-insensitive, so ".XLSX" also selects ExcelXlsx. Any other
            // extension, or none, leaves excel null.
            if (extension.ToLower() == ".xls")
            {
                excel = new ExcelXls(path);
            }
            else if (extension.ToLower() == ".xlsx")
            {
                excel = new ExcelXlsx(path);
            }
            else if (extension.ToLower()==".csv")
            {
                excel = new ExcelCsv(path);
            }
            return excel;
        }

        /// <summary>
        /// 读取excel数据
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static DataSet GetExcelData(string path)
        {
            IExcel excel = GetExcel(path);
            DataSet ds = new DataSet();

            // This replaces the empty DataSet created above, so an unsupported extension returns
            // null rather than an empty set.
            ds = excel?.ReadData();

            return ds;

        }

        /// <summary>
        /// 创建新的excel并写入数据
        /// </summary>
        /// <param name="path"></param>
        /// <param name="ds"></param>
        public static void CreateNewExcel(string path, DataSet ds)
        {
            IExcel excel = GetExcel(path);

            if (excel == null) return;

            // A fresh workbook is created before writing; the WriteExcel overloads write without
            // this step.
            excel.CreateNewWorkbook();

            excel.WriteData(ds);

        }

        /// <summary>
        /// 写入excel
        /// </summary>
        /// <param name="path"></param>
        /// <param name="ds"></param>
        public static void WriteExcel(string path, DataSet ds)
        {
            IExcel excel = GetExcel(path);

            if (excel == null) return;

            excel.WriteData(ds);

        }

        /// <summary>
        /// 写入excel
        /// </summary>
        /// <param name="path"></param>
        /// <param name="datas"></param>
        public static void WriteExcel(string path, List<ExcelData> datas)
        {
            IExcel excel = GetExcel(path);

            if (excel == null) return;

            excel.WriteData(datas);

        }

        /// <summary>
        /// 写入excel
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="path"></param>
        /// <param name="datas"></param>
        public static void WriteExcel<T>(string path, List<T> datas)
        {
            IExcel excel = GetExcel(path);

            if (excel == null) return;

            excel.WriteData(datas);
        }

        /// <summary>
        /// 获取数据
        /// </summary> 
        /// <typeparam name="T"></typeparam> 
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<T> GetData<T>(DataTable dt)
        {

            List<T> ts = new List<T>();// 定义集合  
            // Properties are read once per call and searched for each column by exact,
            // case-sensitive name. Columns with no matching property are skipped.
            List<PropertyInfo> fls = new List<PropertyInfo>(typeof(T).GetProperties());
            foreach (DataRow dr in dt.Rows)
            {
                // T needs a public parameterless constructor. Each row yields one object, even
                // when no column matched.
                T t = Activator.CreateInstance<T>();
                for (int i = 0; i < dt.Columns.Count; i++)
                {

                    PropertyInfo fl = fls.Find(p => p.Name == dt.Columns[i].ColumnName);
                    if (fl != null)
                    {
                        try
                        {
                            // DBNull cells are skipped, so the property keeps its default value.
                            if (!System.Convert.IsDBNull(dr[i]))
                            {

                                object obj = null; //对可空类型进行判断转换(*必须对可空字段进行判断,否则会报错) 
                                // ChangeType cannot target Nullable<T> directly, so the underlying
                                // type is used. For example, a double cell bound to an int?
                                // property is converted to int and then stored in the nullable.
                                if (fl.PropertyType.ToString().Contains("System.Nullable"))
                                {
                                    obj = System.Convert.ChangeType(dr[i], System.Nullable.GetUnderlyingType(fl.PropertyType));
                                }
                                else
                                {
                                    obj = System.Convert.ChangeType(dr[i], fl.PropertyType);
                                }

                                fl.SetValue(t, obj, null); //绑定字段
                            }
                        }
                        catch (Exception e)
                        {
                            // Any conversion or assignment failure stops the whole read with this
                            // fixed message.
                            throw new Exception("Excel，文档有误");
                        }
                    }
                }
                ts.Add(t);
            }

            return ts;
        }


    }
}
