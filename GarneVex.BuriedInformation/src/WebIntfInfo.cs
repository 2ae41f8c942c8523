using GarneVex.CommonTools.DataBase;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// Web接口信息表
    /// </summary>
    public class WebIntfInfo : BaseEntity
    {

        /// <summary>
        /// 接口编号
        /// </summary>
        [Key]
        [ColumnPro("TEXT")]
        public string IntfCode { get; set; }

        /// <summary>
        /// 接口地址
        /// </summary>
        [ColumnPro("TEXT")]
        public string IntfUrl { get; set; }

        /// <summary>
        /// 头部信息
        /// </summary>
        [ColumnPro("TEXT")]
        public string Header { get; set; }

        /// <summary>
        /// 请求参数
        /// </summary>
        [ColumnPro("TEXT")]
        public string BodyParam { set; get; }
    }
}
