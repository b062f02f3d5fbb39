/*
 * Declares the transmit-side overhead page: an editable byte item for every overhead byte listed
 * in IOhStm0eRxView, in the same order and with the same names, plus visibility setters and a
 * reset button. The byte items are IOhByteButtonViewItem here instead of the receive view's
 * display items.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using Ralsanex.Protocol.Application.FrameworkTypes;
    using Ralsanex.Protocol.Client.Framework;

    public interface IOhStm0eTxView : IOhTxView, IApplicationViewContent
    {
        /// <summary>
        /// Write-only, so the view never reports this state back; it is set apart from Visible.
        /// </summary>
        bool LopVisible { set; }

        /// <summary>
        /// A plain IButtonViewItem, unlike the byte items.
        /// </summary>
        IButtonViewItem ResetButton { get; }

        /// <summary>
        /// Write-only visibility for the overhead content as a whole.
        /// </summary>
        bool Visible { set; }

        /// <summary>
        /// Regenerator section bytes, A1 through D3.
        /// </summary>
        IOhByteButtonViewItem RsA1 { get; }

        IOhByteButtonViewItem RsA2 { get; }

        IOhByteButtonViewItem RsJ0Z0 { get; }

        IOhByteButtonViewItem RsB1 { get; }

        IOhByteButtonViewItem RsE1 { get; }

        IOhByteButtonViewItem RsF1 { get; }

        IOhByteButtonViewItem RsD1 { get; }

        IOhByteButtonViewItem RsD2 { get; }

        IOhByteButtonViewItem RsD3 { get; }

        /// <summary>
        /// Multiplexer section bytes, H1 through E2.
        /// </summary>
        IOhByteButtonViewItem MsH1 { get; }

        IOhByteButtonViewItem MsH2 { get; }

        IOhByteButtonViewItem MsH3 { get; }

        IOhByteButtonViewItem MsB2 { get; }

        IOhByteButtonViewItem MsK1 { get; }

        IOhByteButtonViewItem MsK2 { get; }

        IOhByteButtonViewItem MsD4 { get; }

        IOhByteButtonViewItem MsD5 { get; }

        IOhByteButtonViewItem MsD6 { get; }

        IOhByteButtonViewItem MsD7 { get; }

        IOhByteButtonViewItem MsD8 { get; }

        IOhByteButtonViewItem MsD9 { get; }

        IOhByteButtonViewItem MsD10 { get; }

        IOhByteButtonViewItem MsD11 { get; }

        IOhByteButtonViewItem MsD12 { get; }

        /// <summary>
        /// Combined names cover one item each, as in the receive view.
        /// </summary>
        IOhByteButtonViewItem MsS1Z1 { get; }

        IOhByteButtonViewItem MsM0M1Z2 { get; }

        IOhByteButtonViewItem MsE2 { get; }

        /// <summary>
        /// Higher order path bytes, J1 through N1.
        /// </summary>
        IOhByteButtonViewItem HopJ1 { get; }

        IOhByteButtonViewItem HopB3 { get; }

        IOhByteButtonViewItem HopC2 { get; }

        IOhByteButtonViewItem HopG1 { get; }

        IOhByteButtonViewItem HopF2 { get; }

        IOhByteButtonViewItem HopH4 { get; }

        IOhByteButtonViewItem HopF3 { get; }

        IOhByteButtonViewItem HopK3 { get; }

        IOhByteButtonViewItem HopN1 { get; }

        /// <summary>
        /// Lower order path bytes, V5 through K4.
        /// </summary>
        IOhByteButtonViewItem LopV5 { get; }

        IOhByteButtonViewItem LopJ2 { get; }

        IOhByteButtonViewItem LopN2 { get; }

        IOhByteButtonViewItem LopK4 { get; }
    }
}
