using DalnoLin.Scene;

namespace GarneVex.Core.Scene
{
    /// <summary>
    /// The kinds of 3D tiles data held in TxTxe3DTilesLayer.TxTilesType, which stores the layer's
    /// Txe3DTileDataType as a number.
    /// </summary>
    public static class TxTilesType
    {
        /// <summary>Data whose type the tiles do not give (a producer's own output).</summary>
        public const int DataProvider = (int)Txe3DTileDataType.Undefined;

        /// <summary>Ordinary 3D tiles models.</summary>
        public const int Tiles = (int)Txe3DTileDataType.Normalmodel;

        /// <summary>Oblique photography (converted from OSGB).</summary>
        public const int Osgb = (int)Txe3DTileDataType.ObliquePhotography;
    }
}
