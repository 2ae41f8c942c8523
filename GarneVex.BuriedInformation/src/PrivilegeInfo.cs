namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 埋点上报信息
    /// </summary>
    public class PrivilegeInfo
    {
        /// <summary>
        /// 受信系统登录账户
        /// </summary>
        public string userId { get; set; }

        /// <summary>
        /// 信息类型
        /// </summary>
        public int type { get; set; }

        /// <summary>
        /// 信息内容
        /// </summary>
        public object dataJson { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public int productType { get; set; } = 13;
    }
}
