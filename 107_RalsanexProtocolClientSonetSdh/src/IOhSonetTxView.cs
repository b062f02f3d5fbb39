/*
 * Tx page of the SONET Oh view. It mirrors IOhSonetRxView name for name, but each byte is an
 * IOhByteButtonViewItem with a Click event and a text input manager. It adds a reset button, and
 * every byte is a single item rather than an array.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{


    public interface IOhSonetTxView : IOhTxView, IApplicationViewContent
    {
        /// <summary>
        /// Timeslot selector for the Tx page, as on the Rx page.
        /// </summary>
        IIncrementalTextViewItem Timeslot { get; }
        /// <summary>
        /// Write-only visibility switch for the Lop group.
        /// </summary>
        bool LopVisible { set; }
        /// <summary>
        /// The only control on this page that is not tied to a byte.
        /// </summary>
        IButtonViewItem ResetButton { get; }
        /// <summary>
        /// Nine Section buttons, with the same names as the SDH Rs group.
        /// </summary>
        IOhByteButtonViewItem SectionA1 { get; }
        IOhByteButtonViewItem SectionA2 { get; }
        IOhByteButtonViewItem SectionJ0Z0 { get; }
        IOhByteButtonViewItem SectionB1 { get; }
        IOhByteButtonViewItem SectionE1 { get; }
        IOhByteButtonViewItem SectionF1 { get; }
        IOhByteButtonViewItem SectionD1 { get; }
        IOhByteButtonViewItem SectionD2 { get; }
        IOhByteButtonViewItem SectionD3 { get; }

        /// <summary>
        /// Eighteen Line buttons; S1Z1 and M0M1Z2 are one button each.
        /// </summary>
        IOhByteButtonViewItem LineH1 { get; }
        IOhByteButtonViewItem LineH2 { get; }
        IOhByteButtonViewItem LineH3 { get; }
        IOhByteButtonViewItem LineB2 { get; }
        IOhByteButtonViewItem LineK1 { get; }
        IOhByteButtonViewItem LineK2 { get; }
        IOhByteButtonViewItem LineD4 { get; }
        IOhByteButtonViewItem LineD5 { get; }
        IOhByteButtonViewItem LineD6 { get; }
        IOhByteButtonViewItem LineD7 { get; }
        IOhByteButtonViewItem LineD8 { get; }
        IOhByteButtonViewItem LineD9 { get; }
        IOhByteButtonViewItem LineD10 { get; }
        IOhByteButtonViewItem LineD11 { get; }
        IOhByteButtonViewItem LineD12 { get; }
        IOhByteButtonViewItem LineS1Z1 { get; }
        IOhByteButtonViewItem LineM0M1Z2 { get; }
        IOhByteButtonViewItem LineE2 { get; }

        /// <summary>
        /// Nine Hop buttons, with Z3 and Z4 in place of the SDH F3 and K3.
        /// </summary>
        IOhByteButtonViewItem HopJ1 { get; }
        IOhByteButtonViewItem HopB3 { get; }
        IOhByteButtonViewItem HopC2 { get; }
        IOhByteButtonViewItem HopG1 { get; }
        IOhByteButtonViewItem HopF2 { get; }
        IOhByteButtonViewItem HopH4 { get; }
        IOhByteButtonViewItem HopZ3 { get; }
        IOhByteButtonViewItem HopZ4 { get; }
        IOhByteButtonViewItem HopN1 { get; }

        /// <summary>
        /// Four Lop buttons: V5, J2, Z6 and Z7.
        /// </summary>
        IOhByteButtonViewItem LopV5 { get; }
        IOhByteButtonViewItem LopJ2 { get; }
        IOhByteButtonViewItem LopZ6 { get; }
        IOhByteButtonViewItem LopZ7 { get; }
    }
    

}
