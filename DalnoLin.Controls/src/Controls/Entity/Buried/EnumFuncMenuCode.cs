namespace DalnoLin.Controls.Entity.Buried
{
    /// <summary>
    /// Each code is given explicitly from 5001 to 5024, so reordering members keeps the numbers. A
    /// new entry needs its own unused code.
    /// </summary>
    public enum EnumFuncMenuCode
    {
        /// <summary>
        /// 创建新项目
        /// </summary>
        CreateNewProject = 5001,
        /// <summary>
        /// 保存项目
        /// </summary>
        SaveProject = 5002,
        /// <summary>
        /// 打开项目
        /// </summary>
        OpenProject = 5003,
        /// <summary>
        /// 打开影像、地形
        /// </summary>
        OpenImgTerrainData = 5004,
        /// <summary>
        /// 加载影像、地形
        /// </summary>
        LoadImgTerrainData = 5005,
        /// <summary>
        /// 打开CAD
        /// </summary>
        OpenCADData = 5006,
        /// <summary>
        /// 加载CAD
        /// </summary>
        LoadCADData = 5007,
        /// <summary>
        /// 创建新页面
        /// </summary>
        CreateNewPage = 5008,
        /// <summary>
        /// 删除页面
        /// </summary>
        DeletePage = 5009,
        /// <summary>
        /// 开始演示
        /// </summary>
        StartPPTReport = 5010,
        /// <summary>
        /// 翻页
        /// </summary>
        FilpOver = 5011,
        /// <summary>
        /// 退出演示
        /// </summary>
        ExitPPTReport = 5012,
        /// <summary>
        /// 在线案例点击
        /// </summary>
        OnlineCaseClickItem = 5013,
        /// <summary>
        /// 在线案例下载
        /// </summary>
        OnlineCaseClickDownloadButton = 5014,
        /// <summary>
        /// 在线案例下载成功
        /// </summary>
        OnlineCaseDownloadSuccess = 5015,
        /// <summary>
        /// 在线案例下载成功后点击打开
        /// </summary>
        OnlineCaseDownloadOpen = 5016,
        /// <summary>
        /// 演示文档图片上传
        /// </summary>
        PPTEditUploadImg = 5017,
        /// <summary>
        /// 演示文档视频上传
        /// </summary>
        PPTEditUploadVideo = 5018,
        /// <summary>
        /// 模型库首次下载
        /// </summary>
        DownloadModelLibraryZip = 5019,
        /// <summary>
        /// 打开模型库
        /// </summary>
        OpenModeLibrary = 5020,
        /// <summary>
        /// 打开地名搜索
        /// </summary>
        OpenSearchPlace = 5021,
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
