/*
 * Builds a Windows Forms control for SDH transmit overhead, laid out as labelled groups of
 * GridValueButton bytes: an Rs grid, an Ms grid, an AU group, a TU3 group and a TU group, plus the
 * XButton m_btnDefaultAllOH. The constructor has a fixed order. It first runs the designer layout,
 * then re-anchors the two side labels, and last writes every caption from
 * Properties.LanguageResources through LoadStrings. The AU and TU3 groups read the same nine
 * resource keys, so those two captions change together. Other code can use the control through
 * IOhSdhTxView.
 */
namespace Ralsanex.Protocol.Client.SonetSdh
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using Ralsanex.Kernos.Windows.Controls;
    using Ralsanex.Protocol.Application.UI;

    /// <summary>
    /// Control for editing transmit Overhead for SDH
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public partial class OhControlSdhTx : ApplicationControl, IOhSdhTxView
    {
        /// <summary>
        /// Designer component container; it has no initializer here, so it is null until something
        /// assigns it.
        /// </summary>
        private IContainer components;
        private XButton m_btnDefaultAllOH;
        private XLabel m_lblTU;
        private XLabel m_lblAU;
        private XLabel m_lblTransportOH;
        /// <summary>
        /// The Rs and Ms buttons carry two indexes in their names, and declaration order does not
        /// follow them. LoadStrings gives captions by the first index in runs of three (1–3, 4–6,
        /// 7–9). The second index runs 1 to 3 for Rs and 1 to 6 for Ms, giving 27 Rs and 54 Ms
        /// fields.
        /// </summary>
        private GridValueButton m_byteMs1_1;
        private GridValueButton m_byteMs2_1;
        private GridValueButton m_byteMs3_1;
        private GridValueButton m_byteRs1_1;
        private GridValueButton m_byteRs2_1;
        private GridValueButton m_byteRs3_1;
        private GridValueButton m_byteRs1_2;
        private GridValueButton m_byteRs2_2;
        private GridValueButton m_byteRs3_2;
        private GridValueButton m_byteRs1_3;
        private GridValueButton m_byteRs2_3;
        private GridValueButton m_byteRs3_3;
        private GridValueButton m_byteMs3_6;
        private GridValueButton m_byteMs1_2;
        private GridValueButton m_byteMs2_6;
        private GridValueButton m_byteMs2_2;
        private GridValueButton m_byteMs1_6;
        private GridValueButton m_byteMs3_2;
        private GridValueButton m_byteMs3_5;
        private GridValueButton m_byteMs1_3;
        private GridValueButton m_byteMs2_5;
        private GridValueButton m_byteMs2_3;
        private GridValueButton m_byteMs1_5;
        private GridValueButton m_byteMs3_3;
        private GridValueButton m_byteMs3_4;
        private GridValueButton m_byteMs1_4;
        private GridValueButton m_byteMs2_4;
        private GridValueButton m_byteMs9_6;
        private GridValueButton m_byteMs8_6;
        private GridValueButton m_byteMs7_6;
        private GridValueButton m_byteMs6_6;
        private GridValueButton m_byteMs5_6;
        private GridValueButton m_byteMs4_6;
        private GridValueButton m_byteMs9_5;
        private GridValueButton m_byteMs8_5;
        private GridValueButton m_byteMs7_5;
        private GridValueButton m_byteMs6_5;
        private GridValueButton m_byteMs5_5;
        private GridValueButton m_byteMs4_5;
        private GridValueButton m_byteMs9_4;
        private GridValueButton m_byteMs8_4;
        private GridValueButton m_byteMs7_4;
        private GridValueButton m_byteMs6_4;
        private GridValueButton m_byteMs5_4;
        private GridValueButton m_byteMs4_4;
        private GridValueButton m_byteMs9_3;
        private GridValueButton m_byteMs8_3;
        private GridValueButton m_byteMs7_3;
        private GridValueButton m_byteMs6_3;
        private GridValueButton m_byteMs5_3;
        private GridValueButton m_byteMs4_3;
        private GridValueButton m_byteMs9_2;
        private GridValueButton m_byteMs8_2;
        private GridValueButton m_byteMs7_2;
        private GridValueButton m_byteMs6_2;
        private GridValueButton m_byteMs5_2;
        private GridValueButton m_byteMs4_2;
        private GridValueButton m_byteRs9_3;
        private GridValueButton m_byteRs8_3;
        private GridValueButton m_byteRs7_3;
        private GridValueButton m_byteRs6_3;
        private GridValueButton m_byteRs5_3;
        private GridValueButton m_byteRs4_3;
        private GridValueButton m_byteRs9_2;
        private GridValueButton m_byteRs8_2;
        private GridValueButton m_byteRs7_2;
        private GridValueButton m_byteRs6_2;
        private GridValueButton m_byteRs5_2;
        private GridValueButton m_byteRs4_2;
        private GridValueButton m_byteRs9_1;
        private GridValueButton m_byteRs8_1;
        private GridValueButton m_byteRs7_1;
        private GridValueButton m_byteRs6_1;
        private GridValueButton m_byteRs5_1;
        private GridValueButton m_byteRs4_1;
        private GridValueButton m_byteMs9_1;
        private GridValueButton m_byteMs8_1;
        private GridValueButton m_byteMs7_1;
        private GridValueButton m_byteMs6_1;
        private GridValueButton m_byteMs5_1;
        private GridValueButton m_byteMs4_1;
        /// <summary>
        /// The nine m_byteAu fields and the nine m_byteTU3 fields are captioned with the same keys
        /// in the same order, J1, B3, C2, G1, F2, H4, F3, K3 and N1.
        /// </summary>
        private GridValueButton m_byteAuN1;
        private GridValueButton m_byteAuK3;
        private GridValueButton m_byteAuF3;
        private GridValueButton m_byteAuH4;
        private GridValueButton m_byteAuF2;
        private GridValueButton m_byteAuC2;
        private GridValueButton m_byteAuB3;
        private GridValueButton m_byteAuJ1;
        private GridValueButton m_byteAuG1;
        /// <summary>
        /// Side labels for the two grids. LoadStrings gives m_lblSectionMs the RS caption and
        /// m_lblLineMs the MS caption, so the names do not match the texts they end up showing.
        /// </summary>
        private GradientLabel m_lblLineMs;
        private GradientLabel m_lblSectionMs;
        /// <summary>
        /// The four TU buttons, captioned V5, J2, N2 and K4 by LoadStrings; these keys are not
        /// shared with the AU or TU3 groups.
        /// </summary>
        private GridValueButton m_byteTUN2;
        private GridValueButton m_byteTUK4;
        private GridValueButton m_byteTUV5;
        private GridValueButton m_byteTUJ2;
        private GridValueButton m_byteTU3C2;
        private GridValueButton m_byteTU3B3;
        private GridValueButton m_byteTU3J1;
        private GridValueButton m_byteTU3G1;
        private GridValueButton m_byteTU3N1;
        private GridValueButton m_byteTU3K3;
        private GridValueButton m_byteTU3F3;
        private GridValueButton m_byteTU3H4;
        private GridValueButton m_byteTU3F2;

        /// <summary>
        /// Initializes a new instance of the OhControlSdhTx class.
        /// </summary>
        public OhControlSdhTx()
        {
            // This call must stay first. None of the fields has an initializer, so each is null
            // before this call, and both statements below dereference them. Moving either one
            // above it would throw a NullReferenceException.
            this.InitializeComponent();
            // The sections' side labels keep their width when the control grows to its controls, their font scaled (the
            // page hosting it has it do so): anchored to the right too, they grew over the bytes.
            m_lblLineMs.Anchor = m_lblSectionMs.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;

            // Runs last so the language-specific captions overwrite any Text or TopText that
            // InitializeComponent placed on the same labels and buttons.
            this.LoadStrings();
        }

        /// <summary>
        /// Loads the language-specific strings into the UI.
        /// </summary>
        private void LoadStrings()
        {
            // Every statement here is an independent assignment with no order dependency, so lines
            // can be regrouped freely. Only the resource key chosen for each target matters.
            m_lblSectionMs.Text = Properties.LanguageResources.RS;
            m_lblLineMs.Text = Properties.LanguageResources.MS;
            m_lblAU.Text = Properties.LanguageResources.AU;
            m_lblTU.Text = Properties.LanguageResources.TU;
            m_lblTransportOH.Text = Properties.LanguageResources.TransportOH;

            // Rs row 1: first indexes 1–3 get A1, 4–6 get A2, and 8 and 9 get Z0. m_byteRs7_1 is
            // not assigned, so it keeps whatever TopText it had before this method ran.
            m_byteRs1_1.TopText = Properties.LanguageResources.A1;
            m_byteRs2_1.TopText = Properties.LanguageResources.A1;
            m_byteRs3_1.TopText = Properties.LanguageResources.A1;
            m_byteRs4_1.TopText = Properties.LanguageResources.A2;
            m_byteRs5_1.TopText = Properties.LanguageResources.A2;
            m_byteRs6_1.TopText = Properties.LanguageResources.A2;
            m_byteRs8_1.TopText = Properties.LanguageResources.Z0;
            m_byteRs9_1.TopText = Properties.LanguageResources.Z0;

            // Rs rows 2 and 3 give Dash only to first indexes 2, 3, 5, 6, 8 and 9. Indexes 1, 4
            // and 7 are untouched, so, for example, m_byteRs4_2 keeps its earlier TopText. Across
            // the 27 Rs buttons, seven get no caption from this method.
            m_byteRs2_2.TopText = Properties.LanguageResources.Dash;
            m_byteRs3_2.TopText = Properties.LanguageResources.Dash;
            m_byteRs5_2.TopText = Properties.LanguageResources.Dash;
            m_byteRs6_2.TopText = Properties.LanguageResources.Dash;
            m_byteRs8_2.TopText = Properties.LanguageResources.Dash;
            m_byteRs9_2.TopText = Properties.LanguageResources.Dash;

            m_byteRs2_3.TopText = Properties.LanguageResources.Dash;
            m_byteRs3_3.TopText = Properties.LanguageResources.Dash;
            m_byteRs5_3.TopText = Properties.LanguageResources.Dash;
            m_byteRs6_3.TopText = Properties.LanguageResources.Dash;
            m_byteRs8_3.TopText = Properties.LanguageResources.Dash;
            m_byteRs9_3.TopText = Properties.LanguageResources.Dash;

            // Ms row 1 uses the runs of three directly: 1–3 get H1, 4–6 get H2 and 7–9 get H3.
            // This covers all nine buttons in the row.
            m_byteMs1_1.TopText = Properties.LanguageResources.H1;
            m_byteMs2_1.TopText = Properties.LanguageResources.H1;
            m_byteMs3_1.TopText = Properties.LanguageResources.H1;

            m_byteMs4_1.TopText = Properties.LanguageResources.H2;
            m_byteMs5_1.TopText = Properties.LanguageResources.H2;
            m_byteMs6_1.TopText = Properties.LanguageResources.H2;

            m_byteMs7_1.TopText = Properties.LanguageResources.H3;
            m_byteMs8_1.TopText = Properties.LanguageResources.H3;
            m_byteMs9_1.TopText = Properties.LanguageResources.H3;

            // Ms row 2 gives B2 to indexes 1–3 and Dash to 5, 6, 8 and 9. m_byteMs4_2 and
            // m_byteMs7_2 are left as they were.
            m_byteMs1_2.TopText = Properties.LanguageResources.B2;
            m_byteMs2_2.TopText = Properties.LanguageResources.B2;
            m_byteMs3_2.TopText = Properties.LanguageResources.B2;

            m_byteMs5_2.TopText = Properties.LanguageResources.Dash;
            m_byteMs6_2.TopText = Properties.LanguageResources.Dash;
            m_byteMs8_2.TopText = Properties.LanguageResources.Dash;
            m_byteMs9_2.TopText = Properties.LanguageResources.Dash;

            // Ms rows 3 to 6 repeat the Rs pattern: Dash on indexes 2, 3, 5, 6, 8 and 9, and
            // nothing on 1, 4 and 7. Together with row 2, fourteen of the 54 Ms buttons get no
            // caption here: two in row 2 plus three in each of four rows.
            m_byteMs2_3.TopText = Properties.LanguageResources.Dash;
            m_byteMs3_3.TopText = Properties.LanguageResources.Dash;
            m_byteMs5_3.TopText = Properties.LanguageResources.Dash;
            m_byteMs6_3.TopText = Properties.LanguageResources.Dash;
            m_byteMs8_3.TopText = Properties.LanguageResources.Dash;
            m_byteMs9_3.TopText = Properties.LanguageResources.Dash;

            m_byteMs2_4.TopText = Properties.LanguageResources.Dash;
            m_byteMs3_4.TopText = Properties.LanguageResources.Dash;
            m_byteMs5_4.TopText = Properties.LanguageResources.Dash;
            m_byteMs6_4.TopText = Properties.LanguageResources.Dash;
            m_byteMs8_4.TopText = Properties.LanguageResources.Dash;
            m_byteMs9_4.TopText = Properties.LanguageResources.Dash;

            m_byteMs2_5.TopText = Properties.LanguageResources.Dash;
            m_byteMs3_5.TopText = Properties.LanguageResources.Dash;
            m_byteMs5_5.TopText = Properties.LanguageResources.Dash;
            m_byteMs6_5.TopText = Properties.LanguageResources.Dash;
            m_byteMs8_5.TopText = Properties.LanguageResources.Dash;
            m_byteMs9_5.TopText = Properties.LanguageResources.Dash;

            m_byteMs2_6.TopText = Properties.LanguageResources.Dash;
            m_byteMs3_6.TopText = Properties.LanguageResources.Dash;
            m_byteMs5_6.TopText = Properties.LanguageResources.Dash;
            m_byteMs6_6.TopText = Properties.LanguageResources.Dash;
            m_byteMs8_6.TopText = Properties.LanguageResources.Dash;
            m_byteMs9_6.TopText = Properties.LanguageResources.Dash;

            // AU captions in a fixed order. The TU3 block below reads exactly the same keys, so
            // editing one of these resource strings changes the caption in both groups.
            m_byteAuJ1.TopText = Properties.LanguageResources.J1;
            m_byteAuB3.TopText = Properties.LanguageResources.B3;
            m_byteAuC2.TopText = Properties.LanguageResources.C2;
            m_byteAuG1.TopText = Properties.LanguageResources.G1;
            m_byteAuF2.TopText = Properties.LanguageResources.F2;
            m_byteAuH4.TopText = Properties.LanguageResources.H4;
            m_byteAuF3.TopText = Properties.LanguageResources.F3;
            m_byteAuK3.TopText = Properties.LanguageResources.K3;
            m_byteAuN1.TopText = Properties.LanguageResources.N1;

            m_byteTU3J1.TopText = Properties.LanguageResources.J1;
            m_byteTU3B3.TopText = Properties.LanguageResources.B3;
            m_byteTU3C2.TopText = Properties.LanguageResources.C2;
            m_byteTU3G1.TopText = Properties.LanguageResources.G1;
            m_byteTU3F2.TopText = Properties.LanguageResources.F2;
            m_byteTU3H4.TopText = Properties.LanguageResources.H4;
            m_byteTU3F3.TopText = Properties.LanguageResources.F3;
            m_byteTU3K3.TopText = Properties.LanguageResources.K3;
            m_byteTU3N1.TopText = Properties.LanguageResources.N1;

            // The TU block draws on four keys of its own, and it is the last step of LoadStrings.
            m_byteTUV5.TopText = Properties.LanguageResources.V5;
            m_byteTUJ2.TopText = Properties.LanguageResources.J2;
            m_byteTUN2.TopText = Properties.LanguageResources.N2;
            m_byteTUK4.TopText = Properties.LanguageResources.K4;
        }
    }
}
