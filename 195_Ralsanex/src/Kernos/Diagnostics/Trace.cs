namespace Ralsanex.Kernos.Diagnostics {
	/// <summary>
	/// Diagnostic messages of the Kernos libraries, written to the trace listeners of
	/// <see cref="System.Diagnostics.Trace"/>.
	/// </summary>
	public static class Trace {
		public static void Write(object value) {
			System.Diagnostics.Trace.Write(value);
		}

		public static void WriteLine(object value) {
			System.Diagnostics.Trace.WriteLine(value);
		}

		public static void WriteLine(object value, string category) {
			System.Diagnostics.Trace.WriteLine(value, category);
		}
	}
}
