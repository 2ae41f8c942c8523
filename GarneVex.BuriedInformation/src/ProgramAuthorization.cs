namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 程序授权信息
    /// </summary>
    public class ProgramAuthorization
    {
        //1	用户MAC地址		string
        /// <summary>
        /// 用户MAC地址
        /// </summary>
        public string  userMacAddress { get; set; }

        //2	账户类型		integer
        /// <summary>
        /// 账户类型
        /// </summary>
        public int? accountType { get; set; }

        //3	许可证类型
        /// <summary>
        /// 许可证类型
        /// </summary>
        public int? licenseType { get; set; }

        //4	授权类型
        /// <summary>
        /// 授权类型
        /// </summary>
        public int authorizationType { get; set; }

        //5	验证通过时间		string
        /// <summary>
        /// 验证通过时间
        /// </summary>
        public string verifyPassTime { get; set; }

        //6	授权ID		string
        /// <summary>
        /// 授权ID
        /// </summary>
        public string licenseId { get; set; }

        //7	授权到期时间		string
        /// <summary>
        /// 授权到期时间
        /// </summary>
        public string licenseDueTime { get; set; }

        /// <summary>
        /// 检查当前文件id
        /// </summary>
        public string curUniqueId { get; set; }
    }

}
