namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// An instrument object that drops the handlers of remote clients that are gone, when one disconnects.
	/// </summary>
	public interface IRemoteClientRemovable
	{
		void RemoveClient();
	}
}
