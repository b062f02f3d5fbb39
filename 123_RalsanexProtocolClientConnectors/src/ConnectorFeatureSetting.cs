/*
 * Defines one connector feature setting, the optical lane, with value 0x0001.
 */
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Connectors
{
    public enum ConnectorFeatureSetting
    {
        OpticalLane = 0x0001,
    }
}
