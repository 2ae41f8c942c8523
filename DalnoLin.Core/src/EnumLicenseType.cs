namespace DalnoLin.Core
{
    /// <summary>
    /// 注册信息类型保存类
    /// </summary>

    public enum EnumLicenseType
    {

        /// <summary>
        /// Every member has an explicit code, so declaration order does not matter. Changing a
        /// number changes which licence a stored or compared code refers to.
        /// </summary>
        Frame = 30001,//框架权限
        Builder = 30002,//数处权限
        Start = 30004,//欢迎页
        Handle = 30016,//数据管理
        Analysis3D = 30032,//三位分析
        Demos = 30064,//示例功能
        Analysis2D = 30128,//二维分析
        Measure = 30256,//测量标绘
        Option = 30512,//地球配置
        Database = 31024,//矢量数据库
        Pipeline = 32048,//管线权限
        HighwayProject = 32049,//公路项目
        Video = 34096,//视频权限
        Degion = 39872,//行政区域权限
        Develop = 39874,//开发权限

        PowerLine = 30003,//电力权限

        PartnerVersion = 39877,//合作伙伴版本

        PartnerReadOnlyVersion = 39878,//合作伙伴阅读版

        ThreeDPPT = 39879,//三维PPT

        ProductPribeVikTalk = 39880,

    }
}
