namespace Ralsanex.FastReporter.AsposeReports.Classes
{
	using Ralsanex.FastReporter.AsposeReports;

	#region Class : DataInformation

	/// <summary>
	/// Data information about the value.
	/// </summary>
	internal sealed class DataInformation
	{
		#region Instance Properties

		/// <summary>
		/// Is the value null?
		/// </summary>
		public bool IsNull { get; set; }

		/// <summary>
		/// Value.
		/// </summary>
		public object Value { get; set; }

		/// <summary>
		/// Data type of the value.
		/// </summary>
		public FormatType DataType { get; set; } = FormatType.None;

		/// <summary>
		/// What should be displayed when the value is Null.
		/// </summary>
		public string NullValueDisplayAs { get; set; } = string.Empty;

		#endregion
	}

	#endregion
}
