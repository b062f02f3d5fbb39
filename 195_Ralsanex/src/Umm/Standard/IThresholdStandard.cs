/*
 * Groups three threshold sets, exposed as Pnp, Network and Cabling.
 */
using Ralsanex.Umm;

namespace Ralsanex.Umm.Standard
{
	internal interface IThresholdStandard
	{
		IThresholdGroup Pnp { get; }
		IThresholdGroup Network { get; }
		IThresholdGroup Cabling { get; }
	}
}
