/*
 * Holds a native ExtractElevation pointer and releases it in ReleaseNative by calling Module1.gdm
 * and then freeing 352 bytes. Clearing _impl makes repeated Dispose calls skip the release.
 * Setting Escape always updates the managed copy, and it also forwards the value through
 * Module1.gds when the pointer is set. Progress reports reach subscribers when
 * OnBIDGetProgressInfo is called with event args.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;
using DalnoLin.Utility;
using txe;

namespace DalnoLin.Analysis;

public partial class ExtractElevationFromFile : IDisposable
{
	private bool m_bEscape;

	private ulong m_eventID;

	private unsafe ExtractElevation* _impl;

	protected static DalnoLin.Data.ProgressEventHandler getProgressInfoEvent;

	public unsafe bool Escape
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			// The getter returns only the managed copy and never queries the native object.
			return m_bEscape;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			ExtractElevation* impl = _impl;
			if (impl != null)
			{
				ExtractElevation* arg = impl;
				Module1.gds(arg, value);
				m_bEscape = value;
			}
			else
			{
				m_bEscape = value;
			}
		}
	}

	public ulong getEventID()
	{
		return m_eventID;
	}

	private unsafe void ReleaseNative()
	{
		ExtractElevation* impl = _impl;
		if (impl != null)
		{
			Module1.gdm(impl);
			Module1.delete(impl, 352uL);
			_impl = null;
		}
		GC.KeepAlive(this);
	}

	public unsafe void SetOnlineTerrainEndLevel(int level)
	{
		Module1.gdr((ExtractElevation*)(void*)_impl, level);
		GC.KeepAlive(this);
	}

	public unsafe void DeleteCPPResource()
	{
		Module1.gdv(_impl);
		GC.KeepAlive(this);
	}

	public event DalnoLin.Data.ProgressEventHandler BIDGetProgressInfoEvent
	{
		add
		{
			// getProgressInfoEvent is static, so a handler added through one instance also
			// receives progress raised for any other instance.
			getProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)Delegate.Combine(getProgressInfoEvent, value);
			GC.KeepAlive(this);
		}
		remove
		{
			getProgressInfoEvent = (DalnoLin.Data.ProgressEventHandler)Delegate.Remove(getProgressInfoEvent, value);
			GC.KeepAlive(this);
		}
	}

	internal static void OnBIDGetProgressInfo(DalnoLin.Data.ProgressEventArgs args)
	{
		if (getProgressInfoEvent != null)
		{
			getProgressInfoEvent(args);
		}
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
