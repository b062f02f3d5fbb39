/*
 * Extends connector feature adaptive content with the scenario's DirectionConfiguration; the
 * property has the same name as its type.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Connectors;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Sdk.Common;

namespace Ralsanex.Protocol.Client.Telecom
{
    [SdkReference(ReferenceStage.Development)]
    public interface IScenarioAdaptiveContentModelProvider : IConnectorFeatureAdaptiveContentModelProvider, IModelProvider
    {
        DirectionConfiguration DirectionConfiguration { get; }        
    }
}
