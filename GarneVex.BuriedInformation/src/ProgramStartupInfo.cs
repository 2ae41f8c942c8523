namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 程序启动信息
    /// </summary>
    public class ProgramStartupInfo
    {
        //0	受信系统登录账户		string
        //登录用户
        /// <summary>
        /// 受信系统登录账户
        /// </summary>
        public string userId { get; set; }

        //1	登录时间		string
        /// <summary>
        /// 登录时间
        /// </summary>
        public string loginTimeStamp { get; set; }

        //2	计算机MAC地址		string
        /// <summary>
        /// 计算机Mac地址
        /// </summary>
        public string mac { get; set; }

        //3	计算机IP地址		string
        /// <summary>
        /// 计算机IP地址
        /// </summary>
        public string ip { get; set; }

        //4	计算机操作系统及版本		string
        //操作系统
        /// <summary>
        /// 计算机操作系统及版本
        /// </summary>
        public string os { get; set; }

        //5	GPU数量		string
        /// <summary>
        /// GPU数量
        /// </summary>
        public string gpuNumber { get; set; }

        //6	GPU版本		string
        /// <summary>
        /// GPU版本
        /// </summary>
        public string gpuVersion { get; set; }

        //7	GPU型号		string
        /// <summary>
        /// GPU型号
        /// </summary>
        public string gpuModel { get; set; }


        //8	浏览器标识符		string
        /// <summary>
        /// 浏览器标识符
        /// </summary>
        public string browser { get; set; }

        //9	软件版本		string
        //产品版本
        /// <summary>
        /// 软件版本
        /// </summary>
        public string softVersion { get; set; }

        //10	产品核心模块版本		string
        //内核版本
        /// <summary>
        /// 产品核心模块版本
        /// </summary>
        public string engineVersion { get; set; }

        //11	计算机内存		string
        //内存
        /// <summary>
        /// 开始登录的内存
        /// </summary>
        public string memory { get; set; }

        //12	开始登录的时间		string
        /// <summary>
        /// 开始登录的时间
        /// </summary>
        public string startupTime { get; set; }

        /// <summary>
        /// 检查当前文件id
        /// </summary>
        public string curUniqueId { get; set; }

        /// <summary>
        /// 授权id
        /// </summary>
        public string licenseId { get; set; }

        /// <summary>
        /// 产品类型
        /// </summary>
        public int productType { get; set; } = 13;
    }
}
