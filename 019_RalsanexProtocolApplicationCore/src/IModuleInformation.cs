/*
 * A module faceplate image plus its connectors keyed by ConnectorType, so there is at most one
 * connector description per type.
 */
using System.Collections.Generic;

using System.Drawing;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Application.Core
{
    public interface IModuleInformation
    {
        Image ModuleFaceplateImage { get; }



        Dictionary<ConnectorType, IModuleConnectorInformation> Connectors { get; }
    }
}
