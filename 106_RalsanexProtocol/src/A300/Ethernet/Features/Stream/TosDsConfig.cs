/*
 * Provides a settings page for editing one 8-bit value, either as an IPv4 TOS byte split into six
 * fields or as a DS byte split into a DSCP code point and an ECN pair. OnInitializeView fetches
 * the shared TrafficStreamPageModel, fills the combos, and renders the model's integer
 * TosDsValueTyped as grouped bit text with ConvertToBinary and LoadValue. Field combos turn the
 * selection back into an integer with GetText (TOS) or GetDSText (DS) and write it to the model.
 * TosDsStatus holds the chosen mode string, its two choices and the display state. ModelChanged
 * events from the model refresh the type combo and the display states.
 */
#pragma warning disable 1591

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Ralsanex.Kernos.UI.Framework;
    using Ralsanex.Protocol.Design.Presentation;
    using Ralsanex.Protocol.Design.Presentation.CF;
    using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
    using Ralsanex.Protocol.Design.UI;
    using Ralsanex.Protocol.Services.UI.Controls;
    using Ralsanex.Protocol.Stream.Presentation;

    /// <summary>
    /// Page control with a designer-built layout; the two group boxes sit at the same spot and only
    /// the one matching the current mode is shown.
    /// </summary>
    [CLSCompliant(false)]
    public class TosDsConfig : ProtocolPage
    {
        /// <summary>
        /// The order of this array is the order of items in m_cbHexBinary, so a selected index maps
        /// straight to a format here (0 is binary, 1 is hex).
        /// </summary>
        readonly TosDsFormater[] m_tosDsFormatAvailable = new TosDsFormater[] { TosDsFormater.TosDsFormatBinary,TosDsFormater.TosDsFormatHex};
        private IGlobalizationServices globalizationServices;
        /// <summary>
        /// Persisted setting that stores the chosen TosDsFormater as an int; LoadStrings reads it
        /// to preselect the format combo.
        /// </summary>
        private SuiSetting<int> m_tosDsFormat;
        /// <summary>
        /// Last bit string built by SetText, e.g. "101 1 1 0 0 0" for TOS or "101110 00" for DS;
        /// LoadValue splits it on spaces to fill the field combos.
        /// </summary>
        string m_tosDsText;
        /// <summary>
        /// Shared page model taken from the provider in OnInitializeView and released in Dispose;
        /// most methods here use it without a null check, so they are only valid between those two
        /// calls.
        /// </summary>
        TrafficStreamPageModel m_trafficStreamPageModel;
        private System.ComponentModel.IContainer components;
        private A200CompUIGroupBox m_gpDS;
        private A200CompUIGroupBox m_gpTOS;
        private TosDsComboBox m_cbEcn;
        private A200CompUILabel m_lblEcn;
        private TosDsComboBox m_cbDscpCodePoints;
        private A200CompUILabel m_lblDscpCodePoints;
        private A200CompUIComboBox m_cbHexBinary;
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
        public TosDsConfig()
        {
            // Creates the controls and hooks their change events; the model and services are not
            // available yet, so nothing here touches them.
            this.InitializeComponent();
        }
        protected override void RegisterControlsForAutomation()
        {
            // Adds the TOS/DS mode combo to the automation registry before the base class
            // registers its own controls.
            base.RegisterControl(this.m_cbDestTosDsType);
            base.RegisterControlsForAutomation();
        }
        protected override void RegisterForEvents()
        {
            // Forces a repaint before the page starts listening to model changes.
            this.Invalidate();
            this.Update();
            this.m_trafficStreamPageModel.ModelChanged += new EventHandler(this.m_trafficStreamPageModel_ModelChanged);
        }
        protected override void UnregisterForEvents()
        {
            // A new delegate for the same target and method compares equal, so this removes the
            // handler added in RegisterForEvents.
            this.m_trafficStreamPageModel.ModelChanged -= new EventHandler(this.m_trafficStreamPageModel_ModelChanged);
        }
        private void m_trafficStreamPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Any model change reloads the mode choices and reapplies display states; it does not
            // re-render the bit fields.
            this.UpdateTrafficStreamControls();
        }

        private void m_cmbTosDs_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // The model is updated first because setTosDsControl and SetText then read the mode.
            // SetText redraws the same integer in the new mode's layout.
            this.m_trafficStreamPageModel.TosDsStatus.Value = m_cbDestTosDsType.SelectedItem.ToString();
            setTosDsControl();
            this.SetText();
        }

        private void setTosDsControl()
        {
            // Falls back to the model's stored mode when the combo has no selection yet, as on
            // first show before the items are loaded.
            string TosDsResource = null != m_cbDestTosDsType.SelectedItem ? (string)m_cbDestTosDsType.SelectedItem : this.m_trafficStreamPageModel.TosDsStatus.Value;
            // Compares against the localized name, so the combo items must be the same localized
            // strings. Any value other than the TOS name, including null, selects the DS layout.
            if (TosDsResource == this.globalizationServices.GetString(LanguageStream.ID, "Stream.TOS"))
            {
                this.m_gpTOS.Visible = true;
                this.m_gpDS.Visible = false;
                // Both groups share the point (4, 35), so the visible one takes the slot under the
                // mode combo.
                this.m_gpTOS.Location = new System.Drawing.Point(4, 35);
            }
            else
            {
                this.m_gpTOS.Visible = false;
                this.m_gpDS.Visible = true;
                this.m_gpDS.Location = new System.Drawing.Point(4, 35);
            }

         }

        private void m_cbHexBinary_SelectionChangeCommitted(object sender, EventArgs e)
         {
           int index = m_cbHexBinary.SelectedIndex;
             // Guards against index -1 (no selection) or an index past the array; in those cases
             // the stored format is left as it was.
             if ((-1 < index) && (index < m_tosDsFormatAvailable.Length) )
             {
                m_tosDsFormat.Value = (int)m_tosDsFormatAvailable[index];
              }
              // The model is asked to apply the format even when the setting was not changed.
              m_trafficStreamPageModel.TosDsFormater();                            
        }

        private void m_cmbPrecedence_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every TOS field handler rebuilds the whole byte from all six combos, so changing one
            // field keeps the other five as they are.
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cmbDelay_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cmbThroughput_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cmbReliability_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cmbMonetaryCost_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cmbReservedbit_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetText();
        }

        private void m_cbDscpCodePoints_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // DS changes rebuild the byte from the DSCP and ECN combos. SelectionChangeCommitted
            // fires only on user picks, not when LoadValue sets the text in code.
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetDSText();
        }



        private void m_cbEcn_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same composition as the DSCP handler, so either DS combo yields the full byte.
            this.m_trafficStreamPageModel.TosDsValueTyped.Value = GetDSText();
        }
        private void UpdateTrafficStreamControls()
        {
            // Layout is suspended so clearing and refilling the mode combo does not cause several
            // relayouts.
            this.SuspendLayout();         
            this.LoadTrafficStreamControls();
            this.SetTrafficStreamControls();
            this.ResumeLayout();
        }
        protected override void OnShowViewCompleted(IViewInfo displayInfo)
        {
            setTosDsControl();
        }  
        private void LoadTrafficStreamControls()
        {

            // Cleared first so repeated model changes do not pile up duplicate mode entries.
            m_cbDestTosDsType.Items.Clear();

            // The model's Max and Min are the two mode choices, added in that order.
            // setTosDsControl later casts the selected item to string.
            m_cbDestTosDsType.Items.Add(m_trafficStreamPageModel.TosDsStatus.Max);
            m_cbDestTosDsType.Items.Add(m_trafficStreamPageModel.TosDsStatus.Min);

        }
        private void SetTrafficStreamControls()
        {

            // One display state from TosDsStatus governs the mode combo and all eight field
            // combos, so they become editable or read-only together.
            this.m_cbDestTosDsType.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;          
            // Reselects the model's stored mode after the items were rebuilt.
            this.m_cbDestTosDsType.SafeSelectedItem = this.m_trafficStreamPageModel.TosDsStatus.Value; 
            this.m_cbPrecedence.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbDelay.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbThroughput.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbReliability.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbMonetaryCost.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbReservedbit.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbDscpCodePoints.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState;
            this.m_cbEcn.DisplayState = m_trafficStreamPageModel.TosDsStatus.DisplayState; 
 

        }
        private void SetText()
        {
            
            // TOS layout: a 3-bit precedence group followed by five 1-bit groups. Any mode other
            // than the DS name keeps this layout.
            string format = "HHH H H H H H" ;
            if (this.m_trafficStreamPageModel.TosDsStatus.Value  == globalizationServices.GetString(LanguageStream.ID, "Stream.DS"))
            {
                // DS layout: a 6-bit DSCP group and a 2-bit ECN group.
                format = "HHHHHH HH";
            }
            
            // Renders the model integer with the chosen layout and pushes the pieces into the
            // combos.
            this.m_tosDsText = this.ConvertToBinary(this.m_trafficStreamPageModel.TosDsValueTyped.Value, format);
            this.LoadValue(); 

        }
        /// <summary>
        /// Builds a grouped bit string from the low bits of intValue. Each run of characters in
        /// format stands for one group, and single spaces separate the groups. Bits are written
        /// most significant first, so 184 with "HHHHHH HH" gives "101110 00" and with "HHH H H H H
        /// H" gives "101 1 1 0 0 0".
        /// </summary>
        public string ConvertToBinary(int intValue, string format)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            string[] parts = format.Split(' ');

            // Counts the non-space characters, assuming single spaces between groups: "HHH H H H H
            // H" has 13 characters and 6 parts, so 13 - 6 + 1 = 8 bits.
            int bitLength = format.Length - parts.GetLength(0) + 1;

            int[] bits = new int[bitLength];
          

            for (int i = 0; i < bitLength; i++)
            {
                // bits[i] holds bit i of intValue, least significant first; any bits above
                // bitLength are ignored.
                bits[i] = intValue >> i & 1;
            }
            // The output starts from the highest extracted bit and walks down, giving MSB-first
            // text.
            int bitPosition = bitLength - 1;

            for (int i = 0; i < parts.GetLength(0); i++)
            {
                for (int j = 0; j < parts[i].Length; j++)
                {
                    sb.Append(bits[bitPosition--].ToString());
                }
                // A space goes between groups but not after the last one, which keeps the part
                // count equal to the group count for LoadValue's split.
                if (i != parts.GetLength(0) - 1)
                {
                    sb.Append(" ");
                }
            }
    

            return sb.ToString();
         

        }
        public void LoadValue()
        {
            // Chooses the layout from the model's mode, not from m_tosDsText, so the mode must
            // match the format SetText used.
            if (this.m_trafficStreamPageModel.TosDsStatus.Value == globalizationServices.GetString(LanguageStream.ID, "Stream.TOS"))
            {
                if (this.m_tosDsText != String.Empty)
                {
                    string[] displayString = this.m_tosDsText.Split(' ');               
                    // Six parts map in order to precedence, delay, throughput, reliability,
                    // monetary cost and reserved bit. Setting Text can change the selected index
                    // and so raise the TOS SelectedIndexChanged handlers, which write GetText back
                    // to the model.
                    if (6 == displayString.Length)
                    {
                        this.m_cbPrecedence.Text=displayString[0];
                        this.m_cbDelay.Text = displayString[1];
                        this.m_cbThroughput.Text = displayString[2];
                        this.m_cbReliability.Text = displayString[3];
                        this.m_cbMonetaryCost.Text = displayString[4];
                        this.m_cbReservedbit.Text = displayString[5];
                    }
                    else
                    {
                        // Any other part count falls back to all-zero TOS fields.
                        this.SetDefaultTosValues();
                    }
                }
                else
                {
                    this.SetDefaultTosValues();
                }
            }
            else 
            {
                if (this.m_tosDsText != String.Empty)
                {
                    string[] displayString = this.m_tosDsText.Split(' ');
                    // Two parts map to the DSCP code point and the ECN pair.
                    if (2 == displayString.Length)
                    {                   
                        this.m_cbDscpCodePoints.Text = displayString[0];
                        this.m_cbEcn.Text = displayString[1];
                        // Setting Text to a code point that has no item in the list can leave the
                        // DSCP text empty, so it is reset to all zeros.
                        if (this.m_cbDscpCodePoints.Text == "")
                        {
                            this.m_cbDscpCodePoints.Text = "000000";
                        }                                          
                   }
                   else
                   {
                       // Unexpected part counts or empty text reset both DS fields to zero.
                       this.m_cbDscpCodePoints.Text = "000000";
                       this.m_cbEcn.Text = "00";
                    }
                }
                else
                {
                    this.m_cbDscpCodePoints.Text = "000000";
                    this.m_cbEcn.Text = "00";
                }


                      

            }
      
        }
        public void SetDefaultTosValues()
        {
            // Selects the zero choice for every TOS field: three zero bits for precedence and one
            // for each flag.
            m_cbPrecedence.SafeSelectedItem = "000";
            m_cbDelay.SafeSelectedItem = "0";
            m_cbThroughput.SafeSelectedItem = "0";
            m_cbReliability.SafeSelectedItem = "0";
            m_cbMonetaryCost.SafeSelectedItem = "0";
            m_cbReservedbit.SafeSelectedItem = "0";
             
        }
        public int GetText()
        {

            // Packs the fields into one byte: reserved bit 0, monetary cost bit 1, reliability bit
            // 2, throughput bit 3, delay bit 4, precedence bits 5 to 7. Example: precedence 5,
            // delay 1, throughput 1, others 0 gives 160 + 16 + 8 = 184.
            int reserved = Convert.ToInt32(this.m_cbReservedbit.CurrentValue) + (Convert.ToInt32(this.m_cbMonetaryCost.CurrentValue) << 1) + (Convert.ToInt32(this.m_cbReliability.CurrentValue) << 2) + (Convert.ToInt32(this.m_cbThroughput.CurrentValue) << 3) + (Convert.ToInt32(this.m_cbDelay.CurrentValue) << 4) + (Convert.ToInt32(this.m_cbPrecedence.CurrentValue) << 5);
           return reserved;        
        }
        public int GetDSText()
        {
            // DSCP takes bits 2 to 7 and ECN bits 0 and 1. Example: DSCP 0x2E (46) shifted left by
            // 2 is 184; ECN 0 leaves 184, the same byte as the TOS example.
            int displayvalue = (this.m_cbEcn.CurrentValue + (this.m_cbDscpCodePoints.CurrentValue << 2));
            return displayvalue;
        }
        public void intializeDSValue()
        {
            // Each DSCP entry pairs a numeric code point with its 6-bit text, e.g. 0x2E with
            // "101110". The text must match what ConvertToBinary produces for LoadValue to select
            // the entry.
            m_cbDscpCodePoints.AddItem(0, "000000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs0"));
            m_cbDscpCodePoints.AddItem(0x08, "001000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs1"));
            m_cbDscpCodePoints.AddItem(0x10, "010000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs2"));
            m_cbDscpCodePoints.AddItem(0x18, "011000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs3"));
            m_cbDscpCodePoints.AddItem(0x20, "100000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs4"));
            m_cbDscpCodePoints.AddItem(0x28, "101000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs5"));
            m_cbDscpCodePoints.AddItem(0x30, "110000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs6"));
            m_cbDscpCodePoints.AddItem(0x38, "111000", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointCs7"));
            m_cbDscpCodePoints.AddItem(0x0A, "001010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf11"));
            m_cbDscpCodePoints.AddItem(0x0C, "001100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf12"));
            m_cbDscpCodePoints.AddItem(0x0E, "001110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf13"));
            m_cbDscpCodePoints.AddItem(0x12, "010010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf21"));
            m_cbDscpCodePoints.AddItem(0x14, "010100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf22"));
            m_cbDscpCodePoints.AddItem(0x16, "010110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf23"));
            m_cbDscpCodePoints.AddItem(0x1A, "011010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf31"));
            m_cbDscpCodePoints.AddItem(0x1C, "011100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf32"));
            m_cbDscpCodePoints.AddItem(0x1E, "011110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf33"));
            m_cbDscpCodePoints.AddItem(0x22, "100010", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf41"));
            m_cbDscpCodePoints.AddItem(0x24, "100100", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf42"));
            m_cbDscpCodePoints.AddItem(0x26, "100110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointAf43"));
            m_cbDscpCodePoints.AddItem(0x2E, "101110", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadDscpCodePoint.NoDisplayValue.IpOverheadDscpCodePointEf"));

            // ECN entries cover all four 2-bit values, so every byte has a matching ECN entry.
            m_cbEcn.AddItem(0, "00", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnNotEct"));
            m_cbEcn.AddItem(1, "01", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct1"));
            m_cbEcn.AddItem(2, "10", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnEct0"));
            m_cbEcn.AddItem(3, "11", globalizationServices.GetString(LanguageStream.ID, "Stream.IpOverheadEcn.NoDisplayValue.IpOverheadEcnCe"));

        }

        public void intializeTOSValue()
        {

            // Precedence values 0 to 7 fill the top three bits in GetText. The text starts with
            // the same three bits, followed by a localized name in parentheses.
            m_cbPrecedence.AddItem(0, "000      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceRoutine") + " )");
            m_cbPrecedence.AddItem(1, "001      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedencePriority") + " )");
            m_cbPrecedence.AddItem(2, "010      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceImmediate") + " )");
            m_cbPrecedence.AddItem(3, "011      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlash") + " )");
            m_cbPrecedence.AddItem(4, "100      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceFlashOverride") + " )");
            m_cbPrecedence.AddItem(5, "101      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceCriticEcp") + " )");
            m_cbPrecedence.AddItem(6, "110      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceInternetControl") + " )");
            m_cbPrecedence.AddItem(7, "111      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosPrecedence.NoDisplayValue.Ipv4OverheadTosPrecedenceNetworkControl") + " )");  

            // Delay and the four other TOS flags are single bits with values 0 and 1.
            m_cbDelay.AddItem(0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayNormal") + " )");
            m_cbDelay.AddItem(1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosDelay.Ipv4OverheadTosDelayLow") + " )");

            m_cbThroughput.AddItem(0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputNormal") + " )");
            m_cbThroughput.AddItem(1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosThroughput.Ipv4OverheadTosThroughputHigh") + " )");

            m_cbReliability.AddItem(0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityNormal") + " )");
            m_cbReliability.AddItem(1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosReliability.Ipv4OverheadTosReliabilityHigh") + " )");

            m_cbMonetaryCost.AddItem(0, "0      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostNormal") + " )");
            m_cbMonetaryCost.AddItem(1, "1      ( " + globalizationServices.GetString(LanguageStream.ID, "Stream.Ipv4OverheadTosMonetaryCost.Ipv4OverheadTosMonetaryCostLow") + " )");

            // The reserved bit has no localized name, only its 0 or 1.
            m_cbReservedbit.AddItem(0, "0");
            m_cbReservedbit.AddItem(1, "1");
            
        }
        protected override void LoadStrings()
        {
            // Stays 0 (the first format) if the stored setting matches no entry in
            // m_tosDsFormatAvailable.
            int index = 0;
            TosDsFormater tosDsFormatCurrent = (TosDsFormater)this.m_tosDsFormat.Value;
            for (int i = 0; i < m_tosDsFormatAvailable.Length; i++)
            {
                // Item text comes from the model's string loader, in the same order as
                // m_tosDsFormatAvailable.
                m_cbHexBinary.Items.Add(m_trafficStreamPageModel.StringLoader.GetTosDsFormatItem(m_tosDsFormatAvailable[i]));
                if (m_tosDsFormatAvailable[i] == tosDsFormatCurrent)
                {
                    index = i;
                }
            }
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so loading
            // the page does not call the model's TosDsFormater.
            m_cbHexBinary.SelectedIndex = index;
            this.m_gpDS.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.Title.DS");
            this.m_gpTOS.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.Title.TOS");
            this.m_cbPrecedence.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Precedence");
            this.m_cbDelay.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Delay"); 
            this.m_cbThroughput.LabelText  = globalizationServices.GetString(LanguageStream.ID, "Stream.Throughput"); 
            this.m_cbReliability.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.Reliability");
            this.m_cbMonetaryCost.LabelText= globalizationServices.GetString(LanguageStream.ID, "Stream.MonetaryCost");
            this.m_cbReservedbit.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.ReservedBit");                        
            this.m_lblTosDs.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.TOSDS");           
            this.m_lblDscpCodePoints.Text = globalizationServices.GetString(LanguageStream.ID, "Stream.DSCPCodepoints");
            // The DSCP label text is set both on the label and through the combo's LabelText.
            this.m_cbDscpCodePoints.LabelText = globalizationServices.GetString(LanguageStream.ID, "Stream.DSCPCodepoints");

        }
        


        protected override void OnInitializeView()
        {
            // The model is requested here and released in Dispose, so each Request is
            // paired with exactly one Release.
            m_trafficStreamPageModel = (TrafficStreamPageModel)base.PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficStreamPageModel), 1));
            m_trafficStreamPageModel.Request();
            // Later steps in this method and the string lookups need this service, so it must be
            // fetched before the combos are filled.
            globalizationServices = base.WorkContext.Services.GetService<IGlobalizationServices>();
            // The DS and TOS items must exist before SetText, because LoadValue selects items by
            // their text.
            intializeDSValue();
            intializeTOSValue();
            // Fetched by name from the setting manager and cast to an int setting that holds a
            // TosDsFormater value.
            this.m_tosDsFormat = (SuiSetting<int>)base.WorkContext.Services.GetService<ISettingManagerService>().GetSuiSetting("Stream_TosDsFormat");    
            // Shows the group for the stored mode before the values are drawn into it.
            setTosDsControl();                       
            // Draws the model's current byte into the combos of the active layout.
            SetText();
            base.OnInitializeView();
            // Runs after base initialization to load the mode choices and apply the model's
            // display state.
            this.UpdateTrafficStreamControls(); 

        }

        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only on an explicit dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && m_trafficStreamPageModel != null)
            {
                // Matches the Request made in OnInitializeView. Clearing the field makes a second
                // Dispose skip the release.
                m_trafficStreamPageModel.Release();
                m_trafficStreamPageModel = null;
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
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
            this.m_gpTOS.Size = new System.Drawing.Size(405, 204);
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
            this.m_gpDS.Size = new System.Drawing.Size(405, 82);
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
            this.m_lblTosDs.Size = new System.Drawing.Size(76, 20);
            this.m_lblTosDs.TabIndex = 4;
            this.m_lblTosDs.Text = "TOS / DS";
            // 
            // TosDsConfig
            // 
            this.BackColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.Controls.Add(this.m_cbHexBinary);
            this.Controls.Add(this.m_cbDestTosDsType);
            this.Controls.Add(this.m_lblTosDs);
            this.Controls.Add(this.m_gpTOS);
            this.Controls.Add(this.m_gpDS);
            this.Name = "TosDsConfig";
            this.Size = new System.Drawing.Size(417, 246);
            this.m_gpTOS.ResumeLayout(false);
            this.m_gpDS.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}    
#pragma warning restore 1591
