namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Handler of the instrument's state changes.
	/// </summary>
	public delegate void InstrumentEvStateChangedEventHandler(object sender, InstrumentEvStateChangedEventArgs e);
}
