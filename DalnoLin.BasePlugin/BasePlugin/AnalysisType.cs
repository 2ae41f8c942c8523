namespace DalnoLin.BasePlugin
{
    enum AnalysisType
    {
        /// <summary>
        /// 3D可视域
        /// </summary>
        Viewshed3DAnalysis,
    }
    /// <summary>
    /// None means no point is being picked; the start and end states follow the user's clicks.
    /// </summary>
    enum Viewshed3DAnalysisType
    {
        None,
        /// <summary>
        /// 设置起点
        /// </summary>
        SetStart,
        /// <summary>
        /// 设置终点
        /// </summary>
        SetEnd
    }
}
