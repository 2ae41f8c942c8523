/*
 * Progress payload with a read-only ratio and message plus a settable ID. The ratio-only
 * constructor leaves Message null and ID 0.
 */
using System;

namespace DalnoLin.Data;

public class ProgressEventArgs : EventArgs
{
	private double _ratio;

	private string _message;

	private ulong _id;

	public string Message => _message;

	public double Ratio => _ratio;

	public ulong ID
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public ProgressEventArgs(double ratio, string message)
	{
		_ratio = ratio;
		_message = message;
	}

	public ProgressEventArgs(double ratio)
	{
		_ratio = ratio;
	}
}
