namespace GarneVex.BuriedInformation
{
    /// <summary>
    /// 功能菜单编码
    /// </summary>
    public enum EnumFuncMenuCode
    {
        /// <summary>
        /// 新建工程
        /// </summary>        
        CreateNewProject = 5001,

        /// <summary>
        ///保存工程
        /// </summary> 
        SaveProject = 5002,

        /// <summary>
        ///打开工程
        /// </summary> 
        OpenProject = 5003,

        /// <summary>
        ///添加影像/地形
        /// </summary> 
        OpenImgTerrainData = 5004,

        /// <summary>
        ///加载影像/地形
        /// </summary> 
        LoadImgTerrainData = 5005,

        /// <summary>
        ///添加CAD
        /// </summary> 
        OpenCADData = 5006,

        /// <summary>
        ///加载CAD
        /// </summary> 
        LoadCADData = 5007,

        /// <summary>
        ///添加新页面
        /// </summary> 
        CreateNewPage = 5008,

        /// <summary>
        ///删除页面
        /// </summary> 
        DeletePage = 5009,

        /// <summary>
        ///开始演示
        /// </summary> 
        StartPPTReport = 5010,

        /// <summary>
        ///翻页
        /// </summary> 
        FilpOver = 5011,

        /// <summary>
        ///退出演示
        /// </summary> 
        ExitPPTReport = 5012,

        /// <summary>
        ///案例点击列表
        /// </summary> 
        OnlineCaseClickItem = 5013,

        /// <summary>
        ///案例点击下载
        /// </summary> 
        OnlineCaseClickDownloadButton = 5014,

        /// <summary>
        ///案例下载成功
        /// </summary> 
        OnlineCaseDownloadSuccess = 5015,

        /// <summary>
        ///案例下载打开
        /// </summary> 
        OnlineCaseDownloadOpen = 5016,

        /// <summary>
        ///编辑界面插入图片
        /// </summary> 
        PPTEditUploadImg = 5017,

        /// <summary>
        ///编辑界面插入视频
        /// </summary> 
        PPTEditUploadVideo = 5018,

        /// <summary>
        ///下载模型库zip
        /// </summary> 
        DownloadModelLibraryZip = 5019,

        /// <summary>
        ///打开模型库文件夹
        /// </summary> 
        OpenModeLibrary = 5020,


        /// <summary>
        /// 搜索地名
        /// </summary>
        OpenSearchPlace = 5021,

        /// <summary>
        ///联系我们
        /// </summary> 
        ContactUs = 5022,
        /// <summary>
        ///帮助文档
        /// </summary> 
        HelpDocument = 5023,

        /// <summary>
        ///视频教程
        /// </summary> 
        VideoTutorial = 5024,


    }
}
