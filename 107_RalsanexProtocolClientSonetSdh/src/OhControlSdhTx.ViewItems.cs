/*
 * Wraps the designer's overhead byte controls and reset button in view items made by an
 * IApplicationUIFactory, exposes them through the IOhSdhTxView properties, and switches which Lop
 * byte controls are shown. OnWrapControlsInViewItems groups the Rs and Ms byte controls into
 * three-item arrays, three arrays per row of controls, and gives each Hop and Lop byte a single
 * view item. The properties have private setters, so code outside the class can read the view
 * items but cannot replace them. The write-only LopMode setter works on the raw controls, not on
 * the view items. Dispose releases the components container before the base class.
 */
#region Using Directives

using System.Windows.Forms;

using Ralsanex.Kernos.Windows.Controls;

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;

#endregion

namespace Ralsanex.Protocol.Client.SonetSdh
{
    public partial class OhControlSdhTx : ApplicationControl, IOhSdhTxView
    {
        /// <summary>
        /// Builds every view item this view exposes from the factory, one call per control. Calling
        /// it again replaces each property with the new items, so earlier references held by
        /// callers would point at the old wrappers. The control fields follow the pattern
        /// m_byte{Section}{column}_{row}. Each row of nine columns is split into three consecutive
        /// groups of three: columns 1 to 3, then 4 to 6, then 7 to 9.
        /// </summary>
        protected override void OnWrapControlsInViewItems(IApplicationUIFactory factory)
        {
            // The reset button gets a button view item from a different factory method than the
            // byte controls, so it is typed as IButtonViewItem rather than IOhByteButtonViewItem.
            this.ResetButton = factory.CreateXButtonButtonViewItem(m_btnDefaultAllOH);

            // First Rs row: columns 1 to 3 go to RsA1, 4 to 6 to RsA2, and 7 to 9 to RsJ0Z0. The
            // array index follows the column within the group, so RsA1[0] wraps m_byteRs1_1 and
            // RsA2[2] wraps m_byteRs6_1.
            RsA1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs1_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs2_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs3_1)
                   };

