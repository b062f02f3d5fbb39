/*
 * Shows and edits the TOS/DS byte of the currently selected EtherSAM stream, in either the TOS
 * layout or the DS (DSCP plus ECN) layout. Every read and write goes through the shared
 * EtherSamMacIpUdpPageModel and is keyed by the stream that the profile page model has selected.
 * Stored values flow out through SetText, which renders the byte as grouped bits with
 * ConvertToBinary, and then LoadValue, which splits those groups into the field combo boxes. User
 * edits flow back through GetText or GetDSText, which rebuild the integer from the combo values
 * and write it to the model. OnInitializeView must run first because it obtains the page models
 * and the globalization service that every other method uses; after that, ModelChanged
 * notifications drive full refreshes through UpdateTrafficStreamControls.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
 
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Kernos.UI.Framework;
 
using Ralsanex.Protocol.A300.Ethernet.Features;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.EtherSam.Presentation;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Services.UI.Controls;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Design.UI;
 
namespace Ralsanex.Protocol.A300.Ethernet.Features.EtherSam
{
    /// <summary>
    ///   Background configuration page for the TOS / DS field of the EtherSAM streams. It shows either the
    ///   TOS fields (precedence, delay, throughput, reliability, monetary cost, reserved bit) or the DS fields
    ///   (DSCP codepoints, ECN) and lets the user choose between hexadecimal and binary display.
    /// </summary>
    public class EtherSamTosDsBackgroundConfig : ProtocolPage
    {
        /// <summary>
        /// My Mac IpUdp Model Page L R
        /// </summary>
        private EtherSamMacIpUdpPageModel m_etherSamMacIpUdpPageModelLR;
        /// <summary>
        /// Supplies the selected stream identifier that keys every model read and write. It is
        /// requested in RegisterForEvents and released in UnregisterForEvents.
        /// </summary>
        private ProfilePageModel m_profilePageModel;
        /// <summary>
        /// The last value rendered by ConvertToBinary as space-separated bit groups. SetText writes
        /// it and LoadValue reads it to fill the field combos.
        /// </summary>
        private string m_tosDsText;
        /// <summary>
        /// Resolves every localized string on the page, including the "Stream.TOS" and "Stream.DS"
        /// texts that the mode comparisons use. It is set in OnInitializeView before the combo
        /// items are built.
        /// </summary>
        private Ralsanex.Protocol.Design.Presentation.IGlobalizationServices globalizationServices;
        /// <summary>
        /// M hex binary format
        /// </summary>
        private SuiSetting<int> m_tosDsFormat;
        /// <summary>
        /// Tos Ds Format Available
        /// </summary>
        private readonly TosDsFormater[] m_tosDsFormatAvailable = new TosDsFormater[2] { TosDsFormater.TosDsFormatBinary, TosDsFormater.TosDsFormatHex };

        /// <summary>
        /// Disposed in Dispose when it is non-null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpDS;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox m_gpTOS;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbEcn;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblEcn;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbDscpCodePoints;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDscpCodePoints;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbHexBinary;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox m_cbDestTosDsType;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblTosDs;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbReservedbit;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblReservedbit;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbMonetaryCost;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblMonetaryCost;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbReliability;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblReliability;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbThroughput;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblThroughput;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbDelay;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblDelay;
        private Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox m_cbPrecedence;
        private Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel m_lblPrecedence;

        /// <summary>
        ///   Initializes a new instance of the <see cref = "EtherSamTosDsBackgroundConfig" /> class.
        /// </summary>
        public EtherSamTosDsBackgroundConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The stream whose TOS/DS values the page edits, read fresh from the profile page model on
        /// every access. Switching streams in that model therefore retargets every later SetValue
        /// and GetValue call.
        /// </summary>
        public Ralsanex.Protocol.Instrument.Interop.ETrafficStreamIdentifier SelectedStream
        {
            get { return m_profilePageModel.Stream.SelectedValue; }
        }
		
		/// <summary>
		/// Only the TOS/DS type selector is registered here; the base class handles any further
		/// registration.
		/// </summary>
		protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbDestTosDsType);
            base.RegisterControlsForAutomation();
        }

        /// <summary>
        /// Forces a repaint and processes it at once before requesting the profile model and
        /// subscribing to model changes. The subscription is undone in UnregisterForEvents, so the
        /// two methods must stay paired.
        /// </summary>
        protected override void RegisterForEvents()
        {
            Invalidate();
            Update();
            m_profilePageModel.Request();
            m_etherSamMacIpUdpPageModelLR.ModelChanged += m_etherSamMacIpUdpPageModelLR_ModelChanged;
        }

        /// <summary>
        /// Releases the profile model requested in RegisterForEvents and detaches the handler. The
        /// MAC/IP/UDP model itself stays requested until Dispose.
        /// </summary>
        protected override void UnregisterForEvents()
        {
            m_profilePageModel.Release();
            m_etherSamMacIpUdpPageModelLR.ModelChanged -= m_etherSamMacIpUdpPageModelLR_ModelChanged;
        }

        /// <summary>
        /// Any change in the shared model triggers a full reload of the selector items, display
        /// states, group visibility and field values.
        /// </summary>
        private void m_etherSamMacIpUdpPageModelLR_ModelChanged(object sender, EventArgs e)
        {
            UpdateTrafficStreamControls();
        }

        /// <summary>
        /// The new mode is written to the model first, so that SetText's GetValue sees it and
        /// reformats the stored value with the matching bit layout. setTosDsControl then shows the
        /// matching group box.
        /// </summary>
        private void m_cmbTosDs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TosDSStatus.SetValue(SelectedStream, m_cbDestTosDsType.SelectedItem.ToString());
            setTosDsControl();
            SetText();
        }

        /// <summary>
        /// Uses the selector's current item when one exists, and otherwise falls back to the
        /// model's stored mode. This matters during initialization, when the selector has no items
        /// yet. Only an exact match with the localized TOS string shows the TOS group; any other
        /// value shows the DS group. Both groups use the same location because only one is visible
        /// at a time.
        /// </summary>
        private void setTosDsControl()
        {
            String sValue = (m_cbDestTosDsType.SelectedItem != null) ? (String)m_cbDestTosDsType.SelectedItem : m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetValue(SelectedStream);

            if (sValue == globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TOS"))
            {
                m_gpTOS.Visible = true;
                m_gpDS.Visible = false;
                m_gpTOS.Location = new Point(4, 35);
            }
            else
            {
                m_gpTOS.Visible = false;
                m_gpDS.Visible = true;
                m_gpDS.Location = new Point(4, 35);
            }
        }

        /// <summary>
        /// The combo items were added in m_tosDsFormatAvailable order by LoadStrings, so the
        /// selected index maps directly to a format: 0 is binary and 1 is hex. The bounds check
        /// skips the write when nothing is selected (index -1). The model's TosDsFormater call runs
        /// in either case.
        /// </summary>
        private void m_cbHexBinary_SelectionChangeCommitted(object sender, EventArgs e)
        {
            Int32 index = m_cbHexBinary.SelectedIndex;
            if (index >= 0 && index < m_tosDsFormatAvailable.Length)
            {
                m_tosDsFormat.Value = (Int32)m_tosDsFormatAvailable[index];
            }
            m_etherSamMacIpUdpPageModelLR.TosDsFormater();
        }

        /// <summary>
        /// Rebuilds the whole TOS byte from all six field combos, not just this one, and stores it
        /// for the selected stream. Unlike the DS handlers, which run on SelectionChangeCommitted,
        /// this handler is wired to SelectedIndexChanged.
        /// </summary>
        private void m_cmbPrecedence_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Same as the precedence handler: recomputes the full TOS byte with GetText and stores it.
        /// </summary>
        private void m_cmbDelay_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Same as the precedence handler: recomputes the full TOS byte with GetText and stores it.
        /// </summary>
        private void m_cmbThroughput_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Same as the precedence handler: recomputes the full TOS byte with GetText and stores it.
        /// </summary>
        private void m_cmbReliability_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Same as the precedence handler: recomputes the full TOS byte with GetText and stores it.
        /// </summary>
        private void m_cmbMonetaryCost_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Same as the precedence handler: recomputes the full TOS byte with GetText and stores it.
        /// </summary>
        private void m_cmbReservedbit_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        /// <summary>
        /// Recomputes the DS byte from both the DSCP and ECN combos with GetDSText and stores it
        /// for the selected stream.
        /// </summary>
        private void m_cbDscpCodePoints_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetDSText());
        }

        /// <summary>
        /// Same as the DSCP handler: the whole DS byte is rebuilt, not just the ECN bits.
        /// </summary>
        private void m_cbEcn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.SetValue(SelectedStream, GetDSText());
        }

        /// <summary>
        /// Layout is suspended so the item reload, state changes and group toggling are laid out
        /// once. The order matters: items must exist before SetTrafficStreamControls selects one,
        /// and setTosDsControl reads that selection to choose the group.
        /// </summary>
        private void UpdateTrafficStreamControls()
        {
            SuspendLayout();

            LoadTrafficStreamControls();
            SetTrafficStreamControls();
            setTosDsControl();
            SetText();

            ResumeLayout();
        }

        /// <summary>
        /// Re-applies group visibility each time the view finishes showing, using the selector item
        /// or the model mode.
        /// </summary>
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            setTosDsControl();
        }

        /// <summary>
        /// The selector always holds exactly two entries, the model's maximum and then its minimum
        /// for the stream. They are cleared first so that repeated refreshes do not add duplicates.
        /// </summary>
        private void LoadTrafficStreamControls()
        {
            m_cbDestTosDsType.Items.Clear();
            m_cbDestTosDsType.Items.Add(m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetMax(SelectedStream));
            m_cbDestTosDsType.Items.Add(m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetMin(SelectedStream));
        }

        /// <summary>
        /// Every control, including both field groups, takes the single display state of the TOS/DS
        /// status setting. The selector's item is chosen from the stored mode through
        /// SafeSelectedItem.
        /// </summary>
        private void SetTrafficStreamControls()
        {
            m_cbDestTosDsType.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbDestTosDsType.SafeSelectedItem = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetValue(SelectedStream);

            m_cbPrecedence.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbDelay.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbThroughput.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbReliability.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbMonetaryCost.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbReservedbit.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);

            m_cbDscpCodePoints.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbEcn.DisplayState = m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetDisplayState(SelectedStream);
        }

        /// <summary>
        /// The TOS layout is the default; only a stored mode equal to the localized DS string
        /// switches to the DS layout. Both layouts cover 8 bits. For example, 184 renders as "101 1
        /// 1 0 0 0" in TOS layout or as "101110 00" in DS layout.
        /// </summary>
        private void SetText()
        {
            String format ="HHH H H H H H";
            if (m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetValue(SelectedStream) == globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.DS"))
            {
                format = "HHHHHH HH";
            }
            m_tosDsText = ConvertToBinary(m_etherSamMacIpUdpPageModelLR.TOSDSValueTyped.GetValue(SelectedStream), format);

            LoadValue();
        }

        /// <summary>
        ///   Converts a value to its binary representation, grouping the bits as the given format shows
        ///   (one character per bit, groups separated by a space).
        /// </summary>
        public string ConvertToBinary(int intValue, string format)
        {
            // Each non-space character of the format stands for one bit, and spaces only mark
            // group boundaries. The characters themselves are never inspected.
            StringBuilder builder = new StringBuilder();
            String[] groups = format.Split(new char[] { ' ' });
            // Counts the bits as characters minus separators. For "HHH H H H H H", 13 characters
            // minus 6 groups plus 1 gives 8, and "HHHHHH HH" gives 9 − 2 + 1 = 8.
            int bitCount = format.Length - groups.Length + 1;
            int[] bits = new int[bitCount];
            for (int index = 0; index < bitCount; index++)
            {
                // bits[0] holds the least significant bit. Bits above bitCount are dropped, so 300
                // in an 8-bit format keeps only its low byte, 44, which renders as 00101100.
                bits[index] = (intValue >> index) & 1;
            }

            // Walks from the most significant bit down, so the leftmost character is the highest
            // bit. Each group consumes as many bits as it has characters.
            int bitIndex = bitCount - 1;
            for (int groupIndex = 0; groupIndex < groups.Length; groupIndex++)
            {
                for (int charIndex = 0; charIndex < groups[groupIndex].Length; charIndex++)
                {
                    builder.Append(bits[bitIndex--].ToString());
                }
                if (groupIndex != groups.Length - 1)
                {
                    builder.Append(" ");
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Distributes m_tosDsText over the visible group's combos by splitting on single spaces.
        /// The mode test here checks for TOS, whereas SetText checks for DS, so a mode matching
        /// neither string gets TOS-formatted text and is then handled by the DS branch.
        /// </summary>
        public void LoadValue()
        {
            if (m_etherSamMacIpUdpPageModelLR.TosDSStatus.GetValue(SelectedStream) == globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TOS"))
            {
                if (m_tosDsText != "")
                {
                    string[] stringSeparators = new string[] { " " };
                    String[] result = this.m_tosDsText.Split(stringSeparators, StringSplitOptions.None);
                    // The TOS layout yields six groups, in order precedence, delay, throughput,
                    // reliability, monetary cost and reserved bit. Any other count, such as the
                    // two groups of a DS-formatted string, resets the fields to zero instead.
                    if (result.Length == 6)
                    {
                        m_cbPrecedence.Text = result[0].ToString();
                        m_cbDelay.Text = result[1].ToString();
                        m_cbThroughput.Text = result[2].ToString();
                        m_cbReliability.Text = result[3].ToString();
                        m_cbMonetaryCost.Text = result[4].ToString();
                        m_cbReservedbit.Text = result[5].ToString();
                    }
                    else
                    {
                        SetDefaultTosValues();
                    }
                }
                else
                {
                    SetDefaultTosValues();
                }
            }
            else
            {
                if (m_tosDsText != "")
                {
                    string[] stringSeparators = new string[] { " " };
                    String[] result = this.m_tosDsText.Split(stringSeparators, StringSplitOptions.None);
                    // The DS layout yields two groups: six DSCP bits, then two ECN bits.
                    if (result.Length == 2)
                    {
                        m_cbDscpCodePoints.Text = result[0].ToString();
                        m_cbEcn.Text = result[1].ToString();
                        // An empty DSCP text falls back to all-zero bits.
                        if (m_cbDscpCodePoints.Text == "")
                        {
                            m_cbDscpCodePoints.Text = "000000";
                        }
                    }
                    else
                    {
                        // Fallback when the text does not split into exactly two groups.
                        m_cbDscpCodePoints.Text = "000000";
                        m_cbEcn.Text = "00";
                    }
                }
                else
                {
                    m_cbDscpCodePoints.Text = "000000";
                    m_cbEcn.Text = "00";
                }
            }
        }

        /// <summary>
        /// Selects the all-zero entry of each TOS field, using the bit strings that
        /// intializeTOSValue prefixes to each item.
        /// </summary>
        public void SetDefaultTosValues()
        {
            m_cbPrecedence.SafeSelectedItem = "000";
            m_cbDelay.SafeSelectedItem = "0";
            m_cbThroughput.SafeSelectedItem = "0";
            m_cbReliability.SafeSelectedItem = "0";
            m_cbMonetaryCost.SafeSelectedItem = "0";
            m_cbReservedbit.SafeSelectedItem = "0";
        }

        /// <summary>
        /// Packs the TOS fields from the low bit up: reserved bit 0, monetary cost 1, reliability
        /// 2, throughput 3, delay 4, and the 3-bit precedence from bit 5. For example, precedence 5
        /// with delay 1 and the rest 0 gives 160 + 16 = 176, which ConvertToBinary renders as "101
        /// 1 0 0 0 0".
        /// </summary>
        public int GetText()
        {
            int strText = Convert.ToInt32(m_cbReservedbit.CurrentValue) + (Convert.ToInt32(m_cbMonetaryCost.CurrentValue) << 1) + (Convert.ToInt32(m_cbReliability.CurrentValue) << 2) + (Convert.ToInt32(m_cbThroughput.CurrentValue) << 3) + (Convert.ToInt32(m_cbDelay.CurrentValue) << 4) + (Convert.ToInt32(m_cbPrecedence.CurrentValue) << 5);
            return strText;
        }

        /// <summary>
        /// ECN occupies bits 0–1 and the DSCP value is shifted above it. For example, DSCP 46 with
        /// ECN 0 gives 46 &lt;&lt; 2 = 184, which renders back as "101110 00".
        /// </summary>
        public int GetDSText()
        {
            int strText = m_cbEcn.CurrentValue + (m_cbDscpCodePoints.CurrentValue << 2);
            return strText;
        }

        /// <summary>
        /// Each item's integer is the 6-bit DSCP value, and its text is that value in binary; for
        /// example, 46 is "101110". GetDSText relies on CurrentValue returning that integer. ECN
        /// items cover all four 2-bit values, 0 through 3. The method requires
        /// globalizationServices to be set and adds items without clearing, so it runs once from
        /// OnInitializeView.
        /// </summary>
        public void intializeDSValue()
        {
            m_cbDscpCodePoints.AddItem(0, "000000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs0"));
            m_cbDscpCodePoints.AddItem(8, "001000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs1"));
            m_cbDscpCodePoints.AddItem(16, "010000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs2"));
            m_cbDscpCodePoints.AddItem(24, "011000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs3"));
            m_cbDscpCodePoints.AddItem(32, "100000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs4"));
            m_cbDscpCodePoints.AddItem(40, "101000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs5"));
            m_cbDscpCodePoints.AddItem(48, "110000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs6"));
            m_cbDscpCodePoints.AddItem(56, "111000", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs7"));
            m_cbDscpCodePoints.AddItem(10, "001010", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf11"));
            m_cbDscpCodePoints.AddItem(12, "001100", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf12"));
            m_cbDscpCodePoints.AddItem(14, "001110", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf13"));
            m_cbDscpCodePoints.AddItem(18, "010010", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf21"));
            m_cbDscpCodePoints.AddItem(20, "010100", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf22"));
            m_cbDscpCodePoints.AddItem(22, "010110", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf23"));
            m_cbDscpCodePoints.AddItem(26, "011010", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf31"));
            m_cbDscpCodePoints.AddItem(28, "011100", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf32"));
            m_cbDscpCodePoints.AddItem(30, "011110", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf33"));
            m_cbDscpCodePoints.AddItem(34, "100010", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf41"));
            m_cbDscpCodePoints.AddItem(36, "100100", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf42"));
            m_cbDscpCodePoints.AddItem(38, "100110", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf43"));
            m_cbDscpCodePoints.AddItem(46, "101110", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointEf"));
            m_cbEcn.AddItem(0, "00", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnNotEct"));
            m_cbEcn.AddItem(1, "01", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct1"));
            m_cbEcn.AddItem(2, "10", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct0"));
            m_cbEcn.AddItem(3, "11", globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnCe"));
        }

        /// <summary>
        /// Precedence items span the eight 3-bit values, and the other fields have one-bit values 0
        /// and 1. Each item text begins with its bit string, then six spaces and a localized
        /// description in parentheses; the reserved bit has no description. GetText packs each
        /// item's integer into the TOS byte.
        /// </summary>
        public void intializeTOSValue()
        {
            m_cbPrecedence.AddItem(0, "000" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceRoutine")) + " )");
            m_cbPrecedence.AddItem(1, "001" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedencePriority")) + " )");
            m_cbPrecedence.AddItem(2, "010" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceImmediate")) + " )");
            m_cbPrecedence.AddItem(3, "011" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlash")) + " )");
            m_cbPrecedence.AddItem(4, "100" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlashOverride")) + " )");
            m_cbPrecedence.AddItem(5, "101" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceCriticEcp")) + " )");
            m_cbPrecedence.AddItem(6, "110" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceInternetControl")) + " )");
            m_cbPrecedence.AddItem(7, "111" + "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceNetworkControl")) + " )");

            m_cbDelay.AddItem(0, "0"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayNormal")) + " )");
            m_cbDelay.AddItem(1, "1"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayLow")) + " )");

            m_cbThroughput.AddItem(0, "0"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputNormal" )) + " )");
            m_cbThroughput.AddItem(1, "1"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputHigh")) + " )");

            m_cbReliability.AddItem(0, "0"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityNormal")) + " )");
            m_cbReliability.AddItem(1, "1"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityHigh")) + " )");

            m_cbMonetaryCost.AddItem(0, "0"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostNormal")) + " )");
            m_cbMonetaryCost.AddItem(1, "1"+ "      " + "( " + (globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostLow")) + " )");

            m_cbReservedbit.AddItem(0, "0");
            m_cbReservedbit.AddItem(1, "1");
        }

        /// <summary>
        ///   Loads the current strings.
        /// </summary>
        protected override void LoadStrings()
        {
            // Adds the display formats in m_tosDsFormatAvailable order and selects the one stored
            // in the setting. If no format matches, index 0 (binary) stays selected. This reads
            // m_tosDsFormat and the shared model, so both must be set before this method runs.
            int selectedIndex = 0;
            TosDsFormater selected = (TosDsFormater)m_tosDsFormat.Value;

            for (Int32 index = 0; index < m_tosDsFormatAvailable.Length; index++)
            {
                m_cbHexBinary.Items.Add(m_etherSamMacIpUdpPageModelLR.StringLoader.GetTosDsFormatItem(m_tosDsFormatAvailable[index]));

                if (m_tosDsFormatAvailable[index] == selected)
                {
                    selectedIndex = index;
                }
            }

            m_cbHexBinary.SelectedIndex = selectedIndex;

            // The DSCP caption is applied both to its label and to the combo's LabelText, with the
            // same localized key.
            m_gpDS.Text = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Title.DS");
            m_gpTOS.Text = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Title.TOS");
            m_cbPrecedence.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Precedence");
            m_cbDelay.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Delay");
            m_cbThroughput.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Throughput");
            m_cbReliability.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.Reliability");
            m_cbMonetaryCost.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.MonetaryCost");
            m_cbReservedbit.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.ReservedBit");
            m_lblTosDs.Text = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.TOSDS");
            m_cbEcn.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.ECN");
            m_lblDscpCodePoints.Text = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.DSCPCodepoints");
            m_cbDscpCodePoints.LabelText = globalizationServices.GetString(Ralsanex.Protocol.Design.Presentation.LanguageStream.ID, "Stream.DSCPCodepoints");
        }

        /// <summary>
        ///   Called when this view need to be initialize.
        /// </summary>
        protected override void OnInitializeView()
        {
            // Both page models use instance 1 of their type.
            var pageModelId = new PageModelID(typeof(EtherSamMacIpUdpPageModel), 1);
            // This page model is requested here and released in Dispose.
            m_etherSamMacIpUdpPageModelLR = (EtherSamMacIpUdpPageModel)PageModelProvider.GetPageModel(pageModelId);
            // The paired Release for this Request is in Dispose, so it must not be moved into
            // UnregisterForEvents without moving the Request as well.
            m_etherSamMacIpUdpPageModelLR.Request();

            var IDpm = new PageModelID(typeof(ProfilePageModel), 1);
            m_profilePageModel = (ProfilePageModel)(PageModelProvider.GetPageModel(IDpm));

            // Must be obtained before the item initializers and setTosDsControl, which all look up
            // localized strings.
            globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();

            intializeDSValue();
            intializeTOSValue();

            // Holds the integer value of the selected TosDsFormater; LoadStrings and the
            // hex/binary handler read and write it.
            m_tosDsFormat = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Stream_TosDsFormat");
            // Runs before the selector has items, so it takes the mode from the model.
            setTosDsControl();
            SetText();

            base.OnInitializeView();

            // The final refresh loads the selector items and display states, then re-renders the
            // fields for the selected stream.
            UpdateTrafficStreamControls();
        }

        /// <summary>
        /// Disposes the specified disposing
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The null checks let Dispose run more than once; clearing the model reference after
            // Release prevents a second Release.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_etherSamMacIpUdpPageModelLR != null)
            {
                m_etherSamMacIpUdpPageModelLR.Release();
                m_etherSamMacIpUdpPageModelLR = null;
            }
            // The base class finishes disposal after this page's own resources are released.
            base.Dispose(disposing);
        }


        /// <summary>
        ///   Required method for Designer support - do not modify the contents of this method with the
        ///   code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpTOS = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbReservedbit = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblReservedbit = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbMonetaryCost = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblMonetaryCost = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbReliability = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblReliability = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbThroughput = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblThroughput = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbDelay = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblDelay = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbPrecedence = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblPrecedence = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpDS = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIGroupBox();
            this.m_cbEcn = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblEcn = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbDscpCodePoints = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.TosDsComboBox();
            this.m_lblDscpCodePoints = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_cbHexBinary = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_cbDestTosDsType = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
            this.m_lblTosDs = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
            this.m_gpTOS.SuspendLayout();
            this.m_gpDS.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_gpTOS
            // 
            this.m_gpTOS.AvsRegistrationName = null;
            this.m_gpTOS.ControlIDString = "TOS";
            this.m_gpTOS.Controls.Add(this.m_cbReservedbit);
            this.m_gpTOS.Controls.Add(this.m_lblReservedbit);
            this.m_gpTOS.Controls.Add(this.m_cbMonetaryCost);
            this.m_gpTOS.Controls.Add(this.m_lblMonetaryCost);
            this.m_gpTOS.Controls.Add(this.m_cbReliability);
            this.m_gpTOS.Controls.Add(this.m_lblReliability);
            this.m_gpTOS.Controls.Add(this.m_cbThroughput);
            this.m_gpTOS.Controls.Add(this.m_lblThroughput);
            this.m_gpTOS.Controls.Add(this.m_cbDelay);
            this.m_gpTOS.Controls.Add(this.m_lblDelay);
            this.m_gpTOS.Controls.Add(this.m_cbPrecedence);
            this.m_gpTOS.Controls.Add(this.m_lblPrecedence);
            this.m_gpTOS.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpTOS.Location = new System.Drawing.Point(4, 35);
            this.m_gpTOS.Name = "m_gpTOS";
            this.m_gpTOS.Size = new System.Drawing.Size(403, 206);
            this.m_gpTOS.TabIndex = 1;
            this.m_gpTOS.TabStop = false;
            this.m_gpTOS.Text = "TOS";
            // 
            // m_cbReservedbit
            // 
            this.m_cbReservedbit.AvsRegistrationName = null;
            this.m_cbReservedbit.ControlIDString = "Reservedbit";
            this.m_cbReservedbit.CurrentValue = 0;
            this.m_cbReservedbit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbReservedbit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbReservedbit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbReservedbit.FormattingEnabled = true;
            this.m_cbReservedbit.Label = this.m_lblReservedbit;
            this.m_cbReservedbit.Location = new System.Drawing.Point(153, 175);
            this.m_cbReservedbit.Name = "m_cbReservedbit";
            this.m_cbReservedbit.Size = new System.Drawing.Size(241, 23);
            this.m_cbReservedbit.TabIndex = 21;
            this.m_cbReservedbit.SelectedIndexChanged += new System.EventHandler(this.m_cmbReservedbit_SelectedIndexChanged);
            // 
            // m_lblReservedbit
            // 
            this.m_lblReservedbit.AvsRegistrationName = null;
            this.m_lblReservedbit.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblReservedbit.ControlIDString = "Reservedbit";
            this.m_lblReservedbit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReservedbit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblReservedbit.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblReservedbit.Location = new System.Drawing.Point(8, 175);
            this.m_lblReservedbit.Name = "m_lblReservedbit";
            this.m_lblReservedbit.Size = new System.Drawing.Size(127, 20);
            this.m_lblReservedbit.TabIndex = 20;
            this.m_lblReservedbit.Text = "Reserved bit";
            // 
            // m_cbMonetaryCost
            // 
            this.m_cbMonetaryCost.AvsRegistrationName = null;
            this.m_cbMonetaryCost.ControlIDString = "MonetaryCost ";
            this.m_cbMonetaryCost.CurrentValue = 0;
            this.m_cbMonetaryCost.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbMonetaryCost.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbMonetaryCost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbMonetaryCost.FormattingEnabled = true;
            this.m_cbMonetaryCost.Label = this.m_lblMonetaryCost;
            this.m_cbMonetaryCost.Location = new System.Drawing.Point(153, 144);
            this.m_cbMonetaryCost.Name = "m_cbMonetaryCost";
            this.m_cbMonetaryCost.Size = new System.Drawing.Size(241, 23);
            this.m_cbMonetaryCost.TabIndex = 19;
            this.m_cbMonetaryCost.SelectedIndexChanged += new System.EventHandler(this.m_cmbMonetaryCost_SelectedIndexChanged);
            // 
            // m_lblMonetaryCost
            // 
            this.m_lblMonetaryCost.AvsRegistrationName = null;
            this.m_lblMonetaryCost.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblMonetaryCost.ControlIDString = "MonetaryCost";
            this.m_lblMonetaryCost.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMonetaryCost.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMonetaryCost.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblMonetaryCost.Location = new System.Drawing.Point(8, 144);
            this.m_lblMonetaryCost.Name = "m_lblMonetaryCost";
            this.m_lblMonetaryCost.Size = new System.Drawing.Size(127, 20);
            this.m_lblMonetaryCost.TabIndex = 18;
            this.m_lblMonetaryCost.Text = "Monetary Cost ";
            // 
            // m_cbReliability
            // 
            this.m_cbReliability.AvsRegistrationName = null;
            this.m_cbReliability.ControlIDString = "Reliability";
            this.m_cbReliability.CurrentValue = 0;
            this.m_cbReliability.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbReliability.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbReliability.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbReliability.FormattingEnabled = true;
            this.m_cbReliability.Label = this.m_lblReliability;
            this.m_cbReliability.Location = new System.Drawing.Point(153, 113);
            this.m_cbReliability.Name = "m_cbReliability";
            this.m_cbReliability.Size = new System.Drawing.Size(241, 23);
            this.m_cbReliability.TabIndex = 17;
            this.m_cbReliability.SelectedIndexChanged += new System.EventHandler(this.m_cmbReliability_SelectedIndexChanged);
            // 
            // m_lblReliability
            // 
            this.m_lblReliability.AvsRegistrationName = null;
            this.m_lblReliability.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblReliability.ControlIDString = "Reliability";
            this.m_lblReliability.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReliability.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblReliability.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblReliability.Location = new System.Drawing.Point(8, 113);
            this.m_lblReliability.Name = "m_lblReliability";
            this.m_lblReliability.Size = new System.Drawing.Size(127, 20);
            this.m_lblReliability.TabIndex = 16;
            this.m_lblReliability.Text = "Reliability";
            // 
            // m_cbThroughput
            // 
            this.m_cbThroughput.AvsRegistrationName = null;
            this.m_cbThroughput.ControlIDString = "Throughput";
            this.m_cbThroughput.CurrentValue = 0;
            this.m_cbThroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbThroughput.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbThroughput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbThroughput.FormattingEnabled = true;
            this.m_cbThroughput.Label = this.m_lblThroughput;
            this.m_cbThroughput.Location = new System.Drawing.Point(153, 82);
            this.m_cbThroughput.Name = "m_cbThroughput";
            this.m_cbThroughput.Size = new System.Drawing.Size(241, 23);
            this.m_cbThroughput.TabIndex = 15;
            this.m_cbThroughput.SelectedIndexChanged += new System.EventHandler(this.m_cmbThroughput_SelectedIndexChanged);
            // 
            // m_lblThroughput
            // 
            this.m_lblThroughput.AvsRegistrationName = null;
            this.m_lblThroughput.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblThroughput.ControlIDString = "Throughput";
            this.m_lblThroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughput.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughput.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblThroughput.Location = new System.Drawing.Point(8, 82);
            this.m_lblThroughput.Name = "m_lblThroughput";
            this.m_lblThroughput.Size = new System.Drawing.Size(127, 20);
            this.m_lblThroughput.TabIndex = 14;
            this.m_lblThroughput.Text = "Throughput";
            // 
            // m_cbDelay
            // 
            this.m_cbDelay.AvsRegistrationName = null;
            this.m_cbDelay.ControlIDString = "Delay";
            this.m_cbDelay.CurrentValue = 0;
            this.m_cbDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbDelay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbDelay.FormattingEnabled = true;
            this.m_cbDelay.Label = this.m_lblDelay;
            this.m_cbDelay.Location = new System.Drawing.Point(153, 51);
            this.m_cbDelay.Name = "m_cbDelay";
            this.m_cbDelay.Size = new System.Drawing.Size(241, 23);
            this.m_cbDelay.TabIndex = 13;
            this.m_cbDelay.SelectedIndexChanged += new System.EventHandler(this.m_cmbDelay_SelectedIndexChanged);
            // 
            // m_lblDelay
            // 
            this.m_lblDelay.AvsRegistrationName = null;
            this.m_lblDelay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDelay.ControlIDString = "Delay";
            this.m_lblDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDelay.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDelay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDelay.Location = new System.Drawing.Point(8, 51);
            this.m_lblDelay.Name = "m_lblDelay";
            this.m_lblDelay.Size = new System.Drawing.Size(127, 20);
            this.m_lblDelay.TabIndex = 12;
            this.m_lblDelay.Text = "Delay";
            // 
            // m_cbPrecedence
            // 
            this.m_cbPrecedence.AvsRegistrationName = null;
            this.m_cbPrecedence.ControlIDString = "Precedence";
            this.m_cbPrecedence.CurrentValue = 0;
            this.m_cbPrecedence.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbPrecedence.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPrecedence.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbPrecedence.FormattingEnabled = true;
            this.m_cbPrecedence.Label = this.m_lblPrecedence;
            this.m_cbPrecedence.Location = new System.Drawing.Point(153, 20);
            this.m_cbPrecedence.Name = "m_cbPrecedence";
            this.m_cbPrecedence.Size = new System.Drawing.Size(241, 23);
            this.m_cbPrecedence.TabIndex = 11;
            this.m_cbPrecedence.SelectedIndexChanged += new System.EventHandler(this.m_cmbPrecedence_SelectedIndexChanged);
            // 
            // m_lblPrecedence
            // 
            this.m_lblPrecedence.AvsRegistrationName = null;
            this.m_lblPrecedence.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblPrecedence.ControlIDString = "Precedence";
            this.m_lblPrecedence.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPrecedence.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPrecedence.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblPrecedence.Location = new System.Drawing.Point(8, 20);
            this.m_lblPrecedence.Name = "m_lblPrecedence";
            this.m_lblPrecedence.Size = new System.Drawing.Size(127, 20);
            this.m_lblPrecedence.TabIndex = 10;
            this.m_lblPrecedence.Text = "Precedence";
            // 
            // m_gpDS
            // 
            this.m_gpDS.AvsRegistrationName = null;
            this.m_gpDS.ControlIDString = "a200CompUIGroupBox1";
            this.m_gpDS.Controls.Add(this.m_cbEcn);
            this.m_gpDS.Controls.Add(this.m_lblEcn);
            this.m_gpDS.Controls.Add(this.m_cbDscpCodePoints);
            this.m_gpDS.Controls.Add(this.m_lblDscpCodePoints);
            this.m_gpDS.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_gpDS.Location = new System.Drawing.Point(4, 35);
            this.m_gpDS.Name = "m_gpDS";
            this.m_gpDS.Size = new System.Drawing.Size(403, 82);
            this.m_gpDS.TabIndex = 0;
            this.m_gpDS.TabStop = false;
            this.m_gpDS.Text = "DS";
            // 
            // m_cbEcn
            // 
            this.m_cbEcn.AvsRegistrationName = null;
            this.m_cbEcn.ControlIDString = "ECN";
            this.m_cbEcn.CurrentValue = 0;
            this.m_cbEcn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbEcn.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbEcn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbEcn.FormattingEnabled = true;
            this.m_cbEcn.Label = this.m_lblEcn;
            this.m_cbEcn.Location = new System.Drawing.Point(153, 51);
            this.m_cbEcn.Name = "m_cbEcn";
            this.m_cbEcn.Size = new System.Drawing.Size(241, 23);
            this.m_cbEcn.TabIndex = 9;
            this.m_cbEcn.SelectionChangeCommitted += new System.EventHandler(this.m_cbEcn_SelectionChangeCommitted);
            // 
            // m_lblEcn
            // 
            this.m_lblEcn.AvsRegistrationName = null;
            this.m_lblEcn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblEcn.ControlIDString = "ECN";
            this.m_lblEcn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblEcn.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblEcn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblEcn.Location = new System.Drawing.Point(8, 51);
            this.m_lblEcn.Name = "m_lblEcn";
            this.m_lblEcn.Size = new System.Drawing.Size(127, 20);
            this.m_lblEcn.TabIndex = 8;
            this.m_lblEcn.Text = "ECN";
            // 
            // m_cbDscpCodePoints
            // 
            this.m_cbDscpCodePoints.AvsRegistrationName = null;
            this.m_cbDscpCodePoints.ControlIDString = "DSCPCodePoints";
            this.m_cbDscpCodePoints.CurrentValue = 0;
            this.m_cbDscpCodePoints.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbDscpCodePoints.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDscpCodePoints.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbDscpCodePoints.FormattingEnabled = true;
            this.m_cbDscpCodePoints.Label = this.m_lblDscpCodePoints;
            this.m_cbDscpCodePoints.Location = new System.Drawing.Point(153, 20);
            this.m_cbDscpCodePoints.Name = "m_cbDscpCodePoints";
            this.m_cbDscpCodePoints.Size = new System.Drawing.Size(241, 23);
            this.m_cbDscpCodePoints.TabIndex = 7;
            this.m_cbDscpCodePoints.SelectionChangeCommitted += new System.EventHandler(this.m_cbDscpCodePoints_SelectionChangeCommitted);
            // 
            // m_lblDscpCodePoints
            // 
            this.m_lblDscpCodePoints.AvsRegistrationName = null;
            this.m_lblDscpCodePoints.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblDscpCodePoints.ControlIDString = "DSCPCodePoints";
            this.m_lblDscpCodePoints.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDscpCodePoints.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDscpCodePoints.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblDscpCodePoints.Location = new System.Drawing.Point(8, 20);
            this.m_lblDscpCodePoints.Name = "m_lblDscpCodePoints";
            this.m_lblDscpCodePoints.Size = new System.Drawing.Size(127, 20);
            this.m_lblDscpCodePoints.TabIndex = 6;
            this.m_lblDscpCodePoints.Text = "DSCP Codepoints";
            // 
            // m_cbHexBinary
            // 
            this.m_cbHexBinary.AvsRegistrationName = null;
            this.m_cbHexBinary.ControlIDString = "HexBinary";
            this.m_cbHexBinary.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbHexBinary.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbHexBinary.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbHexBinary.FormattingEnabled = true;
            this.m_cbHexBinary.Label = null;
            this.m_cbHexBinary.Location = new System.Drawing.Point(247, 8);
            this.m_cbHexBinary.Name = "m_cbHexBinary";
            this.m_cbHexBinary.Size = new System.Drawing.Size(151, 23);
            this.m_cbHexBinary.TabIndex = 6;
            this.m_cbHexBinary.SelectionChangeCommitted += new System.EventHandler(this.m_cbHexBinary_SelectionChangeCommitted);
            // 
            // m_cbDestTosDsType
            // 
            this.m_cbDestTosDsType.AvsRegistrationName = null;
            this.m_cbDestTosDsType.ControlIDString = "TosDs";
            this.m_cbDestTosDsType.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_cbDestTosDsType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbDestTosDsType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_cbDestTosDsType.FormattingEnabled = true;
            this.m_cbDestTosDsType.Label = null;
            this.m_cbDestTosDsType.Location = new System.Drawing.Point(88, 8);
            this.m_cbDestTosDsType.Name = "m_cbDestTosDsType";
            this.m_cbDestTosDsType.Size = new System.Drawing.Size(151, 23);
            this.m_cbDestTosDsType.TabIndex = 5;
            this.m_cbDestTosDsType.SelectionChangeCommitted += new System.EventHandler(this.m_cmbTosDs_SelectionChangeCommitted);
            // 
            // m_lblTosDs
            // 
            this.m_lblTosDs.AvsRegistrationName = null;
            this.m_lblTosDs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.m_lblTosDs.ControlIDString = "TosDs";
            this.m_lblTosDs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTosDs.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTosDs.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_lblTosDs.Location = new System.Drawing.Point(8, 8);
            this.m_lblTosDs.Name = "m_lblTosDs";
            this.m_lblTosDs.Size = new System.Drawing.Size(78, 20);
            this.m_lblTosDs.TabIndex = 4;
            this.m_lblTosDs.Text = "TOS / DS";
            // 
            // EtherSamTosDsBackgroundConfig
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.Controls.Add(this.m_cbHexBinary);
            this.Controls.Add(this.m_cbDestTosDsType);
            this.Controls.Add(this.m_lblTosDs);
            this.Controls.Add(this.m_gpTOS);
            this.Controls.Add(this.m_gpDS);
            this.Name = "TosDsBackgroundConfig";
            this.Size = new System.Drawing.Size(413, 248);
            this.m_gpTOS.ResumeLayout(false);
            this.m_gpDS.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
