/*
 * Builds a WinForms panel that shows received overhead bytes as a grid of OHByteDisplay cells: a
 * nine-column Rs block of three rows, a nine-column Ms block of six rows, one column of Au path
 * bytes and a lower-order column shared by TU3 and TU cells. The constructor lays out the designer
 * controls, replaces most cell captions with LanguageResources strings, and hands every direct
 * child that implements ICheckableControl to a single CheckableRadioGroup.
 * OnWrapControlsInViewItems later wraps the cells in view items through the supplied factory,
 * exposed as per-row triplets and single path items, while the detail panels are exposed as they
 * are. LopMode picks which lower-order cells are shown.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Client.SonetSdh.Properties;

// ReSharper disable InconsistentNaming
namespace Ralsanex.Protocol.Client.SonetSdh
{
    /// <summary>
    /// View control behind IOhSdhRxView, IOhRxView and IApplicationViewContent. Cell fields follow
    /// the pattern m_byte{Section}{column}_{row}. The column sets X as 26 + 36 * (column - 1). The
    /// row sets Y as 23 + 36 * (row - 1) for Rs and 131 + 36 * (row - 1) for Ms. For example,
    /// m_byteMs7_5 sits at (242, 275): 26 + 36 * 6 = 242 and 131 + 36 * 4 = 275.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class OhControlSdhRx : ApplicationControl, IOhSdhRxView, IOhRxView, IApplicationViewContent
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Ms row 1 cells, columns 4 to 9, which LoadStrings captions as H2 and H3. All Ms row 1
        /// cells use the MistyRose back colour; rows 2 to 6 use Khaki.
        /// </summary>
        private OHByteDisplay m_byteMs4_1;
        private OHByteDisplay m_byteMs5_1;
        private OHByteDisplay m_byteMs6_1;
        private OHByteDisplay m_byteMs7_1;
        private OHByteDisplay m_byteMs8_1;
        private OHByteDisplay m_byteMs9_1;
        /// <summary>
        /// Heading labels above the grid. m_lblTU is the only label that LopMode hides.
        /// </summary>
        private XLabel m_lblTransportOH;
        private XLabel m_lblAU;
        private XLabel m_lblTU;
        /// <summary>
        /// Rs cells for columns 4 to 9 of rows 1 to 3. OnWrapControlsInViewItems groups them by
        /// three consecutive columns in each row.
        /// </summary>
        private OHByteDisplay m_byteRs9_1;
        private OHByteDisplay m_byteRs8_1;
        private OHByteDisplay m_byteRs7_1;
        private OHByteDisplay m_byteRs6_1;
        private OHByteDisplay m_byteRs5_1;
        private OHByteDisplay m_byteRs4_1;
        private OHByteDisplay m_byteRs9_2;
        private OHByteDisplay m_byteRs8_2;
        private OHByteDisplay m_byteRs7_2;
        private OHByteDisplay m_byteRs6_2;
        private OHByteDisplay m_byteRs5_2;
        private OHByteDisplay m_byteRs4_2;
        private OHByteDisplay m_byteRs9_3;
        private OHByteDisplay m_byteRs8_3;
        private OHByteDisplay m_byteRs7_3;
        private OHByteDisplay m_byteRs6_3;
        private OHByteDisplay m_byteRs5_3;
        private OHByteDisplay m_byteRs4_3;
        private OHByteDisplay m_byteMs9_2;
        private OHByteDisplay m_byteMs8_2;
        private OHByteDisplay m_byteMs7_2;
        private OHByteDisplay m_byteMs6_2;
        private OHByteDisplay m_byteMs5_2;
        private OHByteDisplay m_byteMs4_2;
        private OHByteDisplay m_byteMs9_3;
        private OHByteDisplay m_byteMs8_3;
        private OHByteDisplay m_byteMs7_3;
        private OHByteDisplay m_byteMs6_3;
        private OHByteDisplay m_byteMs5_3;
        private OHByteDisplay m_byteMs4_3;
        private OHByteDisplay m_byteMs9_4;
        private OHByteDisplay m_byteMs8_4;
        private OHByteDisplay m_byteMs7_4;
        private OHByteDisplay m_byteMs6_4;
        private OHByteDisplay m_byteMs5_4;
        private OHByteDisplay m_byteMs4_4;
        private OHByteDisplay m_byteMs9_5;
        private OHByteDisplay m_byteMs8_5;
        private OHByteDisplay m_byteMs7_5;
        private OHByteDisplay m_byteMs6_5;
        private OHByteDisplay m_byteMs5_5;
        private OHByteDisplay m_byteMs4_5;
        private OHByteDisplay m_byteMs9_6;
        private OHByteDisplay m_byteMs8_6;
        private OHByteDisplay m_byteMs7_6;
        private OHByteDisplay m_byteMs6_6;
        private OHByteDisplay m_byteMs5_6;
        private OHByteDisplay m_byteMs4_6;
        /// <summary>
        /// TU3 lower-order cells. They share the X = 390 column with the four TU cells, and four of
        /// them sit on exactly the same points, so LopMode must keep only one set visible.
        /// </summary>
        private OHByteDisplay m_byteTU3N1;
        private OHByteDisplay m_byteTU3K3;
        private OHByteDisplay m_byteTU3F3;
        private OHByteDisplay m_byteTU3H4;
        private OHByteDisplay m_byteTU3F2;
        private OHByteDisplay m_byteMs1_1;
        private OHByteDisplay m_byteMs2_1;
        private OHByteDisplay m_byteMs3_1;
        private OHByteDisplay m_byteRs1_1;
        private OHByteDisplay m_byteRs2_1;
        private OHByteDisplay m_byteRs3_1;
        private OHByteDisplay m_byteRs1_2;
        private OHByteDisplay m_byteRs2_2;
        private OHByteDisplay m_byteRs3_2;
        private OHByteDisplay m_byteRs1_3;
        private OHByteDisplay m_byteRs2_3;
        private OHByteDisplay m_byteRs3_3;
        private OHByteDisplay m_byteMs3_6;
        private OHByteDisplay m_byteMs1_2;
        private OHByteDisplay m_byteMs2_6;
        private OHByteDisplay m_byteMs2_2;
        private OHByteDisplay m_byteMs1_6;
        private OHByteDisplay m_byteMs3_2;
        private OHByteDisplay m_byteMs3_5;
        private OHByteDisplay m_byteMs1_3;
        private OHByteDisplay m_byteMs2_5;
        private OHByteDisplay m_byteMs2_3;
        private OHByteDisplay m_byteMs1_5;
        private OHByteDisplay m_byteMs3_3;
        private OHByteDisplay m_byteMs3_4;
        private OHByteDisplay m_byteMs1_4;
        private OHByteDisplay m_byteMs2_4;
        private OHByteDisplay m_byteTU3C2;
        private OHByteDisplay m_byteTU3B3;
        private OHByteDisplay m_byteTU3J1;
        private OHByteDisplay m_byteTU3G1;
        /// <summary>
        /// Au path cells in the X = 354 column, one per row from Y 23 to 311. LopMode never changes
        /// their visibility.
        /// </summary>
        private OHByteDisplay m_byteAuN1;
        private OHByteDisplay m_byteAuK3;
        private OHByteDisplay m_byteAuF3;
        private OHByteDisplay m_byteAuH4;
        private OHByteDisplay m_byteAuF2;
        private OHByteDisplay m_byteAuC2;
        private OHByteDisplay m_byteAuB3;
        private OHByteDisplay m_byteAuJ1;
        private OHByteDisplay m_byteAuG1;
        /// <summary>
        /// Detail panels. InitializeComponent creates them hidden and places them over the same
        /// right-hand area; they reach callers only through the *ByteDetailViewItem properties.
        /// </summary>
        private OHByteDetailControl m_ohByteDetail;
        private V5ByteDetailsControl m_v5ByteDetail;
        private H1ByteDetailsControl m_h1ByteDetail;
        private G1ByteDetailsControl m_g1ByteDetail;
        private S1ByteDetailsControl m_s1ByteDetail;
        /// <summary>
        /// Vertical gradient captions at the left edge, spanning the Rs rows (height 105) and the
        /// Ms rows (height 213).
        /// </summary>
        private GradientLabel m_lblLineMs;
        private GradientLabel m_lblSectionMs;
        /// <summary>
        /// TU cells that LopMode shows in TuLop mode. They occupy the same positions as TU3J1,
        /// TU3B3, TU3C2 and TU3G1.
        /// </summary>
        private OHByteDisplay m_byteTUJ2;
        private OHByteDisplay m_byteTUV5;
        private OHByteDisplay m_byteTUN2;
        private OHByteDisplay m_byteTUK4;
        /// <summary>
        /// Created with the field initialiser so it already exists when the constructor calls
        /// SetControls on it.
        /// </summary>
        private readonly CheckableRadioGroup m_checkableRadioGroup = new CheckableRadioGroup();

        public OhControlSdhRx()
        {
            // Must come first: Controls is empty and all cell fields are null until the designer
            // code creates and adds them, and both LoadStrings and the loop below read them.
            InitializeComponent();

            // Runs after InitializeComponent, so these captions replace the designer literals for
            // the cells it touches.
            LoadStrings();

            // Need to initialise fields before grouping
            var checkableControls = new List<ICheckableControl>();
            // Walks only direct children of this control, not nested ones. Each cell is added
            // directly in InitializeComponent, so the whole grid is reached.
            foreach (Control control in Controls)
            {
                // A child that does not implement ICheckableControl gives null from the as cast
                // and is skipped.
                var checkableControl = control as ICheckableControl;
                if (checkableControl != null)
                {
                    // Controls are collected in Controls order, which is the order of the
                    // Controls.Add calls in InitializeComponent.
                    checkableControls.Add( checkableControl );
                }
            }

            // Registers every collected control with one group. In the designer, m_byteRs1_1 and
            // m_byteTU3J1 are both created with Checked set to true before grouping.
            m_checkableRadioGroup.SetControls( checkableControls );
        }

        /// <summary>
        /// Sets the section labels and the captions of cells in fixed positions. Cells it does not
        /// assign keep the ByteName literal from InitializeComponent, for example B1 at Rs1_2, J0
        /// at Rs7_1, K1 at Ms4_2 and S1 at Ms1_6.
        /// </summary>
        private void LoadStrings()
        {
            // These overwrite the Text literals ("RS", "MS", "AU", "TU", "Transport OH") set in
            // the designer code.
            m_lblSectionMs.Text = LanguageResources.RS;
            m_lblLineMs.Text = LanguageResources.MS;
            m_lblAU.Text = LanguageResources.AU;
            m_lblTU.Text = LanguageResources.TU;
            m_lblTransportOH.Text = LanguageResources.TransportOH;

            // Rs row 1: columns 1 to 3 become A1, 4 to 6 become A2, and 8 to 9 become Z0. Column 7
            // is left with its designer caption.
            m_byteRs1_1.ByteName = LanguageResources.A1;
            m_byteRs2_1.ByteName = LanguageResources.A1;
            m_byteRs3_1.ByteName = LanguageResources.A1;
            m_byteRs4_1.ByteName = LanguageResources.A2;
            m_byteRs5_1.ByteName = LanguageResources.A2;
            m_byteRs6_1.ByteName = LanguageResources.A2;
            m_byteRs8_1.ByteName = LanguageResources.Z0;
            m_byteRs9_1.ByteName = LanguageResources.Z0;

            // Within each three-column group of Rs rows 2 and 3, the second and third cells get
            // the Dash caption; the first keeps its designer name.
            m_byteRs2_2.ByteName = LanguageResources.Dash;
            m_byteRs3_2.ByteName = LanguageResources.Dash;
            m_byteRs5_2.ByteName = LanguageResources.Dash;
            m_byteRs6_2.ByteName = LanguageResources.Dash;
            m_byteRs8_2.ByteName = LanguageResources.Dash;
            m_byteRs9_2.ByteName = LanguageResources.Dash;
            m_byteRs2_3.ByteName = LanguageResources.Dash;
            m_byteRs3_3.ByteName = LanguageResources.Dash;
            m_byteRs5_3.ByteName = LanguageResources.Dash;
            m_byteRs6_3.ByteName = LanguageResources.Dash;
            m_byteRs8_3.ByteName = LanguageResources.Dash;
            m_byteRs9_3.ByteName = LanguageResources.Dash;

            // Ms row 1 holds three byte names, each repeated across three consecutive columns.
            m_byteMs1_1.ByteName = LanguageResources.H1;
            m_byteMs2_1.ByteName = LanguageResources.H1;
            m_byteMs3_1.ByteName = LanguageResources.H1;
            m_byteMs4_1.ByteName = LanguageResources.H2;
            m_byteMs5_1.ByteName = LanguageResources.H2;
            m_byteMs6_1.ByteName = LanguageResources.H2;
            m_byteMs7_1.ByteName = LanguageResources.H3;
            m_byteMs8_1.ByteName = LanguageResources.H3;
            m_byteMs9_1.ByteName = LanguageResources.H3;

            // Ms row 2 columns 1 to 3 all read B2. Unlike the other Ms rows, the second and third
            // columns here are not dashed.
            m_byteMs1_2.ByteName = LanguageResources.B2;
            m_byteMs2_2.ByteName = LanguageResources.B2;
            m_byteMs3_2.ByteName = LanguageResources.B2;
            // The Dash pattern for Ms rows 2 to 6 matches the Rs rows: every second and third
            // column of a three-column group, leaving columns 1, 4 and 7 named (apart from row 2,
            // which names columns 1 to 3 as B2).
            m_byteMs5_2.ByteName = LanguageResources.Dash;
            m_byteMs6_2.ByteName = LanguageResources.Dash;
            m_byteMs8_2.ByteName = LanguageResources.Dash;
            m_byteMs9_2.ByteName = LanguageResources.Dash;
            m_byteMs2_3.ByteName = LanguageResources.Dash;
            m_byteMs3_3.ByteName = LanguageResources.Dash;
            m_byteMs5_3.ByteName = LanguageResources.Dash;
            m_byteMs6_3.ByteName = LanguageResources.Dash;
            m_byteMs8_3.ByteName = LanguageResources.Dash;
            m_byteMs9_3.ByteName = LanguageResources.Dash;
            m_byteMs2_4.ByteName = LanguageResources.Dash;
            m_byteMs3_4.ByteName = LanguageResources.Dash;
            m_byteMs5_4.ByteName = LanguageResources.Dash;
            m_byteMs6_4.ByteName = LanguageResources.Dash;
            m_byteMs8_4.ByteName = LanguageResources.Dash;
            m_byteMs9_4.ByteName = LanguageResources.Dash;
            m_byteMs2_5.ByteName = LanguageResources.Dash;
            m_byteMs3_5.ByteName = LanguageResources.Dash;
            m_byteMs5_5.ByteName = LanguageResources.Dash;
            m_byteMs6_5.ByteName = LanguageResources.Dash;
            m_byteMs8_5.ByteName = LanguageResources.Dash;
            m_byteMs9_5.ByteName = LanguageResources.Dash;
            m_byteMs2_6.ByteName = LanguageResources.Dash;
            m_byteMs3_6.ByteName = LanguageResources.Dash;
            m_byteMs5_6.ByteName = LanguageResources.Dash;
            m_byteMs6_6.ByteName = LanguageResources.Dash;
            m_byteMs8_6.ByteName = LanguageResources.Dash;
            m_byteMs9_6.ByteName = LanguageResources.Dash;

            // The Au column is captioned from top to bottom in the order J1, B3, C2, G1, F2, H4,
            // F3, K3, N1. m_byteAuG1 sits in the fourth row position (Y 131), below C2 at Y 95.
            m_byteAuJ1.ByteName = LanguageResources.J1;
            m_byteAuB3.ByteName = LanguageResources.B3;
            m_byteAuC2.ByteName = LanguageResources.C2;
            m_byteAuG1.ByteName = LanguageResources.G1;
            m_byteAuF2.ByteName = LanguageResources.F2;
            m_byteAuH4.ByteName = LanguageResources.H4;
            m_byteAuF3.ByteName = LanguageResources.F3;
            m_byteAuK3.ByteName = LanguageResources.K3;
            m_byteAuN1.ByteName = LanguageResources.N1;

            // TU3 cells use the same nine names as the Au column.
            m_byteTU3J1.ByteName = LanguageResources.J1;
            m_byteTU3B3.ByteName = LanguageResources.B3;
            m_byteTU3C2.ByteName = LanguageResources.C2;
            m_byteTU3G1.ByteName = LanguageResources.G1;
            m_byteTU3F2.ByteName = LanguageResources.F2;
            m_byteTU3H4.ByteName = LanguageResources.H4;
            m_byteTU3F3.ByteName = LanguageResources.F3;
            m_byteTU3K3.ByteName = LanguageResources.K3;
            m_byteTU3N1.ByteName = LanguageResources.N1;
            // The four TU cells get their own names. They sit in the top four positions of the
            // shared lower-order column.
            m_byteTUV5.ByteName = LanguageResources.V5;
            m_byteTUJ2.ByteName = LanguageResources.J2;
            m_byteTUN2.ByteName = LanguageResources.N2;
            m_byteTUK4.ByteName = LanguageResources.K4;
        }

        /// <summary>
        /// Builds every view item the interfaces expose. Each factory call wraps one cell, and the
        /// Rs, Ms, Hop and Lop properties stay null until this runs.
        /// </summary>
        protected override void OnWrapControlsInViewItems( IApplicationUIFactory factory )
        {
            // Each Rs or Ms array is three cells from one row, in left-to-right column order. RsA1
            // takes columns 1 to 3 of row 1, RsA2 columns 4 to 6, and RsJ0Z0 columns 7 to 9, so
            // index 0 is always the leftmost cell.
            RsA1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs1_1),factory.CreateOhByteDisplayViewItem(m_byteRs2_1),factory.CreateOhByteDisplayViewItem(m_byteRs3_1)};
            RsA2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs4_1),factory.CreateOhByteDisplayViewItem(m_byteRs5_1),factory.CreateOhByteDisplayViewItem(m_byteRs6_1)};
            RsJ0Z0 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs7_1),factory.CreateOhByteDisplayViewItem(m_byteRs8_1),factory.CreateOhByteDisplayViewItem(m_byteRs9_1)};
            // Rows 2 and 3 repeat the pattern. For example, RsE1 is columns 4 to 6 of row 2, and
            // RsD3 is columns 7 to 9 of row 3.
            RsB1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs1_2),factory.CreateOhByteDisplayViewItem(m_byteRs2_2),factory.CreateOhByteDisplayViewItem(m_byteRs3_2)};
            RsE1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs4_2),factory.CreateOhByteDisplayViewItem(m_byteRs5_2),factory.CreateOhByteDisplayViewItem(m_byteRs6_2)};
            RsF1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs7_2),factory.CreateOhByteDisplayViewItem(m_byteRs8_2),factory.CreateOhByteDisplayViewItem(m_byteRs9_2)};
            RsD1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs1_3),factory.CreateOhByteDisplayViewItem(m_byteRs2_3),factory.CreateOhByteDisplayViewItem(m_byteRs3_3)};
            RsD2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs4_3),factory.CreateOhByteDisplayViewItem(m_byteRs5_3),factory.CreateOhByteDisplayViewItem(m_byteRs6_3)};
            RsD3 = new[]{factory.CreateOhByteDisplayViewItem(m_byteRs7_3),factory.CreateOhByteDisplayViewItem(m_byteRs8_3),factory.CreateOhByteDisplayViewItem(m_byteRs9_3)};
            // Ms arrays take Ms rows 1 to 6 the same way. For example, MsD8 wraps m_byteMs4_4,
            // m_byteMs5_4 and m_byteMs6_4.
            MsH1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_1),factory.CreateOhByteDisplayViewItem(m_byteMs2_1),factory.CreateOhByteDisplayViewItem(m_byteMs3_1)};
            MsH2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_1),factory.CreateOhByteDisplayViewItem(m_byteMs5_1),factory.CreateOhByteDisplayViewItem(m_byteMs6_1)};
            MsH3 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_1),factory.CreateOhByteDisplayViewItem(m_byteMs8_1),factory.CreateOhByteDisplayViewItem(m_byteMs9_1)};
            MsB2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_2),factory.CreateOhByteDisplayViewItem(m_byteMs2_2),factory.CreateOhByteDisplayViewItem(m_byteMs3_2)};
            MsK1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_2),factory.CreateOhByteDisplayViewItem(m_byteMs5_2),factory.CreateOhByteDisplayViewItem(m_byteMs6_2)};
            MsK2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_2),factory.CreateOhByteDisplayViewItem(m_byteMs8_2),factory.CreateOhByteDisplayViewItem(m_byteMs9_2)};
            MsD4 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_3),factory.CreateOhByteDisplayViewItem(m_byteMs2_3),factory.CreateOhByteDisplayViewItem(m_byteMs3_3)};
            MsD5 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_3),factory.CreateOhByteDisplayViewItem(m_byteMs5_3),factory.CreateOhByteDisplayViewItem(m_byteMs6_3)};
            MsD6 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_3),factory.CreateOhByteDisplayViewItem(m_byteMs8_3),factory.CreateOhByteDisplayViewItem(m_byteMs9_3)};
            MsD7 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_4),factory.CreateOhByteDisplayViewItem(m_byteMs2_4),factory.CreateOhByteDisplayViewItem(m_byteMs3_4)};
            MsD8 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_4),factory.CreateOhByteDisplayViewItem(m_byteMs5_4),factory.CreateOhByteDisplayViewItem(m_byteMs6_4)};
            MsD9 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_4),factory.CreateOhByteDisplayViewItem(m_byteMs8_4),factory.CreateOhByteDisplayViewItem(m_byteMs9_4)};
            MsD10 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_5),factory.CreateOhByteDisplayViewItem(m_byteMs2_5),factory.CreateOhByteDisplayViewItem(m_byteMs3_5)};
            MsD11 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_5),factory.CreateOhByteDisplayViewItem(m_byteMs5_5),factory.CreateOhByteDisplayViewItem(m_byteMs6_5)};
            MsD12 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_5),factory.CreateOhByteDisplayViewItem(m_byteMs8_5),factory.CreateOhByteDisplayViewItem(m_byteMs9_5)};
            // Row 6 feeds the last three Ms arrays: columns 1 to 3 go to MsS1Z1, 4 to 6 to
            // MsM0M1Z2, and 7 to 9 to MsE2.
            MsS1Z1 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs1_6),factory.CreateOhByteDisplayViewItem(m_byteMs2_6),factory.CreateOhByteDisplayViewItem(m_byteMs3_6)};
            MsM0M1Z2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs4_6),factory.CreateOhByteDisplayViewItem(m_byteMs5_6),factory.CreateOhByteDisplayViewItem(m_byteMs6_6)};
            MsE2 = new[]{factory.CreateOhByteDisplayViewItem(m_byteMs7_6),factory.CreateOhByteDisplayViewItem(m_byteMs8_6),factory.CreateOhByteDisplayViewItem(m_byteMs9_6)};
            // Hop items wrap the Au column one cell each, with no grouping.
            HopJ1 = factory.CreateOhByteDisplayViewItem(m_byteAuJ1);
            HopB3 = factory.CreateOhByteDisplayViewItem(m_byteAuB3);
            HopC2 = factory.CreateOhByteDisplayViewItem(m_byteAuC2);
            HopG1 = factory.CreateOhByteDisplayViewItem(m_byteAuG1);
            HopF2 = factory.CreateOhByteDisplayViewItem(m_byteAuF2);
            HopH4 = factory.CreateOhByteDisplayViewItem(m_byteAuH4);
            HopF3 = factory.CreateOhByteDisplayViewItem(m_byteAuF3);
            HopK3 = factory.CreateOhByteDisplayViewItem(m_byteAuK3);
            HopN1 = factory.CreateOhByteDisplayViewItem(m_byteAuN1);
            // Lop items wrap both TU3 and TU cells whatever LopMode currently shows. Hidden cells
            // still get view items.
            LopJ1 = factory.CreateOhByteDisplayViewItem(m_byteTU3J1);
            LopB3 = factory.CreateOhByteDisplayViewItem(m_byteTU3B3);
            LopC2 = factory.CreateOhByteDisplayViewItem(m_byteTU3C2);
            LopG1 = factory.CreateOhByteDisplayViewItem(m_byteTU3G1);
            LopF2 = factory.CreateOhByteDisplayViewItem(m_byteTU3F2);
            LopH4 = factory.CreateOhByteDisplayViewItem(m_byteTU3H4);
            LopF3 = factory.CreateOhByteDisplayViewItem(m_byteTU3F3);
            LopK3 = factory.CreateOhByteDisplayViewItem(m_byteTU3K3);
            LopN1 = factory.CreateOhByteDisplayViewItem(m_byteTU3N1);
            // The four TU-only items share screen positions with LopJ1, LopB3, LopC2 and LopG1.
            LopV5 = factory.CreateOhByteDisplayViewItem(m_byteTUV5);
            LopJ2 = factory.CreateOhByteDisplayViewItem(m_byteTUJ2);
            LopN2 = factory.CreateOhByteDisplayViewItem(m_byteTUN2);
            LopK4 = factory.CreateOhByteDisplayViewItem(m_byteTUK4);
        }

        /// <summary>
        /// Returns the designer-created panel itself as the view item. The same instance is
        /// returned on every call.
        /// </summary>
        public IGenericOhByteDetailViewItem GenericByteDetailViewItem
        {
            get { return m_ohByteDetail; }
        }

        /// <summary>
        /// Same pattern as above: the S1 panel, created hidden.
        /// </summary>
        public IS1OhByteDetailViewItem S1ByteDetailViewItem
        {
            get { return m_s1ByteDetail; }
        }

        /// <summary>
        /// Returns the H1 panel, which overlaps the generic panel's area (Y 291 against 292).
        /// </summary>
        public IH1OhByteDetailViewItem H1ByteDetailViewItem
        {
            get { return m_h1ByteDetail; }
        }

        /// <summary>
        /// Returns the G1 panel instance.
        /// </summary>
        public IG1ByteDetailViewItem G1ByteDetailViewItem
        {
            get { return m_g1ByteDetail; }
        }

        /// <summary>
        /// Returns the V5 panel, the tallest panel at 188 pixels.
        /// </summary>
        public IV5OhByteDetailViewItem V5ByteDetailViewItem
        {
            get { return m_v5ByteDetail; }
        }

        /// <summary>
        /// Set-only: the current mode cannot be read back from this control.
        /// </summary>
        public OhSdhPageLopMode LopMode
        {
            set
            {
                // Cases other than these three leave every visibility as it was.
                switch (value)
                {
                    // Hides all thirteen lower-order cells and the TU heading, leaving that column
                    // empty.
                    case OhSdhPageLopMode.NoLop:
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
                        break;
                    // Shows only the four TU cells (V5, J2, N2, K4), which land on the top four
                    // positions of the shared column, and hides the nine TU3 cells.
                    case OhSdhPageLopMode.TuLop:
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
                        break;
                    // Shows the nine TU3 cells in all nine row positions and hides the four TU
                    // cells that would overlap them. The TU heading stays visible in both
                    // lower-order modes.
                    case OhSdhPageLopMode.Tu3Lop:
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
                        break;
                }
            }
        }

        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsA1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsA2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsJ0Z0 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsB1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsE1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsF1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsD1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsD2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] RsD3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsH1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsH2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsH3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsB2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsK1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsK2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD4 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD5 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD6 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD7 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD8 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD9 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD10 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD11 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsD12 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsS1Z1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsM0M1Z2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem[] MsE2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopJ1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopB3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopC2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopG1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopF2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopH4 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopF3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopK3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem HopN1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopJ1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopB3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopC2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopG1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopF2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopH4 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopF3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopK3 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopN1 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopV5 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopJ2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopN2 { get; private set; }
        // ReSharper disable once MemberCanBePrivate.Global
        public IOhByteDisplayViewItem LopK4 { get; private set; }

        /// <summary>Clean up any resources being used.</summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer components only on an explicit Dispose call, not during
            // finalisation. Child controls are released by the base call below.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            // Always called, so the base class can dispose child controls and the window handle
            // even when components is null.
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        [SuppressMessage("Microsoft.Maintainability", "CA1502")]
        [SuppressMessage("Microsoft.Usage", "CA2214")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506")]
        private void InitializeComponent()
        {
            this.m_lblTransportOH = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblAU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblTU = new Ralsanex.Kernos.Windows.Controls.XLabel();
            this.m_lblLineMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_lblSectionMs = new Ralsanex.Protocol.Application.UI.GradientLabel();
            this.m_byteTUN2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTUK4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTUV5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTUJ2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_ohByteDetail = new Ralsanex.Protocol.Client.SonetSdh.OHByteDetailControl();
            this.m_v5ByteDetail = new Ralsanex.Protocol.Client.SonetSdh.V5ByteDetailsControl();
            this.m_h1ByteDetail = new Ralsanex.Protocol.Client.SonetSdh.H1ByteDetailsControl();
            this.m_g1ByteDetail = new Ralsanex.Protocol.Client.SonetSdh.G1ByteDetailsControl();
            this.m_s1ByteDetail = new Ralsanex.Protocol.Client.SonetSdh.S1ByteDetailsControl();
            this.m_byteTU3C2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3B3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3J1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3G1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuN1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuK3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuF3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuH4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuF2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuC2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuB3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuJ1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteAuG1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs1_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs2_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs3_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs1_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs2_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs3_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs1_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs2_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs3_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs3_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs1_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs2_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3N1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3K3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3F3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3H4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteTU3F2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_6 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_5 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_4 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs9_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs8_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs7_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs6_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs5_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs4_3 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs9_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs8_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs7_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs6_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs5_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs4_2 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs9_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs8_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs7_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs6_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs5_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteRs4_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs9_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs8_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs7_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs6_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs5_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.m_byteMs4_1 = new Ralsanex.Protocol.Client.SonetSdh.OHByteDisplay();
            this.SuspendLayout();
            // 
            // m_lblTransportOH
            // 
            this.m_lblTransportOH.AvsRegistrationName = null;
            this.m_lblTransportOH.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTransportOH.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTransportOH.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTransportOH.Location = new System.Drawing.Point(25, 5);
            this.m_lblTransportOH.Name = "m_lblTransportOH";
            this.m_lblTransportOH.Size = new System.Drawing.Size(87, 15);
            this.m_lblTransportOH.TabIndex = 388;
            this.m_lblTransportOH.Text = "Transport OH";
            this.m_lblTransportOH.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblAU
            // 
            this.m_lblAU.AvsRegistrationName = null;
            this.m_lblAU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblAU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblAU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblAU.Location = new System.Drawing.Point(354, 5);
            this.m_lblAU.Name = "m_lblAU";
            this.m_lblAU.Size = new System.Drawing.Size(32, 15);
            this.m_lblAU.TabIndex = 402;
            this.m_lblAU.Text = "AU";
            this.m_lblAU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblTU
            // 
            this.m_lblTU.AvsRegistrationName = null;
            this.m_lblTU.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTU.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTU.Location = new System.Drawing.Point(390, 5);
            this.m_lblTU.Name = "m_lblTU";
            this.m_lblTU.Size = new System.Drawing.Size(32, 15);
            this.m_lblTU.TabIndex = 403;
            this.m_lblTU.Text = "TU";
            this.m_lblTU.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_lblLineMs
            // 
            this.m_lblLineMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblLineMs.BackColor = System.Drawing.Color.Khaki;
            this.m_lblLineMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblLineMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblLineMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblLineMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblLineMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblLineMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblLineMs.Location = new System.Drawing.Point(6, 131);
            this.m_lblLineMs.Name = "m_lblLineMs";
            this.m_lblLineMs.Size = new System.Drawing.Size(16, 213);
            this.m_lblLineMs.TabIndex = 792;
            this.m_lblLineMs.Text = "MS";
            this.m_lblLineMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblLineMs.VerticalText = true;
            // 
            // m_lblSectionMs
            // 
            this.m_lblSectionMs.AvsRegistrationName = "LblScenarioContext";
            this.m_lblSectionMs.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_lblSectionMs.DrawingMode = Ralsanex.Protocol.Application.UI.GradientLabelDrawingMode.TwoColorGradient;
            this.m_lblSectionMs.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblSectionMs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblSectionMs.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblSectionMs.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(220)))), ((int)(((byte)(235)))));
            this.m_lblSectionMs.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_lblSectionMs.Location = new System.Drawing.Point(6, 23);
            this.m_lblSectionMs.Name = "m_lblSectionMs";
            this.m_lblSectionMs.Size = new System.Drawing.Size(16, 105);
            this.m_lblSectionMs.TabIndex = 791;
            this.m_lblSectionMs.Text = "RS";
            this.m_lblSectionMs.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.m_lblSectionMs.VerticalText = true;
            // 
            // m_byteTUN2
            // 
            this.m_byteTUN2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUN2.ByteName = null;
            this.m_byteTUN2.ByteValue = "--";
            this.m_byteTUN2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUN2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTUN2.Location = new System.Drawing.Point(390, 95);
            this.m_byteTUN2.Name = "m_byteTUN2";
            this.m_byteTUN2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUN2.TabIndex = 796;
            this.m_byteTUN2.UncheckOnClick = false;
            // 
            // m_byteTUK4
            // 
            this.m_byteTUK4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUK4.ByteName = null;
            this.m_byteTUK4.ByteValue = "--";
            this.m_byteTUK4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUK4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTUK4.Location = new System.Drawing.Point(390, 131);
            this.m_byteTUK4.Name = "m_byteTUK4";
            this.m_byteTUK4.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUK4.TabIndex = 795;
            this.m_byteTUK4.UncheckOnClick = false;
            // 
            // m_byteTUV5
            // 
            this.m_byteTUV5.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUV5.ByteName = null;
            this.m_byteTUV5.ByteValue = "--";
            this.m_byteTUV5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUV5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTUV5.Location = new System.Drawing.Point(390, 23);
            this.m_byteTUV5.Name = "m_byteTUV5";
            this.m_byteTUV5.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUV5.TabIndex = 794;
            this.m_byteTUV5.UncheckOnClick = false;
            // 
            // m_byteTUJ2
            // 
            this.m_byteTUJ2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTUJ2.ByteName = null;
            this.m_byteTUJ2.ByteValue = "--";
            this.m_byteTUJ2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTUJ2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTUJ2.Location = new System.Drawing.Point(390, 59);
            this.m_byteTUJ2.Name = "m_byteTUJ2";
            this.m_byteTUJ2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTUJ2.TabIndex = 793;
            this.m_byteTUJ2.UncheckOnClick = false;
            // 
            // m_ohByteDetail
            // 
            this.m_ohByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_ohByteDetail.Location = new System.Drawing.Point(427, 292);
            this.m_ohByteDetail.Name = "m_ohByteDetail";
            this.m_ohByteDetail.Size = new System.Drawing.Size(189, 59);
            this.m_ohByteDetail.TabIndex = 679;
            this.m_ohByteDetail.Visible = false;
            // 
            // m_v5ByteDetail
            // 
            this.m_v5ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_v5ByteDetail.Location = new System.Drawing.Point(431, 167);
            this.m_v5ByteDetail.Name = "m_v5ByteDetail";
            this.m_v5ByteDetail.Size = new System.Drawing.Size(180, 188);
            this.m_v5ByteDetail.TabIndex = 682;
            this.m_v5ByteDetail.Visible = false;
            // 
            // m_h1ByteDetail
            // 
            this.m_h1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_h1ByteDetail.Location = new System.Drawing.Point(427, 291);
            this.m_h1ByteDetail.Name = "m_h1ByteDetail";
            this.m_h1ByteDetail.Size = new System.Drawing.Size(180, 72);
            this.m_h1ByteDetail.TabIndex = 683;
            this.m_h1ByteDetail.Visible = false;
            // 
            // m_g1ByteDetail
            // 
            this.m_g1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_g1ByteDetail.Location = new System.Drawing.Point(427, 244);
            this.m_g1ByteDetail.Name = "m_g1ByteDetail";
            this.m_g1ByteDetail.Size = new System.Drawing.Size(180, 109);
            this.m_g1ByteDetail.TabIndex = 681;
            this.m_g1ByteDetail.Visible = false;
            // 
            // m_s1ByteDetail
            // 
            this.m_s1ByteDetail.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_s1ByteDetail.Location = new System.Drawing.Point(427, 208);
            this.m_s1ByteDetail.Name = "m_s1ByteDetail";
            this.m_s1ByteDetail.Size = new System.Drawing.Size(180, 150);
            this.m_s1ByteDetail.TabIndex = 680;
            this.m_s1ByteDetail.Visible = false;
            // 
            // m_byteTU3C2
            // 
            this.m_byteTU3C2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3C2.ByteName = null;
            this.m_byteTU3C2.ByteValue = "--";
            this.m_byteTU3C2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3C2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3C2.Location = new System.Drawing.Point(390, 95);
            this.m_byteTU3C2.Name = "m_byteTU3C2";
            this.m_byteTU3C2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3C2.TabIndex = 678;
            this.m_byteTU3C2.UncheckOnClick = false;
            // 
            // m_byteTU3B3
            // 
            this.m_byteTU3B3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3B3.ByteName = null;
            this.m_byteTU3B3.ByteValue = "--";
            this.m_byteTU3B3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3B3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3B3.Location = new System.Drawing.Point(390, 59);
            this.m_byteTU3B3.Name = "m_byteTU3B3";
            this.m_byteTU3B3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3B3.TabIndex = 677;
            this.m_byteTU3B3.UncheckOnClick = false;
            // 
            // m_byteTU3J1
            // 
            this.m_byteTU3J1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3J1.ByteName = null;
            this.m_byteTU3J1.ByteValue = "--";
            this.m_byteTU3J1.Checked = true;
            this.m_byteTU3J1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3J1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3J1.Location = new System.Drawing.Point(390, 23);
            this.m_byteTU3J1.Name = "m_byteTU3J1";
            this.m_byteTU3J1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3J1.TabIndex = 676;
            this.m_byteTU3J1.UncheckOnClick = false;
            // 
            // m_byteTU3G1
            // 
            this.m_byteTU3G1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3G1.ByteName = null;
            this.m_byteTU3G1.ByteValue = "--";
            this.m_byteTU3G1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3G1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3G1.Location = new System.Drawing.Point(390, 131);
            this.m_byteTU3G1.Name = "m_byteTU3G1";
            this.m_byteTU3G1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3G1.TabIndex = 675;
            this.m_byteTU3G1.UncheckOnClick = false;
            // 
            // m_byteAuN1
            // 
            this.m_byteAuN1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuN1.ByteName = null;
            this.m_byteAuN1.ByteValue = "--";
            this.m_byteAuN1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuN1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuN1.Location = new System.Drawing.Point(354, 311);
            this.m_byteAuN1.Name = "m_byteAuN1";
            this.m_byteAuN1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuN1.TabIndex = 674;
            this.m_byteAuN1.UncheckOnClick = false;
            // 
            // m_byteAuK3
            // 
            this.m_byteAuK3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuK3.ByteName = null;
            this.m_byteAuK3.ByteValue = "--";
            this.m_byteAuK3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuK3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuK3.Location = new System.Drawing.Point(354, 275);
            this.m_byteAuK3.Name = "m_byteAuK3";
            this.m_byteAuK3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuK3.TabIndex = 673;
            this.m_byteAuK3.UncheckOnClick = false;
            // 
            // m_byteAuF3
            // 
            this.m_byteAuF3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuF3.ByteName = null;
            this.m_byteAuF3.ByteValue = "--";
            this.m_byteAuF3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuF3.Location = new System.Drawing.Point(354, 239);
            this.m_byteAuF3.Name = "m_byteAuF3";
            this.m_byteAuF3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuF3.TabIndex = 672;
            this.m_byteAuF3.UncheckOnClick = false;
            // 
            // m_byteAuH4
            // 
            this.m_byteAuH4.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuH4.ByteName = null;
            this.m_byteAuH4.ByteValue = "--";
            this.m_byteAuH4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuH4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuH4.Location = new System.Drawing.Point(354, 203);
            this.m_byteAuH4.Name = "m_byteAuH4";
            this.m_byteAuH4.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuH4.TabIndex = 671;
            this.m_byteAuH4.UncheckOnClick = false;
            // 
            // m_byteAuF2
            // 
            this.m_byteAuF2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuF2.ByteName = null;
            this.m_byteAuF2.ByteValue = "--";
            this.m_byteAuF2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuF2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuF2.Location = new System.Drawing.Point(354, 167);
            this.m_byteAuF2.Name = "m_byteAuF2";
            this.m_byteAuF2.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuF2.TabIndex = 670;
            this.m_byteAuF2.UncheckOnClick = false;
            // 
            // m_byteAuC2
            // 
            this.m_byteAuC2.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuC2.ByteName = null;
            this.m_byteAuC2.ByteValue = "--";
            this.m_byteAuC2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuC2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuC2.Location = new System.Drawing.Point(354, 95);
            this.m_byteAuC2.Name = "m_byteAuC2";
            this.m_byteAuC2.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuC2.TabIndex = 669;
            this.m_byteAuC2.UncheckOnClick = false;
            // 
            // m_byteAuB3
            // 
            this.m_byteAuB3.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuB3.ByteName = null;
            this.m_byteAuB3.ByteValue = "--";
            this.m_byteAuB3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuB3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuB3.Location = new System.Drawing.Point(354, 59);
            this.m_byteAuB3.Name = "m_byteAuB3";
            this.m_byteAuB3.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuB3.TabIndex = 668;
            this.m_byteAuB3.UncheckOnClick = false;
            // 
            // m_byteAuJ1
            // 
            this.m_byteAuJ1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuJ1.ByteName = null;
            this.m_byteAuJ1.ByteValue = "--";
            this.m_byteAuJ1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuJ1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuJ1.Location = new System.Drawing.Point(354, 23);
            this.m_byteAuJ1.Name = "m_byteAuJ1";
            this.m_byteAuJ1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuJ1.TabIndex = 667;
            this.m_byteAuJ1.UncheckOnClick = false;
            // 
            // m_byteAuG1
            // 
            this.m_byteAuG1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteAuG1.ByteName = null;
            this.m_byteAuG1.ByteValue = "--";
            this.m_byteAuG1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteAuG1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteAuG1.Location = new System.Drawing.Point(354, 131);
            this.m_byteAuG1.Name = "m_byteAuG1";
            this.m_byteAuG1.Size = new System.Drawing.Size(33, 33);
            this.m_byteAuG1.TabIndex = 666;
            this.m_byteAuG1.UncheckOnClick = false;
            // 
            // m_byteMs1_1
            // 
            this.m_byteMs1_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs1_1.ByteName = "H1";
            this.m_byteMs1_1.ByteValue = "--";
            this.m_byteMs1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_1.Location = new System.Drawing.Point(26, 131);
            this.m_byteMs1_1.Name = "m_byteMs1_1";
            this.m_byteMs1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_1.TabIndex = 665;
            this.m_byteMs1_1.UncheckOnClick = false;
            // 
            // m_byteMs2_1
            // 
            this.m_byteMs2_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs2_1.ByteName = "H1";
            this.m_byteMs2_1.ByteValue = "--";
            this.m_byteMs2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_1.Location = new System.Drawing.Point(62, 131);
            this.m_byteMs2_1.Name = "m_byteMs2_1";
            this.m_byteMs2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_1.TabIndex = 639;
            this.m_byteMs2_1.UncheckOnClick = false;
            // 
            // m_byteMs3_1
            // 
            this.m_byteMs3_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs3_1.ByteName = "H1";
            this.m_byteMs3_1.ByteValue = "--";
            this.m_byteMs3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_1.Location = new System.Drawing.Point(98, 131);
            this.m_byteMs3_1.Name = "m_byteMs3_1";
            this.m_byteMs3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_1.TabIndex = 640;
            this.m_byteMs3_1.UncheckOnClick = false;
            // 
            // m_byteRs1_1
            // 
            this.m_byteRs1_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_1.ByteName = null;
            this.m_byteRs1_1.ByteValue = "--";
            this.m_byteRs1_1.Checked = true;
            this.m_byteRs1_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs1_1.Location = new System.Drawing.Point(26, 23);
            this.m_byteRs1_1.Name = "m_byteRs1_1";
            this.m_byteRs1_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_1.TabIndex = 641;
            this.m_byteRs1_1.UncheckOnClick = false;
            // 
            // m_byteRs2_1
            // 
            this.m_byteRs2_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_1.ByteName = null;
            this.m_byteRs2_1.ByteValue = "--";
            this.m_byteRs2_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs2_1.Location = new System.Drawing.Point(62, 23);
            this.m_byteRs2_1.Name = "m_byteRs2_1";
            this.m_byteRs2_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_1.TabIndex = 642;
            this.m_byteRs2_1.UncheckOnClick = false;
            // 
            // m_byteRs3_1
            // 
            this.m_byteRs3_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_1.ByteName = null;
            this.m_byteRs3_1.ByteValue = "--";
            this.m_byteRs3_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs3_1.Location = new System.Drawing.Point(98, 23);
            this.m_byteRs3_1.Name = "m_byteRs3_1";
            this.m_byteRs3_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_1.TabIndex = 643;
            this.m_byteRs3_1.UncheckOnClick = false;
            // 
            // m_byteRs1_2
            // 
            this.m_byteRs1_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_2.ByteName = "B1";
            this.m_byteRs1_2.ByteValue = "--";
            this.m_byteRs1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs1_2.Location = new System.Drawing.Point(26, 59);
            this.m_byteRs1_2.Name = "m_byteRs1_2";
            this.m_byteRs1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_2.TabIndex = 644;
            this.m_byteRs1_2.Text = "B1";
            this.m_byteRs1_2.UncheckOnClick = false;
            // 
            // m_byteRs2_2
            // 
            this.m_byteRs2_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_2.ByteName = null;
            this.m_byteRs2_2.ByteValue = "--";
            this.m_byteRs2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs2_2.Location = new System.Drawing.Point(62, 59);
            this.m_byteRs2_2.Name = "m_byteRs2_2";
            this.m_byteRs2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_2.TabIndex = 645;
            this.m_byteRs2_2.UncheckOnClick = false;
            // 
            // m_byteRs3_2
            // 
            this.m_byteRs3_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_2.ByteName = null;
            this.m_byteRs3_2.ByteValue = "--";
            this.m_byteRs3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs3_2.Location = new System.Drawing.Point(98, 59);
            this.m_byteRs3_2.Name = "m_byteRs3_2";
            this.m_byteRs3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_2.TabIndex = 646;
            this.m_byteRs3_2.UncheckOnClick = false;
            // 
            // m_byteRs1_3
            // 
            this.m_byteRs1_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs1_3.ByteName = "D1";
            this.m_byteRs1_3.ByteValue = "--";
            this.m_byteRs1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs1_3.Location = new System.Drawing.Point(26, 95);
            this.m_byteRs1_3.Name = "m_byteRs1_3";
            this.m_byteRs1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs1_3.TabIndex = 647;
            this.m_byteRs1_3.UncheckOnClick = false;
            // 
            // m_byteRs2_3
            // 
            this.m_byteRs2_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs2_3.ByteName = null;
            this.m_byteRs2_3.ByteValue = "--";
            this.m_byteRs2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs2_3.Location = new System.Drawing.Point(62, 95);
            this.m_byteRs2_3.Name = "m_byteRs2_3";
            this.m_byteRs2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs2_3.TabIndex = 648;
            this.m_byteRs2_3.UncheckOnClick = false;
            // 
            // m_byteRs3_3
            // 
            this.m_byteRs3_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs3_3.ByteName = null;
            this.m_byteRs3_3.ByteValue = "--";
            this.m_byteRs3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs3_3.Location = new System.Drawing.Point(98, 95);
            this.m_byteRs3_3.Name = "m_byteRs3_3";
            this.m_byteRs3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs3_3.TabIndex = 649;
            this.m_byteRs3_3.UncheckOnClick = false;
            // 
            // m_byteMs3_6
            // 
            this.m_byteMs3_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_6.ByteName = null;
            this.m_byteMs3_6.ByteValue = "--";
            this.m_byteMs3_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_6.Location = new System.Drawing.Point(98, 311);
            this.m_byteMs3_6.Name = "m_byteMs3_6";
            this.m_byteMs3_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_6.TabIndex = 664;
            this.m_byteMs3_6.UncheckOnClick = false;
            // 
            // m_byteMs1_2
            // 
            this.m_byteMs1_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_2.ByteName = null;
            this.m_byteMs1_2.ByteValue = "--";
            this.m_byteMs1_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_2.Location = new System.Drawing.Point(26, 167);
            this.m_byteMs1_2.Name = "m_byteMs1_2";
            this.m_byteMs1_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_2.TabIndex = 650;
            this.m_byteMs1_2.UncheckOnClick = false;
            // 
            // m_byteMs2_6
            // 
            this.m_byteMs2_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_6.ByteName = null;
            this.m_byteMs2_6.ByteValue = "--";
            this.m_byteMs2_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_6.Location = new System.Drawing.Point(62, 311);
            this.m_byteMs2_6.Name = "m_byteMs2_6";
            this.m_byteMs2_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_6.TabIndex = 663;
            this.m_byteMs2_6.UncheckOnClick = false;
            // 
            // m_byteMs2_2
            // 
            this.m_byteMs2_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_2.ByteName = null;
            this.m_byteMs2_2.ByteValue = "--";
            this.m_byteMs2_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_2.Location = new System.Drawing.Point(62, 167);
            this.m_byteMs2_2.Name = "m_byteMs2_2";
            this.m_byteMs2_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_2.TabIndex = 651;
            this.m_byteMs2_2.UncheckOnClick = false;
            // 
            // m_byteMs1_6
            // 
            this.m_byteMs1_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_6.ByteName = "S1";
            this.m_byteMs1_6.ByteValue = "--";
            this.m_byteMs1_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_6.Location = new System.Drawing.Point(26, 311);
            this.m_byteMs1_6.Name = "m_byteMs1_6";
            this.m_byteMs1_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_6.TabIndex = 662;
            this.m_byteMs1_6.UncheckOnClick = false;
            // 
            // m_byteMs3_2
            // 
            this.m_byteMs3_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_2.ByteName = null;
            this.m_byteMs3_2.ByteValue = "--";
            this.m_byteMs3_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_2.Location = new System.Drawing.Point(98, 167);
            this.m_byteMs3_2.Name = "m_byteMs3_2";
            this.m_byteMs3_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_2.TabIndex = 652;
            this.m_byteMs3_2.UncheckOnClick = false;
            // 
            // m_byteMs3_5
            // 
            this.m_byteMs3_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_5.ByteName = null;
            this.m_byteMs3_5.ByteValue = "--";
            this.m_byteMs3_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_5.Location = new System.Drawing.Point(98, 275);
            this.m_byteMs3_5.Name = "m_byteMs3_5";
            this.m_byteMs3_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_5.TabIndex = 661;
            this.m_byteMs3_5.UncheckOnClick = false;
            // 
            // m_byteMs1_3
            // 
            this.m_byteMs1_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_3.ByteName = "D4";
            this.m_byteMs1_3.ByteValue = "--";
            this.m_byteMs1_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_3.Location = new System.Drawing.Point(26, 203);
            this.m_byteMs1_3.Name = "m_byteMs1_3";
            this.m_byteMs1_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_3.TabIndex = 653;
            this.m_byteMs1_3.UncheckOnClick = false;
            // 
            // m_byteMs2_5
            // 
            this.m_byteMs2_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_5.ByteName = null;
            this.m_byteMs2_5.ByteValue = "--";
            this.m_byteMs2_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_5.Location = new System.Drawing.Point(62, 275);
            this.m_byteMs2_5.Name = "m_byteMs2_5";
            this.m_byteMs2_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_5.TabIndex = 660;
            this.m_byteMs2_5.UncheckOnClick = false;
            // 
            // m_byteMs2_3
            // 
            this.m_byteMs2_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_3.ByteName = null;
            this.m_byteMs2_3.ByteValue = "--";
            this.m_byteMs2_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_3.Location = new System.Drawing.Point(62, 203);
            this.m_byteMs2_3.Name = "m_byteMs2_3";
            this.m_byteMs2_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_3.TabIndex = 654;
            this.m_byteMs2_3.UncheckOnClick = false;
            // 
            // m_byteMs1_5
            // 
            this.m_byteMs1_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_5.ByteName = "D10";
            this.m_byteMs1_5.ByteValue = "--";
            this.m_byteMs1_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_5.Location = new System.Drawing.Point(26, 275);
            this.m_byteMs1_5.Name = "m_byteMs1_5";
            this.m_byteMs1_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_5.TabIndex = 659;
            this.m_byteMs1_5.UncheckOnClick = false;
            // 
            // m_byteMs3_3
            // 
            this.m_byteMs3_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_3.ByteName = null;
            this.m_byteMs3_3.ByteValue = "--";
            this.m_byteMs3_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_3.Location = new System.Drawing.Point(98, 203);
            this.m_byteMs3_3.Name = "m_byteMs3_3";
            this.m_byteMs3_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_3.TabIndex = 655;
            this.m_byteMs3_3.UncheckOnClick = false;
            // 
            // m_byteMs3_4
            // 
            this.m_byteMs3_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs3_4.ByteName = null;
            this.m_byteMs3_4.ByteValue = "--";
            this.m_byteMs3_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs3_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs3_4.Location = new System.Drawing.Point(98, 239);
            this.m_byteMs3_4.Name = "m_byteMs3_4";
            this.m_byteMs3_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs3_4.TabIndex = 658;
            this.m_byteMs3_4.UncheckOnClick = false;
            // 
            // m_byteMs1_4
            // 
            this.m_byteMs1_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs1_4.ByteName = "D7";
            this.m_byteMs1_4.ByteValue = "--";
            this.m_byteMs1_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs1_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs1_4.Location = new System.Drawing.Point(26, 239);
            this.m_byteMs1_4.Name = "m_byteMs1_4";
            this.m_byteMs1_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs1_4.TabIndex = 656;
            this.m_byteMs1_4.UncheckOnClick = false;
            // 
            // m_byteMs2_4
            // 
            this.m_byteMs2_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs2_4.ByteName = null;
            this.m_byteMs2_4.ByteValue = "--";
            this.m_byteMs2_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs2_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs2_4.Location = new System.Drawing.Point(62, 239);
            this.m_byteMs2_4.Name = "m_byteMs2_4";
            this.m_byteMs2_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs2_4.TabIndex = 657;
            this.m_byteMs2_4.UncheckOnClick = false;
            // 
            // m_byteTU3N1
            // 
            this.m_byteTU3N1.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3N1.ByteName = null;
            this.m_byteTU3N1.ByteValue = "--";
            this.m_byteTU3N1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3N1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3N1.Location = new System.Drawing.Point(390, 311);
            this.m_byteTU3N1.Name = "m_byteTU3N1";
            this.m_byteTU3N1.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3N1.TabIndex = 493;
            this.m_byteTU3N1.UncheckOnClick = false;
            // 
            // m_byteTU3K3
            // 
            this.m_byteTU3K3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3K3.ByteName = null;
            this.m_byteTU3K3.ByteValue = "--";
            this.m_byteTU3K3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3K3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3K3.Location = new System.Drawing.Point(390, 275);
            this.m_byteTU3K3.Name = "m_byteTU3K3";
            this.m_byteTU3K3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3K3.TabIndex = 492;
            this.m_byteTU3K3.UncheckOnClick = false;
            // 
            // m_byteTU3F3
            // 
            this.m_byteTU3F3.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3F3.ByteName = null;
            this.m_byteTU3F3.ByteValue = "--";
            this.m_byteTU3F3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3F3.Location = new System.Drawing.Point(390, 239);
            this.m_byteTU3F3.Name = "m_byteTU3F3";
            this.m_byteTU3F3.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3F3.TabIndex = 491;
            this.m_byteTU3F3.UncheckOnClick = false;
            // 
            // m_byteTU3H4
            // 
            this.m_byteTU3H4.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3H4.ByteName = null;
            this.m_byteTU3H4.ByteValue = "--";
            this.m_byteTU3H4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3H4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3H4.Location = new System.Drawing.Point(390, 203);
            this.m_byteTU3H4.Name = "m_byteTU3H4";
            this.m_byteTU3H4.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3H4.TabIndex = 490;
            this.m_byteTU3H4.UncheckOnClick = false;
            // 
            // m_byteTU3F2
            // 
            this.m_byteTU3F2.BackColor = System.Drawing.Color.PaleTurquoise;
            this.m_byteTU3F2.ByteName = null;
            this.m_byteTU3F2.ByteValue = "--";
            this.m_byteTU3F2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteTU3F2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteTU3F2.Location = new System.Drawing.Point(390, 167);
            this.m_byteTU3F2.Name = "m_byteTU3F2";
            this.m_byteTU3F2.Size = new System.Drawing.Size(33, 33);
            this.m_byteTU3F2.TabIndex = 489;
            this.m_byteTU3F2.UncheckOnClick = false;
            // 
            // m_byteMs9_6
            // 
            this.m_byteMs9_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_6.ByteName = null;
            this.m_byteMs9_6.ByteValue = "--";
            this.m_byteMs9_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_6.Location = new System.Drawing.Point(314, 311);
            this.m_byteMs9_6.Name = "m_byteMs9_6";
            this.m_byteMs9_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_6.TabIndex = 475;
            this.m_byteMs9_6.UncheckOnClick = false;
            // 
            // m_byteMs8_6
            // 
            this.m_byteMs8_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_6.ByteName = null;
            this.m_byteMs8_6.ByteValue = "--";
            this.m_byteMs8_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_6.Location = new System.Drawing.Point(278, 311);
            this.m_byteMs8_6.Name = "m_byteMs8_6";
            this.m_byteMs8_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_6.TabIndex = 474;
            this.m_byteMs8_6.UncheckOnClick = false;
            // 
            // m_byteMs7_6
            // 
            this.m_byteMs7_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_6.ByteName = "E2";
            this.m_byteMs7_6.ByteValue = "--";
            this.m_byteMs7_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_6.Location = new System.Drawing.Point(242, 311);
            this.m_byteMs7_6.Name = "m_byteMs7_6";
            this.m_byteMs7_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_6.TabIndex = 473;
            this.m_byteMs7_6.UncheckOnClick = false;
            // 
            // m_byteMs6_6
            // 
            this.m_byteMs6_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_6.ByteName = "";
            this.m_byteMs6_6.ByteValue = "--";
            this.m_byteMs6_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_6.Location = new System.Drawing.Point(206, 311);
            this.m_byteMs6_6.Name = "m_byteMs6_6";
            this.m_byteMs6_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_6.TabIndex = 472;
            this.m_byteMs6_6.UncheckOnClick = false;
            // 
            // m_byteMs5_6
            // 
            this.m_byteMs5_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_6.ByteName = null;
            this.m_byteMs5_6.ByteValue = "--";
            this.m_byteMs5_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_6.Location = new System.Drawing.Point(170, 311);
            this.m_byteMs5_6.Name = "m_byteMs5_6";
            this.m_byteMs5_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_6.TabIndex = 471;
            this.m_byteMs5_6.UncheckOnClick = false;
            // 
            // m_byteMs4_6
            // 
            this.m_byteMs4_6.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_6.ByteName = null;
            this.m_byteMs4_6.ByteValue = "--";
            this.m_byteMs4_6.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_6.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_6.Location = new System.Drawing.Point(134, 311);
            this.m_byteMs4_6.Name = "m_byteMs4_6";
            this.m_byteMs4_6.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_6.TabIndex = 470;
            this.m_byteMs4_6.UncheckOnClick = false;
            // 
            // m_byteMs9_5
            // 
            this.m_byteMs9_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_5.ByteName = null;
            this.m_byteMs9_5.ByteValue = "--";
            this.m_byteMs9_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_5.Location = new System.Drawing.Point(314, 275);
            this.m_byteMs9_5.Name = "m_byteMs9_5";
            this.m_byteMs9_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_5.TabIndex = 466;
            this.m_byteMs9_5.UncheckOnClick = false;
            // 
            // m_byteMs8_5
            // 
            this.m_byteMs8_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_5.ByteName = null;
            this.m_byteMs8_5.ByteValue = "--";
            this.m_byteMs8_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_5.Location = new System.Drawing.Point(278, 275);
            this.m_byteMs8_5.Name = "m_byteMs8_5";
            this.m_byteMs8_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_5.TabIndex = 465;
            this.m_byteMs8_5.UncheckOnClick = false;
            // 
            // m_byteMs7_5
            // 
            this.m_byteMs7_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_5.ByteName = "D12";
            this.m_byteMs7_5.ByteValue = "--";
            this.m_byteMs7_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_5.Location = new System.Drawing.Point(242, 275);
            this.m_byteMs7_5.Name = "m_byteMs7_5";
            this.m_byteMs7_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_5.TabIndex = 464;
            this.m_byteMs7_5.UncheckOnClick = false;
            // 
            // m_byteMs6_5
            // 
            this.m_byteMs6_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_5.ByteName = null;
            this.m_byteMs6_5.ByteValue = "--";
            this.m_byteMs6_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_5.Location = new System.Drawing.Point(206, 275);
            this.m_byteMs6_5.Name = "m_byteMs6_5";
            this.m_byteMs6_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_5.TabIndex = 463;
            this.m_byteMs6_5.UncheckOnClick = false;
            // 
            // m_byteMs5_5
            // 
            this.m_byteMs5_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_5.ByteName = null;
            this.m_byteMs5_5.ByteValue = "--";
            this.m_byteMs5_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_5.Location = new System.Drawing.Point(170, 275);
            this.m_byteMs5_5.Name = "m_byteMs5_5";
            this.m_byteMs5_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_5.TabIndex = 462;
            this.m_byteMs5_5.UncheckOnClick = false;
            // 
            // m_byteMs4_5
            // 
            this.m_byteMs4_5.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_5.ByteName = "D11";
            this.m_byteMs4_5.ByteValue = "--";
            this.m_byteMs4_5.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_5.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_5.Location = new System.Drawing.Point(134, 275);
            this.m_byteMs4_5.Name = "m_byteMs4_5";
            this.m_byteMs4_5.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_5.TabIndex = 461;
            this.m_byteMs4_5.UncheckOnClick = false;
            // 
            // m_byteMs9_4
            // 
            this.m_byteMs9_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_4.ByteName = null;
            this.m_byteMs9_4.ByteValue = "--";
            this.m_byteMs9_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_4.Location = new System.Drawing.Point(314, 239);
            this.m_byteMs9_4.Name = "m_byteMs9_4";
            this.m_byteMs9_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_4.TabIndex = 457;
            this.m_byteMs9_4.UncheckOnClick = false;
            // 
            // m_byteMs8_4
            // 
            this.m_byteMs8_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_4.ByteName = null;
            this.m_byteMs8_4.ByteValue = "--";
            this.m_byteMs8_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_4.Location = new System.Drawing.Point(278, 239);
            this.m_byteMs8_4.Name = "m_byteMs8_4";
            this.m_byteMs8_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_4.TabIndex = 456;
            this.m_byteMs8_4.UncheckOnClick = false;
            // 
            // m_byteMs7_4
            // 
            this.m_byteMs7_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_4.ByteName = "D9";
            this.m_byteMs7_4.ByteValue = "--";
            this.m_byteMs7_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_4.Location = new System.Drawing.Point(242, 239);
            this.m_byteMs7_4.Name = "m_byteMs7_4";
            this.m_byteMs7_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_4.TabIndex = 455;
            this.m_byteMs7_4.UncheckOnClick = false;
            // 
            // m_byteMs6_4
            // 
            this.m_byteMs6_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_4.ByteName = null;
            this.m_byteMs6_4.ByteValue = "--";
            this.m_byteMs6_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_4.Location = new System.Drawing.Point(206, 239);
            this.m_byteMs6_4.Name = "m_byteMs6_4";
            this.m_byteMs6_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_4.TabIndex = 454;
            this.m_byteMs6_4.UncheckOnClick = false;
            // 
            // m_byteMs5_4
            // 
            this.m_byteMs5_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_4.ByteName = null;
            this.m_byteMs5_4.ByteValue = "--";
            this.m_byteMs5_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_4.Location = new System.Drawing.Point(170, 239);
            this.m_byteMs5_4.Name = "m_byteMs5_4";
            this.m_byteMs5_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_4.TabIndex = 453;
            this.m_byteMs5_4.UncheckOnClick = false;
            // 
            // m_byteMs4_4
            // 
            this.m_byteMs4_4.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_4.ByteName = "D8";
            this.m_byteMs4_4.ByteValue = "--";
            this.m_byteMs4_4.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_4.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_4.Location = new System.Drawing.Point(134, 239);
            this.m_byteMs4_4.Name = "m_byteMs4_4";
            this.m_byteMs4_4.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_4.TabIndex = 452;
            this.m_byteMs4_4.UncheckOnClick = false;
            // 
            // m_byteMs9_3
            // 
            this.m_byteMs9_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_3.ByteName = null;
            this.m_byteMs9_3.ByteValue = "--";
            this.m_byteMs9_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_3.Location = new System.Drawing.Point(314, 203);
            this.m_byteMs9_3.Name = "m_byteMs9_3";
            this.m_byteMs9_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_3.TabIndex = 448;
            this.m_byteMs9_3.UncheckOnClick = false;
            // 
            // m_byteMs8_3
            // 
            this.m_byteMs8_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_3.ByteName = null;
            this.m_byteMs8_3.ByteValue = "--";
            this.m_byteMs8_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_3.Location = new System.Drawing.Point(278, 203);
            this.m_byteMs8_3.Name = "m_byteMs8_3";
            this.m_byteMs8_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_3.TabIndex = 447;
            this.m_byteMs8_3.UncheckOnClick = false;
            // 
            // m_byteMs7_3
            // 
            this.m_byteMs7_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_3.ByteName = "D6";
            this.m_byteMs7_3.ByteValue = "--";
            this.m_byteMs7_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_3.Location = new System.Drawing.Point(242, 203);
            this.m_byteMs7_3.Name = "m_byteMs7_3";
            this.m_byteMs7_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_3.TabIndex = 446;
            this.m_byteMs7_3.UncheckOnClick = false;
            // 
            // m_byteMs6_3
            // 
            this.m_byteMs6_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_3.ByteName = null;
            this.m_byteMs6_3.ByteValue = "--";
            this.m_byteMs6_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_3.Location = new System.Drawing.Point(206, 203);
            this.m_byteMs6_3.Name = "m_byteMs6_3";
            this.m_byteMs6_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_3.TabIndex = 445;
            this.m_byteMs6_3.UncheckOnClick = false;
            // 
            // m_byteMs5_3
            // 
            this.m_byteMs5_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_3.ByteName = null;
            this.m_byteMs5_3.ByteValue = "--";
            this.m_byteMs5_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_3.Location = new System.Drawing.Point(170, 203);
            this.m_byteMs5_3.Name = "m_byteMs5_3";
            this.m_byteMs5_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_3.TabIndex = 444;
            this.m_byteMs5_3.UncheckOnClick = false;
            // 
            // m_byteMs4_3
            // 
            this.m_byteMs4_3.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_3.ByteName = "D5";
            this.m_byteMs4_3.ByteValue = "--";
            this.m_byteMs4_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_3.Location = new System.Drawing.Point(134, 203);
            this.m_byteMs4_3.Name = "m_byteMs4_3";
            this.m_byteMs4_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_3.TabIndex = 443;
            this.m_byteMs4_3.UncheckOnClick = false;
            // 
            // m_byteMs9_2
            // 
            this.m_byteMs9_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs9_2.ByteName = null;
            this.m_byteMs9_2.ByteValue = "--";
            this.m_byteMs9_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_2.Location = new System.Drawing.Point(314, 167);
            this.m_byteMs9_2.Name = "m_byteMs9_2";
            this.m_byteMs9_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_2.TabIndex = 439;
            this.m_byteMs9_2.UncheckOnClick = false;
            // 
            // m_byteMs8_2
            // 
            this.m_byteMs8_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs8_2.ByteName = null;
            this.m_byteMs8_2.ByteValue = "--";
            this.m_byteMs8_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_2.Location = new System.Drawing.Point(278, 167);
            this.m_byteMs8_2.Name = "m_byteMs8_2";
            this.m_byteMs8_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_2.TabIndex = 438;
            this.m_byteMs8_2.UncheckOnClick = false;
            // 
            // m_byteMs7_2
            // 
            this.m_byteMs7_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs7_2.ByteName = "K2";
            this.m_byteMs7_2.ByteValue = "--";
            this.m_byteMs7_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_2.Location = new System.Drawing.Point(242, 167);
            this.m_byteMs7_2.Name = "m_byteMs7_2";
            this.m_byteMs7_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_2.TabIndex = 437;
            this.m_byteMs7_2.UncheckOnClick = false;
            // 
            // m_byteMs6_2
            // 
            this.m_byteMs6_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs6_2.ByteName = null;
            this.m_byteMs6_2.ByteValue = "--";
            this.m_byteMs6_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_2.Location = new System.Drawing.Point(206, 167);
            this.m_byteMs6_2.Name = "m_byteMs6_2";
            this.m_byteMs6_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_2.TabIndex = 436;
            this.m_byteMs6_2.UncheckOnClick = false;
            // 
            // m_byteMs5_2
            // 
            this.m_byteMs5_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs5_2.ByteName = null;
            this.m_byteMs5_2.ByteValue = "--";
            this.m_byteMs5_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_2.Location = new System.Drawing.Point(170, 167);
            this.m_byteMs5_2.Name = "m_byteMs5_2";
            this.m_byteMs5_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_2.TabIndex = 435;
            this.m_byteMs5_2.UncheckOnClick = false;
            // 
            // m_byteMs4_2
            // 
            this.m_byteMs4_2.BackColor = System.Drawing.Color.Khaki;
            this.m_byteMs4_2.ByteName = "K1";
            this.m_byteMs4_2.ByteValue = "--";
            this.m_byteMs4_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_2.Location = new System.Drawing.Point(134, 167);
            this.m_byteMs4_2.Name = "m_byteMs4_2";
            this.m_byteMs4_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_2.TabIndex = 434;
            this.m_byteMs4_2.UncheckOnClick = false;
            // 
            // m_byteRs9_3
            // 
            this.m_byteRs9_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_3.ByteName = null;
            this.m_byteRs9_3.ByteValue = "--";
            this.m_byteRs9_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs9_3.Location = new System.Drawing.Point(314, 95);
            this.m_byteRs9_3.Name = "m_byteRs9_3";
            this.m_byteRs9_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_3.TabIndex = 430;
            this.m_byteRs9_3.UncheckOnClick = false;
            // 
            // m_byteRs8_3
            // 
            this.m_byteRs8_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_3.ByteName = null;
            this.m_byteRs8_3.ByteValue = "--";
            this.m_byteRs8_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs8_3.Location = new System.Drawing.Point(278, 95);
            this.m_byteRs8_3.Name = "m_byteRs8_3";
            this.m_byteRs8_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_3.TabIndex = 429;
            this.m_byteRs8_3.UncheckOnClick = false;
            // 
            // m_byteRs7_3
            // 
            this.m_byteRs7_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_3.ByteName = "D3";
            this.m_byteRs7_3.ByteValue = "--";
            this.m_byteRs7_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs7_3.Location = new System.Drawing.Point(242, 95);
            this.m_byteRs7_3.Name = "m_byteRs7_3";
            this.m_byteRs7_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_3.TabIndex = 428;
            this.m_byteRs7_3.UncheckOnClick = false;
            // 
            // m_byteRs6_3
            // 
            this.m_byteRs6_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_3.ByteName = null;
            this.m_byteRs6_3.ByteValue = "--";
            this.m_byteRs6_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs6_3.Location = new System.Drawing.Point(206, 95);
            this.m_byteRs6_3.Name = "m_byteRs6_3";
            this.m_byteRs6_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_3.TabIndex = 427;
            this.m_byteRs6_3.UncheckOnClick = false;
            // 
            // m_byteRs5_3
            // 
            this.m_byteRs5_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_3.ByteName = null;
            this.m_byteRs5_3.ByteValue = "--";
            this.m_byteRs5_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs5_3.Location = new System.Drawing.Point(170, 95);
            this.m_byteRs5_3.Name = "m_byteRs5_3";
            this.m_byteRs5_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_3.TabIndex = 426;
            this.m_byteRs5_3.UncheckOnClick = false;
            // 
            // m_byteRs4_3
            // 
            this.m_byteRs4_3.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_3.ByteName = "D2";
            this.m_byteRs4_3.ByteValue = "--";
            this.m_byteRs4_3.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_3.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs4_3.Location = new System.Drawing.Point(134, 95);
            this.m_byteRs4_3.Name = "m_byteRs4_3";
            this.m_byteRs4_3.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_3.TabIndex = 425;
            this.m_byteRs4_3.UncheckOnClick = false;
            // 
            // m_byteRs9_2
            // 
            this.m_byteRs9_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_2.ByteName = null;
            this.m_byteRs9_2.ByteValue = "--";
            this.m_byteRs9_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs9_2.Location = new System.Drawing.Point(314, 59);
            this.m_byteRs9_2.Name = "m_byteRs9_2";
            this.m_byteRs9_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_2.TabIndex = 421;
            this.m_byteRs9_2.UncheckOnClick = false;
            // 
            // m_byteRs8_2
            // 
            this.m_byteRs8_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_2.ByteName = null;
            this.m_byteRs8_2.ByteValue = "--";
            this.m_byteRs8_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs8_2.Location = new System.Drawing.Point(278, 59);
            this.m_byteRs8_2.Name = "m_byteRs8_2";
            this.m_byteRs8_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_2.TabIndex = 420;
            this.m_byteRs8_2.UncheckOnClick = false;
            // 
            // m_byteRs7_2
            // 
            this.m_byteRs7_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_2.ByteName = "F1";
            this.m_byteRs7_2.ByteValue = "--";
            this.m_byteRs7_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs7_2.Location = new System.Drawing.Point(242, 59);
            this.m_byteRs7_2.Name = "m_byteRs7_2";
            this.m_byteRs7_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_2.TabIndex = 419;
            this.m_byteRs7_2.UncheckOnClick = false;
            // 
            // m_byteRs6_2
            // 
            this.m_byteRs6_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_2.ByteName = null;
            this.m_byteRs6_2.ByteValue = "--";
            this.m_byteRs6_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs6_2.Location = new System.Drawing.Point(206, 59);
            this.m_byteRs6_2.Name = "m_byteRs6_2";
            this.m_byteRs6_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_2.TabIndex = 418;
            this.m_byteRs6_2.UncheckOnClick = false;
            // 
            // m_byteRs5_2
            // 
            this.m_byteRs5_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_2.ByteName = null;
            this.m_byteRs5_2.ByteValue = "--";
            this.m_byteRs5_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs5_2.Location = new System.Drawing.Point(170, 59);
            this.m_byteRs5_2.Name = "m_byteRs5_2";
            this.m_byteRs5_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_2.TabIndex = 417;
            this.m_byteRs5_2.UncheckOnClick = false;
            // 
            // m_byteRs4_2
            // 
            this.m_byteRs4_2.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_2.ByteName = "E1";
            this.m_byteRs4_2.ByteValue = "--";
            this.m_byteRs4_2.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs4_2.Location = new System.Drawing.Point(134, 59);
            this.m_byteRs4_2.Name = "m_byteRs4_2";
            this.m_byteRs4_2.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_2.TabIndex = 416;
            this.m_byteRs4_2.UncheckOnClick = false;
            // 
            // m_byteRs9_1
            // 
            this.m_byteRs9_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs9_1.ByteName = null;
            this.m_byteRs9_1.ByteValue = "--";
            this.m_byteRs9_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs9_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs9_1.Location = new System.Drawing.Point(314, 23);
            this.m_byteRs9_1.Name = "m_byteRs9_1";
            this.m_byteRs9_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs9_1.TabIndex = 412;
            this.m_byteRs9_1.UncheckOnClick = false;
            // 
            // m_byteRs8_1
            // 
            this.m_byteRs8_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs8_1.ByteName = null;
            this.m_byteRs8_1.ByteValue = "--";
            this.m_byteRs8_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs8_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs8_1.Location = new System.Drawing.Point(278, 23);
            this.m_byteRs8_1.Name = "m_byteRs8_1";
            this.m_byteRs8_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs8_1.TabIndex = 411;
            this.m_byteRs8_1.UncheckOnClick = false;
            // 
            // m_byteRs7_1
            // 
            this.m_byteRs7_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs7_1.ByteName = "J0";
            this.m_byteRs7_1.ByteValue = "--";
            this.m_byteRs7_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs7_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs7_1.Location = new System.Drawing.Point(242, 23);
            this.m_byteRs7_1.Name = "m_byteRs7_1";
            this.m_byteRs7_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs7_1.TabIndex = 410;
            this.m_byteRs7_1.UncheckOnClick = false;
            // 
            // m_byteRs6_1
            // 
            this.m_byteRs6_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs6_1.ByteName = null;
            this.m_byteRs6_1.ByteValue = "--";
            this.m_byteRs6_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs6_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs6_1.Location = new System.Drawing.Point(206, 23);
            this.m_byteRs6_1.Name = "m_byteRs6_1";
            this.m_byteRs6_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs6_1.TabIndex = 409;
            this.m_byteRs6_1.UncheckOnClick = false;
            // 
            // m_byteRs5_1
            // 
            this.m_byteRs5_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs5_1.ByteName = null;
            this.m_byteRs5_1.ByteValue = "--";
            this.m_byteRs5_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs5_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs5_1.Location = new System.Drawing.Point(170, 23);
            this.m_byteRs5_1.Name = "m_byteRs5_1";
            this.m_byteRs5_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs5_1.TabIndex = 408;
            this.m_byteRs5_1.UncheckOnClick = false;
            // 
            // m_byteRs4_1
            // 
            this.m_byteRs4_1.BackColor = System.Drawing.Color.LightSteelBlue;
            this.m_byteRs4_1.ByteName = null;
            this.m_byteRs4_1.ByteValue = "--";
            this.m_byteRs4_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteRs4_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteRs4_1.Location = new System.Drawing.Point(134, 23);
            this.m_byteRs4_1.Name = "m_byteRs4_1";
            this.m_byteRs4_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteRs4_1.TabIndex = 407;
            this.m_byteRs4_1.UncheckOnClick = false;
            // 
            // m_byteMs9_1
            // 
            this.m_byteMs9_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs9_1.ByteName = "H3";
            this.m_byteMs9_1.ByteValue = "--";
            this.m_byteMs9_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs9_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs9_1.Location = new System.Drawing.Point(314, 131);
            this.m_byteMs9_1.Name = "m_byteMs9_1";
            this.m_byteMs9_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs9_1.TabIndex = 383;
            this.m_byteMs9_1.Text = "H3";
            this.m_byteMs9_1.UncheckOnClick = false;
            // 
            // m_byteMs8_1
            // 
            this.m_byteMs8_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs8_1.ByteName = "H3";
            this.m_byteMs8_1.ByteValue = "--";
            this.m_byteMs8_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs8_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs8_1.Location = new System.Drawing.Point(278, 131);
            this.m_byteMs8_1.Name = "m_byteMs8_1";
            this.m_byteMs8_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs8_1.TabIndex = 382;
            this.m_byteMs8_1.Text = "H3";
            this.m_byteMs8_1.UncheckOnClick = false;
            // 
            // m_byteMs7_1
            // 
            this.m_byteMs7_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs7_1.ByteName = "H3";
            this.m_byteMs7_1.ByteValue = "--";
            this.m_byteMs7_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs7_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs7_1.Location = new System.Drawing.Point(242, 131);
            this.m_byteMs7_1.Name = "m_byteMs7_1";
            this.m_byteMs7_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs7_1.TabIndex = 381;
            this.m_byteMs7_1.Text = "H3";
            this.m_byteMs7_1.UncheckOnClick = false;
            // 
            // m_byteMs6_1
            // 
            this.m_byteMs6_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs6_1.ByteName = "H2";
            this.m_byteMs6_1.ByteValue = "--";
            this.m_byteMs6_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs6_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs6_1.Location = new System.Drawing.Point(206, 131);
            this.m_byteMs6_1.Name = "m_byteMs6_1";
            this.m_byteMs6_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs6_1.TabIndex = 380;
            this.m_byteMs6_1.Text = "H2";
            this.m_byteMs6_1.UncheckOnClick = false;
            // 
            // m_byteMs5_1
            // 
            this.m_byteMs5_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs5_1.ByteName = "H2";
            this.m_byteMs5_1.ByteValue = "--";
            this.m_byteMs5_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs5_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs5_1.Location = new System.Drawing.Point(170, 131);
            this.m_byteMs5_1.Name = "m_byteMs5_1";
            this.m_byteMs5_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs5_1.TabIndex = 379;
            this.m_byteMs5_1.UncheckOnClick = false;
            // 
            // m_byteMs4_1
            // 
            this.m_byteMs4_1.BackColor = System.Drawing.Color.MistyRose;
            this.m_byteMs4_1.ByteName = "H2";
            this.m_byteMs4_1.ByteValue = "--";
            this.m_byteMs4_1.Font = new System.Drawing.Font("Tahoma", 9F);
            this.m_byteMs4_1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_byteMs4_1.Location = new System.Drawing.Point(134, 131);
            this.m_byteMs4_1.Name = "m_byteMs4_1";
            this.m_byteMs4_1.Size = new System.Drawing.Size(33, 33);
            this.m_byteMs4_1.TabIndex = 378;
            this.m_byteMs4_1.UncheckOnClick = false;
            // 
            // OhControlSdhRx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_byteTUN2);
            this.Controls.Add(this.m_byteTUK4);
            this.Controls.Add(this.m_byteTUV5);
            this.Controls.Add(this.m_byteTUJ2);
            this.Controls.Add(this.m_lblLineMs);
            this.Controls.Add(this.m_lblSectionMs);
            this.Controls.Add(this.m_ohByteDetail);
            this.Controls.Add(this.m_v5ByteDetail);
            this.Controls.Add(this.m_h1ByteDetail);
            this.Controls.Add(this.m_g1ByteDetail);
            this.Controls.Add(this.m_s1ByteDetail);
            this.Controls.Add(this.m_byteTU3C2);
            this.Controls.Add(this.m_byteTU3B3);
            this.Controls.Add(this.m_byteTU3J1);
            this.Controls.Add(this.m_byteTU3G1);
            this.Controls.Add(this.m_byteAuN1);
            this.Controls.Add(this.m_byteAuK3);
            this.Controls.Add(this.m_byteAuF3);
            this.Controls.Add(this.m_byteAuH4);
            this.Controls.Add(this.m_byteAuF2);
            this.Controls.Add(this.m_byteAuC2);
            this.Controls.Add(this.m_byteAuB3);
            this.Controls.Add(this.m_byteAuJ1);
            this.Controls.Add(this.m_byteAuG1);
            this.Controls.Add(this.m_byteMs1_1);
            this.Controls.Add(this.m_byteMs2_1);
            this.Controls.Add(this.m_byteMs3_1);
            this.Controls.Add(this.m_byteRs1_1);
            this.Controls.Add(this.m_byteRs2_1);
            this.Controls.Add(this.m_byteRs3_1);
            this.Controls.Add(this.m_byteRs1_2);
            this.Controls.Add(this.m_byteRs2_2);
            this.Controls.Add(this.m_byteRs3_2);
            this.Controls.Add(this.m_byteRs1_3);
            this.Controls.Add(this.m_byteRs2_3);
            this.Controls.Add(this.m_byteRs3_3);
            this.Controls.Add(this.m_byteMs3_6);
            this.Controls.Add(this.m_byteMs1_2);
            this.Controls.Add(this.m_byteMs2_6);
            this.Controls.Add(this.m_byteMs2_2);
            this.Controls.Add(this.m_byteMs1_6);
            this.Controls.Add(this.m_byteMs3_2);
            this.Controls.Add(this.m_byteMs3_5);
            this.Controls.Add(this.m_byteMs1_3);
            this.Controls.Add(this.m_byteMs2_5);
            this.Controls.Add(this.m_byteMs2_3);
            this.Controls.Add(this.m_byteMs1_5);
            this.Controls.Add(this.m_byteMs3_3);
            this.Controls.Add(this.m_byteMs3_4);
            this.Controls.Add(this.m_byteMs1_4);
            this.Controls.Add(this.m_byteMs2_4);
            this.Controls.Add(this.m_byteTU3N1);
            this.Controls.Add(this.m_byteTU3K3);
            this.Controls.Add(this.m_byteTU3F3);
            this.Controls.Add(this.m_byteTU3H4);
            this.Controls.Add(this.m_byteTU3F2);
            this.Controls.Add(this.m_byteMs9_6);
            this.Controls.Add(this.m_byteMs8_6);
            this.Controls.Add(this.m_byteMs7_6);
            this.Controls.Add(this.m_byteMs6_6);
            this.Controls.Add(this.m_byteMs5_6);
            this.Controls.Add(this.m_byteMs4_6);
            this.Controls.Add(this.m_byteMs9_5);
            this.Controls.Add(this.m_byteMs8_5);
            this.Controls.Add(this.m_byteMs7_5);
            this.Controls.Add(this.m_byteMs6_5);
            this.Controls.Add(this.m_byteMs5_5);
            this.Controls.Add(this.m_byteMs4_5);
            this.Controls.Add(this.m_byteMs9_4);
            this.Controls.Add(this.m_byteMs8_4);
            this.Controls.Add(this.m_byteMs7_4);
            this.Controls.Add(this.m_byteMs6_4);
            this.Controls.Add(this.m_byteMs5_4);
            this.Controls.Add(this.m_byteMs4_4);
            this.Controls.Add(this.m_byteMs9_3);
            this.Controls.Add(this.m_byteMs8_3);
            this.Controls.Add(this.m_byteMs7_3);
            this.Controls.Add(this.m_byteMs6_3);
            this.Controls.Add(this.m_byteMs5_3);
            this.Controls.Add(this.m_byteMs4_3);
            this.Controls.Add(this.m_byteMs9_2);
            this.Controls.Add(this.m_byteMs8_2);
            this.Controls.Add(this.m_byteMs7_2);
            this.Controls.Add(this.m_byteMs6_2);
            this.Controls.Add(this.m_byteMs5_2);
            this.Controls.Add(this.m_byteMs4_2);
            this.Controls.Add(this.m_byteRs9_3);
            this.Controls.Add(this.m_byteRs8_3);
            this.Controls.Add(this.m_byteRs7_3);
            this.Controls.Add(this.m_byteRs6_3);
            this.Controls.Add(this.m_byteRs5_3);
            this.Controls.Add(this.m_byteRs4_3);
            this.Controls.Add(this.m_byteRs9_2);
            this.Controls.Add(this.m_byteRs8_2);
            this.Controls.Add(this.m_byteRs7_2);
            this.Controls.Add(this.m_byteRs6_2);
            this.Controls.Add(this.m_byteRs5_2);
            this.Controls.Add(this.m_byteRs4_2);
            this.Controls.Add(this.m_byteRs9_1);
            this.Controls.Add(this.m_byteRs8_1);
            this.Controls.Add(this.m_byteRs7_1);
            this.Controls.Add(this.m_byteRs6_1);
            this.Controls.Add(this.m_byteRs5_1);
            this.Controls.Add(this.m_byteRs4_1);
            this.Controls.Add(this.m_lblTU);
            this.Controls.Add(this.m_lblAU);
            this.Controls.Add(this.m_lblTransportOH);
            this.Controls.Add(this.m_byteMs9_1);
            this.Controls.Add(this.m_byteMs8_1);
            this.Controls.Add(this.m_byteMs7_1);
            this.Controls.Add(this.m_byteMs6_1);
            this.Controls.Add(this.m_byteMs5_1);
            this.Controls.Add(this.m_byteMs4_1);
            this.Name = "OhControlSdhRx";
            this.Size = new System.Drawing.Size(666, 351);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Explicit implementation for IOhSdhRxView. It exposes only a setter, so code holding the
        /// interface can show or hide the whole panel but cannot read its state through that
        /// interface.
        /// </summary>
        bool IOhSdhRxView.Visible
        {
            // Forwards to Control.Visible, which hides or shows this control and all of its
            // children together.
            set { base.Visible = value; }
        }
    }
}
