namespace GarneVex.Features.Class.TemplateStyle
{
    /// <summary>
    /// Template style groups, split into static, dynamic and particle effects by geometry kind.
    /// </summary>
    public enum FeatureKind
    {
        None,
        /// <summary>
        /// (静态类的)点样式,
        /// </summary>
        PointStaticState,

        /// <summary>
        /// (动态类的)点样式,
        /// </summary>
        PointDynamics,

        /// <summary>
        /// 点粒子效果
        /// </summary>
        PointParticleEffects,
        /// <summary>
        /// 面的动态化效果
        /// </summary>
        PolygonDynamics,

        /// <summary>
        /// 线的动态化效果
        /// </summary>
        PolylineDynamics,
    }
}
