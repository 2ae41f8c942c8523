/*
 * Bridges native engine code and managed objects. Native progress callbacks become
 * ProgressEventArgs for static converter, importer and builder handlers, and GCHandle-based
 * callbacks are routed to FlightPath, Layer and Scene instances. Native objects are released
 * either directly or through owner records whose first eight bytes hold the pointer. A family of
 * array allocators rejects counts whose byte size would overflow 64 bits, then uses
 * AllocateAligned for 4096 bytes or more, @new for smaller sizes, and null for zero. The rest
 * keeps module startup and shutdown state: a reference-counted lock object, exit lists sized for
 * 32 entries, and flags reset to initial values.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;
using NativeLayout;
using DalnoLin.Data;
using DalnoLin.DataConvertor;
using DalnoLin.Scene;
using DalnoLin.Utility;

internal partial class Module1
{
	/// <summary>
	/// Wraps the native progress report in ProgressEventArgs and raises it on the static
	/// LcadConvertor handler; the other progress callbacks below follow the same shape with a
	/// different target.
	/// </summary>
	internal unsafe static void LcadConvertorProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		// ID carries the native event-window value so handlers can tell which native operation is
		// reporting.
		e.ID = pEventWnd;
		LcadConvertor.OnBIDGetProgressInfo(e);
	}

	internal unsafe static void TpkgConvertorProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		e.ID = pEventWnd;
		TpkgConvertor.OnBIDGetProgressInfo(e);
	}

	internal unsafe static void ReleaseTyHandle(NativeRecord89* handle)
	{
		DestroyTyObject(handle);
	}

	internal unsafe static void ReleaseOwnedHandle(NativeOwnedHandle* owner)
	{
		// The owner record's first eight bytes are read as the owned pointer; zero means nothing
		// is owned and the destroy call is skipped.
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyTyObject(pointer);
		}
	}

	/// <summary>
	/// Returns uninitialised storage for _Count items of 40 bytes each; the allocator argument does
	/// not influence the result.
	/// </summary>
	internal unsafe static Block40B* AllocateArrayOf40Bytes(Block40BAllocator* allocator, ulong _Count)
	{
		// The limit is the largest count whose byte size fits in a ulong: 461168601842738790 × 40
		// = 18446744073709551600, which is just below ulong.MaxValue, while one more item would
		// wrap around.
		if (_Count > 461168601842738790uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 40uL;
		void* result;
		// Requests of 4096 bytes or more go through AllocateAligned, so memory from this branch
		// must be released with the matching large-block routine, not with plain delete.
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			// A zero count yields a null pointer rather than a zero-length allocation.
			result = null;
		}
		return (Block40B*)result;
	}

	internal unsafe static void TpkgImpoterProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		e.ID = pEventWnd;
		TpkgImporter.OnBIDGetProgressInfo(e);
	}

	internal unsafe static void LCADToVectorConvertorProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		e.ID = pEventWnd;
		VectorConvertor.OnBIDGetProgressInfo(e);
	}

	internal unsafe static void ReleaseAnyHandle(NativeAnyHandle* handle)
	{
		DestroyAnyObject(handle);
	}

	internal unsafe static void ReleaseVsHandle(OwnedPointerA* owner)
	{
		// Same owner-pointer pattern as ReleaseOwnedHandle, but the pointer is passed to
		// DestroyVsObject; the owner slot itself is left holding the old value.
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyVsObject(pointer);
		}
	}

	/// <summary>
	/// Has no body, so calling it leaves the record untouched.
	/// </summary>
	internal unsafe static void DisposeVrHandle(EmptyRecordA* handle)
	{
	}

	internal unsafe static void ReleaseTrHandle(Block16A2* handle)
	{
		DestroyTrObject(handle);
	}

	internal unsafe static Block32Item* AllocateArrayOf32Bytes(Block32Allocator* allocator, ulong _Count)
	{
		// 576460752303423487 × 32 = 18446744073709551584, the largest multiple of 32 that fits in
		// a ulong.
		if (_Count > 576460752303423487uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 32uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block32Item*)result;
	}

	internal unsafe static void ReleaseVqHandle(NativeRecord114* handle)
	{
		// The record is reinterpreted as its base record type, so the base destroy routine runs on
		// it.
		DestroyVlObject((BaseRecordA*)handle);
	}

	/// <summary>
	/// handle is expected to come from GCHandle.ToIntPtr on a FlightPath; a collected or cleared
	/// target is skipped silently.
	/// </summary>
	internal unsafe static void InvokeFlightCompletedCallback(void* handle)
	{
		// GCHandle.FromIntPtr throws InvalidOperationException for a zero pointer, so this
		// callback relies on the native side passing a live handle.
		FlightPath flightPath = (FlightPath)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		if (flightPath != null)
		{
			flightPath.OnFlightCompleted();
		}
	}

	internal unsafe static void InvokeFlightProgressCallback(void* handle, double ratio)
	{
		FlightPath flightPath = (FlightPath)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		if (flightPath != null)
		{
			flightPath.OnFlightProgress(ratio);
		}
	}

	internal unsafe static void ReleaseWqHandle(DerivedRecordA* handle)
	{
		// A DerivedRecordA is destroyed through the same NativeBlock54 routine that
		// ReleaseWtHandle uses.
		DestroyWtObject((NativeBlock54*)handle);
	}

	internal unsafe static void ReleaseWtHandle(NativeBlock54* handle)
	{
		DestroyWtObject(handle);
	}

	internal unsafe static void ReleaseWoHandle(NativeRecord106* handle)
	{
		DestroyWoObject(handle);
	}

	internal unsafe static void ReleaseWvHandle(NativeRecord33* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			// The second argument 1 is passed to DeleteWvObject together with the owned pointer.
			DeleteWvObject(pointer, 1u);
		}
	}

	internal unsafe static void DeleteXbBlock(NativeRecord34* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			// The owned pointer is first destroyed in place and then its 64 bytes are returned
			// with a sized delete, in that order, so the destroy routine still sees valid memory.
			txe.NativeImplA.Holder.impl_type* pThis = (txe.NativeImplA.Holder.impl_type*)pointer;
			DestroyWtObject((NativeBlock54*)pThis);
			delete(pThis, 64u);
		}
	}

	internal unsafe static void ReleaseXfHandle(OwnedPointerB* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyWoObject(pointer);
		}
	}

	internal unsafe static txe.KeyframeFlightPath.Keyframe* AllocateKeyframes(KeyframeAllocator* allocator, ulong _Count)
	{
		// 288230376151711743 × 64 = 18446744073709551552, keeping the byte count for 64-byte
		// keyframes within range.
		if (_Count > 288230376151711743uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 64uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (txe.KeyframeFlightPath.Keyframe*)result;
	}

	/// <summary>
	/// Releases the owned object and, when bit 0 of flags is set, also frees the 8-byte owner
	/// record itself; the owner pointer is returned unchanged either way.
	/// </summary>
	internal unsafe static void* FreeWvBlock(NativeRecord33* owner, uint flags)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DeleteWvObject(pointer, 1u);
		}
		// Only bit 0 is tested, so for example flags 2 destroys the owned object but keeps the
		// owner record allocated.
		if ((flags & 1) != 0)
		{
			delete(owner, 8u);
		}
		return owner;
	}

	internal unsafe static void ReleaseXkHandle(EmptyRecordB* handle)
	{
	}

	/// <summary>
	/// Frees the 32-byte block only when _Dealloc is true; with false the call does nothing.
	/// </summary>
	internal unsafe static void DeleteXlBlock(DeallocBlock32A* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 32u);
		}
	}

	internal unsafe static void DeleteXmBlock(DeallocBlock24A* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 24u);
		}
	}

	internal unsafe static PointerItemA* AllocateEightByteArray(PointerAllocatorA* allocator, ulong _Count)
	{
		// 2305843009213693951 × 8 = 18446744073709551608, the largest byte count for 8-byte items
		// that fits in a ulong.
		if (_Count > 2305843009213693951uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 8uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (PointerItemA*)result;
	}

	internal unsafe static Block24Item* AllocateTwentyFourByteArray(Block24Allocator* allocator, ulong _Count)
	{
		// 768614336404564650 × 24 = 18446744073709551600, so 24-byte items overflow only past this
		// count.
		if (_Count > 768614336404564650uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 24uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block24Item*)result;
	}

	/// <summary>
	/// Has no body, so the items between _First and _Last are not visited and nothing is released.
	/// </summary>
	internal unsafe static void DestroyWkRange(PointerItemA* _First, PointerItemA* _Last, PointerAllocatorA* _Al)
	{
	}

	internal unsafe static void ReleaseXtHandle(EmptyRecordC* handle)
	{
	}

	internal unsafe static void ReleaseYqHandle(OwnedPointerC* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyYqObject(pointer);
		}
	}

	internal unsafe static void ReleaseXsHandle(NativeRecord94* handle)
	{
		DestroyXsObject(handle);
	}

	/// <summary>
	/// ReleaseYxHandle and ReleaseXsHandle both end in DestroyXsObject; this one reaches it through
	/// the owner pointer and skips it when that pointer is zero.
	/// </summary>
	internal unsafe static void ReleaseYxHandle(OwnedPointerD* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyXsObject(pointer);
		}
	}

	internal unsafe static Block16AQ* AllocateSixteenByteArray(Block16AQAllocator* allocator, ulong _Count)
	{
		// 1152921504606846975 × 16 = 18446744073709551600, keeping the 16-byte item size in range.
		if (_Count > 1152921504606846975uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 16uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block16AQ*)result;
	}

	internal unsafe static void ReleaseAadHandle(NativeRecord108* handle)
	{
		DestroyAadObject(handle);
	}

	internal unsafe static void DestroyCcRange(txe.NativeRangeItem* _First, txe.NativeRangeItem* _Last, RangeItemAllocator* _Al)
	{
	}

	internal unsafe static void ReleaseAagHandle(OwnedPointerE* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyAadObject(pointer);
		}
	}

	/// <summary>
	/// Same 24-byte sizing rule as AllocateTwentyFourByteArray, typed for txe.NativeRangeItem.
	/// </summary>
	internal unsafe static txe.NativeRangeItem* AllocateCcArray(RangeItemAllocator* allocator, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 24uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (txe.NativeRangeItem*)result;
	}

	internal unsafe static void ReleaseAaiHandle(EmptyRecordD* handle)
	{
	}

	internal unsafe static void ReleaseFzHandle(NativeRecord90* handle)
	{
		DestroyFzObject(handle);
	}

	internal unsafe static void ReleaseVzHandle(NativeRecord100* handle)
	{
		DestroyVzObject(handle);
	}

	internal unsafe static void ReleaseVyHandle(NativeRecord109* handle)
	{
		DestroyVyObject(handle);
	}

	internal unsafe static void ReleaseVhHandle(NativeRecord88* handle)
	{
		DestroyVhObject(handle);
	}

	internal unsafe static void ReleaseAbmHandle(OwnedPointerF* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyVhObject(pointer);
		}
	}

	internal unsafe static Block40A* AllocateFortyByteItems(Block40AAllocator* allocator, ulong _Count)
	{
		// Identical checks to AllocateArrayOf40Bytes, typed for Block40A.
		if (_Count > 461168601842738790uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 40uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block40A*)result;
	}

	internal unsafe static void ReleaseAbwHandle(NativeRecord115* handle)
	{
		DestroyAbtObject((BaseRecordB*)handle);
	}

	/// <summary>
	/// The options structure is reinterpreted as NativeRecord95 and destroyed with the same routine
	/// that ReleaseAbzHandle uses.
	/// </summary>
	internal unsafe static void ReleaseFlattenRegionOptions(txe.FlattenRegionCollection.ConstructorOptions* options)
	{
		DestroyAbzObject((NativeRecord95*)options);
	}

	internal unsafe static void ReleaseAbzHandle(NativeRecord95* handle)
	{
		DestroyAbzObject(handle);
	}

	internal unsafe static void ReleaseAcbHandle(NativeRecord116* handle)
	{
		DestroyGrObject((BaseRecordC*)handle);
	}

	internal unsafe static void ReleaseAccHandle(NativeRecord104* handle)
	{
		DestroyAccObject(handle);
	}

	internal unsafe static txe.Feature.PolygonGeometry* AllocatePolygonGeometries(PolygonGeometryAllocator* allocator, ulong _Count)
	{
		// 144115188075855871 × 128 = 18446744073709551488, the largest byte count for 128-byte
		// polygon geometries.
		if (_Count > 144115188075855871uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 128uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (txe.Feature.PolygonGeometry*)result;
	}

	internal unsafe static void ReleaseLaHandle(NativeRecord118* handle)
	{
		DestroyJqObject((BaseRecordD*)handle);
	}

	/// <summary>
	/// Unlike the flight and scene callbacks, this one checks for a null handle before converting
	/// it, so a null pointer simply returns.
	/// </summary>
	internal unsafe static void InvokeLayerReadyCallback(void* handle)
	{
		if (handle != null)
		{
			Layer layer = (Layer)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
			if (layer != null)
			{
				layer.OnLayerReady();
			}
		}
	}

	internal unsafe static void ReleaseAdcHandle(Block64F* handle)
	{
		DestroyAdfObject((BaseRecordE*)handle);
	}

	internal unsafe static void ReleaseAdfHandle(BaseRecordE* handle)
	{
		DestroyAdfObject(handle);
	}

	internal unsafe static void ReleaseAdhHandle(NativeRecord45* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DeleteAdhObject(pointer, 1u);
		}
	}

	/// <summary>
	/// Destroys the owned object as a BaseRecordE and then frees its 64 bytes, matching the layout
	/// used by DeleteXbBlock.
	/// </summary>
	internal unsafe static void DeleteAdmBlock(NativeRecord46* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			txe.NativeImplB.Holder.impl_type* ptr = (txe.NativeImplB.Holder.impl_type*)pointer;
			DestroyAdfObject((BaseRecordE*)ptr);
			delete(ptr, 64u);
		}
	}

	internal unsafe static void ReleaseAdoHandle(EmptyRecordE* handle)
	{
	}

	/// <summary>
	/// Same contract as FreeWvBlock: bit 0 of flags also frees the 8-byte owner, and owner is
	/// returned regardless.
	/// </summary>
	internal unsafe static void* FreeAdhBlock(NativeRecord45* owner, uint flags)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DeleteAdhObject(pointer, 1u);
		}
		if ((flags & 1) != 0)
		{
			delete(owner, 8u);
		}
		return owner;
	}

	internal unsafe static void DeleteAdsBlock(DeallocBlock32B* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 32u);
		}
	}

	internal unsafe static PointerItemB* AllocateAcxPointers(PointerAllocatorB* allocator, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 8uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (PointerItemB*)result;
	}

	internal unsafe static Block24ItemB* AllocateAdjItems(Block24AllocatorB* allocator, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 24uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block24ItemB*)result;
	}

	internal unsafe static void DestroyAcxRange(PointerItemB* _First, PointerItemB* _Last, PointerAllocatorB* _Al)
	{
	}

	internal unsafe static void ReleaseOverlayOptions(txe.OverlayImageryCollection.ConstructorOptions* options)
	{
		DestroyAcvObject((NativeRecord96*)options);
	}

	internal unsafe static void ReleaseAcvHandle(NativeRecord96* handle)
	{
		DestroyAcvObject(handle);
	}

	internal unsafe static void ReleaseAdzHandle(NativeRecord119* handle)
	{
		DestroyGqObject((BaseRecordF*)handle);
	}

	internal unsafe static void ReleaseAebHandle(NativeRecord120* handle)
	{
		DestroyGsObject((BaseRecordG*)handle);
	}

	internal unsafe static void ReleaseAekHandle(NativeRecord121* handle)
	{
		DestroyAeiObject((BaseRecordH*)handle);
	}

	internal unsafe static void ReleasePitOptions(txe.PitCollection.ConstructorOptions* options)
	{
		DestroyAelObject((NativeRecord98*)options);
	}

	internal unsafe static void ReleaseAelHandle(NativeRecord98* handle)
	{
		DestroyAelObject(handle);
	}

	internal unsafe static void ReleaseAenHandle(NativeRecord122* handle)
	{
		DestroyGtObject((BaseRecordI*)handle);
	}

	/// <summary>
	/// The Scene callbacks below share one pattern: recover the Scene from the GCHandle and forward
	/// the event only if the target is still alive.
	/// </summary>
	internal unsafe static void InvokeFrameEndedCallback(void* handle)
	{
		Scene scene = (Scene)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		if (scene != null)
		{
			scene.OnFrameEnded();
		}
	}

	/// <summary>
	/// Here the ratio comes before the handle, the reverse of InvokeFlightProgressCallback, so the
	/// native signature must match this order.
	/// </summary>
	internal unsafe static void InvokeImageOutputProgressCallback(double progressRatio, void* handle)
	{
		Scene scene = (Scene)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		if (scene != null)
		{
			scene.OnImageOutputProgress(progressRatio);
		}
	}

	internal unsafe static void InvokeVideoMakeProgressCallback(double progressRatio, void* handle)
	{
		Scene scene = (Scene)GCHandle.FromIntPtr(new IntPtr(handle)).Target;
		if (scene != null)
		{
			scene.OnVideoMakeProgress(progressRatio);
		}
	}

	internal unsafe static void ReleaseAerHandle(Block64H* handle)
	{
		DestroyAeuObject((BaseRecordJ*)handle);
	}

	internal unsafe static void ReleaseAeuHandle(BaseRecordJ* handle)
	{
		DestroyAeuObject(handle);
	}

	internal unsafe static void ReleaseAeyHandle(NativeRecord49* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DeleteAeyObject(pointer, 1u);
		}
	}

	/// <summary>
	/// Destroys the owned object as a BaseRecordJ and then frees its 64 bytes.
	/// </summary>
	internal unsafe static void DeleteAfdBlock(NativeRecord50* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			txe.NativeImplC.Holder.impl_type* ptr = (txe.NativeImplC.Holder.impl_type*)pointer;
			DestroyAeuObject((BaseRecordJ*)ptr);
			delete(ptr, 64u);
		}
	}

	internal unsafe static void* FreeAeyBlock(NativeRecord49* owner, uint flags)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DeleteAeyObject(pointer, 1u);
		}
		if ((flags & 1) != 0)
		{
			delete(owner, 8u);
		}
		return owner;
	}

	internal unsafe static void DeleteAfjBlock(DeallocBlock32C* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 32u);
		}
	}

	internal unsafe static void DeleteAfkBlock(DeallocBlock24B* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 24u);
		}
	}

	internal unsafe static PointerItemC* AllocateAeoPointers(PointerAllocatorC* allocator, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 8uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (PointerItemC*)result;
	}

	internal unsafe static Block24ItemC* AllocateAfaItems(Block24AllocatorC* allocator, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 24uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block24ItemC*)result;
	}

	internal unsafe static void DestroyAeoRange(PointerItemC* _First, PointerItemC* _Last, PointerAllocatorC* _Al)
	{
	}

	/// <summary>
	/// The accessor is destroyed in place and then its 48 bytes are freed; a zero owner pointer
	/// skips both steps.
	/// </summary>
	internal unsafe static void DestroyTsdAccessor(NativeRecord61* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			txe.TsdAccessor* ptr = (txe.TsdAccessor*)pointer;
			DestroyTsdAccessorObject(ptr);
			delete(ptr, 48u);
		}
	}

	internal unsafe static void TsdBuilderMainProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		e.ID = pEventWnd;
		TsdBuilder.OnBIDGetProgressInfo(e);
	}

	/// <summary>
	/// Sub-progress goes to OnBIDGetSubProgressInfo instead of OnBIDGetProgressInfo, so one
	/// TsdBuilder operation can report two levels of progress.
	/// </summary>
	internal unsafe static void TsdBuilderSubProgressInfoCallBack(ulong pEventWnd, double dProgressRatio, NativeString* pstrMsg)
	{
		ProgressEventArgs e = new ProgressEventArgs(dProgressRatio, TypeConverter.ToString(pstrMsg));
		e.ID = pEventWnd;
		TsdBuilder.OnBIDGetSubProgressInfo(e);
	}

	internal unsafe static void ReleaseClippingPlaneOptions(txe.ClippingPlaneCollection.ConstructorOptions* options)
	{
		DestroyAggObject((NativeRecord92*)options);
	}

	internal unsafe static void ReleaseAgeHandle(Block16N* handle)
	{
		// The same pointer is passed both as the record and as its allocator.
		DestroyAgjObject((BaseRecordK*)handle, (Block56Allocator*)handle);
	}

	internal unsafe static void ReleaseAggHandle(NativeRecord92* handle)
	{
		DestroyAggObject(handle);
	}

	internal unsafe static void ReleaseAgoHandle(DerivedRecordB* handle)
	{
		DestroyAgpObject((NativeBlock14*)handle);
	}

	internal unsafe static Block56Item* AllocateAgnItems(Block56Allocator* allocator, ulong _Count)
	{
		// 329406144173384850 × 56 = 18446744073709551600, keeping 56-byte items in range.
		if (_Count > 329406144173384850uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 56uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (Block56Item*)result;
	}

	internal unsafe static void ReleaseAgtHandle(DerivedRecordC* handle)
	{
		DestroyAgpObject((NativeBlock14*)handle);
	}

	internal unsafe static void ReleaseAgxHandle(NativeBlock58* handle)
	{
		DestroyAgxObject(handle);
	}

	internal unsafe static void DeleteAhaBlock(DeallocBlock32D* block, [MarshalAs(UnmanagedType.U1)] bool _Dealloc)
	{
		if (_Dealloc)
		{
			delete(block, 32u);
		}
	}

	/// <summary>
	/// Point, surface and curve release through the generic OGRGeometry destroy, while linear rings
	/// and line strings use the OGRSimpleCurve routine.
	/// </summary>
	internal unsafe static void ReleaseOgrPoint(OGRPoint* geometry)
	{
		DestroyOgrGeometry((OGRGeometry*)geometry);
	}

	internal unsafe static void ReleaseOgrSurface(OGRSurface* geometry)
	{
		DestroyOgrGeometry((OGRGeometry*)geometry);
	}

	internal unsafe static void ReleaseOgrLinearRing(OGRLinearRing* geometry)
	{
		DestroyOgrSimpleCurve((OGRSimpleCurve*)geometry);
	}

	internal unsafe static void ReleaseOgrLineString(OGRLineString* geometry)
	{
		DestroyOgrSimpleCurve((OGRSimpleCurve*)geometry);
	}

	internal unsafe static void ReleaseOgrCurve(OGRCurve* geometry)
	{
		DestroyOgrGeometry((OGRGeometry*)geometry);
	}

	internal unsafe static void ReleaseAhcHandle(NativeRecord70* handle)
	{
		DestroyAhcObject(handle);
	}

	internal unsafe static void ReleaseAheHandle(NativeRecord71* handle)
	{
		DestroyAhlObject((NativeRecord111*)handle);
	}

	internal unsafe static void ReleaseAhdHandle(NativeRecord103* handle)
	{
		DestroyAhdObject(handle);
	}

	internal unsafe static void ReleaseAhlHandle(NativeRecord111* handle)
	{
		DestroyAhlObject(handle);
	}

	internal unsafe static void DestroyOgrGeometryRange(OGRGeometry** _First, OGRGeometry** _Last, GeometryPointerAllocator* _Al)
	{
	}

	internal unsafe static OGRGeometry** AllocateOgrGeometryPointers(GeometryPointerAllocator* allocator, ulong _Count)
	{
		if (_Count > 2305843009213693951uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 8uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (OGRGeometry**)result;
	}

	internal unsafe static txe.Feature.PointGeometry* AllocatePointGeometries(PointGeometryAllocator* allocator, ulong _Count)
	{
		// 192153584101141162 × 96 = 18446744073709551552, keeping 96-byte point geometries in
		// range.
		if (_Count > 192153584101141162uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 96uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (txe.Feature.PointGeometry*)result;
	}

	internal unsafe static txe.Cartographic* AllocateCartographics(CartographicAllocator* allocator, ulong _Count)
	{
		if (_Count > 768614336404564650uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 24uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (txe.Cartographic*)result;
	}

	internal unsafe static void ReleaseAhpHandle(EmptyRecordF* handle)
	{
	}

	/// <summary>
	/// Returns the plain ellipsoid type whatever param points to; the two methods below do the same
	/// for the seven- and four-parameter types.
	/// </summary>
	internal unsafe static txe.EllipsoidTransParam.Type GetBaseTransformType(txe.EllipsoidTransParam* param)
	{
		return txe.EllipsoidTransParam.Type.ellp;
	}

	internal unsafe static txe.EllipsoidTransParam.Type GetSevenParamTransformType(txe.EllipsoidTrans7Param* param)
	{
		return txe.EllipsoidTransParam.Type.ellp7p;
	}

	internal unsafe static txe.EllipsoidTransParam.Type GetFourParamTransformType(txe.EllipsoidTrans4Param* param)
	{
		return txe.EllipsoidTransParam.Type.ellp4p;
	}

	/// <summary>
	/// Interlocked.CompareExchange lets only the first thread that reaches this filter report the
	/// exception; later or concurrent calls skip the report but still terminate the process with
	/// exit code 1.
	/// </summary>
	internal unsafe static int FatalUnhandledExceptionFilter(_EXCEPTION_POINTERS* exceptionPointers)
	{
		if (Interlocked.CompareExchange(ref UnhandledExceptionReported, 1, 0) == 0)
		{
			ReportUnhandledException(exceptionPointers, FatalErrorContext);
		}
		TerminateProcess(GetCurrentProcess(), 1u);
		return 1;
	}

	internal unsafe static void ReleaseCiHandle(NativeBlock32* handle)
	{
	}

	internal unsafe static void ReleaseBxtyHandle(StringStorage._Bxty* handle)
	{
	}

	/// <summary>
	/// Returns a fixed maximum regardless of allocator.
	/// </summary>
	internal unsafe static ulong GetMaxAllocationCount(MaxSizeAllocator* allocator)
	{
		return 9223372036854775806uL;
	}

	internal unsafe static char* AllocateCharBuffer(CharAllocator* allocator, ulong _Count)
	{
		// Counts up to 9223372036854775807 pass, since that count × 2 is 18446744073709551614,
		// which still fits in a ulong.
		if (_Count > 9223372036854775807uL)
		{
			ThrowBadArrayLength();
		}
		ulong byteCount = _Count * 2uL;
		void* result;
		if (byteCount >= 4096)
		{
			result = AllocateAligned(byteCount);
		}
		else if (byteCount != 0)
		{
			result = @new(byteCount);
		}
		else
		{
			result = null;
		}
		return (char*)result;
	}

	internal unsafe static void ReleaseAieHandle(OwnedPointerG* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyAieObject(pointer);
		}
	}

	/// <summary>
	/// Wraps native image pixels in a System.Drawing bitmap; the Bitmap constructor with a scan
	/// pointer uses that memory directly, so the native image data must stay valid while the bitmap
	/// is in use.
	/// </summary>
	internal unsafe static System.Drawing.Image ConvertToBitmap(txe.Image* txeImage)
	{
		System.Drawing.Imaging.PixelFormat format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
		txe.GLConstants gLConstants = GetImageInternalFormat(txeImage);
		// GL_BGR maps to 24bppRgb; GL_BGRA and any other format keep the 32bppArgb default.
		if (gLConstants != txe.GLConstants.GL_BGR)
		{
			if (gLConstants == txe.GLConstants.GL_BGRA)
			{
				format = System.Drawing.Imaging.PixelFormat.Format32bppArgb;
			}
		}
		else
		{
			format = System.Drawing.Imaging.PixelFormat.Format24bppRgb;
		}
		IntPtr scan = new IntPtr(GetImageData(txeImage));
		System.Drawing.Image image = new System.Drawing.Bitmap(GetImageWidth(txeImage), GetImageHeight(txeImage), (int)GetImageBytesPerLine(txeImage), format, scan);
		// Rotate180FlipX mirrors the image top to bottom, so the first row in memory ends up at
		// the bottom of the returned image.
		image.RotateFlip(System.Drawing.RotateFlipType.Rotate180FlipX);
		return image;
	}

	/// <summary>
	/// Returns 1 whatever source points to.
	/// </summary>
	internal unsafe static byte GetAlwaysTrueFlag(txe.NativeFlagSource* source)
	{
		return 1;
	}

	internal unsafe static void ReleaseLgHandle(NativeRecord91* handle)
	{
		DestroyLgObject(handle);
	}

	/// <summary>
	/// Translates mode bits into flag bits: bit 1 clear adds 4, bit 2 clear adds 2, bit 8 adds 8
	/// and bit 4 adds 0x10. For example, mode 0 gives 6, mode 3 gives 0 and mode 9 gives 10.
	/// </summary>
	internal static int ConvertOpenModeToFlags(int _Mode)
	{
		int flags = 0;
		flags = (((_Mode & 1) == 0) ? 4 : 0);
		if ((_Mode & 2) == 0)
		{
			flags |= 2;
		}
		if ((_Mode & 8) != 0)
		{
			flags |= 8;
		}
		if ((_Mode & 4) != 0)
		{
			flags |= 0x10;
		}
		return flags;
	}

	/// <summary>
	/// Transfers ownership of the stream pointer: source is zeroed and target takes the pointer,
	/// overwriting what target held without releasing it.
	/// </summary>
	internal unsafe static NativeRecord26* MoveGifImageStream(NativeRecord26* target, NativeRecord24* source)
	{
		txe.GifImageStream* ptr = (txe.GifImageStream*)(*(long*)source);
		*(long*)source = 0L;
		*(long*)target = (long)ptr;
		return target;
	}

	internal unsafe static void ReleaseAinHandle(OwnedPointerH* owner)
	{
		ulong pointer = (ulong)(*(long*)owner);
		if (pointer != 0)
		{
			DestroyAinObject(pointer);
		}
	}

	internal unsafe static void ReleaseAimHandle(EmptyRecordG* handle)
	{
	}

	/// <summary>
	/// Returns the stored pointer converted back to a boxed GCHandle, or null when nothing is
	/// stored.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static ValueType GetStoredHandleValue()
	{
		if (StoredHandleValue != null)
		{
			IntPtr value = new IntPtr(StoredHandleValue);
			return GCHandle.FromIntPtr(value);
		}
		return null;
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void SetStoredHandleValue(object value)
	{
		// The stored pointer is cleared first so StoreHandleValue starts from an empty slot.
		StoredHandleValue = null;
		StoreHandleValue(value);
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HasStoredHandle()
	{
		return GetLockObject() != null;
	}

	/// <summary>
	/// Creates the lock object on first use and resets the count, so the first caller leaves
	/// LockRefCount at 1 and each later caller adds one.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void AcquireLockRef()
	{
		if (!HasStoredHandle())
		{
			SetStoredHandleValue(new object());
			LockRefCount = 0;
		}
		LockRefCount++;
	}

	/// <summary>
	/// When the count drops to zero the stored handle is cleared, and the next AcquireLockRef
	/// creates a fresh lock object.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ReleaseLockRef()
	{
		LockRefCount--;
		if (LockRefCount == 0)
		{
			ClearStoredHandle();
		}
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void EnterMonitorLock()
	{
		// Monitor.Enter throws ArgumentNullException if GetLockObject returns null;
		// TryEnterMonitorLock checks first and avoids that.
		Monitor.Enter(GetLockObject());
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal static void ExitMonitorLock()
	{
		Monitor.Exit(GetLockObject());
	}

	/// <summary>
	/// Returns false without locking when no lock object exists, so the caller must call
	/// TryExitMonitorLock only after a true result here.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryEnterMonitorLock()
	{
		bool result = false;
		if (HasStoredHandle())
		{
			EnterMonitorLock();
			result = true;
		}
		return result;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool TryExitMonitorLock()
	{
		bool result = false;
		if (HasStoredHandle())
		{
			ExitMonitorLock();
			result = true;
		}
		return result;
	}

	/// <summary>
	/// Takes one lock reference and reports whether the lock object is now present.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool InitializeLockRef()
	{
		AcquireLockRef();
		return HasStoredHandle();
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal static void ReleaseLockAccess()
	{
		ReleaseLockRef();
	}

	/// <summary>
	/// On success allocates 256 bytes for 32 eight-byte function-pointer entries and stores the
	/// start encoded with EncodePointer; begin equal to end marks an empty list.
	/// </summary>
	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static int _initatexit_m()
	{
		int result = 0;
		// If the lock cannot be set up, no list is allocated and 0 is returned.
		if (InitializeLockRef() == true)
		{
			IntPtr ptr = Marshal.AllocHGlobal(256);
			ExitListBegin = (delegate*<void>*)EncodePointer(ptr.ToPointer());
			ExitListEnd = ExitListBegin;
			ExitListSize = 32uL;
			result = 1;
		}
		return result;
	}

	/// <summary>
	/// Builds the application-domain exit list in the same way, but returns 1 even when the lock is
	/// not available and no list is allocated.
	/// </summary>
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static int _initatexit_app_domain()
	{
		if (InitializeLockRef() == true)
		{
			IntPtr ptr = Marshal.AllocHGlobal(256);
			__onexitbegin_app_domain = (delegate*<void>*)EncodePointer(ptr.ToPointer());
			__onexitend_app_domain = __onexitbegin_app_domain;
			__exit_list_size_app_domain = 32uL;
		}
		return 1;
	}

	/// <summary>
	/// Always throws, keeping both the primary and the nested exception for diagnosis.
	/// </summary>
	internal static void ThrowNestedModuleLoadException(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	internal static void AddModuleUninitializeHandler(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	/// <summary>
	/// Reason values 0 and 1 report false; every other value reports true.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		switch (__scrt_native_dllmain_reason)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	/// <summary>
	/// Returns 0 for any cookie.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static int ProcessCookieCheck(void* cookie)
	{
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	/// <summary>
	/// True while managed initialisation is allowed but not yet done, or while native startup can
	/// still be recorded, has not completed and is in the uninitialized state.
	/// </summary>
	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupPending()
	{
		return (IsManagedCodeAllowed() && !ManagedInitDone) || (IsStartupDoneWritable() && !NativeStartupDone && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsManagedStateReady()
	{
		return ManagedStateReady;
	}

	/// <summary>
	/// The four methods below return module state to its initial values: the counters to 0, the
	/// flag to false and initialisation progress to NotStarted.
	/// </summary>
	internal static void ResetDebCounter()
	{
		InitializedFlag = 0;
	}

	internal static void ResetDdsCounter()
	{
		ExitGuard = 0;
	}

	internal static void ClearDedFlag()
	{
		ModuleStateFlag = false;
	}

	internal static void ResetDeeProgress()
	{
		InitializationProgress = CrtImplementationDetails.Progress.NotStarted;
	}
}
