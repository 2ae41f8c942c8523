/*
 * Mutable longitude, latitude and height triple with near-exact equality. A second, native
 * constructor reads Degree values through Module1.gez.
 */
using System;
using System.Runtime.InteropServices;

namespace DalnoLin.Data;

public struct GeoPoint
{
	private double _longitude;

	private double _latitude;

	private double _height;

	public double Longitude
	{
		get
		{
			return _longitude;
		}
		set
		{
			_longitude = value;
		}
	}

	public double Latitude
	{
		get
		{
			return _latitude;
		}
		set
		{
			_latitude = value;
		}
	}

	public double Height
	{
		get
		{
			return _height;
		}
		set
		{
			_height = value;
		}
	}

	public GeoPoint(double longitude, double latitude, double height)
	{
		_longitude = longitude;
		_latitude = latitude;
		_height = height;
	}

	internal unsafe GeoPoint(txe.Degree* longitude, txe.Degree* latitude, double height)
	{
		_longitude = Module1.gez(longitude);
		_latitude = Module1.gez(latitude);
		_height = height;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool Equals(GeoPoint value)
	{
		// For magnitudes of 0.5 and up, 1E-16 is below the gap between adjacent doubles, so the
		// test there is exact equality. For example, 0.5 and the next double up differ by about
		// 1.1E-16, which already fails. A NaN component makes a point unequal even to itself.
		if (Math.Abs(_longitude - value._longitude) < 1E-16 && Math.Abs(_latitude - value._latitude) < 1E-16 && Math.Abs(_height - value._height) < 1E-16)
		{
			return true;
		}
		return false;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator ==(GeoPoint left, GeoPoint right)
	{
		return left.Equals(right);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public static bool operator !=(GeoPoint left, GeoPoint right)
	{
		// Returns true exactly when Equals returns false.
		return (byte)(left.Equals(right) ? 1u : 0u) == 0;
	}

	public void SetValue(double x, double y, double z)
	{
		_longitude = x;
		_latitude = y;
		_height = z;
	}
}
