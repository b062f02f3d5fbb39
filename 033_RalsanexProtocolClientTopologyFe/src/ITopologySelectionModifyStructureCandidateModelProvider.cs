/*
 * Model provider contract that also exposes, read-only, a model identifier and a topology control
 * object.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Client.TopologyFeature
{
	public interface ITopologySelectionModifyStructureCandidateModelProvider : IModelProvider
	{
		IModelID TopologyId { get; }

		IDbTopologyCtrl TopologyOperation { get; }
	}
}
