/*
 * Defines small enumerations with explicit values counting up from zero, used as option and result
 * codes; ValidValue, for example, tells a valid value apart from one that is invalid, under a
 * limit or over a limit.
 */
using System;

namespace Ralsanex.Selnerix.UI.Controls.Win
{
	public enum NumberTypes
	{
		Binary = 0,
		Octal = 1,
		Decimal = 2,
		Hexadecimal = 3
	}

	public enum NumericFieldType
	{
		IntegerValue = 0,
		DoubleValue = 1
	}

	public enum ValidValue
	{
		Valid = 0,
		Invalid = 1,
		UnderLimit = 2,
		OverLimit = 3
	}

	public enum XBeanType
	{
		GellyBean = 0,
		Multiplexer = 1,
		Demultiplexer = 2
	}

	public enum XLedShape
	{
		LedElliptical = 0,
		LedRectangular = 1
	}

	public enum XLineType
	{
		Line3D = 0,
		LinePlain = 1
	}

	public enum XWindowControlType
	{
		WCT_Close = 0,
		WCT_Maximize = 1,
		WCT_Minimize = 2,
		WCT_Normal = 3,
		WCT_Help = 4
	}
}
