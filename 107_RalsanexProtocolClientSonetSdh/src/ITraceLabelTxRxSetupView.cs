namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// This interface defines the logical view required to render trace labels TX-RX setup
    /// </summary>
    internal interface ITraceLabelTxRxSetupView : ITraceLabelTxSetupView, ITraceLabelRxSetupView
    {
        // TCM
        void SetupLopAndTcmControls(bool lopVisible, bool hopTcmEnable, bool lopTcmEnable);

        /// <summary>
        /// These captions are redeclared even though both base views already declare them. That
        /// gives the TX-RX view a single member for each caption.
        /// </summary>
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TracesStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem LabelsStringLabel { get; }
        Ralsanex.Protocol.Application.FrameworkTypes.ITextViewItem TcmStringLabel { get; }
    }
}
