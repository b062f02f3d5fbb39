namespace Ralsanex.Protocol.Design.Instrument
{
	/// <summary>
	/// Gives access to the interface factory of an initialized instrument; the feature wrappers' GetInstance
	/// methods take their objects from it.
	/// </summary>
	public interface IInterfaceFactoryProvider
	{
		IInterfaceFactory InterfaceFactory { get; }
	}
}
