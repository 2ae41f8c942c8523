/*
 * Gives the partial PointStyle class a private field holding its billboard symbol.
 */
namespace DalnoLin
{
    namespace Data
    {
        public partial class PointStyle
            : Style
        {
            private BillboardSymbol _billboardSymbol;
        }
    }
}
