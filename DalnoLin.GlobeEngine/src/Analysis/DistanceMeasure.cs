/*
 * Static facade over the object returned by Module1.gcs(false), which every member fetches again
 * and passes to a Module1 routine, so nothing native is cached. MeasureMode is read and written
 * directly through a pointer from Module1.gbp. Decimal places, snapping and font size go through
 * paired getter and setter routines. OnStopped and raise_StoppedEvent both invoke the static
 * stoppedEvent delegate.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.Analysis;

public partial class DistanceMeasure
{
	private static MeasureStoppedEventHandler stoppedEvent;

	internal static void OnStopped()
	{
		// Reading the field once into a local keeps a concurrent removal from nulling it between
		// the check and the call.
		MeasureStoppedEventHandler measureStoppedEventHandler = DistanceMeasure.stoppedEvent;
		MeasureStoppedEventArgs measureStoppedEventArgs = new MeasureStoppedEventArgs();
		if (measureStoppedEventHandler != null)
		{
			measureStoppedEventHandler(measureStoppedEventArgs);
		}
	}

	public unsafe static MeasureMode MeasureMode
	{
		get
		{
			return (MeasureMode)(*(int*)Module1.gbp((txe.Measure*)(void*)Module1.gcs(false)));
		}
		// Written to the same native field the getter reads.
		set
		{
			*(int*)Module1.gbp((txe.Measure*)(void*)Module1.gcs(false)) = (int)value;
		}
	}

	public unsafe static int DecimalPlaces
	{
		get
		{
			// Read by Module1.gcr and written by Module1.scr with no range check here, so negative
			// values reach the native side unchanged.
			return Module1.gcr((txe.Measure*)(void*)Module1.gcs(false));
		}
		// Written to the same native field the getter reads.
		set
		{
			Module1.scr((txe.Measure*)(void*)Module1.gcs(false), value);
		}
	}

	public static event MeasureStoppedEventHandler StoppedEvent
	{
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

	/// <summary>
	/// Unlike OnStopped, this passes on the caller's own event args instead of creating empty ones.
	/// </summary>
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
		Module1.gct(Module1.gcs(false), false, true);
	}

	public unsafe static void Clear()
	{
		Module1.gcw(Module1.gcs(false));
	}

	public unsafe static bool UseSnapping
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return Module1.gcz(Module1.gcs(false));
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			Module1.gcy(Module1.gcs(false), value);
		}
	}

	public unsafe static float FontSize
	{
		get
		{
			return Module1.gdb(Module1.gcs(false));
		}
		set
		{
			Module1.gda(Module1.gcs(false), value);
		}
	}
}
