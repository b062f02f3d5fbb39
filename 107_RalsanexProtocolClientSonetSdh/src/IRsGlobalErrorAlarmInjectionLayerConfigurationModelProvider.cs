namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Application.Core;
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;

    /// <summary>Interface of global error alarm injection layer configuration model provider</summary>
    public interface IRsGlobalErrorAlarmInjectionLayerConfigurationModelProvider : IGlobalErrorAlarmInjectionLayerConfigurationModelProvider, IModelProvider
    {
        /// <summary>Rs injection ID</summary>
        IModelID RsInjectionID { get; }

        ///<summary>Injection operation</summary>
        IDbRsInjectionCtrl RsInjectionOperation { get; }
    }
}
