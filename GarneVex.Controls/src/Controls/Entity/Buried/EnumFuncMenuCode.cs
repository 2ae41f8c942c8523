namespace GarneVex.Controls.Entity.Buried
{
    /// <summary>
    /// 功能埋点编码
    /// </summary>
    public enum EnumFuncMenuCode
    {
        /// <summary>
        /// 新建项目
        /// </summary>
        CreateNewProject=5001,
        /// <summary>
        /// 保存项目
        /// </summary>
        SaveProject =5002,
        /// <summary>
        /// 打开项目
        /// </summary>
        OpenProject =5003,
        /// <summary>
        /// 打开遥感影像
        /// </summary>
        OpenImgTerrainData = 5004,
        /// <summary>
        /// 加载遥感影像数据包
        /// </summary>
        LoadImgTerrainData = 5005,
        /// <summary>
        /// 打开CAD-数据
        /// </summary>
        OpenCADData = 5006,
        /// <summary>
        /// 加载CAD数据
        /// </summary>
        LoadCADData = 5007,
        /// <summary>
        /// 新建页面
        /// </summary>
        CreateNewPage =5008,
        /// <summary>
        /// 删除页面
        /// </summary>
        DeletePage =5009,
        /// <summary>
        /// 启动PPT
        /// </summary>
        StartPPTReport = 5010,
        /// <summary>
        /// 翻页
        /// </summary>
        FilpOver=5011,
        /// <summary>
        /// 退出报告
        /// </summary>
        ExitPPTReport =5012,
        /// <summary>
        /// 源数据库点击条目
        /// </summary>
        OnlineCaseClickItem =5013,
        /// <summary>
        /// 点击下载按钮
        /// </summary>
        OnlineCaseClickDownloadButton =5014,
        /// <summary>
        /// 在线案例下载成功
        /// </summary>
        OnlineCaseDownloadSuccess =5015,
        /// <summary>
        /// 在线案例下载后打开
        /// </summary>
        OnlineCaseDownloadOpen =5016,
        /// <summary>
        /// PPT编辑 图片上传
        /// </summary>
        PPTEditUploadImg =5017,
        /// <summary>
        /// PPT编辑 视频上传
        /// </summary>
        PPTEditUploadVideo =5018,
        /// <summary>
        /// 下载模型库zip包（MyData文件夹）
        /// </summary>
        DownloadModelLibraryZip =5019,
        /// <summary>
        /// 打开模型库（地球的模型默认库）
        /// </summary>
        OpenModeLibrary =5020,
        /// <summary>
        /// 打开高级搜索
        /// </summary>
        OpenSearchPlace =5021,
        /// <summary>
        /// 联系我们
        /// </summary>
        ContactUs = 5022,
        /// <summary>
        /// 帮助文档
        /// </summary>
        HelpDocument = 5023,
        /// <summary>
        /// 视频教程
        /// </summary>
        VideoTutorial = 5024
    }
}
