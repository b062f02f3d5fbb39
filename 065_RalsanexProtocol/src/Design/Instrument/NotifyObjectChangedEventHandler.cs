namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Handler of a base object's change notifications.
	/// </summary>
	public delegate void NotifyObjectChangedEventHandler(object sender, NotifyObjectChangedEventArgs e);
}
