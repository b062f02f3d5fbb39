/*
 * Option enums for the presenter factory: padding for T50 values, on-screen keyboard kinds, and
 * relative or absolute time.
 */
using Ralsanex.Kernos.UI.Framework.TextInput;
using string_set = System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
	/// <summary>
	/// Null is declared first, so it is the default value of a T50Padding.
	/// </summary>
	public enum T50Padding { Null, Space }

	public enum VirtualKeyboardType { FloatTextInputManager, IntegerTextInputManager, HexadecimalTextInputManager, BinaryTextInputManager }

	/// <summary>
	/// Log event presenters take TimeMode.
	/// </summary>
	public enum TimeMode { Relative, Absolute }

}
