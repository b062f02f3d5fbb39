/*
 * Threshold element that adds insertion loss and maximum length limits.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Standard
{
	internal interface INetworkThresholdElement : Ralsanex.Umm.Olts.IOltsThresholdElement
	{
		IThresholdValue InsertionLoss { get; }
		IThresholdValue MaxLength { get; }
	}
}
