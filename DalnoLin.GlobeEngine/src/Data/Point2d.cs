/*
 * Mutable pair of doubles compared with a tolerance of 1E-16 on each axis.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoLin.Data;

public struct Point2d
{
	private double _x;

	private double _y;

	public double X
	{
		get
		{
			return _x;
		}
		set
		{
			_x = value;
		}
	}

	public double Y
	{
		get
		{
			return _y;
		}
		set
		{
			_y = value;
		}
	}

	public Point2d(double x, double y)
	{
		_x = x;
		_y = y;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Equals(Point2d value)
	{
		// For components of magnitude 0.5 or more, neighbouring doubles differ by at least about
		// 1.1E-16, so this is exact comparison there. A NaN never matches, not even itself.
		if (Math.Abs(_x - value._x) < 1E-16 && Math.Abs(_y - value._y) < 1E-16)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator ==(Point2d left, Point2d right)
	{
		return left.Equals(right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator !=(Point2d left, Point2d right)
	{
		return (byte)(left.Equals(right) ? 1u : 0u) == 0;
	}

	public void SetValue(double x, double y)
	{
		_x = x;
		_y = y;
	}
}
