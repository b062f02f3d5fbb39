/*
 * Laser model pairing the optical connector injection ID with its IDbOpConnInjectionCtrl
 * operation; IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider declares the same
 * pair.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface ILaserModelProvider : IModelProvider
    {
        IModelID OpticalConnectorInjectionID { get; }
        IDbOpConnInjectionCtrl OpticalConnectorInjectionOperation { get; }
    }
}
