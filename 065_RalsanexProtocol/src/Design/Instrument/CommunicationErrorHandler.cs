/*
 * Defines a callback type that takes no arguments and returns nothing, named for communication
 * errors.
 */
namespace Ralsanex.Protocol.Design.Instrument
{
	public delegate void CommunicationErrorHandler();
}
