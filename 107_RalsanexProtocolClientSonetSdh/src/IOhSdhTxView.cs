/*
 * Tx page of the SDH Oh view. It mirrors IOhSdhRxView name for name, but each byte is an
 * IOhByteButtonViewItem that raises Click and takes a text input manager. A reset button is also
 * exposed.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSdhTxView : IOhTxView, IApplicationViewContent
    {
        /// <summary>
        /// Write-only Lop mode, set the same way as on the Rx page.
        /// </summary>
        OhSdhPageLopMode LopMode { set; }
        /// <summary>
        /// Write-only visibility switch for the whole Tx page.
        /// </summary>
        bool Visible { set; }
        /// <summary>
        /// The only control on this page that is not tied to a byte.
        /// </summary>
        IButtonViewItem ResetButton { get; }
        /// <summary>
        /// Nine Rs byte names, each an array of button items; the interface fixes no length.
        /// </summary>
        IOhByteButtonViewItem[] RsA1 { get; }
        IOhByteButtonViewItem[] RsA2 { get; }
        IOhByteButtonViewItem[] RsJ0Z0 { get; }
        IOhByteButtonViewItem[] RsB1 { get; }
        IOhByteButtonViewItem[] RsE1 { get; }
        IOhByteButtonViewItem[] RsF1 { get; }
        IOhByteButtonViewItem[] RsD1 { get; }
        IOhByteButtonViewItem[] RsD2 { get; }
        IOhByteButtonViewItem[] RsD3 { get; }

        /// <summary>
        /// Eighteen Ms byte names as arrays. Combined names like S1Z1 and M0M1Z2 map to one array
        /// each.
        /// </summary>
        IOhByteButtonViewItem[] MsH1 { get; }
        IOhByteButtonViewItem[] MsH2 { get; }
        IOhByteButtonViewItem[] MsH3 { get; }
        IOhByteButtonViewItem[] MsB2 { get; }
        IOhByteButtonViewItem[] MsK1 { get; }
        IOhByteButtonViewItem[] MsK2 { get; }
        IOhByteButtonViewItem[] MsD4 { get; }
        IOhByteButtonViewItem[] MsD5 { get; }
        IOhByteButtonViewItem[] MsD6 { get; }
        IOhByteButtonViewItem[] MsD7 { get; }
        IOhByteButtonViewItem[] MsD8 { get; }
        IOhByteButtonViewItem[] MsD9 { get; }
        IOhByteButtonViewItem[] MsD10 { get; }
        IOhByteButtonViewItem[] MsD11 { get; }
        IOhByteButtonViewItem[] MsD12 { get; }
        IOhByteButtonViewItem[] MsS1Z1 { get; }
        IOhByteButtonViewItem[] MsM0M1Z2 { get; }
        IOhByteButtonViewItem[] MsE2 { get; }

        /// <summary>
        /// Nine Hop bytes, each a single button item.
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
        /// Thirteen Lop bytes as single buttons: the nine Hop names plus V5, J2, N2 and K4.
        /// </summary>
        IOhByteButtonViewItem LopJ1 { get; }
        IOhByteButtonViewItem LopB3 { get; }
        IOhByteButtonViewItem LopC2 { get; }
        IOhByteButtonViewItem LopG1 { get; }
        IOhByteButtonViewItem LopF2 { get;}
        IOhByteButtonViewItem LopH4 { get; }
        IOhByteButtonViewItem LopF3 { get; }
        IOhByteButtonViewItem LopK3 { get; }
        IOhByteButtonViewItem LopN1 { get; }
        IOhByteButtonViewItem LopV5 { get; }
        IOhByteButtonViewItem LopJ2 { get;}
        IOhByteButtonViewItem LopN2 { get;}
        IOhByteButtonViewItem LopK4 { get; }
    }
}
