/*
 * Three results, PreserveTx, PreserveRx and Cancel, numbered implicitly 0, 1 and 2.
 */
namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public enum TopologyChangeConfirmationResult
	{
		PreserveTx,
		PreserveRx,
		Cancel
	}
}
