/*
 * Owns a native PointClampPageLod pointer. Both Dispose paths call ReleaseNative, which runs
 * Module1.geo, frees 8 bytes and nulls the pointer so later calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DalnoLin.Analysis;

public class PointClampPageLod : IDisposable
{
	private unsafe txe.PointClampPageLod* _impl;

	private unsafe void ReleaseNative()
	{
		txe.PointClampPageLod* impl = _impl;
		if (impl != null)
		{
			Module1.geo(impl);
			Module1.delete(impl, 8uL);
			_impl = null;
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
