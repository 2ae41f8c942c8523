// Stand-in for the native engine's data layouts (NativeLayout.*, txe.*): opaque blocks that the
// wrapper only passes around by pointer; the stand-in functions allocate them zeroed.
using System.Runtime.InteropServices;

namespace NativeLayout
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct AyAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct AyItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordD
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordE
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordF
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordG
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordH
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordI
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordJ
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BaseRecordK
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16A2
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16AO
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16AQ
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16AQAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16BS
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16BY
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CG
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CJ
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CK
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CM
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CN
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CO
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CV
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16CW
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block16N
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24Allocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24AllocatorB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24AllocatorC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24Item
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24ItemB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block24ItemC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block32Allocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block32Item
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block40A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block40AAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block40B
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block40BAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block56Allocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block56Item
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64B
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64C
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64D
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64E
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64F
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64G
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64H
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64I
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64J
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block64K
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block8A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Block8E
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BnBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BvBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ByteAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BzAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct CartographicAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct CharAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct CuAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct CuItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock24A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock24B
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock32A
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock32B
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock32C
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DeallocBlock32D
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DerivedRecordA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DerivedRecordB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DerivedRecordC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DfHandle
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DgHandle
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct DmBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordD
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordE
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordF
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EmptyRecordG
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct FloatAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GeometryPointerAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GwBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HaBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HierarchyAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HjAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HjItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HoBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HuAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HuItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IaArg
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IgBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IntAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IuAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IuItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IvAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IvItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JfBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JrAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JrItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JsAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JsItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct KeyframeAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct KgBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct KmBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct KnBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LjBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LkBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LrAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LrItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LsAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LsItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LvTag
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MaxSizeAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MgBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MmBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MuBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MvBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MxAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MxItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MyAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MyItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeAnyHandle
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock14
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock31
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock32
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock54
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock55
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock56
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock57
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock58
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBlock59
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeOwnedHandle
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord1
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord100
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord101
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord103
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord104
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord106
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord107
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord108
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord109
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord111
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord113
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord114
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord115
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord116
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord117
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord118
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord119
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord120
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord121
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord122
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord123
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord124
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord13
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord16
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord24
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord26
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord33
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord34
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord35
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord36
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord37
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord38
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord39
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord40
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord41
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord42
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord43
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord44
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord45
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord46
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord47
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord48
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord49
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord50
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord51
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord52
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord53
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord54
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord55
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord56
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord61
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord66
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord70
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord71
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord72
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord73
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord73Allocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord74
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord87
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord88
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord89
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord90
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord91
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord92
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord93
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord94
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord95
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord96
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord97
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord98
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRecord99
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeString
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeStringAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeStringValue
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct _Bxty
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NiArg
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NjArg
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NkArg
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NuBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NwBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRCurve
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRGeometry
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRLineString
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRLinearRing
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRPoint
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRSimpleCurve
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OGRSurface
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OoAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OoItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OpAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OpItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerD
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerE
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerF
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerG
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OwnedPointerH
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OzBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PlAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PlItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PmAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PmItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointGeometryAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerAllocatorA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerAllocatorB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerAllocatorC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerItemA
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerItemB
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointerItemC
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PolygonGeometryAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct QhBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct QiBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct QzBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RaBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RangeItemAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RiAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RiItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RzBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SaBuffer
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ScAllocator
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ScItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SoArg
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct StBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SuBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SvBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SwBlock
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct SzRecord
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct _Exact_args_t
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct _Ref_count_base
    {
        private long _storage;
    }
}

namespace StringStorage
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct _Bxty
    {
        private long _storage;
    }
}

[StructLayout(LayoutKind.Sequential)]
internal struct Block16BB
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16BE
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16BT
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16BW
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16BX
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16CI
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct Block16Y
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct NativeBlock00
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct WidgetImpl
{
    private long _storage;
}
[StructLayout(LayoutKind.Sequential)]
internal struct type_info
{
    private long _storage;
}
namespace txe
{
    [StructLayout(LayoutKind.Sequential)]
    internal struct Array
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BoOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct BpPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct BzItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Cartographic
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ClippingPlaneCollection
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct ConstructorOptions
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    internal struct Color
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Compass
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Degree
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EllipsoidTrans4Param
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EllipsoidTrans7Param
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct EllipsoidTransParam
    {
        private long _storage;
        internal enum Type
        {
            ellp = 0,
            ellp4p = 1,
            ellp7p = 2,
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ExtractBIMIntersection
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ExtractElevation
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Feature
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct PointGeometry
        {
            private long _storage;
        }
        [StructLayout(LayoutKind.Sequential)]
        internal struct PolygonGeometry
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct Hierarchy
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct FlattenRegionCollection
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct ConstructorOptions
        {
            private long _storage;
        }
    }
    /// <summary>
    /// In this stub GL_BGR is 0 and GL_BGRA is 1, while OpenGL defines GL_BGR as 0x80E0 and GL_BGRA
    /// as 0x80E1. Any of these values handed to real OpenGL code would therefore not name those
    /// pixel formats.
    /// </summary>
    internal enum GLConstants
    {
        GL_BGR = 0,
        GL_BGRA = 1,
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GeoPhotoCoordTransform
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GifImageStream
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Globe
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GlobeTranslucency
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GraphicsWindowWin32
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct WindowData
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct GregorianDate
    {
        private long _storage;
    }
    internal enum HeightReference
    {
        None = 0,
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct HpOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct HqPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Image
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct IyOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct IzPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct JgOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct JhPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct KeyframeFlightPath
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct Keyframe
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct LcadToVectorFile
    {
        private long _storage;
    }
    internal enum LogMessageLevel
    {
        None = 0,
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Measure
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MhOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct MiPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct MnOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct MoPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ModelEditor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeFlagSource
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeImplA
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct Holder
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeImplB
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct Holder
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeImplC
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct Holder
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeRangeItem
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct OverlayImageryCollection
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct ConstructorOptions
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PaOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct PbPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PgOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct PhPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Pick3DTileModel
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PitCollection
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct ConstructorOptions
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointClampPageLod
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointClampTerrain
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PointEditor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PolygonEditor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct PolylineEditor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RectangleEditor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RmOwner
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        internal struct RnPointer
        {
            private long _storage;
            [StructLayout(LayoutKind.Sequential)]
            internal struct impl_type
            {
                private long _storage;
            }
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct RotationValue
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ScaleBar
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct ShadowMode
    {
        private long _storage;
        internal enum Mode
        {
            None = 0,
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct TpkgConvertor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct TpkgImporter
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    public struct TpkgUtils
    {
        private long _storage;
        [StructLayout(LayoutKind.Sequential)]
        public struct FeatureProcessor
        {
            private long _storage;
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct TsdAccessor
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Txe3DTileFeature
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct TxeLDBBuilder
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct Viewer
    {
        private long _storage;
        internal enum CursorAction
        {
            None = 0,
        }
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct VisibilityAnalyseBaseFile
    {
        private long _storage;
    }
    [StructLayout(LayoutKind.Sequential)]
    internal struct WindowData
    {
        private long _storage;
    }
}