            RsA2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs4_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs5_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs6_1)
                   };

            RsJ0Z0 = new IOhByteButtonViewItem[]
                     {
                         factory.CreateOhByteButtonViewItem(this.m_byteRs7_1),
                         factory.CreateOhByteButtonViewItem(this.m_byteRs8_1),
                         factory.CreateOhByteButtonViewItem(this.m_byteRs9_1)
                     };

            // Second Rs row (suffix _2) fills RsB1, RsE1 and RsF1 in the same three-column split.
            // For example, RsE1[1] wraps m_byteRs5_2.
            RsB1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs1_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs2_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs3_2)
                   };

            RsE1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs4_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs5_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs6_2)
                   };

            RsF1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs7_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs8_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs9_2)
                   };

            // Third Rs row (suffix _3) fills RsD1, RsD2 and RsD3. This completes 27 Rs controls in
            // nine arrays of three.
            RsD1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs1_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs2_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs3_3)
                   };

            RsD2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs4_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs5_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs6_3)
                   };

            RsD3 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteRs7_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs8_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteRs9_3)
                   };

            // First Ms row (suffix _1) fills MsH1, MsH2 and MsH3. The Ms section has six rows,
            // giving 54 controls across 18 arrays.
            MsH1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_1)
                   };

            MsH2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_1)
                   };

            MsH3 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_1),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_1)
                   };


            // Ms rows two to five continue the same split: row 2 fills B2, K1 and K2; row 3 fills
            // D4 to D6; row 4 fills D7 to D9; and row 5 fills D10 to D12. For example, MsD9[2]
            // wraps m_byteMs9_4.
            MsB2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_2)
                   };

            MsK1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_2)
                   };

            MsK2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_2),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_2)
                   };

            MsD4 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_3)
                   };

            MsD5 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_3)
                   };

            MsD6 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_3),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_3)
                   };

            MsD7 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_4)
                   };

            MsD8 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_4)
                   };

            MsD9 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_4),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_4)
                   };

            MsD10 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_5)
                   };

            MsD11 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_5)
                   };

            MsD12 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_5),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_5)
                   };

            // Sixth and last Ms row (suffix _6). MsS1Z1 takes columns 1 to 3, MsM0M1Z2 takes
            // columns 4 to 6, and MsE2 takes columns 7 to 9.
            MsS1Z1 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs1_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs2_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs3_6)
                   };

            MsM0M1Z2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs4_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs5_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs6_6)
                   };

            MsE2 = new IOhByteButtonViewItem[]
                   {
                       factory.CreateOhByteButtonViewItem(this.m_byteMs7_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs8_6),
                       factory.CreateOhByteButtonViewItem(this.m_byteMs9_6)
                   };
            // The Hop bytes are single view items, not arrays, each wrapping one m_byteAu control.
            // LopMode never changes the visibility of these controls.
            HopJ1 = factory.CreateOhByteButtonViewItem(this.m_byteAuJ1);
            HopB3 = factory.CreateOhByteButtonViewItem(this.m_byteAuB3);
            HopC2 = factory.CreateOhByteButtonViewItem(this.m_byteAuC2);
            HopG1 = factory.CreateOhByteButtonViewItem(this.m_byteAuG1);
            HopF2 = factory.CreateOhByteButtonViewItem(this.m_byteAuF2);
            HopH4 = factory.CreateOhByteButtonViewItem(this.m_byteAuH4);
            HopF3 = factory.CreateOhByteButtonViewItem(this.m_byteAuF3);
            HopK3 = factory.CreateOhByteButtonViewItem(this.m_byteAuK3);
            HopN1 = factory.CreateOhByteButtonViewItem(this.m_byteAuN1);

            // The first nine Lop items wrap the TU3 controls. LopMode shows these only in Tu3Lop
            // mode.
            LopJ1 = factory.CreateOhByteButtonViewItem(this.m_byteTU3J1);
            LopB3 = factory.CreateOhByteButtonViewItem(this.m_byteTU3B3);
            LopC2 = factory.CreateOhByteButtonViewItem(this.m_byteTU3C2);
            LopG1 = factory.CreateOhByteButtonViewItem(this.m_byteTU3G1);
            LopF2 = factory.CreateOhByteButtonViewItem(this.m_byteTU3F2);
            LopH4 = factory.CreateOhByteButtonViewItem(this.m_byteTU3H4);
            LopF3 = factory.CreateOhByteButtonViewItem(this.m_byteTU3F3);
            LopK3 = factory.CreateOhByteButtonViewItem(this.m_byteTU3K3);
            LopN1 = factory.CreateOhByteButtonViewItem(this.m_byteTU3N1);
            // The last four Lop items wrap the TU controls, which LopMode shows only in TuLop
            // mode. LopN2 is created before LopK4, but that order has no effect because each
            // property is assigned independently.
            LopV5 = factory.CreateOhByteButtonViewItem(this.m_byteTUV5);
            LopJ2 = factory.CreateOhByteButtonViewItem(this.m_byteTUJ2);
            LopN2 = factory.CreateOhByteButtonViewItem(this.m_byteTUN2);
            LopK4 = factory.CreateOhByteButtonViewItem(this.m_byteTUK4);
        }

        /// <summary>
        /// This property is write-only, so a caller cannot read back the current mode. It changes
        /// only the Visible flags of the underlying controls; the Lop view items stay assigned
        /// whatever the mode.
        /// </summary>
        public OhSdhPageLopMode LopMode
        {
            set
            {
                // Each case sets all thirteen Lop controls and the label explicitly, so the result
                // does not depend on the previous mode. A value that matches none of the three
                // cases leaves every control's visibility as it was.
                switch(value)
                {
                    // NoLop hides all thirteen Lop byte controls and the m_lblTU label.
                    case OhSdhPageLopMode.NoLop:
                        {
                            m_byteTU3J1.Visible = false;
                            m_byteTU3B3.Visible = false;
                            m_byteTU3C2.Visible = false;
                            m_byteTU3G1.Visible = false;
                            m_byteTU3F2.Visible = false;
                            m_byteTU3H4.Visible = false;
                            m_byteTU3F3.Visible = false;
                            m_byteTU3K3.Visible = false;
                            m_byteTU3N1.Visible = false;
                            m_byteTUV5.Visible = false;
                            m_byteTUJ2.Visible = false;
                            m_byteTUK4.Visible = false;
                            m_byteTUN2.Visible = false;
                            m_lblTU.Visible = false;
                        }
                        break;
                    // TuLop shows the four TU controls (V5, J2, K4, N2) and the label, and hides
                    // the nine TU3 controls. The two groups are never visible together.
                    case OhSdhPageLopMode.TuLop:
                        {
                            m_byteTU3J1.Visible = false;
                            m_byteTU3B3.Visible = false;
                            m_byteTU3C2.Visible = false;
                            m_byteTU3G1.Visible = false;
                            m_byteTU3F2.Visible = false;
                            m_byteTU3H4.Visible = false;
                            m_byteTU3F3.Visible = false;
                            m_byteTU3K3.Visible = false;
                            m_byteTU3N1.Visible = false;
                            m_byteTUV5.Visible = true;
                            m_byteTUJ2.Visible = true;
                            m_byteTUK4.Visible = true;
                            m_byteTUN2.Visible = true;
                            m_lblTU.Visible = true;
                        }
                        break;
                    // Tu3Lop is the mirror image of TuLop: the nine TU3 controls are shown and the
                    // four TU controls are hidden. The label is shown in both modes, because it
                    // stays visible whenever either group is.
                    case OhSdhPageLopMode.Tu3Lop:
                        {
                            m_byteTU3J1.Visible = true;
                            m_byteTU3B3.Visible = true;
                            m_byteTU3C2.Visible = true;
                            m_byteTU3G1.Visible = true;
                            m_byteTU3F2.Visible = true;
                            m_byteTU3H4.Visible = true;
                            m_byteTU3F3.Visible = true;
                            m_byteTU3K3.Visible = true;
                            m_byteTU3N1.Visible = true;
                            m_byteTUV5.Visible = false;
                            m_byteTUJ2.Visible = false;
                            m_byteTUK4.Visible = false;
                            m_byteTUN2.Visible = false;
                            m_lblTU.Visible = true;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Wraps m_btnDefaultAllOH. Like every view-item property below, it is assigned in
        /// OnWrapControlsInViewItems and reads as null until that method has run.
        /// </summary>
        public IButtonViewItem ResetButton { get; private set; }
        /// <summary>
        /// Each Rs and Ms property holds three items, ordered by ascending column within its row
        /// group, as described in OnWrapControlsInViewItems.
        /// </summary>
        public IOhByteButtonViewItem[] RsA1 { get; private set; }
        public IOhByteButtonViewItem[] RsA2 { get; private set; }
        public IOhByteButtonViewItem[] RsJ0Z0 { get; private set; }
        public IOhByteButtonViewItem[] RsB1 { get; private set; }
        public IOhByteButtonViewItem[] RsE1 { get; private set; }
        public IOhByteButtonViewItem[] RsF1 { get; private set; }
        public IOhByteButtonViewItem[] RsD1 { get; private set; }
        public IOhByteButtonViewItem[] RsD2 { get; private set; }
        public IOhByteButtonViewItem[] RsD3 { get; private set; }
        public IOhByteButtonViewItem[] MsH1 { get; private set; }
        public IOhByteButtonViewItem[] MsH2 { get; private set; }
        public IOhByteButtonViewItem[] MsH3 { get; private set; }
        public IOhByteButtonViewItem[] MsB2 { get; private set; }
        public IOhByteButtonViewItem[] MsK1 { get; private set; }
        public IOhByteButtonViewItem[] MsK2 { get; private set; }
        public IOhByteButtonViewItem[] MsD4 { get; private set; }
        public IOhByteButtonViewItem[] MsD5 { get; private set; }
        public IOhByteButtonViewItem[] MsD6 { get; private set; }
        public IOhByteButtonViewItem[] MsD7 { get; private set; }
        public IOhByteButtonViewItem[] MsD8 { get; private set; }
        public IOhByteButtonViewItem[] MsD9 { get; private set; }
        public IOhByteButtonViewItem[] MsD10 { get; private set; }
        public IOhByteButtonViewItem[] MsD11 { get; private set; }
        public IOhByteButtonViewItem[] MsD12 { get; private set; }
        public IOhByteButtonViewItem[] MsS1Z1 { get; private set; }
        public IOhByteButtonViewItem[] MsM0M1Z2 { get; private set; }
        public IOhByteButtonViewItem[] MsE2 { get; private set; }
        /// <summary>
        /// Single Hop items, one per m_byteAu control.
        /// </summary>
        public IOhByteButtonViewItem HopJ1 { get; private set; }
        public IOhByteButtonViewItem HopB3 { get; private set; }
        public IOhByteButtonViewItem HopC2 { get; private set; }
        public IOhByteButtonViewItem HopG1 { get; private set; }
        public IOhByteButtonViewItem HopF2 { get; private set; }
        public IOhByteButtonViewItem HopH4 { get; private set; }
        public IOhByteButtonViewItem HopF3 { get; private set; }
        public IOhByteButtonViewItem HopK3 { get; private set; }
        public IOhByteButtonViewItem HopN1 { get; private set; }
        /// <summary>
        /// Single Lop items: J1 through N1 wrap TU3 controls, and V5, J2, N2 and K4 wrap TU
        /// controls. Whether each control is visible depends on the last LopMode set.
        /// </summary>
        public IOhByteButtonViewItem LopJ1 { get; private set; }
        public IOhByteButtonViewItem LopB3 { get; private set; }
        public IOhByteButtonViewItem LopC2 { get; private set; }
        public IOhByteButtonViewItem LopG1 { get; private set; }
        public IOhByteButtonViewItem LopF2 { get; private set; }
        public IOhByteButtonViewItem LopH4 { get; private set; }
        public IOhByteButtonViewItem LopF3 { get; private set; }
        public IOhByteButtonViewItem LopK3 { get; private set; }
        public IOhByteButtonViewItem LopN1 { get; private set; }
        public IOhByteButtonViewItem LopV5 { get; private set; }
        public IOhByteButtonViewItem LopJ2 { get; private set; }
        public IOhByteButtonViewItem LopN2 { get; private set; }
        public IOhByteButtonViewItem LopK4 { get; private set; }

        #region Protected Methods

        /// <summary>
        /// This follows the standard dispose pattern. On the explicit path (disposing true), the
        /// components container is released if one exists. On the finalizer path (disposing false),
        /// only the base class is called.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null check covers a control with no components container, which would otherwise
            // throw here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base call always runs, whichever branch is taken, so the base control releases
            // its own resources after this class's container.
            base.Dispose(disposing);
        }

        #endregion
    }
}
