/*
 * Shape of the data-list reply: an envelope with code and msg, a page object with totals and
 * records, and per-item Data rows with two display helpers, plus the DataStatus codes.
 */
using System.Collections.Generic;

namespace GarneVex.DataCenter.Class.Api.Model
{
    /// <summary>
    /// 数据列表返回数据
    /// </summary>
    public class DataListResponse
    {
        public int code { get; set; }
        public string msg { get; set; }

        public DataList data { get; set; }
    }

    public class DataList {
        public int total { get; set; }
        public int pages { get; set; }
        public int current { get; set; }
        public int size { get; set; }

        public List<Data> records { get; set; }
    }
    public class Data
    {
        public string id { get; set; }
        public string name { get; set; }
        public string fileName { get; set; }
        public int bizType { get; set; }
        public string fileType { get; set; }
        public string fileSize { get; set; }
        /// <summary>
        /// Treats fileSize as a byte count and shows it in GiB with two decimals, so "1610612736"
        /// gives "1.50GB". Null or non-numeric text gives "".
        /// </summary>
        public string FileSizeGB {
            get {
                double size;
                if (double.TryParse(fileSize, out size))
                {
                    return (size / 1024 / 1024 / 1024).ToString("0.00")+"GB";
                }
                else {  
                    return "";
                }
            }
        }
        public int status { get; set; }
        /// <summary>
        /// Shows the DataStatus member name for status. A value with no member, such as 60, prints
        /// as "60" because Enum.ToString falls back to the number.
        /// </summary>
        public string statusStr {
            get {
                try
                {
                    DataStatus dataStatus = (DataStatus)status;
                    return dataStatus.ToString();
                }
                catch (System.Exception)
                {
                    return status.ToString();
                }
            }
        }
        public string fileMd5 { get; set; }
        public string thumbnail { get; set; }
        public string uploadUuid { get; set; }
        public string uploadStartTime { get; set; }
        public string uploadFinishTime { get; set; }
        public string processStartTime { get; set; }
        public string processFinishTime { get; set; }
        public string storagePath { get; set; }
        public string sourcePath { get; set; }
        public string remark { get; set; }
        public string dataGroupId { get; set; }
        public string createBy { get; set; }
        public string createTime { get; set; }
        public string updateBy { get; set; }
        public string updateTime { get; set; }
        public string delFlag { get; set; }
        public string tenantId { get; set; }
        public string errorReason { get; set; }
        public string isPublish { get; set; }
    }
    /// <summary>
    /// Codes come in groups of ten, one group per processing stage; 52 is the status that
    /// DataApi.GetDataList asks for.
    /// </summary>
    public enum DataStatus
    {
        上传中 = 10,
        上传成功 = 11,
        上传失败 = 12,
        待解压 = 20,
        解压中 = 21,
        解压成功 = 22,
        解压失败 = 23,
        待转换 = 30,
        转换中 = 31,
        转换成功 = 32,
        转换失败 = 33,
        待入库 = 40,
        入库中 = 41,
        入库成功 = 42,
        入库失败 = 43,
        待发布 = 50,
        发布中 = 51,
        发布成功 = 52,
        发布失败 = 53,
    }
}
