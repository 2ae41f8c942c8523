namespace GarneVex.Core.Scene.TxLayer
{
    /// <summary>
    /// Ownership kinds of oblique 3D tiles, compared with TxTxe3DTilesLayer.TxTilesType (which
    /// otherwise holds the engine's Txe3DTileDataType number). No engine data type carries them,
    /// so their numbers lie outside that enum.
    /// </summary>
    public static class TiltQuType
    {
        /// <summary>高精度权属数据</summary>
        public const int Highprecision = 100;

        /// <summary>多层权属数据</summary>
        public const int MultilayerRights = 101;
    }
}
