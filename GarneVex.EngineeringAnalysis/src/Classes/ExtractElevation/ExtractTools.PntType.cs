namespace GarneVex.EngineeringAnalysis.Classes.ExtractElevation
{
    // The other half of ExtractTools (missing from the tree): the kinds of result that the
    // elevation and surface window is opened for.
    public static partial class ExtractTools
    {
        /// <summary>
        /// Values of FormElevationandSurfaceAnalysis's task type: 点 (0) extracts elevation
        /// points; the surface-area actions pass 1.
        /// </summary>
        public static class ExtractPntType
        {
            public const int 点 = 0;
        }
    }
}
