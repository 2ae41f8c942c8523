/*
 * Numeric product ids used with licensing; every value is given explicitly and the values do not
 * run in sequence.
 */
namespace GarneVex.Core.Interface.Authority
{
    /// <summary>
    /// Every member has an explicit value, so reordering lines changes no id; a new member without
    /// one would take the previous member's value plus one.
    /// </summary>
    public enum ProductId
    {


        ////////////////////////////////以下为产品id////////////////////////////////////
        //旧版
        Frame = 30001,
        Builder = 30002,
        Start = 30004,
        Handle = 30016,
        Analysis3D = 30032,
        Demos = 30064,
        Analysis2D = 30128,
        Measure = 30256,
        Option = 30512,
        Database = 31024,
        Pipeline = 32048,
        /// <summary>
        /// HighwayProject follows Pipeline by one, and PowerLine sits between Frame and Builder
        /// despite appearing later.
        /// </summary>
        HighwayProject = 32049,
        Video = 34096,
        Degion = 39872,
        Develop = 39874,
        //新版
        PowerLine = 30003,
        //合作伙伴版本
        PartnerVersion = 39877,
        PartnerReadOnlyVersion = 39878,
        //易推三维PPT
        ThreeDPPT = 39879,
        //地球框架
        DalnoLinFrame = 39880,
        //地球开发版（3款合1）
        DalnoLinDeveloper = 39881,
        //地球定制版
        DalnoLinOEM = 39882,

        /// <summary>
        /// 2400 is the only value below 30000; all other ids fall between 30001 and 39884.
        /// </summary>
        DalnoLinPluginOutput = 2400,

        //地球插件-易推三维ppt
        DalnoLinPluginThreeDPPT = 39884,
    }

}
