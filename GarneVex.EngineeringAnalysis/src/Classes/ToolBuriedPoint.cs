namespace GarneVex.EngineeringAnalysis
{
    // Usage-statistics codes of the analysis tools, missing from the tree. The values follow the
    // codes the plug-in's other calls record for the same functions.

    /// <summary>
    /// Codes that the analysis actions pass to IBuried.BuriedInfo.
    /// </summary>
    public enum ToolBuriedPoint
    {
        /// <summary>Elevation-point extraction (the menu action records 5059).</summary>
        ExtractHeightPoints = 5059,

        /// <summary>Surface-area calculation over a triangulation: the one code of the elevation
        /// and surface block (5059–5068) that no other call records.</summary>
        ComputeSurfaceArea = 5064,

        /// <summary>Two-period earthwork comparison (the context-menu action records 5091).</summary>
        TwoPhaseEarthworkComparison = 5091
    }
}
