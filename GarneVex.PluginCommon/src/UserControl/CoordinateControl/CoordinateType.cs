namespace GarneVex.PluginCommon.UserControl.CoordinateControl
{
    /// <summary>
    /// Values of CoordinateSQLData.type: 0 marks an entry of the system catalogue (the Gauss and UTM
    /// projections looked up by datum, name or EPSG code); entries the user adds keep the default 1.
    /// </summary>
    public static class CoordinateType
    {
        /// <summary>
        /// 系统坐标系 (a projected system of the catalogue).
        /// </summary>
        public const long Projection = 0;
    }
}
