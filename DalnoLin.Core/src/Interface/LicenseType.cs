namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// Online has no explicit value, so it takes the next integer after Net, which is 4. Inserting
    /// a member before it would shift that value.
    /// </summary>
    public enum LicenseType
    {
        /// <summary>
        /// 无授权
        /// </summary>
        None = 0,

        /// <summary>
        /// 文件授权
        /// </summary>
        File = 1,

        /// <summary>
        /// 硬件授权
        /// </summary>
        Hard = 2,

        /// <summary>
        /// 网络授权
        /// </summary>
        Net = 3,

        /// <summary>
        /// 在线授权
        /// </summary>
        Online,
        // Names the files of program D's frame (DalnoLin.Controls) use.
        Hardware = Hard,
        Network = Net,
    }
}
