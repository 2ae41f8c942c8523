/*
 * Plain value type for heading, pitch and roll doubles. The constructor and setters store values
 * as given, with no unit conversion, range check or normalization.
 */
namespace DalnoLin.Data;

public struct HeadingPitchRoll
{
	private double _heading;

	private double _pitch;

	private double _roll;

	public double Heading
	{
		get
		{
			return _heading;
		}
		set
		{
			_heading = value;
		}
	}

	public double Pitch
	{
		get
		{
			return _pitch;
		}
		set
		{
			_pitch = value;
		}
	}

	public double Roll
	{
		get
		{
			return _roll;
		}
		set
		{
			_roll = value;
		}
	}

	public HeadingPitchRoll(double heading, double pitch, double roll)
	{
		_heading = heading;
		_pitch = pitch;
		_roll = roll;
	}
}
