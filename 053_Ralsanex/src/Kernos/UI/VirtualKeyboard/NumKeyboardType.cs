using System;

namespace Ralsanex.Kernos.UI.VirtualKeyboard
{
	/// <summary>
	/// Numeric pad modes; explicit values, ordered differently from KeyboardType, so the two enums
	/// must not be cast into each other.
	/// </summary>
	public enum NumKeyboardType
    {
        /// <summary>
        /// Decimal numbers
        /// </summary>
        IntegerNumbers = 0,
        /// <summary>
        /// float numbers
        /// </summary>
        FloatNumbers = 1,
        /// <summary>
        /// Hexadecimals
        /// </summary>
        HexadecimalValues = 2,
        /// <summary>
        /// IPAddress
        /// </summary>
        IPAddress = 3,
        /// <summary>
        /// Mac Address
        /// </summary>
        MacAddress = 4,
        /// <summary>
        /// Exponential
        /// </summary>
        ExponentialValues = 5,
        /// <summary>
        /// Binary Number
        /// </summary>
        BinaryNumber = 6,
        /// <summary>
        /// Octal Number
        /// </summary>
        OctalNumber = 7,
    }
}
