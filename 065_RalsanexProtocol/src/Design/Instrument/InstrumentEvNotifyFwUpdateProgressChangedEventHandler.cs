namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Handler of the instrument's firmware update progress.
	/// </summary>
	public delegate void InstrumentEvNotifyFwUpdateProgressChangedEventHandler(object sender, InstrumentEvNotifyFwUpdateProgressChangedEventArgs e);
}
