namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Client.Framework;
    using global::Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
    using global::Ralsanex.Protocol.Application.ModelViewPresenter;
    using global::Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

    /// <summary>
    /// Layout parameter provicer of pointer adjust layout
    /// </summary>
    public interface IPointerAdjustLayoutParam : ILayoutParameterProvider
    {
        /// <summary>Pointer adjust transmission direction </summary>
        TransmissionDirection PointerAdjustTransmissionDirection { get; }

        /// <summary>Low order type rx</summary>
        LoType LoTypeRx { get; }

        /// <summary>Low order type tx</summary>
        LoType LoTypeTx { get; }

        /// <summary>Layout for application working in vc-3, vc-11 and vc-12</summary>
        PointerAdjustManualSequencialMode PointerAdjustManualSequencialMode {get; set;}

        /// <summary>
        /// Read-only transmit mode; the layout differs between SONET and SDH, so it must agree with
        /// LoTypeTx when choosing the layout.
        /// </summary>
        SonetSdhMode SonetSdhModeTx { get; }
    }
}
