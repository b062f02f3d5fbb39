/*
 * Adds maximum power and minimum loss limits to the threshold element.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.PM
{
	internal interface IPMThresholdElement2 : IPMThresholdElement
	{
		IThresholdValue MaximumPower { get; }
		IThresholdValue MinimumLoss { get; }
	}
}
