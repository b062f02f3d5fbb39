namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Handler of the instrument's resume progress.
	/// </summary>
	public delegate void InstrumentEvNotifyResumeUpdateProgressChangedEventHandler(object sender, InstrumentEvNotifyResumeUpdateProgressChangedEventArgs e);
}
