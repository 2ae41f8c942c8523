using GarneVex.CommonTools.DataBase;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 埋点信息实体类
    /// </summary>
    public class BuriedPointInfo: BaseEntity
    {
        /// <summary>
        /// Primary key; filled with a new GUID per event by AddDataToSQL.
        /// </summary>
        [Key]
        [ColumnPro("TEXT")]
        public string Id { get; set; }

        /// <summary>
        /// 接口编号
        /// </summary>
        [ColumnPro("TEXT")]
        public string IntfCode { get; set; }


        /// <summary>
        /// 离线数据
        /// </summary>
        [ColumnPro("TEXT")]
        public string OfflineData { get; set; }

        /// <summary>
        /// 创建时间
        /// </summary>
        [ColumnPro("TEXT")]
        public string CreateTime { set; get; }

        /// <summary>
        /// 数据是否已被上传标志(0未上传 1已上传)
        /// </summary>
        [ColumnPro("INTEGER")]
        public int Flag { set; get; }

    }
}
