
/*
 * Holds nullable extrusion settings (height reference and height) for an extrusion symbol. Each
 * setter writes the value straight to the wrapped symbol when there is one. It also records, under
 * the property's name, an action that copies the same value onto another symbol when
 * SetSymbolStyle replays it. InitData loads the fields without recording any action, and
 * SetValueNull empties them.
 */
using TxLayer = GarneVex.Core.Scene.TxLayer;

using DalnoLin.Data;

namespace GarneVex.Features.Class.FeatureStyle
{
    /// <summary>
    /// 拉伸面
    /// </summary>
    public class BaseExtrusionSymbol : BaseSymbolStyle
    {
        private ExtrusionSymbol _symbol;

        public BaseExtrusionSymbol(ExtrusionSymbol symbol) : base(symbol)
        {
            _symbol = symbol;
        }

        private ExtrusionHeightReference? _heightReference;
        /// <summary>
        /// 立体面 高度基准
        /// </summary>
        public ExtrusionHeightReference? HeightReference
        {
            get => _heightReference;

            set
            {
                _heightReference = value;
                if (_symbol != null) _symbol.HeightReference = _heightReference.Value;

                // The action reads the property when it runs, not when it was recorded, so a later
                // set changes what every replay applies.
                AddSymbolProty(nameof(HeightReference), (f) =>
                {
                    (f as ExtrusionSymbol).HeightReference = HeightReference.Value;
                });
            }
        }
        private double? _height;

        /// <summary>
        /// 立体面 拉伸的面高
        /// </summary>
        public double? Height { get => _height; set
            {
                _height = value;
                if (_symbol != null) _symbol.Height = _height.Value;
                AddSymbolProty(nameof(Height), (f) =>
                {
                    (f as ExtrusionSymbol).Height = Height.Value;
                });
            }
        }


        public override void InitData(Symbol symbol)
        {
            base.InitData(symbol);
            // Only an ExtrusionSymbol supplies these two values; any other symbol leaves both
            // fields as they were, after the base has loaded Enabled.
            if (symbol is ExtrusionSymbol extrusionSymbol)
            {
                _heightReference = extrusionSymbol.HeightReference;
                _height = extrusionSymbol.Height;
            }
        }
        public override void SetValueNull()
        {
            base.SetValueNull();
            _heightReference = null;
            _height = null;
        }
    }
}
