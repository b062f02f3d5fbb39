/*
 * Edits the type-of-service/DS byte of the selected traffic stream, either as six TOS fields or as
 * a DSCP and ECN pair, and stores the packed 8-bit integer in the shared multi-stream page model.
 * User choices flow from the combo handlers through GetText or GetDSText into TOSDSValueTyped. The
 * reverse path turns the stored integer into grouped binary text with ConvertToBinary in SetText,
 * and LoadValue splits that text back into the combos. The TOS/DS mode lives in the model's
 * TosDSStatus and decides which group box is shown and which bit layout is used. OnInitializeView
 * must run before anything touches the model, the globalization service or the format setting, and
 * the model's ModelChanged event drives a full refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
    /// <summary>
    /// One stored integer serves both modes, so switching the mode shows the same value in the
    /// other layout rather than clearing it.
    /// </summary>
    public class TosDsBackgroundConfig : ProtocolPage
    {
        /// <summary>
        /// Acquired and requested in OnInitializeView; every handler reads and writes the selected
        /// stream's TOS/DS mode and value through it.
        /// </summary>
        TrafficGenMultiStreamConfigPageModel m_multiStreamConfigPageModel;
        /// <summary>
        /// Grouped binary text of the stored value, written by SetText and split on spaces by
        /// LoadValue; for example 176 in TOS mode is held as "101 1 0 0 0 0".
        /// </summary>
        String m_tosDsText;

        private IGlobalizationServices globalizationServices;
        /// <summary>
        /// Persisted hex/binary display choice, holding a TosDsFormater cast to int.
        /// </summary>
        private SuiSetting<int> m_tosDsFormat;
        /// <summary>
        /// The order of this array fixes the mapping between m_cbHexBinary indices and formats,
        /// which both LoadStrings and the selection handler rely on.
        /// </summary>
        private readonly TosDsFormater[] m_tosDsFormatAvailable;

        public TosDsBackgroundConfig()
        {
            InitializeComponent();
            // Index 0 is binary and index 1 is hex, so LoadStrings selects binary when the stored
            // format matches neither.
            m_tosDsFormatAvailable = new TosDsFormater[2];
            m_tosDsFormatAvailable[0] = TosDsFormater.TosDsFormatBinary;
            m_tosDsFormatAvailable[1] = TosDsFormater.TosDsFormatHex;
        }

        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbDestTosDsType);
            base.RegisterControlsForAutomation();
        }

        protected override void RegisterForEvents()
        {
            // Forces an immediate repaint before the model subscription starts.
            Invalidate();
            Update();

            // Detached again in UnregisterForEvents; each model change rebuilds the mode list, the
            // display states and the field values.
            m_multiStreamConfigPageModel.ModelChanged += m_trafficGenBackgroundConfigPageModel_ModelChanged;
        }

        protected override void UnregisterForEvents()
        {
            m_multiStreamConfigPageModel.ModelChanged -= m_trafficGenBackgroundConfigPageModel_ModelChanged;
        }

        private void m_trafficGenBackgroundConfigPageModel_ModelChanged(object sender, EventArgs e)
        {
            UpdateTrafficStreamControls();
        }

        private void m_cmbTosDs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The mode is written to the model first because SetText reads it back from
            // TosDSStatus to choose the bit layout; the items are the model's max and min strings
            // from LoadTrafficStreamControls.
            m_multiStreamConfigPageModel.TosDSStatus.SetValue(SelectedStream, m_cbDestTosDsType.SelectedItem.ToString());
            setTosDsControl();
            // Shows the unchanged stored integer again in the layout of the newly chosen mode.
            SetText();
        }

        private void setTosDsControl()
        {
            // Falls back to the model value when the combo has no selection, as happens when
            // OnInitializeView calls this before the combo has items; any option other than the
            // localized TOS string shows the DS box.
            String tosDsOption = m_cbDestTosDsType.SelectedItem != null ? (String)m_cbDestTosDsType.SelectedItem : m_multiStreamConfigPageModel.TosDSStatus.GetValue(SelectedStream);
            if (tosDsOption == globalizationServices.GetString(LanguageStream.ID, "Stream.TOS"))
            {
                m_gpTOS.Visible = true;
                m_gpDS.Visible = false;
                // Both group boxes sit at the same spot in the designer, so only the visible one
                // occupies it.
                m_gpTOS.Location = new Point(4, 35);
            }
            else
            {
                m_gpTOS.Visible = false;
                m_gpDS.Visible = true;
                m_gpDS.Location = new Point(4, 35);
            }
        }

        private void m_cbHexBinary_SelectionChangeCommitted(object sender, EventArgs e)
        {
            int selectedIndex = m_cbHexBinary.SelectedIndex;
            // Guards against index -1 and anything past the two known formats; in those cases the
            // setting stays as it was, but the model is still asked to reformat.
            if (selectedIndex >= 0 && selectedIndex < m_tosDsFormatAvailable.Length)
            {
                m_tosDsFormat.Value = (int)m_tosDsFormatAvailable[selectedIndex];
            }
            m_multiStreamConfigPageModel.TosDsFormater();
        }

        private void m_cmbPrecedence_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each of the six TOS handlers recomputes the whole byte from every field, not just
            // the changed one. They listen to SelectedIndexChanged, which in WinForms also fires
            // for selection changes made from code, so loading values into these combos can write
            // the recomputed byte back to the model.
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cmbDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cmbThroughput_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cmbReliability_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cmbMonetaryCost_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cmbReservedbit_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetText());
        }

        private void m_cbDscpCodePoints_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // DSCP and ECN both repack through GetDSText; SelectionChangeCommitted fires only for
            // user selections, so assignments made in LoadValue do not write back.
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetDSText());
        }

        private void m_cbEcn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            m_multiStreamConfigPageModel.TOSDSValueTyped.SetValue(SelectedStream, GetDSText());
        }

        private void UpdateTrafficStreamControls()
        {
            // Layout is suspended so the list rebuild, the visibility swap and the text reload lay
            // out once. The order matters: the items must exist before SetTrafficStreamControls
            // selects the model's mode, and the mode must be selected before setTosDsControl reads
            // it.
            SuspendLayout();
            LoadTrafficStreamControls();
            SetTrafficStreamControls();
            setTosDsControl();
            SetText();
            ResumeLayout();
        }

        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            // Reapplies group-box visibility once the view has been shown.
            setTosDsControl();
        }

        private void LoadTrafficStreamControls()
        {
            // Cleared first so repeated model changes do not pile up entries; afterwards the list
            // holds two entries, max then min.
            m_cbDestTosDsType.Items.Clear();
            m_cbDestTosDsType.Items.Add(m_multiStreamConfigPageModel.TosDSStatus.GetMax(SelectedStream));
            m_cbDestTosDsType.Items.Add(m_multiStreamConfigPageModel.TosDSStatus.GetMin(SelectedStream));
        }

        private void SetTrafficStreamControls()
        {
            // Every field combo takes the same display state as the mode selector, so all of them
            // are enabled or disabled together.
            m_cbDestTosDsType.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbDestTosDsType.SafeSelectedItem = m_multiStreamConfigPageModel.TosDSStatus.GetValue(SelectedStream);
            m_cbPrecedence.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbDelay.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbThroughput.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbReliability.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbMonetaryCost.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbReservedbit.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbDscpCodePoints.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
            m_cbEcn.DisplayState = m_multiStreamConfigPageModel.TosDSStatus.GetDisplayState(SelectedStream);
         }

        private void SetText()
        {
            // The TOS layout is 8 digits in 6 groups: 3 precedence bits, then five single bits.
            // The DS layout is 6 DSCP bits and 2 ECN bits. Any mode other than the DS string uses
            // the TOS layout.
            string tosDsdataformat = "HHH H H H H H";
            if (m_multiStreamConfigPageModel.TosDSStatus.GetValue(SelectedStream) == globalizationServices.GetString(LanguageStream.ID, "Stream.DS"))
            {
                tosDsdataformat = "HHHHHH HH";
            }

            m_tosDsText = ConvertToBinary(m_multiStreamConfigPageModel.TOSDSValueTyped.GetValue(SelectedStream), tosDsdataformat);
            LoadValue();
        }

        /// <summary>
        /// Writes the low bits of intValue most significant first, split into groups sized by the
        /// space-separated runs in format; the characters of format are never read, only their
        /// counts.
        /// </summary>
        public static string ConvertToBinary(int intValue, string format)
        {
            StringBuilder binaryText = new StringBuilder();
            string[] groups = format.Split(' ');
            // The bit count is the format length minus the separators; for "HHH H H H H H" that is
            // 13 - 6 + 1 = 8. Bits above this count are dropped.
            int bitCount = format.Length - groups.GetLength(0) + 1;
            int[] bits = new int[bitCount];
            for (int bit = 0; bit < bitCount; bit++)
            {
                // bits[0] holds the least significant bit.
                bits[bit] = (intValue >> bit) & 1;
            }

            // Walking down from the top bit gives the first group the highest bits; 184 with
            // "HHHHHH HH" is 10111000, which becomes "101110 00".
            int bitIndex = bitCount - 1;
            for (int group = 0; group < groups.GetLength(0); group++)
            {
                for (int digit = 0; digit < groups[group].Length; digit++)
                {
                    binaryText.Append(bits[bitIndex--].ToString());
                }
                // Spaces go only between groups, never after the last one.
                if (group != groups.GetLength(0) - 1)
                {
                    binaryText.Append(" ");
                }
            }
            return binaryText.ToString();
        }

        public void LoadValue()
        {
            // The mode is compared with the localized TOS string; any other mode takes the DS
            // branch.
            if (m_multiStreamConfigPageModel.TosDSStatus.GetValue(SelectedStream) == globalizationServices.GetString(LanguageStream.ID, "Stream.TOS"))
            {
                if (m_tosDsText != string.Empty)
                {
                    string[] values = m_tosDsText.Split(' ');
                    // Six parts match the TOS layout written by SetText; any other count falls
                    // back to the all-zero defaults.
                    if (values.Length == 6)
                    {
                        // Parts are taken in group order, precedence first and reserved bit last.
                        m_cbPrecedence.Text = values[0];
                        m_cbDelay.Text = values[1];
                        m_cbThroughput.Text = values[2];
                        m_cbReliability.Text = values[3];
                        m_cbMonetaryCost.Text = values[4];
                        m_cbReservedbit.Text = values[5];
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
                if (m_tosDsText != string.Empty)
                {
                    string[] values = m_tosDsText.Split(' ');
                    // Two parts match the DS layout; any other count resets both combos to zero.
                    if (values.Length == 2)
                    {
                        m_cbDscpCodePoints.Text = values[0];
                        m_cbEcn.Text = values[1];

                        if (m_cbDscpCodePoints.Text == "")
                        {
                            m_cbDscpCodePoints.Text = "000000";
                        }
                    }
                    else
                    {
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
        /// Selects the all-zero entry of each TOS field; used when the stored text cannot be split
        /// into six fields.
        /// </summary>
        public void SetDefaultTosValues()
        {
            m_cbPrecedence.SafeSelectedItem = Convert.ToString("000");
            m_cbDelay.SafeSelectedItem = Convert.ToString("0");
            m_cbThroughput.SafeSelectedItem = Convert.ToString("0");
            m_cbReliability.SafeSelectedItem = Convert.ToString("0");
            m_cbMonetaryCost.SafeSelectedItem = Convert.ToString("0");
            m_cbReservedbit.SafeSelectedItem = Convert.ToString("0");
        }

        public int GetText()
        {
            // Packs the fields into one byte: reserved bit in bit 0, monetary cost in bit 1,
            // reliability in bit 2, throughput in bit 3, delay in bit 4 and precedence in bits 5
            // to 7. Precedence 5 with delay 1 and the rest 0 gives 160 + 16 = 176.
            int tosTotal = Convert.ToInt32(m_cbReservedbit.CurrentValue) + (Convert.ToInt32(m_cbMonetaryCost.CurrentValue) << 1) + (Convert.ToInt32(m_cbReliability.CurrentValue) << 2) +
                (Convert.ToInt32(m_cbThroughput.CurrentValue) << 3) + (Convert.ToInt32(m_cbDelay.CurrentValue) << 4) + (Convert.ToInt32(m_cbPrecedence.CurrentValue) << 5);
            return tosTotal;
        }

        public int GetDSText()
        {
            // ECN fills the low two bits and DSCP the upper six; DSCP 46 with ECN 0 gives 46 * 4 =
            // 184.
            int DSTotal = m_cbEcn.CurrentValue + (m_cbDscpCodePoints.CurrentValue << 2);
            return DSTotal;
        }

        /// <summary>
        /// Each DSCP item pairs its 6-bit value with the matching binary text and a localized
        /// description, and the ECN items cover all four 2-bit values. It needs
        /// globalizationServices, so it runs only after that service is fetched in
        /// OnInitializeView.
        /// </summary>
        public void intializeDSValue()
        {
            m_cbDscpCodePoints.AddItem((Object)0, "000000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs0"));
            m_cbDscpCodePoints.AddItem((Object)8, "001000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs1"));
            m_cbDscpCodePoints.AddItem((Object)16, "010000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs2"));
            m_cbDscpCodePoints.AddItem((Object)24, "011000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs3"));
            m_cbDscpCodePoints.AddItem((Object)32, "100000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs4"));
            m_cbDscpCodePoints.AddItem((Object)40, "101000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs5"));
            m_cbDscpCodePoints.AddItem((Object)48, "110000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs6"));
            m_cbDscpCodePoints.AddItem((Object)56, "111000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs7"));
            m_cbDscpCodePoints.AddItem((Object)10, "001010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf11"));
            m_cbDscpCodePoints.AddItem((Object)12, "001100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf12"));
            m_cbDscpCodePoints.AddItem((Object)14, "001110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf13"));
            m_cbDscpCodePoints.AddItem((Object)18, "010010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf21"));
            m_cbDscpCodePoints.AddItem((Object)20, "010100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf22"));
            m_cbDscpCodePoints.AddItem((Object)22, "010110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf23"));
            m_cbDscpCodePoints.AddItem((Object)26, "011010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf31"));
            m_cbDscpCodePoints.AddItem((Object)28, "011100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf32"));
            m_cbDscpCodePoints.AddItem((Object)30, "011110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf33"));
            m_cbDscpCodePoints.AddItem((Object)34, "100010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf41"));
            m_cbDscpCodePoints.AddItem((Object)36, "100100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf42"));
            m_cbDscpCodePoints.AddItem((Object)38, "100110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf43"));
            m_cbDscpCodePoints.AddItem((Object)46, "101110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointEf"));

            m_cbEcn.AddItem((Object)0, "00", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnNotEct"));
            m_cbEcn.AddItem((Object)1, "01", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct1"));
            m_cbEcn.AddItem((Object)2, "10", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct0"));
            m_cbEcn.AddItem((Object)3, "11", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnCe"));
        }

        /// <summary>
        /// Precedence gets all eight 3-bit values and each single-bit field gets its two values.
        /// Each display text starts with the binary value and adds a localized meaning, except the
        /// reserved bit, which shows only the digit.
        /// </summary>
        public void intializeTOSValue()
        {
            m_cbPrecedence.AddItem((Object)0, "000      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceRoutine") + " )");
            m_cbPrecedence.AddItem((Object)1, "001      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedencePriority") + " )");
            m_cbPrecedence.AddItem((Object)2, "010      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceImmediate") + " )");
            m_cbPrecedence.AddItem((Object)3, "011      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlash") + " )");
            m_cbPrecedence.AddItem((Object)4, "100      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlashOverride") + " )");
            m_cbPrecedence.AddItem((Object)5, "101      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceCriticEcp") + " )");
            m_cbPrecedence.AddItem((Object)6, "110      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceInternetControl") + " )");
            m_cbPrecedence.AddItem((Object)7, "111      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceNetworkControl") + " )");

            m_cbDelay.AddItem((Object)0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayNormal") + " )");
            m_cbDelay.AddItem((Object)1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayLow") + " )");

            m_cbThroughput.AddItem((Object)0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputNormal") + " )");
            m_cbThroughput.AddItem((Object)1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputHigh") + " )");

            m_cbReliability.AddItem((Object)0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityNormal") + " )");
            m_cbReliability.AddItem((Object)1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityHigh") + " )");

            m_cbMonetaryCost.AddItem((Object)0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostNormal") + " )");
            m_cbMonetaryCost.AddItem((Object)1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostLow") + " )");

            m_cbReservedbit.AddItem((Object)0, "0");
            m_cbReservedbit.AddItem((Object)1, "1");
        }

        protected override void LoadStrings()
        {
            // Stays at 0 (binary) when the stored setting matches no known format; this method
            // reads m_tosDsFormat and the page model, so it relies on both being assigned first.
            int selectedIndex = 0;
            TosDsFormater tosDsFormat = (TosDsFormater)m_tosDsFormat.Value;
            for (int i = 0; i < m_tosDsFormatAvailable.Length; i++)
            {
                m_cbHexBinary.Items.Add(m_multiStreamConfigPageModel.StringLoader.GetTosDsFormatItem(m_tosDsFormatAvailable[i]));
                if (m_tosDsFormatAvailable[i] == tosDsFormat)
                {
                    selectedIndex = i;
                }
            }

            // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so the
            // stored setting is not rewritten here.
            m_cbHexBinary.SelectedIndex = selectedIndex;

            m_gpDS.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.Title.DS");
            m_gpTOS.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.Title.TOS");
            m_cbPrecedence.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Precedence");
            m_cbDelay.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Delay");
            m_cbThroughput.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Throughput");
            m_cbReliability.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Reliability");
            m_cbMonetaryCost.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.MonetaryCost");
            m_cbReservedbit.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.ReservedBit");

            m_lblTosDs.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TOSDS");
            m_cbEcn.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.ECN");
            m_cbDscpCodePoints.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.DSCPCodepoints");
            m_lblDscpCodePoints.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.DSCPCodepoints");
        }

        protected override void OnInitializeView()
        {
            // Request here is paired with Release in Dispose.
            m_multiStreamConfigPageModel = (TrafficGenMultiStreamConfigPageModel)PageModelProvider.GetPageModel(
                new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1));

            m_multiStreamConfigPageModel.Request();

            // Must be set before any call that reads SelectedStream, which the steps below all do.
            m_isBackgroundStreamSupported = ((IProtocolModelProviderProvider)PageModelProvider).GetModelProvider<IFrameAnalyzerScenarioModelProvider>().IsMultiStreamSupported;

            // Fetched before the combos are filled and before every localized lookup that follows.
            globalizationServices = WorkContext.Services.GetService<IGlobalizationServices>();
            intializeDSValue();
            intializeTOSValue();
            // LoadStrings reads this setting, so it has to be assigned before LoadStrings runs.
            m_tosDsFormat = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Stream_TosDsFormat");
            // These run before the mode combo has items, so setTosDsControl takes the mode from
            // the model.
            setTosDsControl();
            SetText();

            base.OnInitializeView();
            // Full refresh after the base initialization: fills the mode list, selects the model's
            // mode and reloads the field values.
            UpdateTrafficStreamControls();
         }

        /// <summary>
        /// Specifies the stream being viewed, returns Unknown if multi-stream is not supported
        /// </summary>
        public ETrafficStreamIdentifier SelectedStream
        {
            get
            {
                // When multi-stream is off, returns TrafficStreamIdentifierNone without reading
                // the page model's Stream.
                return !m_isBackgroundStreamSupported ? ETrafficStreamIdentifier.TrafficStreamIdentifierNone : m_multiStreamConfigPageModel.Stream.SelectedValue;
            }
        }

        /// <summary>
        /// Set once in OnInitializeView from the scenario model provider.
        /// </summary>
        private bool m_isBackgroundStreamSupported;

        #region designer generated code

        // required designer variable.
        private IContainer components = null;
        /// <summary>
        /// Both group boxes are placed at (4, 35), and setTosDsControl keeps only one of them
        /// visible.
        /// </summary>
        private A200CompUIGroupBox m_gpDS;
        private A200CompUIGroupBox m_gpTOS;
        /// <summary>
        /// These TosDsComboBox fields expose the integer CurrentValue that GetText and GetDSText
        /// pack.
        /// </summary>
        private TosDsComboBox m_cbEcn;
        private A200CompUILabel m_lblEcn;
        private TosDsComboBox m_cbDscpCodePoints;
        private A200CompUILabel m_lblDscpCodePoints;
        /// <summary>
        /// Hex/binary selector; its indices map to m_tosDsFormatAvailable.
        /// </summary>
        private A200CompUIComboBox m_cbHexBinary;
        /// <summary>
        /// Mode selector holding the two TosDSStatus strings.
        /// </summary>
        private A200CompUIComboBox m_cbDestTosDsType;
        private A200CompUILabel m_lblTosDs;
        private TosDsComboBox m_cbReservedbit;
        private A200CompUILabel m_lblReservedbit;
        private TosDsComboBox m_cbMonetaryCost;
        private A200CompUILabel m_lblMonetaryCost;
        private TosDsComboBox m_cbReliability;
        private A200CompUILabel m_lblReliability;
        private TosDsComboBox m_cbThroughput;
        private A200CompUILabel m_lblThroughput;
        private TosDsComboBox m_cbDelay;
        private A200CompUILabel m_lblDelay;
        private TosDsComboBox m_cbPrecedence;
        private A200CompUILabel m_lblPrecedence;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Setting the reference to null after Release makes a repeated Dispose skip the
            // release.
            if (disposing && m_multiStreamConfigPageModel != null)
            {
                m_multiStreamConfigPageModel.Release();
                m_multiStreamConfigPageModel = null;
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gpTOS = new A200CompUIGroupBox();
            this.m_cbReservedbit = new TosDsComboBox();
            this.m_lblReservedbit = new A200CompUILabel();
            this.m_cbMonetaryCost = new TosDsComboBox();
            this.m_lblMonetaryCost = new A200CompUILabel();
            this.m_cbReliability = new TosDsComboBox();
            this.m_lblReliability = new A200CompUILabel();
            this.m_cbThroughput = new TosDsComboBox();
            this.m_lblThroughput = new A200CompUILabel();
            this.m_cbDelay = new TosDsComboBox();
            this.m_lblDelay = new A200CompUILabel();
            this.m_cbPrecedence = new TosDsComboBox();
            this.m_lblPrecedence = new A200CompUILabel();
            this.m_gpDS = new A200CompUIGroupBox();
            this.m_cbEcn = new TosDsComboBox();
            this.m_lblEcn = new A200CompUILabel();
            this.m_cbDscpCodePoints = new TosDsComboBox();
            this.m_lblDscpCodePoints = new A200CompUILabel();
            this.m_cbHexBinary = new A200CompUIComboBox();
            this.m_cbDestTosDsType = new A200CompUIComboBox();
            this.m_lblTosDs = new A200CompUILabel();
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
            this.m_cbReservedbit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblReservedbit.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblReservedbit.ControlIDString = "Reservedbit";
            this.m_lblReservedbit.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReservedbit.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblReservedbit.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbMonetaryCost.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblMonetaryCost.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblMonetaryCost.ControlIDString = "MonetaryCost";
            this.m_lblMonetaryCost.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblMonetaryCost.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblMonetaryCost.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbReliability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblReliability.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblReliability.ControlIDString = "Reliability";
            this.m_lblReliability.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblReliability.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblReliability.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbThroughput.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblThroughput.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblThroughput.ControlIDString = "Throughput";
            this.m_lblThroughput.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblThroughput.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblThroughput.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblDelay.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDelay.ControlIDString = "Delay";
            this.m_lblDelay.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDelay.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDelay.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbPrecedence.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblPrecedence.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblPrecedence.ControlIDString = "Precedence";
            this.m_lblPrecedence.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblPrecedence.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblPrecedence.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbEcn.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblEcn.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblEcn.ControlIDString = "ECN";
            this.m_lblEcn.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblEcn.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblEcn.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbDscpCodePoints.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblDscpCodePoints.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblDscpCodePoints.ControlIDString = "DSCPCodePoints";
            this.m_lblDscpCodePoints.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblDscpCodePoints.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblDscpCodePoints.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbHexBinary.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_cbDestTosDsType.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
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
            this.m_lblTosDs.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.m_lblTosDs.ControlIDString = "TosDs";
            this.m_lblTosDs.DisplayState = Ralsanex.Protocol.Services.UI.Controls.DisplayState.Editable;
            this.m_lblTosDs.Font = new System.Drawing.Font("Tahoma", 9.25F);
            this.m_lblTosDs.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.m_lblTosDs.Location = new System.Drawing.Point(8, 8);
            this.m_lblTosDs.Name = "m_lblTosDs";
            this.m_lblTosDs.Size = new System.Drawing.Size(78, 20);
            this.m_lblTosDs.TabIndex = 4;
            this.m_lblTosDs.Text = "TOS / DS";
            // 
            // TosDsBackgroundConfig
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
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

        #endregion
    }
}
