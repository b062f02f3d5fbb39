namespace Ralsanex.FastReporter.OtdrPlug
{
	/// <summary>
	/// Values start at 0, so the default of a field of this type is PhysicalEvent.
	/// </summary>
	public enum SelectedEventType
	{
		PhysicalEvent = 0,
		SectionEvent,
		MultiplePhysicalEvent,
		AllEvents,
		// No event selected (the model and the tool bar check for it).
		None
	}
}
