/*
 * Rx page of the SDH Oh view: the inherited detail items plus display items for each byte name,
 * grouped as Rs, Ms, Hop and Lop. Every display item carries the Status flag and StatusChanged
 * event from IOhByteDisplayViewItem. IOhSdhTxView declares the same byte names using button items,
 * so the Rx and Tx pages line up by name.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSdhRxView : IOhRxView, IApplicationViewContent
    {
        /// <summary>
        /// Write-only: the Lop mode is pushed in, and the view cannot be asked for it.
        /// </summary>
        OhSdhPageLopMode LopMode { set; }
        /// <summary>
        /// Write-only visibility switch for the whole Rx page.
        /// </summary>
        bool Visible { set; }

        /// <summary>
        /// Nine Rs byte names, each an array of display items rather than a single item. The
        /// interface fixes no array length, so callers must read Length.
        /// </summary>
        IOhByteDisplayViewItem[] RsA1 { get; }
        IOhByteDisplayViewItem[] RsA2 { get; }
        IOhByteDisplayViewItem[] RsJ0Z0 { get; }
        IOhByteDisplayViewItem[] RsB1 { get; }
        IOhByteDisplayViewItem[] RsE1 { get; }
        IOhByteDisplayViewItem[] RsF1 { get; }
        IOhByteDisplayViewItem[] RsD1 { get; }
        IOhByteDisplayViewItem[] RsD2 { get; }
        IOhByteDisplayViewItem[] RsD3 { get; }

        /// <summary>
        /// Eighteen Ms byte names, also arrays. Combined names such as S1Z1 and M0M1Z2 get one
        /// array each, not one per byte.
        /// </summary>
        IOhByteDisplayViewItem[] MsH1 { get; }
        IOhByteDisplayViewItem[] MsH2 { get; }
        IOhByteDisplayViewItem[] MsH3 { get; }
        IOhByteDisplayViewItem[] MsB2 { get; }
        IOhByteDisplayViewItem[] MsK1 { get; }
        IOhByteDisplayViewItem[] MsK2 { get; }
        IOhByteDisplayViewItem[] MsD4 { get; }
        IOhByteDisplayViewItem[] MsD5 { get; }
        IOhByteDisplayViewItem[] MsD6 { get; }
        IOhByteDisplayViewItem[] MsD7 { get; }
        IOhByteDisplayViewItem[] MsD8 { get; }
        IOhByteDisplayViewItem[] MsD9 { get; }
        IOhByteDisplayViewItem[] MsD10 { get; }
        IOhByteDisplayViewItem[] MsD11 { get; }
        IOhByteDisplayViewItem[] MsD12 { get; }
        IOhByteDisplayViewItem[] MsS1Z1 { get; }
        IOhByteDisplayViewItem[] MsM0M1Z2 { get; }
        IOhByteDisplayViewItem[] MsE2 { get; }

        /// <summary>
        /// Nine Hop bytes, each a single display item rather than an array.
        /// </summary>
        IOhByteDisplayViewItem HopJ1 { get; }
        IOhByteDisplayViewItem HopB3 { get; }
        IOhByteDisplayViewItem HopC2 { get; }
        IOhByteDisplayViewItem HopG1 { get; }
        IOhByteDisplayViewItem HopF2 { get; }
        IOhByteDisplayViewItem HopH4 { get; }
        IOhByteDisplayViewItem HopF3 { get; }
        IOhByteDisplayViewItem HopK3 { get; }
        IOhByteDisplayViewItem HopN1 { get; }
        /// <summary>
        /// Thirteen Lop bytes, all single items. The first nine repeat the Hop names; V5, J2, N2
        /// and K4 appear only in this group.
        /// </summary>
        IOhByteDisplayViewItem LopJ1 { get; }
        IOhByteDisplayViewItem LopB3 { get; }
        IOhByteDisplayViewItem LopC2 { get; }
        IOhByteDisplayViewItem LopG1 { get; }
        IOhByteDisplayViewItem LopF2 { get; }
        IOhByteDisplayViewItem LopH4 { get; }
        IOhByteDisplayViewItem LopF3 { get; }
        IOhByteDisplayViewItem LopK3 { get; }
        IOhByteDisplayViewItem LopN1 { get; }
        IOhByteDisplayViewItem LopV5 { get; }
        IOhByteDisplayViewItem LopJ2 { get; }
        IOhByteDisplayViewItem LopN2 { get; }
        IOhByteDisplayViewItem LopK4 { get; }
    }
}
