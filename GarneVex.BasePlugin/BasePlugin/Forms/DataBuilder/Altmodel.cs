namespace GarneVex.BasePlugin.Forms.DataBuilder
{
    /// <summary>
    /// 高度模式
    /// </summary>
    public enum Altmodel
    {
        /// <summary>
        /// Abs is 0, so an unset mode means absolute height.
        /// </summary>
        Abs,//绝对高度
        Rel//相对地面高度
    }
}
