/*
 * Connects the native engine to managed code through static helpers that share no state. Array
 * allocators check the element count against 64-bit overflow, then send byte sizes of 4096 or more
 * to AllocateLargeBlock, other nonzero sizes to @new, and a zero size to null. Release,
 * ScalarDelete and Free methods read an owner pointer from a record's first field, destroy its
 * contents, and only then free the memory with a size. Callbacks turn a GCHandle pointer back into
 * a managed control and forward the event, and progress relays wrap native messages into
 * ProgressEventArgs. Register*Exit methods hand exit routines to _atexit_m, and Stop* methods
 * raise the static OnStopped members.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// SuppressUnmanagedCodeSecurity is the platform attribute that, on .NET Framework, skips the
    /// runtime's permission stack walk on each call into unmanaged code. _Mtx_unlock unlocks the
    /// mutex at p0 and returns an int, which UnlockCoMutex discards.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static partial int _Mtx_unlock(void* p0);

    /// <summary>
    /// Frees p0 and takes the block's byte count in p1. Callers pass 8 for one-pointer holders in
    /// the ScalarDelete methods, 64 for owned impl blocks in the Release*Buffer methods that read
    /// an owner pointer, and 24 to 56 in the Free*Block methods.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal unsafe static partial void delete(void* p0, ulong p1);

    internal unsafe static void ReleaseRefCount(NativeLayout._Ref_count_base* self)
    {
    }

    /// <summary>
    /// Returns null for every input, so this path never yields a typed pointer, whatever typeInfo
    /// holds.
    /// </summary>
    internal unsafe static void* ResolveRefCountTypeInfo(NativeLayout._Ref_count_base* self, type_info* typeInfo)
    {
        return null;
    }

    internal unsafe static void ReleaseArray(txe.Array* self)
    {
    }

    /// <summary>
    /// Passes the address of AreaMeasureExit to _atexit_m as a delegate*&lt;void&gt; function
    /// pointer, which registers it to run at process exit. The other Register*Exit methods below
    /// follow the same pattern for their own exit routines.
    /// </summary>
    internal unsafe static void RegisterAreaMeasureExit()
    {
        _atexit_m((delegate*<void>)(&AreaMeasureExit));
    }

    /// <summary>
    /// Forwards the stop to the static AreaMeasure.OnStopped. No instance and no argument is
    /// passed, so the receiver cannot tell which measurement stopped.
    /// </summary>
    internal static void StopAreaMeasure()
    {
        DalnoLin.Analysis.AreaMeasure.OnStopped();
    }

    /// <summary>
    /// Reinterprets the Block64K address as a BnBuffer and runs DestroyBn, the same routine
    /// ReleaseBnBuffer uses. The cast changes no bytes, so the BnBuffer data must sit at the very
    /// start of a Block64K.
    /// </summary>
    internal unsafe static void ReleaseBkBuffer(NativeLayout.Block64K* self)
    {
        DestroyBn((NativeLayout.BnBuffer*)self);
    }

    internal unsafe static void ReleaseBlBuffer(NativeLayout.Block16A* self)
    {
        DestroyBl(self);
    }

    internal unsafe static void ReleaseBnBuffer(NativeLayout.BnBuffer* self)
    {
        DestroyBn(self);
    }

    /// <summary>
    /// Same reinterpretation as above: NativeRecord117 is passed to DestroyBv as a BvBuffer at the
    /// same address.
    /// </summary>
    internal unsafe static void ReleaseBjBuffer(NativeLayout.NativeRecord117* self)
    {
        DestroyBv((NativeLayout.BvBuffer*)self);
    }

    internal unsafe static void ReleaseCjBuffer(NativeLayout.NativeBlock31* self)
    {
    }

    /// <summary>
    /// Reads the first pointer-sized field of self as the mutex handle and unlocks it. The int
    /// returned by _Mtx_unlock is dropped, so a failed unlock is not reported to the caller.
    /// </summary>
    internal unsafe static void UnlockCoMutex(NativeLayout.Block8A* self)
    {
        _Mtx_unlock(*(void**)self);
    }

    /// <summary>
    /// The first pointer-sized field is the owned object, and null means nothing is owned, which
    /// makes the call a no-op. The second argument 1U matches the other Destroy*Target calls in
    /// this class; DestroyDgTarget is the one exception and takes only the pointer.
    /// </summary>
    internal unsafe static void ReleaseBsHandle(NativeLayout.NativeRecord55* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyBsTarget(owned, 1U);
        }
    }

    internal unsafe static void ReleaseCrBuffer(NativeLayout.NativeRecord73* self)
    {
        DestroyCr(self);
    }

    internal unsafe static void ReleaseBxtyBuffer(NativeLayout.NativeStringValue._Bxty* self)
    {
    }

    /// <summary>
    /// The first field holds a pointer to an owned impl block. When it is set, DestroyBn tears down
    /// the contents before delete returns the 64 bytes, because freeing first would leave DestroyBn
    /// reading released memory. A null pointer skips both steps.
    /// </summary>
    internal unsafe static void ReleaseCyBuffer(NativeLayout.NativeRecord56* self)
    {
        txe.BoOwner.BpPointer.impl_type* owned = *(txe.BoOwner.BpPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyBn((NativeLayout.BnBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    internal unsafe static float* AllocateFloatArray(NativeLayout.FloatAllocator* self, ulong _Count)
    {
        // 4611686018427387903 is ulong.MaxValue / 4 rounded down, the largest count whose byte
        // size still fits in 64 bits. Any larger count would wrap the multiplication below into a
        // small, wrong size.
        if (_Count > 4611686018427387903UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 4UL;
        void* result;
        // The boundary is inclusive: a size of exactly 4096 bytes already takes the large-block
        // path.
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            // A zero count returns null without calling either allocator, so callers must accept
            // null for an empty array.
            result = null;
        }
        return (float*)result;
    }

    /// <summary>
    /// Trivial element type: nothing in [_First, _Last) needs tearing down, so the body is empty
    /// and the memory itself is left to the allocator's owner.
    /// </summary>
    internal unsafe static void DestroyByteRange(byte* _First, byte* _Last, NativeLayout.ByteAllocator* _Al)
    {
    }

    internal unsafe static void DestroyFloatRange(float* _First, float* _Last, NativeLayout.FloatAllocator* _Al)
    {
    }

    /// <summary>
    /// A null first field means nothing is owned. Otherwise the pointed NativeRecord73 goes to
    /// DestroyCr, the routine ReleaseCrBuffer applies to its own record.
    /// </summary>
    internal unsafe static void ReleaseDfHandle(NativeLayout.DfHandle* self)
    {
        NativeLayout.NativeRecord73* owned = *(NativeLayout.NativeRecord73**)self;
        if (owned != null)
        {
            DestroyCr(owned);
        }
    }

    /// <summary>
    /// Same null-guarded pattern as ReleaseBsHandle, but DestroyDgTarget is called with the pointer
    /// alone.
    /// </summary>
    internal unsafe static void ReleaseDgHandle(NativeLayout.DgHandle* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyDgTarget(owned);
        }
    }

    /// <summary>
    /// Returns long.MaxValue (2^63 - 1) for every NativeString; self is not read.
    /// </summary>
    internal unsafe static ulong GetMaxSizeBe(NativeLayout.NativeString* self)
    {
        return 9223372036854775807UL;
    }

    /// <summary>
    /// Destroys the owned target first, then frees the 8-byte holder only if bit 0 of flags is set.
    /// With that bit clear, the holder's own memory stays allocated. self is returned either way,
    /// so after a free the returned pointer refers to released memory and must not be dereferenced.
    /// </summary>
    internal unsafe static void* ScalarDeleteBs(NativeLayout.NativeRecord55* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyBsTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    /// <summary>
    /// _Dealloc is marshalled as a one-byte bool. When it is false nothing happens; when it is true
    /// the 24-byte block is returned to delete without any member teardown here.
    /// </summary>
    internal unsafe static void FreeDmBlock(NativeLayout.DmBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 24UL);
        }
    }

    internal unsafe static NativeLayout.AyItem* AllocateDnArray(NativeLayout.AyAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.AyItem*)result;
    }

    internal unsafe static NativeLayout.CuItem* AllocateCzArray(NativeLayout.CuAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.CuItem*)result;
    }

    /// <summary>
    /// The untyped signature lets a generic caller copy-construct a NativeString at _Target from
    /// _Source without knowing the type. MoveBeFromSource is the moving counterpart with the same
    /// shape.
    /// </summary>
    internal unsafe static void CopyBeFromSource(void* _Target, void* _Source)
    {
        ConstructNativeStringCopy((NativeLayout.NativeString*)_Target, (NativeLayout.NativeString*)_Source);
    }

    internal unsafe static void MoveBeFromSource(void* _Target, void* _Source)
    {
        ConstructNativeStringMove((NativeLayout.NativeString*)_Target, (NativeLayout.NativeString*)_Source);
    }

    internal unsafe static void DestroyAyRange(NativeLayout.AyItem* _First, NativeLayout.AyItem* _Last, NativeLayout.AyAllocator* _Al)
    {
    }

    internal unsafe static void ReleaseFjBuffer(NativeLayout.NativeRecord101* self)
    {
        DestroyFj(self);
    }

    internal unsafe static void DestroyCartographicRange(txe.Cartographic* _First, txe.Cartographic* _Last, NativeLayout.CartographicAllocator* _Al)
    {
    }

    internal unsafe static txe.Feature.PolygonGeometry.Hierarchy* AllocateHierarchyArray(NativeLayout.HierarchyAllocator* self, ulong _Count)
    {
        if (_Count > 384307168202282325UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 48UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (txe.Feature.PolygonGeometry.Hierarchy*)result;
    }

    /// <summary>
    /// Registers FeatureExit with _atexit_m in the same way RegisterAreaMeasureExit registers its
    /// routine.
    /// </summary>
    internal unsafe static void RegisterFeatureExit()
    {
        _atexit_m((delegate*<void>)(&FeatureExit));
    }

    internal static void StopDistanceMeasure()
    {
        DalnoLin.Analysis.DistanceMeasure.OnStopped();
    }

    internal unsafe static void ReleaseGcBuffer(NativeLayout.NativeRecord74* self)
    {
        DestroyGc(self);
    }

    internal unsafe static void ReleaseGbBuffer(NativeLayout.NativeRecord72* self)
    {
        DestroyGb(self);
    }

    internal unsafe static void DestroyIntRange(int* _First, int* _Last, NativeLayout.IntAllocator* _Al)
    {
    }

    /// <summary>
    /// Wraps a native progress report in a ProgressEventArgs carrying the ratio and strMsg
    /// converted to a managed string, and puts pEventWnd in ID. The event goes through the static
    /// ExtractElevationFromFile.OnBIDGetProgressInfo rather than through an instance.
    /// </summary>
    internal unsafe static void RaiseBidProgress(ulong pEventWnd, double dProgressRatio, NativeLayout.NativeString* strMsg)
    {
        DalnoLin.Data.ProgressEventArgs args = new DalnoLin.Data.ProgressEventArgs(dProgressRatio, DalnoLin.Utility.TypeConverter.ToString(strMsg));
        args.ID = pEventWnd;
        DalnoLin.Analysis.ExtractElevationFromFile.OnBIDGetProgressInfo(args);
    }

    internal unsafe static void ReleaseGjBuffer(NativeLayout.NativeRecord107* self)
    {
        DestroyGj(self);
    }

    internal unsafe static void DestroyBzRange(txe.BzItem* _First, txe.BzItem* _Last, NativeLayout.BzAllocator* _Al)
    {
    }

    internal unsafe static txe.BzItem* AllocateBzArray(NativeLayout.BzAllocator* self, ulong _Count)
    {
        if (_Count > 1152921504606846975UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 16UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (txe.BzItem*)result;
    }

    internal unsafe static void ReleaseGwBuffer(NativeLayout.GwBuffer* self)
    {
    }

    internal unsafe static void RegisterHeightExit()
    {
        _atexit_m((delegate*<void>)(&HeightExit));
    }

    internal static void StopHeightMeasure()
    {
        DalnoLin.Analysis.HeightMeasure.OnStopped();
    }

    internal unsafe static void RegisterHvsExit()
    {
        _atexit_m((delegate*<void>)(&HvsExit));
    }

    internal static void StopHvsDistanceMeasure()
    {
        DalnoLin.Analysis.HvsDistanceMeasure.OnStopped();
    }

    /// <summary>
    /// Identical to AllocateFloatArray because int is also 4 bytes; the same count limit and the
    /// same 1024-element boundary apply.
    /// </summary>
    internal unsafe static int* AllocateIntArray(NativeLayout.IntAllocator* self, ulong _Count)
    {
        if (_Count > 4611686018427387903UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 4UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (int*)result;
    }

    internal unsafe static void ReleaseHcBuffer(NativeLayout.NativeRecord123* self)
    {
        DestroyHa((NativeLayout.HaBuffer*)self);
    }

    internal unsafe static void ReleaseHfBuffer(NativeLayout.NativeRecord87* self)
    {
        DestroyHf(self);
    }

    internal unsafe static NativeLayout.NativeString* AllocateBeArray(NativeLayout.NativeStringAllocator* self, ulong _Count)
    {
        if (_Count > 576460752303423487UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 32UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.NativeString*)result;
    }

    /// <summary>
    /// Reinterprets Block64I as the HoBuffer at the same address; ReleaseHoBuffer and
    /// ReleaseHxBuffer end in the same DestroyHo.
    /// </summary>
    internal unsafe static void ReleaseHnBuffer(NativeLayout.Block64I* self)
    {
        DestroyHo((NativeLayout.HoBuffer*)self);
    }

    internal unsafe static void ReleaseHoBuffer(NativeLayout.HoBuffer* self)
    {
        DestroyHo(self);
    }

    internal unsafe static void ReleaseHsHandle(NativeLayout.NativeRecord51* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyHsTarget(owned, 1U);
        }
    }

    /// <summary>
    /// Same order as ReleaseCyBuffer: DestroyHo runs on the owned block before delete frees its 64
    /// bytes, and a null owner skips both steps.
    /// </summary>
    internal unsafe static void ReleaseHxBuffer(NativeLayout.NativeRecord52* self)
    {
        txe.HpOwner.HqPointer.impl_type* owned = *(txe.HpOwner.HqPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyHo((NativeLayout.HoBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    /// <summary>
    /// Same contract as ScalarDeleteBs: the owned target is destroyed first, the 8-byte holder is
    /// freed only when flags bit 0 is set, and self is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeleteHs(NativeLayout.NativeRecord51* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyHsTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    /// <summary>
    /// Frees the 32-byte block only when _Dealloc is true and does no member teardown.
    /// </summary>
    internal unsafe static void FreeIgBlock(NativeLayout.IgBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    /// <summary>
    /// 8-byte HjItem slots, with the same limit and the same 512-item large-path boundary as
    /// AllocateDnArray.
    /// </summary>
    internal unsafe static NativeLayout.HjItem* AllocateIhArray(NativeLayout.HjAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.HjItem*)result;
    }

    /// <summary>
    /// 24-byte HuItem slots, with the same limit and the same 171-item large-path boundary as
    /// AllocateCzArray.
    /// </summary>
    internal unsafe static NativeLayout.HuItem* AllocateHyArray(NativeLayout.HuAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.HuItem*)result;
    }

    internal unsafe static void DestroyHjRange(NativeLayout.HjItem* _First, NativeLayout.HjItem* _Last, NativeLayout.HjAllocator* _Al)
    {
    }

    /// <summary>
    /// Copies the 8 bytes that _This_arg points to into the first field of self, so _This_arg must
    /// be a readable, non-null address. exactArgs is not read, and self is returned for the
    /// caller's use.
    /// </summary>
    internal unsafe static NativeLayout.NativeRecord16* ConstructIjFromArg(NativeLayout.NativeRecord16* self, NativeLayout._Exact_args_t exactArgs, void** _This_arg)
    {
        *(long*)self = *(long*)_This_arg;
        return self;
    }

    /// <summary>
    /// handle holds a GCHandle converted to a pointer. FromIntPtr turns it back and Target gives
    /// the GlobeManipulator. A zero handle makes FromIntPtr throw InvalidOperationException, a
    /// target of another type makes the cast throw InvalidCastException, and a null target skips
    /// the call.
    /// </summary>
    internal unsafe static void NotifyFlyCompleted(void* handle, int flyId)
    {
        nint handlePtr = (nint)handle;
        System.Runtime.InteropServices.GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        DalnoLin.Controls.GlobeManipulator globeManipulator = (DalnoLin.Controls.GlobeManipulator)gcHandle.Target;
        if (globeManipulator != null)
        {
            globeManipulator.OnFlyCompleted(flyId);
        }
    }

    /// <summary>
    /// Block64A is passed to DestroyJl as a NativeBlock56 at the same address, the routine
    /// ReleaseJlBuffer uses directly.
    /// </summary>
    internal unsafe static void ReleaseJcBuffer(NativeLayout.Block64A* self)
    {
        DestroyJl((NativeLayout.NativeBlock56*)self);
    }

    internal unsafe static void ReleaseJdBuffer(NativeLayout.Block64J* self)
    {
        DestroyJf((NativeLayout.JfBuffer*)self);
    }

    internal unsafe static void ReleaseJfBuffer(NativeLayout.JfBuffer* self)
    {
        DestroyJf(self);
    }

    internal unsafe static void ReleaseJlBuffer(NativeLayout.NativeBlock56* self)
    {
        DestroyJl(self);
    }

    /// <summary>
    /// Null-guarded release of the owned pointer in the first field, with 1U as the second argument
    /// like the other Destroy*Target calls.
    /// </summary>
    internal unsafe static void ReleaseJnHandle(NativeLayout.NativeRecord35* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyJnTarget(owned, 1U);
        }
    }

    internal unsafe static void ReleaseJjHandle(NativeLayout.NativeRecord53* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyJjTarget(owned, 1U);
        }
    }

    /// <summary>
    /// Owned impl block: DestroyJl runs on the block before delete releases its 64 bytes, and a
    /// null field means nothing is done.
    /// </summary>
    internal unsafe static void ReleaseJxBuffer(NativeLayout.NativeRecord36* self)
    {
        txe.IyOwner.IzPointer.impl_type* owned = *(txe.IyOwner.IzPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyJl((NativeLayout.NativeBlock56*)owned);
            delete(owned, 64UL);
        }
    }

    /// <summary>
    /// Same two-step release with DestroyJf, freeing the 64-byte block only after its contents are
    /// torn down.
    /// </summary>
    internal unsafe static void ReleaseJyBuffer(NativeLayout.NativeRecord54* self)
    {
        txe.JgOwner.JhPointer.impl_type* owned = *(txe.JgOwner.JhPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyJf((NativeLayout.JfBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    internal unsafe static void ReleaseKgBuffer(NativeLayout.KgBuffer* self)
    {
    }

    /// <summary>
    /// The owned Jj target is always destroyed when present, but the 8-byte holder is freed only
    /// when bit 0 of flags is set. The returned self may already be freed.
    /// </summary>
    internal unsafe static void* ScalarDeleteJj(NativeLayout.NativeRecord53* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyJjTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    internal unsafe static void* ScalarDeleteJn(NativeLayout.NativeRecord35* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyJnTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    /// <summary>
    /// Frees the 32-byte block only when _Dealloc is true.
    /// </summary>
    internal unsafe static void FreeKmBlock(NativeLayout.KmBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    internal unsafe static void FreeKnBlock(NativeLayout.KnBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    /// <summary>
    /// 8-byte IuItem slots: counts above 2305843009213693951 are rejected before byteCount can
    /// wrap, and 512 items or more take AllocateLargeBlock.
    /// </summary>
    internal unsafe static NativeLayout.IuItem* AllocateKoArray(NativeLayout.IuAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.IuItem*)result;
    }

    internal unsafe static NativeLayout.IvItem* AllocateKpArray(NativeLayout.IvAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.IvItem*)result;
    }

    /// <summary>
    /// 24-byte JrItem slots, with the same limit and the same 171-item boundary as AllocateCzArray.
    /// </summary>
    internal unsafe static NativeLayout.JrItem* AllocateJzArray(NativeLayout.JrAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.JrItem*)result;
    }

    internal unsafe static NativeLayout.JsItem* AllocateKaArray(NativeLayout.JsAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.JsItem*)result;
    }

    internal unsafe static void DestroyIuRange(NativeLayout.IuItem* _First, NativeLayout.IuItem* _Last, NativeLayout.IuAllocator* _Al)
    {
    }

    internal unsafe static void DestroyIvRange(NativeLayout.IvItem* _First, NativeLayout.IvItem* _Last, NativeLayout.IvAllocator* _Al)
    {
    }

    internal unsafe static void ReleaseLiBuffer(NativeLayout.NativeRecord124* self)
    {
        DestroyLj((NativeLayout.LjBuffer*)self);
    }

    internal unsafe static void ReleaseLkBuffer(NativeLayout.LkBuffer* self)
    {
    }

    /// <summary>
    /// Same handle-to-object path as NotifyFlyCompleted, here for a ModelEditor. The four native
    /// pointers are passed to OnChanged as they are, not converted into managed values.
    /// </summary>
    internal unsafe static void NotifyModelChanged(txe.Cartographic* position, txe.NativeRangeItem* translation, txe.RotationValue* rotation, txe.NativeRangeItem* scale, void* handle)
    {
        nint handlePtr = (nint)handle;
        System.Runtime.InteropServices.GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        DalnoLin.Controls.ModelEditor modelEditor = (DalnoLin.Controls.ModelEditor)gcHandle.Target;
        if (modelEditor != null)
        {
            modelEditor.OnChanged(position, translation, rotation, scale);
        }
    }

    /// <summary>
    /// Block64G is passed to DestroyMm as an MmBuffer at the same address, the routine
    /// ReleaseMmBuffer and ReleaseNdBuffer also end in.
    /// </summary>
    internal unsafe static void ReleaseMcBuffer(NativeLayout.Block64G* self)
    {
        DestroyMm((NativeLayout.MmBuffer*)self);
    }

    internal unsafe static void ReleaseMdBuffer(NativeLayout.Block64E* self)
    {
        DestroyMg((NativeLayout.MgBuffer*)self);
    }

    internal unsafe static void ReleaseMgBuffer(NativeLayout.MgBuffer* self)
    {
        DestroyMg(self);
    }

    internal unsafe static void ReleaseMmBuffer(NativeLayout.MmBuffer* self)
    {
        DestroyMm(self);
    }

    internal unsafe static void ReleaseMuBuffer(NativeLayout.MuBuffer* self)
    {
    }

    /// <summary>
    /// Null-guarded release of the owned Mq target held in the first pointer-sized field.
    /// </summary>
    internal unsafe static void ReleaseMqHandle(NativeLayout.NativeRecord47* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyMqTarget(owned, 1U);
        }
    }

    internal unsafe static void ReleaseMkHandle(NativeLayout.NativeRecord43* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyMkTarget(owned, 1U);
        }
    }

    internal unsafe static void ReleaseMvBuffer(NativeLayout.MvBuffer* self)
    {
    }

    /// <summary>
    /// Tears down the owned impl block with DestroyMm, then frees its 64 bytes. Doing the steps in
    /// the other order would run DestroyMm on freed memory.
    /// </summary>
    internal unsafe static void ReleaseNdBuffer(NativeLayout.NativeRecord48* self)
    {
        txe.MnOwner.MoPointer.impl_type* owned = *(txe.MnOwner.MoPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyMm((NativeLayout.MmBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    internal unsafe static void ReleaseNeBuffer(NativeLayout.NativeRecord44* self)
    {
        txe.MhOwner.MiPointer.impl_type* owned = *(txe.MhOwner.MiPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyMg((NativeLayout.MgBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    /// <summary>
    /// Owned Mk target destroyed first; the 8-byte holder is freed only if flags bit 0 is set, and
    /// self is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeleteMk(NativeLayout.NativeRecord43* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyMkTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    internal unsafe static void* ScalarDeleteMq(NativeLayout.NativeRecord47* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyMqTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    internal unsafe static void FreeNuBlock(NativeLayout.NuBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    /// <summary>
    /// Frees a 56-byte block when _Dealloc is true, the largest size passed by the Free*Block
    /// methods here.
    /// </summary>
    internal unsafe static void FreeNwBlock(NativeLayout.NwBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 56UL);
        }
    }

    internal unsafe static NativeLayout.LrItem* AllocateNxArray(NativeLayout.LrAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.LrItem*)result;
    }

    internal unsafe static NativeLayout.LsItem* AllocateNyArray(NativeLayout.LsAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.LsItem*)result;
    }

    /// <summary>
    /// 24-byte MxItem slots; counts of 171 or more give at least 4104 bytes and take
    /// AllocateLargeBlock.
    /// </summary>
    internal unsafe static NativeLayout.MxItem* AllocateNfArray(NativeLayout.MxAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.MxItem*)result;
    }

    internal unsafe static NativeLayout.MyItem* AllocateNgArray(NativeLayout.MyAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.MyItem*)result;
    }

    /// <summary>
    /// Builds self in place by storing, through ConstructIjFromArg, the 8-byte value that value
    /// points to in the first field of self. exactArgs is a default instance, and _This_arg, niArg,
    /// njArg and nkArg are not read.
    /// </summary>
    internal unsafe static NativeLayout.NativeRecord1* ConstructOcFromArgs(NativeLayout.NativeRecord1* self, NativeLayout.IaArg* _This_arg, NativeLayout.NiArg* niArg, NativeLayout.NjArg* njArg, NativeLayout.NkArg* nkArg, void** value)
    {
        NativeLayout._Exact_args_t exactArgs = default;
        ConstructIjFromArg((NativeLayout.NativeRecord16*)self, exactArgs, value);
        return self;
    }

    internal unsafe static void DestroyLrRange(NativeLayout.LrItem* _First, NativeLayout.LrItem* _Last, NativeLayout.LrAllocator* _Al)
    {
    }

    internal unsafe static void DestroyLsRange(NativeLayout.LsItem* _First, NativeLayout.LsItem* _Last, NativeLayout.LsAllocator* _Al)
    {
    }

    /// <summary>
    /// Unlike ConstructIjFromArg, this stores the address _This_arg itself in the first 8 bytes of
    /// self, not the value found at that address.
    /// </summary>
    internal unsafe static NativeLayout.NativeRecord13* ConstructOfFromArg(NativeLayout.NativeRecord13* self, NativeLayout._Exact_args_t exactArgs, void** _This_arg)
    {
        *(long*)self = (long)_This_arg;
        return self;
    }

    /// <summary>
    /// Block64C is destroyed as the NativeBlock59 at the same address with DestroyPf, as
    /// ReleasePfBuffer and ReleasePtBuffer also do.
    /// </summary>
    internal unsafe static void ReleaseOxBuffer(NativeLayout.Block64C* self)
    {
        DestroyPf((NativeLayout.NativeBlock59*)self);
    }

    internal unsafe static void ReleaseOyBuffer(NativeLayout.Block64D* self)
    {
        DestroyOz((NativeLayout.OzBuffer*)self);
    }

    internal unsafe static void ReleaseOzBuffer(NativeLayout.OzBuffer* self)
    {
        DestroyOz(self);
    }

    internal unsafe static void ReleasePfBuffer(NativeLayout.NativeBlock59* self)
    {
        DestroyPf(self);
    }

    /// <summary>
    /// A null first field means nothing is owned; otherwise DestroyPjTarget receives the pointer
    /// and 1U.
    /// </summary>
    internal unsafe static void ReleasePjHandle(NativeLayout.NativeRecord39* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyPjTarget(owned, 1U);
        }
    }

    internal unsafe static void ReleasePdHandle(NativeLayout.NativeRecord41* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyPdTarget(owned, 1U);
        }
    }

    /// <summary>
    /// Two-step release: DestroyPf tears down the contents, then delete frees the 64-byte impl
    /// block. A null owner pointer skips both steps.
    /// </summary>
    internal unsafe static void ReleasePtBuffer(NativeLayout.NativeRecord40* self)
    {
        txe.PgOwner.PhPointer.impl_type* owned = *(txe.PgOwner.PhPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyPf((NativeLayout.NativeBlock59*)owned);
            delete(owned, 64UL);
        }
    }

    internal unsafe static void ReleasePuBuffer(NativeLayout.NativeRecord42* self)
    {
        txe.PaOwner.PbPointer.impl_type* owned = *(txe.PaOwner.PbPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyOz((NativeLayout.OzBuffer*)owned);
            delete(owned, 64UL);
        }
    }

    /// <summary>
    /// The owned Pd target is destroyed when present, the 8-byte holder is freed only for flags
    /// with bit 0 set, and self is returned either way.
    /// </summary>
    internal unsafe static void* ScalarDeletePd(NativeLayout.NativeRecord41* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyPdTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    internal unsafe static void* ScalarDeletePj(NativeLayout.NativeRecord39* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyPjTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    /// <summary>
    /// Frees the 48-byte block only when _Dealloc is true.
    /// </summary>
    internal unsafe static void FreeQhBlock(NativeLayout.QhBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 48UL);
        }
    }

    /// <summary>
    /// Frees the 40-byte block only when _Dealloc is true.
    /// </summary>
    internal unsafe static void FreeQiBlock(NativeLayout.QiBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 40UL);
        }
    }

    /// <summary>
    /// 8-byte OoItem slots: counts above ulong.MaxValue / 8 are rejected, and a zero count returns
    /// null.
    /// </summary>
    internal unsafe static NativeLayout.OoItem* AllocateQjArray(NativeLayout.OoAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.OoItem*)result;
    }

    internal unsafe static NativeLayout.OpItem* AllocateQkArray(NativeLayout.OpAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.OpItem*)result;
    }

    /// <summary>
    /// 24-byte PlItem slots, using the same thresholds as the other 24-byte allocators.
    /// </summary>
    internal unsafe static NativeLayout.PlItem* AllocatePvArray(NativeLayout.PlAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.PlItem*)result;
    }

    internal unsafe static NativeLayout.PmItem* AllocatePwArray(NativeLayout.PmAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.PmItem*)result;
    }

    internal unsafe static void DestroyOoRange(NativeLayout.OoItem* _First, NativeLayout.OoItem* _Last, NativeLayout.OoAllocator* _Al)
    {
    }

    internal unsafe static void DestroyOpRange(NativeLayout.OpItem* _First, NativeLayout.OpItem* _Last, NativeLayout.OpAllocator* _Al)
    {
    }

    internal unsafe static void ReleaseQzBuffer(NativeLayout.QzBuffer* self)
    {
    }

    internal unsafe static void ReleaseRaBuffer(NativeLayout.RaBuffer* self)
    {
    }

    /// <summary>
    /// Builds a QzBuffer in the memory of self from the LvDefault tag and the string _Obj, then
    /// returns self.
    /// </summary>
    internal unsafe static NativeLayout.NativeRecord66* ConstructQwFromObj(NativeLayout.NativeRecord66* self, NativeLayout.NativeString* _Obj)
    {
        NativeLayout.LvTag tag = LvDefault;
        ConstructQz((NativeLayout.QzBuffer*)self, tag, _Obj);
        return self;
    }

    internal unsafe static void ReleaseWin32WindowData(txe.GraphicsWindowWin32.WindowData* self)
    {
    }

    internal unsafe static void ReleaseWindowData(txe.WindowData* self)
    {
    }

    /// <summary>
    /// Same handle-to-object path as NotifyFlyCompleted, resolving a SceneControl. pickObjects is
    /// forwarded as a native pointer without conversion.
    /// </summary>
    internal unsafe static void NotifyRectanglePicking(NativeLayout.NativeRecord97* pickObjects, void* handle)
    {
        nint handlePtr = (nint)handle;
        System.Runtime.InteropServices.GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        DalnoLin.Controls.SceneControl sceneControl = (DalnoLin.Controls.SceneControl)gcHandle.Target;
        if (sceneControl != null)
        {
            sceneControl.OnRectanglePicking(pickObjects);
        }
    }

    /// <summary>
    /// Reads the first 4 bytes behind cursorID as an int and casts it to the managed CursorAction,
    /// so the two enums must keep matching numeric values. A native value with no managed member
    /// still passes through as an unnamed enum value.
    /// </summary>
    internal unsafe static void NotifyLoadCursor(txe.Viewer.CursorAction* cursorID, void* handle)
    {
        nint handlePtr = (nint)handle;
        System.Runtime.InteropServices.GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        DalnoLin.Controls.SceneControl sceneControl = (DalnoLin.Controls.SceneControl)gcHandle.Target;
        if (sceneControl != null)
        {
            sceneControl.OnLoadCursor((DalnoLin.Controls.CursorAction)(*(int*)cursorID));
        }
    }

    /// <summary>
    /// Converts logName and message to managed strings only after a SceneControl is found, and
    /// casts lml by number to the managed LogMessageLevel. maskDebug and skipThisMessage are not
    /// forwarded.
    /// </summary>
    internal unsafe static void NotifyMessageLogged(void* handle, NativeLayout.NativeString* message, txe.LogMessageLevel lml, [MarshalAs(UnmanagedType.U1)] bool maskDebug, NativeLayout.NativeString* logName, [MarshalAs(UnmanagedType.U1)] bool skipThisMessage)
    {
        nint handlePtr = (nint)handle;
        System.Runtime.InteropServices.GCHandle gcHandle = GCHandle.FromIntPtr(handlePtr);
        DalnoLin.Controls.SceneControl sceneControl = (DalnoLin.Controls.SceneControl)gcHandle.Target;
        if (sceneControl != null)
        {
            string logNameText = DalnoLin.Utility.TypeConverter.ToString(logName);
            string messageText = DalnoLin.Utility.TypeConverter.ToString(message);
            sceneControl.OnMessageLogged(messageText, (DalnoLin.Controls.LogMessageLevel)lml, logNameText);
        }
    }

    /// <summary>
    /// Block64B is destroyed as the NativeBlock57 at the same address with DestroyRv, the routine
    /// ReleaseRvBuffer and ReleaseSiBuffer also use.
    /// </summary>
    internal unsafe static void ReleaseRuBuffer(NativeLayout.Block64B* self)
    {
        DestroyRv((NativeLayout.NativeBlock57*)self);
    }

    internal unsafe static void ReleaseRvBuffer(NativeLayout.NativeBlock57* self)
    {
        DestroyRv(self);
    }

    internal unsafe static void ReleaseRzBuffer(NativeLayout.RzBuffer* self)
    {
        DestroyRz(self);
    }

    internal unsafe static void ReleaseSaBuffer(NativeLayout.SaBuffer* self)
    {
        DestroySa(self);
    }

    internal unsafe static void ReleaseSbBuffer(NativeLayout.NativeBlock55* self)
    {
        DestroySb(self);
    }

    /// <summary>
    /// Null-guarded release of the owned Rx target held in the first pointer-sized field.
    /// </summary>
    internal unsafe static void ReleaseRxHandle(NativeLayout.NativeRecord37* self)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyRxTarget(owned, 1U);
        }
    }

    /// <summary>
    /// DestroyRv runs on the owned impl block before delete frees its 64 bytes; a null field leaves
    /// everything untouched.
    /// </summary>
    internal unsafe static void ReleaseSiBuffer(NativeLayout.NativeRecord38* self)
    {
        txe.RmOwner.RnPointer.impl_type* owned = *(txe.RmOwner.RnPointer.impl_type**)self;
        if (owned != null)
        {
            DestroyRv((NativeLayout.NativeBlock57*)owned);
            delete(owned, 64UL);
        }
    }

    /// <summary>
    /// Destroys the owned Rx target if present, then frees the 8-byte holder only when bit 0 of
    /// flags is set, returning self either way.
    /// </summary>
    internal unsafe static void* ScalarDeleteRx(NativeLayout.NativeRecord37* self, uint flags)
    {
        void* owned = *(void**)self;
        if (owned != null)
        {
            DestroyRxTarget(owned, 1U);
        }
        if ((flags & 1U) != 0U)
        {
            delete(self, 8UL);
        }
        return self;
    }

    /// <summary>
    /// The St, Su, Sv and Sw variants each free 32 bytes only when _Dealloc is true.
    /// </summary>
    internal unsafe static void FreeStBlock(NativeLayout.StBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    internal unsafe static void FreeSuBlock(NativeLayout.SuBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    internal unsafe static void FreeSvBlock(NativeLayout.SvBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    internal unsafe static void FreeSwBlock(NativeLayout.SwBlock* self, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
    {
        if (_Dealloc)
        {
            delete(self, 32UL);
        }
    }

    /// <summary>
    /// 8-byte RiItem slots, with the same overflow limit and the same 512-item boundary as the
    /// other 8-byte allocators.
    /// </summary>
    internal unsafe static NativeLayout.RiItem* AllocateSxArray(NativeLayout.RiAllocator* self, ulong _Count)
    {
        if (_Count > 2305843009213693951UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 8UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.RiItem*)result;
    }

    /// <summary>
    /// 24-byte ScItem slots; for example, 200 items are 4800 bytes and take AllocateLargeBlock.
    /// </summary>
    internal unsafe static NativeLayout.ScItem* AllocateSjArray(NativeLayout.ScAllocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.ScItem*)result;
    }

    internal unsafe static void DestroyRiRange(NativeLayout.RiItem* _First, NativeLayout.RiItem* _Last, NativeLayout.RiAllocator* _Al)
    {
    }

    internal unsafe static NativeLayout.SzRecord* ConstructSzFromArgs(NativeLayout.SzRecord* self, NativeLayout._Exact_args_t exactArgs, NativeLayout.NkArg* _This_arg, NativeLayout.SoArg* soArg)
    {
        return self;
    }

    /// <summary>
    /// Like ConstructOfFromArg, this stores the address of the bool in the first 8 bytes of self,
    /// not the flag's value, so that bool must stay at that address for as long as self refers to
    /// it.
    /// </summary>
    internal unsafe static NativeLayout.Block8E* ConstructTdFromFlag(NativeLayout.Block8E* self, NativeLayout._Exact_args_t exactArgs, bool* _This_arg)
    {
        *(long*)self = (long)_This_arg;
        return self;
    }

    /// <summary>
    /// Same wrapping as RaiseBidProgress, with pEventWnd in ID, but the event is raised through the
    /// static ContourGenerator.OnBIDGetProgressInfo.
    /// </summary>
    internal unsafe static void ContourGeneratorProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeLayout.NativeString* strMsg)
    {
        DalnoLin.Data.ProgressEventArgs args = new DalnoLin.Data.ProgressEventArgs(dProgressRatio, DalnoLin.Utility.TypeConverter.ToString(strMsg));
        args.ID = pEventWnd;
        DalnoLin.DataConvertor.ContourGenerator.OnBIDGetProgressInfo(args);
    }

    /// <summary>
    /// Forwards to DestroyTt; the record type already matches, so no cast is needed.
    /// </summary>
    internal unsafe static void ReleaseTtBuffer(NativeLayout.NativeRecord93* self)
    {
        DestroyTt(self);
    }

    internal unsafe static void ReleaseTsBuffer(NativeLayout.NativeRecord99* self)
    {
        DestroyTs(self);
    }

    internal unsafe static NativeLayout.NativeRecord73* AllocateTwArray(NativeLayout.NativeRecord73Allocator* self, ulong _Count)
    {
        if (_Count > 768614336404564650UL)
        {
            ThrowBadArrayNewLength();
        }
        ulong byteCount = _Count * 24UL;
        void* result;
        if (byteCount >= 4096UL)
        {
            result = AllocateLargeBlock(byteCount);
        }
        else if (byteCount != 0UL)
        {
            result = @new(byteCount);
        }
        else
        {
            result = null;
        }
        return (NativeLayout.NativeRecord73*)result;
    }
}
