/*
 * Static facade over the object returned by Module1.gbt(false). Every member fetches that object
 * again and hands it to one Module1 routine, so no native pointer is kept here. Stop handlers live
 * in the static stoppedEvent delegate, which OnStopped invokes with a new, empty
 * MeasureStoppedEventArgs.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.Analysis;

public partial class AreaMeasure
{
	private static MeasureStoppedEventHandler stoppedEvent;

	internal static void OnStopped()
	{
		// The local copy keeps a concurrent removal from nulling the delegate between the check
		// and the call.
		MeasureStoppedEventHandler measureStoppedEventHandler = AreaMeasure.stoppedEvent;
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
			// The first four bytes behind Module1.gbp's pointer are read as an int and cast, so a
			// value with no MeasureMode member passes through unchecked.
			return (MeasureMode)(*(int*)Module1.gbp((txe.Measure*)(void*)Module1.gbt(false)));
		}
		// Written to the same native field the getter reads.
		set
		{
			*(int*)Module1.gbp((txe.Measure*)(void*)Module1.gbt(false)) = (int)value;
		}
	}

	public static event MeasureStoppedEventHandler StoppedEvent
	{
		// Synchronized on a static accessor locks the type, so concurrent add and remove calls
		// can't lose a handler.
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
		Module1.gbu(Module1.gbt(false), false, true);
	}

	public unsafe static void Clear()
	{
		Module1.gbx(Module1.gbt(false));
	}

	public unsafe static bool UseSnapping
	{
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return Module1.gca(Module1.gbt(false));
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			Module1.gbz(Module1.gbt(false), value);
		}
	}

	public unsafe static float FontSize
	{
		get
		{
			return Module1.gcc(Module1.gbt(false));
		}
		set
		{
			Module1.gcb(Module1.gbt(false), value);
		}
	}
}
