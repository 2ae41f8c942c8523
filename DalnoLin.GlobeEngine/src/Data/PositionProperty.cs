/*
 * Abstract disposable base whose subclasses supply GetValue. Dispose(true) reaches ien through
 * ReleaseResources, and Dispose(false) calls ien directly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace DalnoLin.Data;

public abstract partial class PositionProperty : IDisposable
{
	private unsafe Block16CO* _implProperty;

	public abstract GeoPoint GetValue();

	/// <summary>
	/// Any value typed as ValueType converts implicitly, and each conversion creates a new
	/// ConstantPositionProperty.
	/// </summary>
	public static implicit operator PositionProperty(ValueType pos)
	{
		return new ConstantPositionProperty(pos);
	}

	private void ReleaseResources()
	{
		ien();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseResources();
			return;
		}
		ien();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
