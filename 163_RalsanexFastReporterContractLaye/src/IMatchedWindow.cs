/*
 * Combines dock-window and matching-data services with a matching update returning a bool.
 */
using Ralsanex.FastReporter.Contracts.Interfaces;

namespace Ralsanex.FastReporter.ContractLayer
{
	public interface IMatchedWindow:IDockWindowServices, IMatchingDataService
	{
		bool UpdateMatching();
	}
}
