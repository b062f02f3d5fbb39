namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// Handler of a test logger update, with the updated object as XML.
	/// </summary>
	public delegate void TestLoggerNotifyUpdateEventHandler(object sender, string updatedXmlObject);
}
