/*
 * A Windows Forms preferences page with one group box holding three drop-down lists: time format,
 * time zone and test time display mode. On Load, each list is filled from its enum values with
 * translated texts and set to the current value in a preferences object. Each committed user
 * selection is then written straight back into that object, with no separate apply step in this
 * class.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Protocol.Services.Presentation;
using Ralsanex.Protocol.Services.Presentation.UI;
using Ralsanex.Protocol.Design.ReportGenerator;

namespace Ralsanex.Protocol.Design.Sui
{
    public class PageSuiPreferencesBase : PageBase
    {
        /// <summary>
        /// A subclass may set this before Load. If it is still null then, Load takes the shared
        /// SuiBase.Instance.SuiPreferencesInstance. The selection handlers read it without a null
        /// check, so they depend on Load having run first.
        /// </summary>
        protected SuiPreferencesBase m_suiPreferences = null;

        private SuiGroupBox m_gbTimeOptions;
        private EnumComboBox m_cbTestTimeDisplayMode;
        private Label m_lblTestTimeDisplayMode;
        private Label m_lblTimeZone;
        private EnumComboBox m_cbTimeZone;
        private Label m_lblTimeFormat;
        private EnumComboBox m_cbTimeFormat;

        private Container components = null;

        public PageSuiPreferencesBase()
        {
            InitializeComponent();
        }

        public PageSuiPreferencesBase(TopFolder topFolderInstance, uint PagePosIndex)
            : base(topFolderInstance, PagePosIndex)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the controls are built and resumed at the end, so the page is
        /// laid out once rather than after every property change.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_gbTimeOptions = new SuiGroupBox();
            this.m_cbTestTimeDisplayMode = new EnumComboBox();
            this.m_lblTestTimeDisplayMode = new System.Windows.Forms.Label();
            this.m_lblTimeZone = new System.Windows.Forms.Label();
            this.m_cbTimeZone = new EnumComboBox();
            this.m_lblTimeFormat = new System.Windows.Forms.Label();
            this.m_cbTimeFormat = new EnumComboBox();
            this.m_gbTimeOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_bttnPanelConfig
            // 
            this.m_bttnPanelConfig.Name = "m_bttnPanelConfig";
            // 
            // m_SepTitle
            // 
            this.m_SepTitle.Name = "m_SepTitle";
            this.m_SepTitle.Text = "Preferences";
            // 
            // m_gbTimeOptions
            // 
            this.m_gbTimeOptions.Controls.Add(this.m_cbTestTimeDisplayMode);
            this.m_gbTimeOptions.Controls.Add(this.m_lblTestTimeDisplayMode);
            this.m_gbTimeOptions.Controls.Add(this.m_lblTimeZone);
            this.m_gbTimeOptions.Controls.Add(this.m_cbTimeZone);
            this.m_gbTimeOptions.Controls.Add(this.m_lblTimeFormat);
            this.m_gbTimeOptions.Controls.Add(this.m_cbTimeFormat);
            this.m_gbTimeOptions.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_gbTimeOptions.Location = new System.Drawing.Point(8, 24);
            this.m_gbTimeOptions.Name = "m_gbTimeOptions";
            this.m_gbTimeOptions.Size = new System.Drawing.Size(348, 108);
            this.m_gbTimeOptions.TabIndex = 15;
            this.m_gbTimeOptions.TabStop = false;
            this.m_gbTimeOptions.Text = "Time Options";
            // 
            // m_cbTestTimeDisplayMode
            // 
            this.m_cbTestTimeDisplayMode.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cbTestTimeDisplayMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTestTimeDisplayMode.IntegralHeight = false;
            this.m_cbTestTimeDisplayMode.ItemHeight = 15;
            this.m_cbTestTimeDisplayMode.Items.AddRange(new object[] {
            "Relative",
            "Absolute"});
            this.m_cbTestTimeDisplayMode.ListItemHeight = 28;
            this.m_cbTestTimeDisplayMode.Location = new System.Drawing.Point(12, 76);
            this.m_cbTestTimeDisplayMode.Name = "m_cbTestTimeDisplayMode";
            this.m_cbTestTimeDisplayMode.SelectedIndexNoEvent = -1;
            this.m_cbTestTimeDisplayMode.Size = new System.Drawing.Size(160, 21);
            this.m_cbTestTimeDisplayMode.TabIndex = 2;
            this.m_cbTestTimeDisplayMode.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
            this.m_cbTestTimeDisplayMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbTestTimeDisplayMode_SelectionChangeCommitted);
            // 
            // m_lblTestTimeDisplayMode
            // 
            this.m_lblTestTimeDisplayMode.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblTestTimeDisplayMode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTestTimeDisplayMode.Location = new System.Drawing.Point(12, 60);
            this.m_lblTestTimeDisplayMode.Name = "m_lblTestTimeDisplayMode";
            this.m_lblTestTimeDisplayMode.Size = new System.Drawing.Size(160, 16);
            this.m_lblTestTimeDisplayMode.TabIndex = 25;
            this.m_lblTestTimeDisplayMode.Text = "Test Time Display Mode ";
            // 
            // m_lblTimeZone
            // 
            this.m_lblTimeZone.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblTimeZone.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTimeZone.Location = new System.Drawing.Point(180, 16);
            this.m_lblTimeZone.Name = "m_lblTimeZone";
            this.m_lblTimeZone.Size = new System.Drawing.Size(160, 16);
            this.m_lblTimeZone.TabIndex = 23;
            this.m_lblTimeZone.Text = "Time Zone";
            // 
            // m_cbTimeZone
            // 
            this.m_cbTimeZone.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cbTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTimeZone.IntegralHeight = false;
            this.m_cbTimeZone.ItemHeight = 15;
            this.m_cbTimeZone.Items.AddRange(new object[] {
            "UTC/GMT",
            "Local"});
            this.m_cbTimeZone.ListItemHeight = 28;
            this.m_cbTimeZone.Location = new System.Drawing.Point(180, 32);
            this.m_cbTimeZone.Name = "m_cbTimeZone";
            this.m_cbTimeZone.SelectedIndexNoEvent = -1;
            this.m_cbTimeZone.Size = new System.Drawing.Size(160, 21);
            this.m_cbTimeZone.TabIndex = 1;
            this.m_cbTimeZone.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
            this.m_cbTimeZone.SelectionChangeCommitted += new System.EventHandler(this.m_cbTimeZone_SelectionChangeCommitted);
            // 
            // m_lblTimeFormat
            // 
            this.m_lblTimeFormat.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblTimeFormat.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_lblTimeFormat.Location = new System.Drawing.Point(12, 16);
            this.m_lblTimeFormat.Name = "m_lblTimeFormat";
            this.m_lblTimeFormat.Size = new System.Drawing.Size(160, 16);
            this.m_lblTimeFormat.TabIndex = 19;
            this.m_lblTimeFormat.Text = "Time Format";
            // 
            // m_cbTimeFormat
            // 
            this.m_cbTimeFormat.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.m_cbTimeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbTimeFormat.IntegralHeight = false;
            this.m_cbTimeFormat.ItemHeight = 15;
            this.m_cbTimeFormat.Items.AddRange(new object[] {
            "ISO",
            "USA"});
            this.m_cbTimeFormat.ListItemHeight = 28;
            this.m_cbTimeFormat.Location = new System.Drawing.Point(12, 32);
            this.m_cbTimeFormat.Name = "m_cbTimeFormat";
            this.m_cbTimeFormat.SelectedIndexNoEvent = -1;
            this.m_cbTimeFormat.Size = new System.Drawing.Size(160, 21);
            this.m_cbTimeFormat.TabIndex = 0;
            this.m_cbTimeFormat.TextTrimMode = System.Drawing.StringTrimming.EllipsisCharacter;
            this.m_cbTimeFormat.SelectionChangeCommitted += new System.EventHandler(this.m_cbTimeFormat_SelectionChangeCommitted);
            // 
            // PageSuiPreferencesBase
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.m_gbTimeOptions);
            this.Name = "PageSuiPreferencesBase";
            this.Size = new System.Drawing.Size(782, 499);
            this.Load += new System.EventHandler(this.PageSuiPreferencesBase_Load);
            this.Controls.SetChildIndex(this.m_SepTitle, 0);
            this.Controls.SetChildIndex(this.m_gbTimeOptions, 0);
            this.Controls.SetChildIndex(this.m_bttnPanelConfig, 0);
            this.m_gbTimeOptions.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void PageSuiPreferencesBase_Load(System.Object sender, System.EventArgs e)
        {
            System.Collections.ArrayList preferenceTypeList = new System.Collections.ArrayList();
            preferenceTypeList.Add(TimeFormatType.ISO);
            preferenceTypeList.Add(TimeFormatType.USA);

            m_cbTimeFormat.FillFromList(preferenceTypeList, typeof(TimeFormatType), SuiBase.Instance.ProtocolTranslator, "Protocol.TimeFormatType");

            System.Collections.ArrayList timezoneTypeList = new System.Collections.ArrayList();
            timezoneTypeList.Add(TimeZoneType.Local);
            timezoneTypeList.Add(TimeZoneType.UTCGMT);

            m_cbTimeZone.FillFromList(timezoneTypeList, typeof(TimeZoneType), SuiBase.Instance.ProtocolTranslator, "Protocol.TimeZoneType");

            System.Collections.ArrayList testTimeDisplayModeList = new System.Collections.ArrayList();
            testTimeDisplayModeList.Add(TestTimeDisplayType.Relative);
            testTimeDisplayModeList.Add(TestTimeDisplayType.Absolute);

            m_cbTestTimeDisplayMode.FillFromList(testTimeDisplayModeList, typeof(TestTimeDisplayType), SuiBase.Instance.ProtocolTranslator, "Protocol.TestTimeDisplayType");

            // This falls back only when no preferences object was set earlier, so a subclass's own
            // object is kept.
            if (m_suiPreferences == null)
            {
                m_suiPreferences = SuiBase.Instance.SuiPreferencesInstance;
            }

            // The selections are set only after all three lists are filled.
            m_cbTestTimeDisplayMode.SelectedEnumValue = m_suiPreferences.TestTimeDisplayMode;
            m_cbTimeZone.SelectedEnumValue = m_suiPreferences.Timezone;
            m_cbTimeFormat.SelectedEnumValue = m_suiPreferences.TimeFormat;
        }

        /// <summary>
        /// WinForms raises SelectionChangeCommitted only for user changes, so the values set in
        /// Load are not written back here. The same holds for the two handlers below.
        /// </summary>
        private void m_cbTimeFormat_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            m_suiPreferences.TimeFormat = (TimeFormatType)m_cbTimeFormat.SelectedEnumValue;
        }

        private void m_cbTimeZone_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            m_suiPreferences.Timezone = (TimeZoneType)m_cbTimeZone.SelectedEnumValue;
        }

        private void m_cbTestTimeDisplayMode_SelectionChangeCommitted(System.Object sender, System.EventArgs e)
        {
            m_suiPreferences.TestTimeDisplayMode = (TestTimeDisplayType)m_cbTestTimeDisplayMode.SelectedEnumValue;
        } 
    }

}
