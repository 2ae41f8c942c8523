/*
 * Mutable date-and-time value whose setters and constructor store fields as given, with no range
 * checks, so a Month of 13 or a Second of 61 is kept.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using txe;

namespace DalnoLin.Data;

public struct GregorianDate
{
	private int _year;

	private int _month;

	private int _day;

	private int _hour;

	private int _minute;

	private int _second;

	private double _millisecond;

	private bool _isLeapSecond;

	private int _timeZone;

	public int Year
	{
		get
		{
			return _year;
		}
		set
		{
			_year = value;
		}
	}

	public int Month
	{
		get
		{
			return _month;
		}
		set
		{
			_month = value;
		}
	}

	public int Day
	{
		get
		{
			return _day;
		}
		set
		{
			_day = value;
		}
	}

	public int Hour
	{
		get
		{
			return _hour;
		}
		set
		{
			_hour = value;
		}
	}

	public int Minute
	{
		get
		{
			return _minute;
		}
		set
		{
			_minute = value;
		}
	}

	public int Second
	{
		get
		{
			return _second;
		}
		set
		{
			_second = value;
		}
	}

	public double Millisecond
	{
		get
		{
			return _millisecond;
		}
		set
		{
			_millisecond = value;
		}
	}

	public bool IsLeapSecond
	{
		// U1 marshals the bool as a single byte.
		[return: MarshalAs(UnmanagedType.U1)]
		get
		{
			return _isLeapSecond;
		}
		[param: MarshalAs(UnmanagedType.U1)]
		set
		{
			_isLeapSecond = value;
		}
	}

	public int TimeZone
	{
		get
		{
			return _timeZone;
		}
		set
		{
			_timeZone = value;
		}
	}

	/// <summary>
	/// The six-argument constructor fixes Millisecond at 0.0, IsLeapSecond at false and TimeZone at
	/// 8, which the setters can change afterwards. default(GregorianDate), by contrast, has
	/// TimeZone 0 and every other field zeroed.
	/// </summary>
	public GregorianDate(int year, int month, int day, int hour, int minute, int second)
	{
		_year = year;
		_month = month;
		_day = day;
		_hour = hour;
		_minute = minute;
		_second = second;
		_millisecond = 0.0;
		_isLeapSecond = false;
		_timeZone = 8;
	}
}
