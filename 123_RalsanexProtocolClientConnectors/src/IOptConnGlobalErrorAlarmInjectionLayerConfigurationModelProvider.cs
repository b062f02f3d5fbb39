/*
 * Injection layer configuration model for the optical connector: it keeps the global error/alarm
 * injection contract and adds the same injection ID and IDbOpConnInjectionCtrl pair that
 * ILaserModelProvider declares.
 */
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

namespace Ralsanex.Protocol.Client.Connectors
{
    public interface IOptConnGlobalErrorAlarmInjectionLayerConfigurationModelProvider :
        IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        IModelID OpticalConnectorInjectionID { get; }
        IDbOpConnInjectionCtrl OpticalConnectorInjectionOperation { get; } 
        
    }
}
