/*
 * Owns one native ExtractBIMIntersection, allocated in the constructor and freed by ReleaseNative,
 * which both Dispose paths call. DeleteCPPResource only calls Module1.gdg and leaves the pointer
 * in place.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DalnoLin.Analysis;

public class ExtractBIMIntersection : IDisposable
{
	private unsafe txe.ExtractBIMIntersection* _impl;

	public unsafe ExtractBIMIntersection()
	{
		_impl = null;
		// The 40 bytes requested here match the size passed to delete. If @new returns null, _impl
		// stays null and the other methods skip their native calls.
		txe.ExtractBIMIntersection* allocation = (txe.ExtractBIMIntersection*)Module1.@new(40uL);
		bool constructed = false;
		txe.ExtractBIMIntersection* pointer;
		try
		{
			if (allocation != null)
			{
				pointer = Module1.gdc(allocation);
				constructed = true;
			}
			else
			{
				pointer = null;
				constructed = true;
			}
		}
		finally
		{
			// Memory is freed only if the native constructor threw before constructed was set.
			if (!constructed)
			{
				Module1.delete((void*)allocation, 40uL);
			}
		}
		_impl = pointer;
		GC.KeepAlive(this);
	}

	private unsafe void ReleaseNative()
	{
		txe.ExtractBIMIntersection* impl = _impl;
		if (impl != null)
		{
			// gdd runs before the memory is freed, and nulling _impl turns a second Dispose into a
			// no-op.
			Module1.gdd(impl);
			Module1.delete(impl, 40uL);
			_impl = null;
		}
	}

	public unsafe void DeleteCPPResource()
	{
		txe.ExtractBIMIntersection* impl = _impl;
		if (impl != null)
		{
			Module1.gdg(impl);
		}
		GC.KeepAlive(this);
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseNative();
			return;
		}
		ReleaseNative();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
