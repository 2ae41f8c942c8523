/*
 * Edits an extrusion symbol through the base extrusion editor plus two polygon editors, one for
 * the body and one for the tail. Each lifecycle call (SetSymbolStyle, InitData, SetValueNull,
 * Clear) runs the base step first and then forwards to both polygon editors, body before tail.
 * InitData skips the forwarding when the symbol is not an ExtrusionSymbol.
 */
using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyle
{
    public class PolygonExtrusionSymbol : BaseExtrusionSymbol
    {
        public PolygonExtrusionSymbol(ExtrusionSymbol symbol) : base(symbol)
        {
            // The as-casts give a polygon editor a null target when the symbol is null or that
            // part is not a PolygonSymbol.
            BodySymbol = new TxPolygonSymbol(symbol?.BodySymbol as PolygonSymbol);
            TailSymbol = new TxPolygonSymbol(symbol?.TailSymbol as PolygonSymbol);
        }
        /// <summary>
        /// 墙体样式
        /// </summary>
        public TxPolygonSymbol BodySymbol { set; get; }

        /// <summary>
        /// 顶部样式
        /// </summary>
        public TxPolygonSymbol TailSymbol { set; get; }
        public override void SetSymbolStyle(Symbol sb)
        {
            base.SetSymbolStyle(sb);
            var ex = sb as ExtrusionSymbol;
            // A missing part is replaced with a disabled PolygonSymbol so the matching editor
            // always has a target to write into.
            if (ex.BodySymbol == null)
            {
                ex.BodySymbol = new PolygonSymbol()
                {
                    Enabled = false
                };
            }

            BodySymbol.SetSymbolStyle(ex.BodySymbol);
            if (ex.TailSymbol == null)
            {
                ex.TailSymbol = new PolygonSymbol()
                {
                    Enabled = false
                };
            }

            TailSymbol.SetSymbolStyle(ex.TailSymbol);
        }

        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            var es = symbol as ExtrusionSymbol;
            if (es == null) return;
            BodySymbol.InitData(es.BodySymbol);
            TailSymbol.InitData(es.TailSymbol);
        }

        public override void SetValueNull()
        {
            base.SetValueNull();
            BodySymbol.SetValueNull();
            TailSymbol.SetValueNull();
        }

        public override void Clear()
        {
            base.Clear();
            BodySymbol.Clear();
            TailSymbol.Clear();
        }
    }
}
