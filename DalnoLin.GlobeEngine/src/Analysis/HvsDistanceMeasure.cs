/*
 * Static facade over the object returned by Module1.gee(false). Every member fetches that object
 * again and passes it to a Module1 routine for stopping, clearing, snapping or font size. Stop
 * handlers sit in the static stoppedEvent delegate, and OnStopped calls them with a new, empty
 * MeasureStoppedEventArgs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.Analysis;

public class HvsDistanceMeasure
{
	private static MeasureStoppedEventHandler stoppedEvent;

	internal static void OnStopped()
	{
		// The local copy keeps a concurrent removal from nulling the delegate between the check
		// and the call.
		MeasureStoppedEventHandler measureStoppedEventHandler = HvsDistanceMeasure.stoppedEvent;
		MeasureStoppedEventArgs measureStoppedEventArgs = new MeasureStoppedEventArgs();
		if (measureStoppedEventHandler != null)
		{
			measureStoppedEventHandler(measureStoppedEventArgs);
		}
	}

	public static event MeasureStoppedEventHandler StoppedEvent
	{
		// Synchronized on a static accessor locks the type, so racing add and remove calls can't
		// drop a handler.
		[MethodImpl(MethodImplOptions.Synchronized)]
		add
		{
			stoppedEvent = (MeasureStoppedEventHandler)Delegate.Combine(stoppedEvent, value);
		}
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove
		{
			stoppedEvent = (MeasureStoppedEventHandler)Delegate.Remove(stoppedEvent, value);
		}
	}

	[SpecialName]
	protected static void raise_StoppedEvent(MeasureStoppedEventArgs value0)
	{
		MeasureStoppedEventHandler measureStoppedEventHandler = stoppedEvent;
		if (measureStoppedEventHandler != null)
		{
			measureStoppedEventHandler(value0);
		}
	}

	public unsafe static void StopMeasuring()
	{
		Module1.gef(Module1.gee(false), false, true);
	}

	public unsafe static void Clear()
	{
		Module1.gei(Module1.gee(false));
	}

	public unsafe static bool UseSnapping
	{
		// U1 marshals the bool as a single byte.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return Module1.gek(Module1.gee(false));
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			Module1.gej(Module1.gee(false), value);
		}
	}

	public unsafe static float FontSize
	{
		get
		{
			return Module1.gem(Module1.gee(false));
		}
		set
		{
			Module1.gel(Module1.gee(false), value);
		}
	}
}
