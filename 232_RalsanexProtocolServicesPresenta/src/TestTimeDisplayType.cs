namespace Ralsanex.Protocol.Services.Presentation
{
	/// <summary>
	/// Whether test times are shown relative to the test start or as absolute times; the other names are the
	/// same two values.
	/// </summary>
	public enum TestTimeDisplayType
	{
		Relative = 0,
		Absolute = 1,
		RelativeToTestStartTime = Relative,
		TEST_TIME_DISPLAY_START_MODE = Relative,
		AbsoluteTime = Absolute
	}
}
