namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// Layout parameters of the trace label pages and report section that show both directions: the mode and LO
    /// type of each direction choose which rows are shown.
    /// </summary>
    // Declared nowhere; written from TraceLabelTxRxSetupPresenter, TraceLabelResultPresenter and
    // TracesLabelsResultReportSectionPresenter, served by the layout organizers.
    public interface ITraceLabelTxRxLayoutParam : Ralsanex.Protocol.Application.ModelViewPresenter.ILayoutParameterProvider
    {
        SonetSdhMode SonetSdhModeTx { get; }
        SonetSdhMode SonetSdhModeRx { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.LoType LoTypeTx { get; }
        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.LoType LoTypeRx { get; }
    }
}
