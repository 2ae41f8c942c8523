/*
 * Fills caller-supplied native structs from managed values and returns the same pointer.
 */
using System;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Security;
using DalnoLin.Data;

namespace DalnoLin.Utility;

public static partial class TypeConverter
{
	internal unsafe static txe.GregorianDate* ToTxeGregorianDate(txe.GregorianDate* e, DalnoLin.Data.GregorianDate gd)
	{
		int timeZone = gd.TimeZone;
		bool isLeapSecond = gd.IsLeapSecond;
		double millisecond = gd.Millisecond;
		// Boxing each int and converting it back with Convert.ToInt32 yields the same value. The
		// fields reach hxg in order from year through time zone.
		object second = gd.Second;
		object minute = gd.Minute;
		object hour = gd.Hour;
		object day = gd.Day;
		object month = gd.Month;
		object year = gd.Year;
		Module1.hxg(e, Convert.ToInt32(year), Convert.ToInt32(month), Convert.ToInt32(day), Convert.ToInt32(hour), Convert.ToInt32(minute), Convert.ToInt32(second), Convert.ToDouble(millisecond), Convert.ToBoolean(isLeapSecond), Convert.ToInt32(timeZone));
		return e;
	}

	internal unsafe static txe.Color* ToTxeColor(txe.Color* e, System.Drawing.Color color)
	{
		// Each 0–255 byte channel is scaled to 0–1, so A=255 gives 1.0 and R=128 about 0.502. The
		// values are then narrowed to float and passed to gnk in r, g, b, a order.
		double a = (float)color.A / 255.0;
		double b = (float)color.B / 255.0;
		double g = (float)color.G / 255.0;
		double r = (float)color.R / 255.0;
		Module1.gnk(e, Convert.ToSingle(r), Convert.ToSingle(g), Convert.ToSingle(b), Convert.ToSingle(a));
		return e;
	}
}
