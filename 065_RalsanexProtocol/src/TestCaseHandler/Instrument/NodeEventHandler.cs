namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	/// <summary>
	/// Handler of a test tree node added or removed.
	/// </summary>
	public delegate void NodeEventHandler(object sender, NodeEventArgs e);
}
