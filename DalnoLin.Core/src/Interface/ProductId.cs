namespace DalnoLin.Core.Interface
{
    /// <summary>
    /// 产品ID：ProductId
    ///    框架类(DalnoLin)                :30001
    ///    建模类(GSOBuilder)                :30002
    ///    输电工程子模块                    :30003
    ///    启动权限服务(Start)               :30004
    ///    视频                              :34096
    ///    DEMO演示                          :30064
    ///    设备检测(GSOHandle)               :30016
    ///    数据库包(GsoDatabase.dll)         :31024
    ///
    /// 绿色版序列号: 39877
    /// 绿色只读版序列号: 39878
    /// </summary>
    public enum ProductId
    {
        /// <summary>
        /// 图新地球Frame模块
        /// </summary>
        Frame = 30001,

        /// <summary>
        /// 图新地球Builder模块
        /// </summary>
        Builder = 30002,

        /// <summary>
        /// 图新地球Start模块
        /// </summary>
        Start = 30004,

        /// <summary>
        /// 图新地球Hanlde模块
        /// </summary>
        Handle = 30016,

        /// <summary>
        /// 图新地球3D信息量计算
        /// </summary>
        Analysis3D=30032,

        /// <summary>
        /// 图新地球演示Demons模块
        /// </summary>
        Demos = 30064,

        /// <summary>
        /// 图新地球信息量计算
        /// </summary>
        Analysis2D = 30128,

        /// <summary>
        /// 授权Id为30256,其性质是对象
        /// </summary>
        Measure = 30256,

        /// <summary>
        /// 图新地球设置Option模块
        /// </summary>
        Option = 30512,

        /// <summary>
        /// 数据库发布
        /// </summary>
        Database = 31024,

        /// <summary>
        /// 水务管网
        /// </summary>
        Pipeline = 32048,

        /// <summary>
        /// 高速工程项目
        /// </summary>
        HighwayProject = 32049,

        /// <summary>
        /// 视频授权Id
        /// </summary>
        Video = 34096,

        /// <summary>
        /// 井
        /// </summary>
        Degion = 39872,

        /// <summary>
        /// 开发人员模块
        /// </summary>
        Develop =39874,

        /// <summary>
        /// 输电工程项目
        /// </summary>
        PowerLine= 30003,
        /// <summary>
        /// 39877 and 39878 match the green edition serial numbers listed in the summary above.
        /// </summary>
        PartnerVersion = 39877,
        PartnerReadOnlyVersion = 39878,

        /// <summary>
        /// Values from 39879 upward continue the same numbering block as the partner versions, so
        /// new ids here must not reuse an existing value.
        /// </summary>
        ThreeDPPT = 39879,

        /// <summary>
        /// Product ids are passed as the int licence code, so each value must stay unique and
        /// stable once issued.
        /// </summary>
        DalnoLinFrame = 39880,
        DalnoLinDeveloper = 39881,
        DalnoLinOEM = 39882,
        DalnoLinPluginOutput=39883,
        DalnoLinPluginThreeDPPT=39884,
    }
}
