using Ralsanex.Kernos.UI.Framework.TextInput;
using string_set = System.Collections.Generic.IEnumerable<System.Collections.Generic.KeyValuePair<string, string>>;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Application.ModelServices
{
	/// <summary>
	/// This sets the padding used for T50 values: null characters or spaces.
	/// </summary>
	// 107's padding settings offer the trace padding as not used (null characters) or used (spaces).
	public enum T50Padding { Null, Space, NotUsed = Null, Used = Space }

	/// <summary>
	/// The members name text input managers for float, integer, hexadecimal and binary entry.
	/// </summary>
	public enum VirtualKeyboardType { FloatTextInputManager, IntegerTextInputManager, HexadecimalTextInputManager, BinaryTextInputManager }

	/// <summary>
	/// Relative or Absolute decides how log event times are shown; RelativeToStart and
	/// ElapsedTimeSinceSelectedDate are the names the logger and its rows give the relative mode.
	/// </summary>
	// 116's logger settings name relative time Event and absolute time System; its logger reads every
	// mode other than RelativeToStart as absolute, RelativeToEnd too.
	public enum TimeMode { Relative, Absolute, RelativeToStart = Relative, ElapsedTimeSinceSelectedDate = Relative, Event = Relative, System = Absolute, RelativeToEnd = Absolute }

}
