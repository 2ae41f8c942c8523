namespace GarneVex.DataImport
{
    // Usage-statistics codes that the import actions pass to IBuried.AddProgramRunningDataToSQL;
    // missing from the tree. The values are the data-loading codes of the buried-information
    // plug-in's EnumFuncMenuCode (GarneVex.BuriedInformation): 5004 adding imagery/terrain, 5005 loading data.

    /// <summary>
    /// Codes recorded when a layer is imported through a conversion window.
    /// </summary>
    public static class PResultEnum
    {
        /// <summary>An imagery layer converted to tiles (EnumFuncMenuCode.LoadImgTerrainData).</summary>
        public const int LayerImport = 5005;

        /// <summary>A BIM model (RVT/DGN) imported as 3D tiles, recorded as loading data.</summary>
        public const int LayerImport3dTilesBIM = 5005;
    }

    /// <summary>
    /// Codes recorded when a data file is opened.
    /// </summary>
    public enum EnumProgramRunningItem
    {
        /// <summary>A raster opened from the imagery import (EnumFuncMenuCode.OpenImgTerrainData).</summary>
        Open3DTiles = 5004
    }
}
