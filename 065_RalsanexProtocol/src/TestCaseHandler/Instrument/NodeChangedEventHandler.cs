namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// Handler of a test tree node changed.
	/// </summary>
	public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);
}
