namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Handler of the instrument's power-up progress.
	/// </summary>
	public delegate void InstrumentEvNotifyPwUpUpdateProgressChangedEventHandler(object sender, InstrumentEvNotifyPwUpUpdateProgressChangedEventArgs e);
}
