namespace GarneVex.Features.Class.FeatureStyle.Marker
{
    /// <summary>
    /// Tells whether a point feature is a label or a mark.
    /// </summary>
    public enum EnuFeatureKind
    {
        /// <summary>
        /// 标签
        /// </summary>
        Label,
        /// <summary>
        /// 标记
        /// </summary>
        Mark
    }
}
