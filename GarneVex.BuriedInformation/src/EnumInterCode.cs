namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 接口编码
    /// </summary>
    public enum EnumInterCode
    {
        /// <summary>
        ///登录时授权信息（440登录）
        /// </summary>        
        programstartup=0,

        /// <summary>
        ///菜单操作信息（300更多应用-个人设置、500操作-项目新建...）按钮操作和菜单操作合并
        /// </summary>        
        programrunning=1,

        /// <summary>
        ///程序异常信息
        /// </summary>        
        programexception=2,

        /// <summary>
        ///授权信息
        /// </summary>        
        programauthorization=3,

        /// <summary>
        ///程序退出（Close）
        /// </summary>        
        programclose=4,

    }
}
