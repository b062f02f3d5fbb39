namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// ModelProvider of tx manual pointer adjust control
    /// </summary>
    public interface IPointerAdjustControlTxManualModelProvider : IModelProvider
    {
        /// <summary>
        /// Operations that send high order and low order pointer actions; the presenter mode picks
        /// one of them.
        /// </summary>
        IDbPtrInjectionCtrl PtrInjectionHoOperation { get; }
        IDbPtrInjectionCtrl PtrInjectionLoOperation { get; }

        /// <summary>Pointer Injection ho id</summary>
        IModelID PtrInjectionHoId { get; }

        /// <summary>Pointer Injection lo ID</summary>
        IModelID PtrInjectionLoId { get; }

        /// <summary>Pointer Statistic HO id</summary>
        IModelID PtrStatisticHoId { get; }

        /// <summary>Pointer Statistic LO ID</summary>
        IModelID PtrStatisticLoId { get; }

        /// <summary>
        /// TX ID
        /// </summary>
        IModelID SonetSdhSetupTxID { get; }
    }
}
