/*
 * Point record laid out for native interop: five doubles, then two fixed 32-byte arrays, packed
 * with no padding, for 40 + 64 = 104 bytes.
 */
using System.Runtime.InteropServices;

namespace DalnoLin.BasePlugin.Classes
{
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode, Pack = 1)]
    public struct RoadPointEx
    {
        public double x;
        public double y;
        public double h;
        public double Az;
        public double pj;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] K;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
        public byte[] Remarks;
    };
}
