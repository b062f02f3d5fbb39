namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Takes the objects a client has obtained through a GetInstanceWithPathAndRegister method, so that their
	/// notifications are handled safely on the client's side.
	/// </summary>
	public interface ISafeObjectNotification
	{
		void Register(IBaseObjectNotification baseObjectNotification);
	}
}
