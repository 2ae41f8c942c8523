// Stand-in for SharpAvi.FourCC (SharpAvi is not served): a four-character code.
using System;

namespace SharpAvi
{
    public struct FourCC : IEquatable<FourCC>
    {
        private readonly uint _value;

        public FourCC(string value)
        {
            string text = (value ?? string.Empty).PadRight(4, ' ');
            _value = (uint)(text[0] | text[1] << 8 | text[2] << 16 | text[3] << 24);
        }

        public FourCC(uint value)
        {
            _value = value;
        }

        internal uint Value => _value;

        public bool Equals(FourCC other) => _value == other._value;

        public override bool Equals(object obj) => obj is FourCC other && Equals(other);

        public override int GetHashCode() => (int)_value;

        public static bool operator ==(FourCC a, FourCC b) => a.Equals(b);

        public static bool operator !=(FourCC a, FourCC b) => !a.Equals(b);
    }
}
