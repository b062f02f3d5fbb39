/*
 * Rx page of the SONET Oh view: the inherited detail items plus one display item per byte, grouped
 * as Section, Line, Hop and Lop. Unlike IOhSdhRxView, every byte here is a single item rather than
 * an array. The timeslot selector sits on this view itself.
 */
using Ralsanex.Protocol.Application.FrameworkTypes;

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public interface IOhSonetRxView : IOhRxView, IApplicationViewContent
    {
        /// <summary>
        /// Incremental text item for choosing the timeslot shown on this page.
        /// </summary>
        IIncrementalTextViewItem Timeslot { get; }
        /// <summary>
        /// Write-only switch for the Lop group alone; the SDH page instead takes a Lop mode.
        /// </summary>
        bool LopVisible { set; }
        /// <summary>
        /// Nine Section bytes, with the same names as the SDH Rs group but as single items.
        /// </summary>
        IOhByteDisplayViewItem SectionA1 { get; }
        IOhByteDisplayViewItem SectionA2 { get; }
        IOhByteDisplayViewItem SectionJ0Z0 { get; }
        IOhByteDisplayViewItem SectionB1 { get; }
        IOhByteDisplayViewItem SectionE1 { get; }
        IOhByteDisplayViewItem SectionF1 { get; }
        IOhByteDisplayViewItem SectionD1 { get; }
        IOhByteDisplayViewItem SectionD2 { get; }
        IOhByteDisplayViewItem SectionD3 { get; }

        /// <summary>
        /// Eighteen Line bytes, matching the SDH Ms names; S1Z1 and M0M1Z2 are one item each.
        /// </summary>
        IOhByteDisplayViewItem LineH1 { get; }
        IOhByteDisplayViewItem LineH2 { get; }
        IOhByteDisplayViewItem LineH3 { get; }
        IOhByteDisplayViewItem LineB2 { get; }
        IOhByteDisplayViewItem LineK1 { get; }
        IOhByteDisplayViewItem LineK2 { get; }
        IOhByteDisplayViewItem LineD4 { get; }
        IOhByteDisplayViewItem LineD5 { get; }
        IOhByteDisplayViewItem LineD6 { get; }
        IOhByteDisplayViewItem LineD7 { get; }
        IOhByteDisplayViewItem LineD8 { get; }
        IOhByteDisplayViewItem LineD9 { get; }
        IOhByteDisplayViewItem LineD10 { get; }
        IOhByteDisplayViewItem LineD11 { get; }
        IOhByteDisplayViewItem LineD12 { get; }
        IOhByteDisplayViewItem LineS1Z1 { get; }
        IOhByteDisplayViewItem LineM0M1Z2 { get; }
        IOhByteDisplayViewItem LineE2 { get; }

        /// <summary>
        /// Nine Hop bytes. Z3 and Z4 stand where the SDH page has F3 and K3.
        /// </summary>
        IOhByteDisplayViewItem HopJ1 { get; }
        IOhByteDisplayViewItem HopB3 { get; }
        IOhByteDisplayViewItem HopC2 { get; }
        IOhByteDisplayViewItem HopG1 { get; }
        IOhByteDisplayViewItem HopF2 { get; }
        IOhByteDisplayViewItem HopH4 { get; }
        IOhByteDisplayViewItem HopZ3 { get; }
        IOhByteDisplayViewItem HopZ4 { get; }
        IOhByteDisplayViewItem HopN1 { get; }

        /// <summary>
        /// Four Lop bytes only: V5, J2, Z6 and Z7, compared with thirteen on the SDH page.
        /// </summary>
        IOhByteDisplayViewItem LopV5 { get; }
        IOhByteDisplayViewItem LopJ2 { get; }
        IOhByteDisplayViewItem LopZ6 { get; }
        IOhByteDisplayViewItem LopZ7 { get; }
    }
    

}
