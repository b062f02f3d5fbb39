namespace Ralsanex.Selnerix.Diagnostics
{
	/// <summary>
	/// Diagnostic messages, written to the trace listeners of <see cref="System.Diagnostics.Trace"/>.
	/// </summary>
	internal static class Trace
	{
		public static void WriteLine(object value, string category)
		{
			System.Diagnostics.Trace.WriteLine(value, category);
		}
	}
}
