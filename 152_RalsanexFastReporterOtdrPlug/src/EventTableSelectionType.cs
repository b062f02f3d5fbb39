namespace Ralsanex.FastReporter.OtdrPlug
{
	/// <summary>
	/// Whether an event table selection targets a single cell or a whole column.
	/// </summary>
	internal enum EventTableSelectionType
	{
		Cell,
		Column,
		// Nothing selected in the event table (the linear view checks for it).
		None
	}
}
