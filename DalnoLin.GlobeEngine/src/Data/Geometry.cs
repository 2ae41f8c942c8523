/*
 * Abstract disposable base holding a native Block16AQ pointer. Dispose(true) reaches hyy through
 * ReleaseResources, and Dispose(false) calls hyy directly, so both paths run the same release.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace DalnoLin.Data;

public abstract partial class Geometry : IDisposable
{
	private unsafe Block16AQ* _implGeometry;

	private void ReleaseResources()
	{
		hyy();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseResources();
			return;
		}
		hyy();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
