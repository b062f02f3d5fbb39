namespace Ralsanex.Protocol.Profiling.Instrument
{
	/// <summary>
	/// Category of a trace entry; each is switched on or off in the registry (TraceCategoryLoader), which
	/// indexes its states by these values.
	/// </summary>
	public enum TraceCategory
	{
		SimplifiedTestSetup,
		PageSwitch,
		Notification,
		NotCategorized
	}
}
