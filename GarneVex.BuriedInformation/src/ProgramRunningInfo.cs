using Newtonsoft.Json.Linq;
using GarneVex.Core;

namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 程序运行信息
    /// </summary>
    public class ProgramRunningInfo
    {
        //0	受信系统登录账户		string
        /// <summary>
        /// 受信系统登录账户
        /// </summary>
        public string userId { get; set; }= "";

        //1	登录时间		string
        /// <summary>
        /// 登录时间
        /// </summary>
        public string loginTimeStamp { get; set; } = "";

        //操作时间		string
        /// <summary>
        /// 操作时间
        /// </summary>
        public string operationTime { get; set; } = "";

        //操作按钮对应菜单码int
        /// <summary>
        /// 操作按钮对应菜单码
        /// </summary>
        public int menuCode { get; set; }

        //操作状态		string
        /// <summary>
        /// 操作状态
        /// </summary>
        public string status { get; set; } = "";

        //发生更改的信息（例如发生位置状态更改 新状态为开启/关闭）	json	非空
        /// <summary>
        /// 发生更改的信息（例如发生位置状态更改 新状态为开启/关闭）
        /// </summary>
        public JObject target { get; set; } = null;

        /// <summary>
        /// 产品类型
        /// </summary>
        public int productType { get; set; } =13;
    }
}
