namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// Handler of a test configuration restored from its data model.
	/// </summary>
	public delegate void RestoreFromDataModelEventHandler(object sender, RestoreFromDataModelEventArgs e);
}
