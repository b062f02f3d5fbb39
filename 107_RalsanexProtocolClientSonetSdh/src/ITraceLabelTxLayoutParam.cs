namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines some layout parameter required by trace labels TX setup view.
    /// </summary>
    internal interface ITraceLabelTxLayoutParam : Ralsanex.Protocol.Application.ModelViewPresenter.ILayoutParameterProvider
    {
        /// <summary>
        /// The mode and LO type are read by the TX layout to choose which rows it shows.
        /// </summary>
        SonetSdhMode SonetSdhModeTx { get; } 

        Ralsanex.Protocol.Instrument.TFSonetSdhTypes.LoType LoTypeTx { get; }  
    }
}
