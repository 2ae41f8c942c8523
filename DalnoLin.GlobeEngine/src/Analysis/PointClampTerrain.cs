/*
 * Owns a native PointClampTerrain pointer, which GetHeight queries through Module1.gew.
 * ReleaseNative runs Module1.ges, frees 8 bytes and nulls the pointer so later calls do nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace DalnoLin.Analysis;

public class PointClampTerrain : IDisposable
{
	private unsafe txe.PointClampTerrain* _impl;

	public unsafe double GetHeight(double x, double y)
	{
		// The KeepAlive below holds this wrapper reachable until gew has returned.
		double result = Module1.gew(_impl, x, y);
		GC.KeepAlive(this);
		return result;
	}

	private unsafe void ReleaseNative()
	{
		txe.PointClampTerrain* impl = _impl;
		if (impl != null)
		{
			Module1.ges(impl);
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
