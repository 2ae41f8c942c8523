namespace DalnoLin.Feature.UserControl
{
    /// <summary>
    /// 经纬度文本框格式类型
    /// </summary>
    public enum LonTextBoxType
    {
        /// <summary>
        /// 小数
        /// </summary>
        SmallNumber=0,

        /// <summary>
        /// 度分
        /// </summary>
        DuFen=1,

        /// <summary>
        /// 度分秒
        /// </summary>
        DuFenMiao=2,

        /// <summary>
        /// 平面坐标
        /// </summary>
        Plane =3
    }
}
