/*
 * Static facade over the object returned by Module1.gdx(false): StopMeasuring, Clear and FontSize
 * each fetch that object again and pass it to a Module1 routine. Stop handlers live in the static
 * stoppedEvent delegate. OnStopped invokes them with fresh empty args, and raise_StoppedEvent
 * invokes them with the caller's args.
 */
using System;
using System.Runtime.CompilerServices;
using DalnoLin.Data;
using DalnoLin.Utility;

namespace DalnoLin.Analysis;

public class HeightMeasure
{
	private static MeasureStoppedEventHandler stoppedEvent;

	internal static void OnStopped()
	{
		// Copying to a local keeps a concurrent removal from nulling the delegate between the
		// check and the call.
		MeasureStoppedEventHandler measureStoppedEventHandler = HeightMeasure.stoppedEvent;
		MeasureStoppedEventArgs measureStoppedEventArgs = new MeasureStoppedEventArgs();
		if (measureStoppedEventHandler != null)
		{
			measureStoppedEventHandler(measureStoppedEventArgs);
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
		Module1.gdy(Module1.gdx(false), false, true);
	}

	public unsafe static void Clear()
	{
		Module1.geb(Module1.gdx(false));
	}

	public unsafe static float FontSize
	{
		get
		{
			return Module1.ged(Module1.gdx(false));
		}
		set
		{
			Module1.gec(Module1.gdx(false), value);
		}
	}
}
