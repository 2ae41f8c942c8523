/*
 * Disposable data wrapper holding native pointers, a caller-set Tag and an attribute map.
 * Dispose(true) reaches hyw through ReleaseResources, and Dispose(false) calls hyw directly.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeLayout;

namespace DalnoLin.Data;

public partial class Feature : IDisposable
{
	private unsafe Block16AO* _implFeature;

	private unsafe NativeRecord113* _borrowedFeature;

	private object _tag;

	private FeatureAttributeMap _attributeMap;

	/// <summary>
	/// Tag is stored and returned unchanged; nothing here reads it.
	/// </summary>
	public object Tag
	{
		get
		{
			return _tag;
		}
		set
		{
			_tag = value;
		}
	}

	private void ReleaseResources()
	{
		hyw();
	}

	[HandleProcessCorruptedStateExceptions]
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
		if (disposing)
		{
			ReleaseResources();
			return;
		}
		hyw();
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
		GC.KeepAlive(this);
	}
}
