namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Whether test times are shown relative to the test start or as absolute times.
	/// </summary>
	public enum TestTimeDisplayType
	{
		Relative = 0,
		Absolute = 1
	}
}
