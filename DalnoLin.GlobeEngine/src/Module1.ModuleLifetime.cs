/*
 * Loads and unloads the C++ module. InitializeNativeModule counts a reference on dea and runs gba.
 * On failure, it undoes the reference through ReleaseOnFailure and throws with the message kept in
 * a GCHandle, which sits in the first eight bytes of the LanguageSupport block. OnDomainUnload,
 * registered by RegisterUnloadHandlers, runs once under ExitGuard and calls gbd only when it drops
 * the last reference.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

internal partial class Module1
{
	/// <summary>
	/// The first OnDomainUnload sets this to 1 through Interlocked.Exchange, so unload cleanup runs
	/// at most once.
	/// </summary>
	[FixedAddressValueType]
	internal static int ExitGuard;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress ActiveProgress;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress StandbyProgress;

	[FixedAddressValueType]
	internal static int InitializedFlag;

	[FixedAddressValueType]
	internal static CrtImplementationDetails.Progress CachedProgress;

	/// <summary>
	/// The C runtime's _cexit runs exit-time cleanup, such as atexit handlers and stream flushing,
	/// without ending the process.
	/// </summary>
	[DllImport("api-ms-win-crt-runtime-l1-1-0.dll", EntryPoint = "_cexit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
	[MethodImpl(MethodImplOptions.Unmanaged)]
	[SuppressUnmanagedCodeSecurity]
	internal unsafe static extern void _cexit();

	internal static void ResetActiveProgress()
	{
		ActiveProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetCachedProgress()
	{
		CachedProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	internal static void ResetStandbyProgress()
	{
		StandbyProgress = CrtImplementationDetails.Progress.NotStarted;
	}

	[SecuritySafeCritical]
	internal unsafe static void ReportAppDomainInitFailure(CrtImplementationDetails.LanguageSupport* e)
	{
		SetHandleMessage((NativeBlock00*)(void*)e, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
		gam();
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void RegisterUnloadHandlers(CrtImplementationDetails.LanguageSupport* e)
	{
		// Setting the message first leaves this stage's text in the handle if the registration
		// below throws.
		SetHandleMessage((NativeBlock00*)(void*)e, "The C++ module failed to load during registration for the unload events.\n");
		AddModuleUninitializeHandler(new EventHandler(OnDomainUnload));
	}

	[SecurityCritical]
	internal static void RunAppExitCallback()
	{
		_app_exit_callback();
	}

	[SecurityCritical]
	internal unsafe static int OnExitCallback(void* cookie)
	{
		_exit_callback();
		// ddz is cleared on every call. The dec check guards the _cexit block, so the CRT is shut
		// down and the startup state reset only once, even if this callback runs again.
		ddz = false;
		if (dec)
		{
			_cexit();
			__scrt_current_native_startup_state = __scrt_native_startup_state.uninitialized;
			dec = false;
		}
		def = false;
		return 0;
	}

	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[PrePrepareMethod]
	internal static void OnDomainUnload(object sender, EventArgs e)
	{
		if (InitializedFlag != 0)
		{
			if (Interlocked.Exchange(ref ExitGuard, 1) == 0)
			{
				// The decrement happens before the exit callback, but its result is used after it.
				// gbd runs only when this call took dea from 1 to 0; with two references the count
				// drops to 1 and gbd is skipped.
				bool lastReference = Interlocked.Decrement(ref dea) == 0;
				RunAppExitCallback();
				if (lastReference)
				{
					gbd();
				}
			}
		}
	}

	[SecurityCritical]
	[DebuggerStepThrough]
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	internal unsafe static void ReleaseOnFailure(CrtImplementationDetails.LanguageSupport* e, Exception innerException)
	{
		try
		{
			// Same release sequence as OnDomainUnload, minus the ExitGuard and InitializedFlag
			// checks; it undoes the reference that InitializeNativeModule took.
			bool lastReference = Interlocked.Decrement(ref dea) == 0;
			RunAppExitCallback();
			if (lastReference)
			{
				gbd();
			}
		}
		catch (Exception ex)
		{
			// A failure while unwinding is reported together with the original load failure. The
			// bare catch covers non-Exception throws and passes null.
			ThrowNestedModuleLoadException(innerException, ex);
		}
		catch
		{
			ThrowNestedModuleLoadException(innerException, null);
		}
	}

	[SecurityCritical]
	internal unsafe static CrtImplementationDetails.LanguageSupport* AllocateHandle(CrtImplementationDetails.LanguageSupport* e)
	{
		AllocGCHandle((NativeBlock00*)(void*)e);
		return e;
	}

	[SecurityCritical]
	internal unsafe static void FreeHandle(CrtImplementationDetails.LanguageSupport* e)
	{
		FreeGCHandle((NativeBlock00*)(void*)e);
	}

	/// <summary>
	/// The increment sits in an empty try with a finally so that it cannot be interrupted halfway,
	/// and referenceTaken records whether the reference was taken.
	/// </summary>
	[ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
	[SecurityCritical]
	[DebuggerStepThrough]
	internal unsafe static void InitializeNativeModule(CrtImplementationDetails.LanguageSupport* e)
	{
		bool referenceTaken = false;
		RuntimeHelpers.PrepareConstrainedRegions();
		try
		{
			SetHandleMessage((NativeBlock00*)(void*)e, "The C++ module failed to load.\n");
			RuntimeHelpers.PrepareConstrainedRegions();
			try
			{
			}
			finally
			{
				Interlocked.Increment(ref dea);
				referenceTaken = true;
			}
			// gba runs only after the reference is counted, so a throw from it reaches
			// ReleaseOnFailure with referenceTaken true.
			gba(e);
		}
		catch (Exception ex)
		{
			if (referenceTaken)
			{
				ReleaseOnFailure(e, ex);
			}
			// The message is whatever the handle holds at the throw, starting from the text set
			// above.
			ThrowModuleLoadException(ReadHandleMessage((NativeBlock00*)(void*)e), ex);
		}
		catch
		{
			if (referenceTaken)
			{
				ReleaseOnFailure(e, null);
			}
			ThrowModuleLoadException(ReadHandleMessage((NativeBlock00*)(void*)e), null);
		}
	}

	[SecuritySafeCritical]
	internal unsafe static string ReadHandleMessage(NativeBlock00* e)
	{
		// The slot holds the GCHandle as a raw pointer value. Converting it back throws
		// InvalidOperationException once FreeGCHandle has zeroed it.
		IntPtr value = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)value;
		return (string)gCHandle.Target;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static NativeBlock00* SetHandleMessage(NativeBlock00* e, string t)
	{
		IntPtr value = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)value;
		gCHandle.Target = t;
		return e;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static void FreeGCHandle(NativeBlock00* e)
	{
		IntPtr value = new IntPtr(*(long*)e);
		GCHandle gCHandle = (GCHandle)value;
		// The slot is zeroed after Free, so a later read fails instead of reusing a freed handle.
		gCHandle.Free();
		*(long*)e = 0L;
	}

	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static NativeBlock00* AllocGCHandle(NativeBlock00* e)
	{
		// Allocates a Normal handle with a null target; SetHandleMessage fills it later.
		IntPtr value = (IntPtr)GCHandle.Alloc(null);
		*(long*)e = (long)value.ToPointer();
		return e;
	}

	[DebuggerStepThrough]
	internal static ModuleHandle GetThisModuleHandle()
	{
		return typeof(CrtImplementationDetails.ThisModule).Module.ModuleHandle;
	}

	[DebuggerStepThrough]
	[SecurityCritical]
	internal unsafe static delegate*<void*> ResolveFunctionPointer(delegate*<void*> methodToken)
	{
		ModuleHandle moduleHandle = GetThisModuleHandle();
		// The pointer argument carries a metadata method token, not an address. It is truncated to
		// 32 bits, resolved in this module and replaced with the method's native entry point.
		RuntimeMethodHandle methodHandle = moduleHandle.ResolveMethodHandle((int)(nint)methodToken);
		IntPtr pointer = methodHandle.GetFunctionPointer();
		return (delegate*<void*>)pointer.ToPointer();
	}
}
