namespace GarneVex.Features.Class.TemplateStyle
{
    /// <summary>
    /// StaticState is 0, so it is the default of an unset field.
    /// </summary>
    public enum PointKind
    {
        /// <summary>
        /// 静态点
        /// </summary>
        StaticState=0,
        /// <summary>
        /// 动态点
        /// </summary>
        Dynamics=1
    }
}
