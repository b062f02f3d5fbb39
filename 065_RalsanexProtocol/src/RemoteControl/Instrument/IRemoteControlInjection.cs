using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.RemoteControl.Instrument
{
	/// <summary>
	/// The remote control injection the instrument keeps itself (not a COM object): the information the
	/// controlling user gives about itself.
	/// </summary>
	public interface IRemoteControlInjection : IBaseObject
	{
		string UserInformation { get; set; }
	}
}
