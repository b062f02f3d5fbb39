namespace Ralsanex.Protocol.Client.SonetSdh
{
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using global::Ralsanex.Protocol.Application.ModelServices;
    using global::Ralsanex.Protocol.Client.Framework.Types;

    /// <summary>
    /// ModelProvider of tx sequence graph pointer adjust control
    /// </summary>
    public interface IPointerAdjustControlTxSequenceGraphModelProvider : IModelProvider
    {
        /// <summary>
        /// The same HO/LO pair of pointer operations as the manual provider, here driving timed
        /// sequences instead of single steps.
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
    }
}
