/*
 * Backs the options dialog. The constructor fills the controls from stored application settings,
 * project properties and the Settings file, and most control change handlers only enable the Apply
 * and Cancel buttons. ApplyChanges runs from Apply, and from OK while Apply is enabled. It reads
 * the controls back, compares them with the stored values, writes the differences to the settings
 * services and then passes the cloud option state to the main form. The TestFlow tab is removed on
 * every load and comes back only through a key chord; its URL boxes and date picker feed the
 * Settings file and the registry. Closing stores the visible tab and the form location for the
 * next opening, and shows a restart notice when the language was changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Ralsanex.FastReporter.Common.UI;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.Common.UI.Controls.Services;
using Ralsanex.FastReporter.Contracts.Interfaces;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Classes;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.Kernos;
using Utilities = Ralsanex.FastReporter.Common.Utilities;
using Resources = Ralsanex.FastReporter.HostApplication.Properties.Resources;
using Ralsanex.FastReporter.ProductManagement;
using Ralsanex.FastReporter.HostApplication.BusinessLayer.DataModel;
using System.Text.RegularExpressions;

namespace Ralsanex.FastReporter.HostApplication.Dialogs
{
    /// <summary>
    /// Options form.
    /// </summary>
    sealed partial class OptionsForm : BaseForm
    {
        #region Class Variables

        /// <summary>
        /// These hold the values read from the controls during ApplyChanges, so each can be
        /// compared with its stored setting before anything is written.
        /// </summary>
        private TimeFormat timeFormat;
        private bool showTimeDifference, showVisualClue,showNotification, showEcBrowser;
        private Unit distanceUnit;
        private System.Globalization.CultureInfo currentCultureInfo;
        /// <summary>
        /// Resolved when the field is initialized, which is before the constructor body runs, so
        /// InitForm can already read the saved tab index from it.
        /// </summary>
        private readonly IGeneralProjectProperties generalProjectProperties = FastReporterHaServices.CreateInstance().GetService<IGeneralProjectProperties>();
        private ApplicationSetting applicationSetting;
        private FastReporterHaServices fastReporterHaService;
        
        /// <summary>
        ///  Check whether the GeneralSettings are changed or not.
        /// For changes to take effect,must restart the application
        /// IsGeneralSettingsChanged variable is used to see if changes have been done in GenaralSetting
        /// </summary>
        private bool isGeneralSettingsChanged;
        /// <summary>
        /// t shows the full web URL when the text is too wide for its box; t1 shows the language
        /// hint over the information icon.
        /// </summary>
        private readonly ToolTip t = new ToolTip();
        private readonly ToolTip t1 = new ToolTip();
        #endregion

        #region Constructor(s)

        /// <summary>
        /// The order of calls matters. InitForm creates fastReporterHaService and
        /// applicationSetting, and InitializeForm reads both. SetLocation moves controls before
        /// SetDpi passes them to DpiSetter.
        /// </summary>
        public OptionsForm()
        {
            InitializeComponent();

            StartPosition = FormStartPosition.CenterParent;
            InitForm();
            SetLocation();
            InitializeForm();
            // A location saved by an earlier opening overrides the centered start position.
            if (!MainForm.OptionFormLocation.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = MainForm.OptionFormLocation;
            }

            // The notification box can be changed only on a physical PC. Its handler is attached
            // here, after InitializeForm has set the box, so that first assignment does not run
            // it.
            chkNotification.Enabled = PlatformDetectionService.GetInstance().OnPhysicalPc;
            chkNotification.CheckedChanged += chkNotification_CheckedChanged;
            SetDpi();
            // A short reshow delay lets the URL tooltip reappear quickly when the pointer comes
            // back over the box.
            t.ReshowDelay = 50;

        }

        /// <summary>
        /// Runs only off a physical PC. It widens the default button, moves both combo boxes 10
        /// pixels right, and takes the button and icon positions from resources, along with one
        /// common width for all five group boxes.
        /// </summary>
        private void SetLocation()
        {
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                btnDefaultSettings.Size = new Size(150, 27);
                cmbLanguageList.Location = new Point(cmbLanguageList.Location.X + 10, cmbLanguageList.Location.Y);
                cmbUnits.Location = new Point(cmbUnits.Location.X + 10, cmbUnits.Location.Y);
                btnDefaultSettings.Location = Resources.DefaultSettingsLocation;
                iconInformation.Location = Resources.IconInfoLocation;
                LanguageBox.Width = ModifiedResult.Width = grpBoxDateTime.Width = grpGraphic.Width = gbElvoNix.Width = Resources.GroupBoxWidth;
            }
        }

        /// <summary>
        /// This handler and the similar ones below only enable Apply and Cancel; nothing is saved
        /// until ApplyChanges runs.
        /// </summary>
        private void chkNotification_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }


        private void chkDisplayElvoNix_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }


        /// <summary>
        /// The form's horizontal DPI is stored in DpiSetter.CurrentDpi before the form and each
        /// listed control are passed to DpiSetter. Controls that are not listed, such as those on
        /// the TestFlow tab, are not passed.
        /// </summary>
        private void SetDpi()
        {
            using (var graphics = this.CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }
            DpiSetter.SetSize(this);
            DpiSetter.SetSizeAndLocation(chkNotification);
            DpiSetter.SetSizeAndLocation(btnOK);
            DpiSetter.SetSizeAndLocation(SettingsDefault);
            DpiSetter.SetSizeAndLocation(lblDistanceUnits);
            DpiSetter.SetSizeAndLocation(cmbUnits);
            DpiSetter.SetSizeAndLocation(OptionsControl);
            DpiSetter.SetSizeAndLocation(GeneralPage);
            DpiSetter.SetSizeAndLocation(DisplayPage);
            DpiSetter.SetSizeAndLocation(LanguageBox);
            DpiSetter.SetSizeAndLocation(cmbLanguageList);
            DpiSetter.SetSizeAndLocation(grpBoxDateTime);
            DpiSetter.SetSizeAndLocation(rdoUtcTime);
            DpiSetter.SetSizeAndLocation(rdoLocalTime);
            DpiSetter.SetSizeAndLocation(chkGmtCheck);
            DpiSetter.SetSizeAndLocation(ModifiedResult);
            DpiSetter.SetSizeAndLocation(chkShowVisualClue);
            DpiSetter.SetSizeAndLocation(btnApply);
            DpiSetter.SetSizeAndLocation(btnCancel);
            DpiSetter.SetSizeAndLocation(grpGraphic);
            DpiSetter.SetSizeAndLocation(chk_DisplayGraphic);
            DpiSetter.SetSizeAndLocation(label2);
            DpiSetter.SetSizeAndLocation(label1);
            DpiSetter.SetSizeAndLocation(TxtwebURL);
            DpiSetter.SetSizeAndLocation(chk_OpenBrowser);
            DpiSetter.SetSizeAndLocation(gbElvoNix);
            DpiSetter.SetSizeAndLocation(chkDisplayElvoNix);
        }


        /// <summary>
        /// Must run before InitializeForm, which reads applicationSetting and
        /// fastReporterHaService. It also reselects the tab that was visible when the form last
        /// closed.
        /// </summary>
        private void InitForm()
        {
            fastReporterHaService = FastReporterHaServices.CreateInstance();
            applicationSetting = new ApplicationSetting();
            OptionsControl.SelectedIndex = generalProjectProperties.OptionFormVisibleTabIndex;
        }

        /// <summary>
        /// Assigning Checked, Text and SelectedIndex here raises the change handlers wired in
        /// InitializeComponent, and those enable Apply. The last line disables Apply again, so a
        /// freshly opened form has no pending changes.
        /// </summary>
        private void InitializeForm()
        {
            InitLanguageComboBox();
            if (applicationSetting.TimeFormat == TimeFormat.LocalTime)
                rdoLocalTime.Checked = true;
            else
                rdoUtcTime.Checked = true;
            InitUnitSetting();
            var controller = fastReporterHaService.GetService<FeatureController>();
            // In Mode 1 label1 is hidden. Mode 0 is also the condition under which ApplyChanges
            // calls SaveOptions.
            if(controller.Mode == 1)
            {
                label1.Visible = false;
            }

            // The web graphic group is shown only when OemId is 0.
            grpGraphic.Visible = controller.OemId == 0;

            chk_OpenBrowser.Checked = Settings.Default.OpenNewBrowser;
            chkNotification.Checked = Settings.Default.ShowNotificationForNewFR;

            chk_DisplayGraphic.Checked = Settings.Default.DisplayWebInGraphic;
            TxtwebURL.Text = Settings.Default.WebURL;
            chkGmtCheck.Checked = applicationSetting.ShowTimeDifference;
            chkShowVisualClue.Checked = applicationSetting.ShowVisualClue;
            chkDisplayElvoNix.Checked = Settings.Default.ViewECBrowserCloudOptions;

            // Setting the index raises cmbServer_SelectedIndexChanged, which fills the TestFlow
            // URL boxes from the URL set for that index. OptionsForm_Load later replaces those
            // boxes with values from files or from Settings.
            cmbServer.SelectedIndex = Settings.Default.TestFlowServer;

            // Off a physical PC the cloud option is forced off and cleared in the Settings object,
            // overriding the value read a few lines above. Settings.Default.Save is not called
            // here; the value is written to disk when ApplyChanges saves.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                chkDisplayElvoNix.Enabled = false;
                chkDisplayElvoNix.Checked = false;
                Settings.Default.ViewECBrowserCloudOptions = false;
            }
            else
            {
                chkDisplayElvoNix.Enabled = true;
                chkDisplayElvoNix.Checked = Settings.Default.ViewECBrowserCloudOptions;
            }

            // When the saved culture equals a listed item, this replaces the selection made by
            // SetSystemLanguageIndex.
            cmbLanguageList.SelectedItem = applicationSetting.CurrentCultureInfo;
            btnApply.Enabled = false;
        }

        /// <summary>
        /// Prefers the index text stored in the project properties. Only when that text is empty
        /// does it fall back to the unit from IApplicationSetting, mapped to an index through
        /// GetUnitId.
        /// </summary>
        private void InitUnitSetting()
        {
            // Distance holds the combo index as text, for example "3" for meters (the index order
            // of the project's unit setting). If the text does not parse, TryParse leaves val at 0
            // and kilometers are selected.
            if (generalProjectProperties.Distance != string.Empty)
            {
                int val;
                int.TryParse(generalProjectProperties.Distance, out val);
                cmbUnits.SelectedIndex = val;
            }
            else
            {
                var reportSetting = fastReporterHaService.GetService<IApplicationSetting>();
                cmbUnits.SelectedIndex = GetUnitId(reportSetting.DistanceUnit);
            }
        }


        /// <summary>
        /// Supported language list.
        /// </summary>
        private void InitLanguageComboBox()
        {
            // Each culture is added as an object, so SelectedItem later returns the culture
            // itself, which ApplyChanges casts to CultureInfo. DisplayMember makes the list show
            // each culture's DisplayName.
            var uiCultures =
                UICulture.GetSupportedCultureInfo(Application.StartupPath, Application.ProductName);
            foreach (var ci in uiCultures)
            {
                cmbLanguageList.Items.Add(ci);
                cmbLanguageList.DisplayMember = "DisplayName";
            }

            SetSystemLanguageIndex();
        }

        /// <summary>
        /// The tooltip text is set on every hover, and t1 then shows it while the pointer stays
        /// over the icon.
        /// </summary>
        private void IconInformation_MouseHover(object sender, EventArgs e)
        {
          
            t1.SetToolTip(this.iconInformation, Resources.LanguageTooltip);
        }

        /// <summary>
        /// system language
        /// </summary>
        private void SetSystemLanguageIndex()
        {
            // Selects the entry that matches the current thread's UI culture. The three-letter ISO
            // names must match, and then either the Windows three-letter names also match or the
            // entry is the one named "es". The loop does not stop at a match, so the last matching
            // entry wins. With no match at all, the first entry is selected.
            var found = false;
            var uiCultures = UICulture.GetSupportedCultureInfo(Application.StartupPath, Application.ProductName);
            foreach (UICulture cult in uiCultures)
            {
                var ci = new UICulture(cult.Name);
                if (ci.ThreeLetterISOLanguageName == Thread.CurrentThread.CurrentUICulture.ThreeLetterISOLanguageName)
                {
                    if (ci.ThreeLetterWindowsLanguageName ==
                        Thread.CurrentThread.CurrentUICulture.ThreeLetterWindowsLanguageName)
                    {
                        cmbLanguageList.Text = cult.DisplayName;
                        found = true;
                    }
                    else
                    {
                        if (cult.Name != "es")
                            continue;
                        cmbLanguageList.Text =
                            cult.DisplayName;
                        found = true;
                    }
                }
            }

            if (!found)
                cmbLanguageList.SelectedIndex = 0;
        }

        /// <summary>
        /// The changes are made when button OK or Apply is clicked.
        /// </summary>
        private void ApplyChanges()
        {
            // TestFlow values are stored first, so the Settings.Default.Save below includes them.
            ApplyChangesForTestFlowServer();

            // The registry is written only when the checkbox is ticked and the picked date, time
            // of day included, is not earlier than now. The date is stored as short date text in
            // the current culture's format.
            if (chbTrailexpired.Checked)
            {
                if (DateTime.Now <= trailDateTime.Value)
                {
                    RegistryUtilities.WriteRegistryKey(@"SOFTWARE\TF22F30", "tf22f30exp2", "N");
                    RegistryUtilities.WriteRegistryKey(@"SOFTWARE\TF22F30", "tf22f30date2", trailDateTime.Value.ToShortDateString());
                }
            }

            Settings.Default.Save();

            // Control values are copied into fields and each is compared with its stored value.
            // The block below runs only if at least one of them differs.
            showTimeDifference = chkGmtCheck.Checked;
            showVisualClue = chkShowVisualClue.Checked;
            showNotification = chkNotification.Checked;
            showEcBrowser = chkDisplayElvoNix.Checked;
            distanceUnit = GetUnit(cmbUnits.SelectedIndex);
            timeFormat = rdoLocalTime.Checked  ? TimeFormat.LocalTime : TimeFormat.UniversalTime;
            currentCultureInfo = (System.Globalization.CultureInfo)cmbLanguageList.SelectedItem;
            // The unit index is stored as text in the project properties whether or not it
            // changed, in the form that InitUnitSetting parses back.
            generalProjectProperties.Distance = cmbUnits.SelectedIndex.ToString();
            var reportSetting = fastReporterHaService.GetService<IApplicationSetting>();
            var graphicSetting = fastReporterHaService.GetService<IGraphicSetting>();
            var modiFieldState = showTimeDifference != applicationSetting.ShowTimeDifference;
            modiFieldState = modiFieldState || (timeFormat != applicationSetting.TimeFormat);
            var modiFieldShowState = showVisualClue != applicationSetting.ShowVisualClue;
            // Cultures are compared by name, so switching from en to de, for example, sets this
            // flag.
            var modiFieldCulture = currentCultureInfo.Name != applicationSetting.CurrentCultureInfo.Name;
            var modiFieldUnits = distanceUnit != reportSetting.DistanceUnit;
            var webSetting = Settings.Default.DisplayWebInGraphic != chk_DisplayGraphic.Checked ||
                             Settings.Default.WebURL != TxtwebURL.Text ||
                             Settings.Default.OpenNewBrowser != chk_OpenBrowser.Checked ||
                             showNotification != Settings.Default.ShowNotificationForNewFR ||
                             (showEcBrowser != Settings.Default.ViewECBrowserCloudOptions);

            if (modiFieldState || modiFieldShowState || modiFieldCulture || modiFieldUnits || webSetting)
            {
                // Only a language change sets the flag that makes the closing handler show the
                // restart notice. The other settings are written below without that notice.
                if (modiFieldCulture)
                {
                    isGeneralSettingsChanged = true;
                }

                if (showTimeDifference != applicationSetting.ShowTimeDifference)
                    reportSetting.ShowTimeDifference =
                        showTimeDifference;

                if (showNotification != Settings.Default.ShowNotificationForNewFR)
                    Settings.Default.ShowNotificationForNewFR = chkNotification.Checked;

                if (showEcBrowser != Settings.Default.ViewECBrowserCloudOptions)
                    Settings.Default.ViewECBrowserCloudOptions = chkDisplayElvoNix.Checked;

                if (showVisualClue != applicationSetting.ShowVisualClue)
                    reportSetting.ShowVisualClue = showVisualClue;

                if (timeFormat != applicationSetting.TimeFormat)
                    reportSetting.TimeFormat = timeFormat;

                if (distanceUnit != reportSetting.DistanceUnit)
                    reportSetting.DistanceUnit = distanceUnit;

                if (!currentCultureInfo.Equals(applicationSetting.CurrentCultureInfo))
                {
                    applicationSetting.CurrentCultureInfo = currentCultureInfo;
                    reportSetting.CurrentCultureInfo = currentCultureInfo;
                }

                // The three web graphic values are written whenever this block runs, even when
                // only some other setting changed.
                graphicSetting.OpenWenInNewBrowser = chk_OpenBrowser.Checked;
                graphicSetting.DisplayWebInGraphic = chk_DisplayGraphic.Checked;
                graphicSetting.WebUrl = TxtwebURL.Text;

                // In Mode 0 the unit index is also mapped onto applicationSetting before
                // applicationSetting is saved and reloaded.
                if (fastReporterHaService.GetService<FeatureController>().Mode == 0)
                    SaveOptions();

                applicationSetting.Save();
                applicationSetting.Reload();
                
            }
            // These two steps run on every apply, even when no change was detected, so the main
            // form's cloud tab and option always follow the checkbox.
            Settings.Default.ViewECBrowserWindow1 = Settings.Default.ViewECBrowserCloudOptions;
            ApplyEcSettings();
        }

        /// <summary>
        /// The server index is always saved. While TestFlow_IsLogIn is true the method returns
        /// early and leaves the stored URLs and the exchange flag unchanged.
        /// </summary>
        private void ApplyChangesForTestFlowServer()
        {
            Settings.Default.TestFlowServer = cmbServer.SelectedIndex;

            if (Settings.Default.TestFlow_IsLogIn)
                return;

            Settings.Default.TestFlow_WebUrl = txtTFSServerUrl.Text;
            Settings.Default.TestFlowBaseUrl = txtTestFlowBaseUrl.Text;
            Settings.Default.TestFlow_ServerUrl = txtTestFlowIAMUrl.Text;
            Settings.Default.TestFlow_TMServiceURL = txtTMServiceUrl.Text;
            Settings.Default.TestFlowNotificationURL = txtNotificationServiceURL.Text;



            // UpdateConfig is called only when the flag actually flips, so repeated applies with
            // the same value do not refresh the config.
            if (Settings.Default.Use_DORLEREX_Exchange_QA != chbDorlerexExchange.Checked)
            {
                Settings.Default.Use_DORLEREX_Exchange_QA = chbDorlerexExchange.Checked;
                fastReporterHaService.GetService<HostApplication.Exchange.WebApi.DorlerexExchangeConfig>().UpdateConfig();
            }
        }

        /// <summary>
        /// Uses the same index order as GetUnit. An index outside 0 to 4 leaves
        /// applicationSetting.DistanceUnit unchanged.
        /// </summary>
        private void SaveOptions()
        {
            switch (cmbUnits.SelectedIndex)
            {
                case 0:
                    applicationSetting.DistanceUnit = Unit.km;
                    break;
                case 1:
                    applicationSetting.DistanceUnit = Unit.mi;
                    break;
                case 2:
                    applicationSetting.DistanceUnit = Unit.kft;
                    break;
                case 3:
                    applicationSetting.DistanceUnit = Unit.m;
                    break;
                case 4:
                    applicationSetting.DistanceUnit = Unit.ft;
                    break;
            }
        }

        /// <summary>
        /// The index order kilometer, mile, kilofoot, meter, foot must match the order of the
        /// cmbUnits resource items. An index outside 0 to 4, such as -1 when nothing is selected,
        /// returns the default Unit value.
        /// </summary>
        private static Unit GetUnit(int selectedIndex)
        {
            var unit = new Unit();
            switch (selectedIndex)
            {
                case 0:
                    unit = Unit.km;
                    break;
                case 1:
                    unit = Unit.mi;
                    break;
                case 2:
                    unit = Unit.kft;
                    break;
                case 3:
                    unit = Unit.m;
                    break;
                case 4:
                    unit = Unit.ft;
                    break;
            }
            return unit;
        }

        /// <summary>
        /// This is the reverse of GetUnit. For example, Unit.kft gives 2. A unit not listed gives
        /// 0, which is the kilometer entry.
        /// </summary>
        private static int GetUnitId(Unit selectedUnit)
        {
            var unit = 0;
            switch (selectedUnit)
            {
                case Unit.km:
                    unit = 0;
                    break;
                case Unit.mi:
                    unit = 1;
                    break;
                case Unit.kft:
                    unit = 2;
                    break;
                case Unit.m:
                    unit = 3;
                    break;
                case Unit.ft:
                    unit = 4;
                    break;
            }
            return unit;
        }

        #endregion

        #region OK/Cancel buttons

        /// <summary>
        /// OK click event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arg.</param>
        ///  This button closes the window once changes are applied
        private void btnOK_Click(object sender, EventArgs e)
        {
            // A disabled Apply means nothing changed since opening or since the last Apply, so
            // ApplyChanges is skipped.
            if (btnApply.Enabled)
            {
                ApplyChanges();
            }

            // Close raises OptionsForm_FormClosing, which also stores the location and the tab
            // index.
            Close();
            MainForm.OptionFormLocation = Location;
        }

        ///  This button applies the changes to the application
        private void btnApply_Click(object sender, EventArgs e)
        {
            // Disabling Apply afterwards lets OK close without applying the same values a second
            // time.
            ApplyChanges();
            btnApply.Enabled = false;
        }

        private void rdoLocalTime_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void rdoUTCTime_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void chkGmtCheck_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void chkModifiedFlagCheck_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void cmbLanguageList_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        /// <summary>
        /// Settings to default.
        /// </summary>
        private void SettingsDefault_Click(object sender, EventArgs e)
        {
            // Resets the controls only; nothing is written until Apply or OK runs. The one
            // exception is off a physical PC, where the cloud option setting is cleared in memory
            // right away.
            var defaultTemplate = applicationSetting.GetProjectTemplate(applicationSetting.FactoryDefaultTemplate);
            LoadDefaultSettings(defaultTemplate);
            TxtwebURL.Text = "https://www.vendor.example/en/ui/myfastreporter3";
            chk_DisplayGraphic.Checked = true;
            chk_OpenBrowser.Checked = false;
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
            rdoLocalTime.Checked = true;
            chkGmtCheck.Checked = true;
            chkNotification.Checked = true;
            chkShowVisualClue.Checked = true;

            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                chkDisplayElvoNix.Enabled = true;
                chkDisplayElvoNix.Checked = false;
            }
            else
            {
                chkDisplayElvoNix.Enabled = false;
                Settings.Default.ViewECBrowserCloudOptions = false;
            }
        }

        /// <summary>
        /// Reads the template's General element, whose second child's first child holds the unit
        /// index as text; for example, "1" selects miles. Empty text or a missing General element
        /// selects index 0, kilometers. Apply is enabled here only when the index changes, though
        /// setting SelectedIndex to a new value also raises cmbUnits_SelectedIndexChanged.
        /// </summary>
        private void LoadDefaultSettings(XmlDocument defaultTemplate)
        {
            var generalNode = defaultTemplate.DocumentElement?.SelectSingleNode("General");
            if (generalNode != null && generalNode.ChildNodes[1].ChildNodes.Count> 0)
            {
                if (generalNode.ChildNodes[1].ChildNodes[0].InnerText != string.Empty)
                {
                    if (cmbUnits.SelectedIndex != System.Convert.ToInt32(generalNode.ChildNodes[1].ChildNodes[0].InnerText))
                    {
                        btnApply.Enabled = true;
                        btnCancel.Enabled = true;
                    }

                    cmbUnits.SelectedIndex = System.Convert.ToInt32(generalNode.ChildNodes[1].ChildNodes[0].InnerText);
                }
                else
                    cmbUnits.SelectedIndex = 0;
            }
            else
            {
                cmbUnits.SelectedIndex = 0;
            }
        }

        #endregion

        #region General settings
        /// <summary>
        /// Enables Apply only, unlike most handlers, which also enable Cancel.
        /// </summary>
        private void cmbUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
        #endregion

        #region Form closing.

        /// <summary>
        /// It occurs when options form is closing.
        /// It is to notify user to restart the application if there are any changes in General Setting.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event arg.</param>
        private void OptionsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isGeneralSettingsChanged)
            {
                MessageBox.Show(fastReporterHaService.GetService<MainForm>(), Resources.Message_Option_ApplyChanges, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // The tab and the location are stored however the form closes, Cancel and the title
            // bar close box included, so the next opening restores both.
            generalProjectProperties.OptionFormVisibleTabIndex = OptionsControl.SelectedIndex;
            MainForm.OptionFormLocation = Location;
        }

        #endregion

        /// <summary>
        /// The URL box and the new-browser option can be edited only while the web graphic is
        /// shown; their values are kept while they are disabled.
        /// </summary>
        private void chk_DisplayGraphic_CheckedChanged(object sender, EventArgs e)
        {
            TxtwebURL.Enabled = chk_DisplayGraphic.Checked;
            chk_OpenBrowser.Enabled = chk_DisplayGraphic.Checked;
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }
        private void chk_OpenBrowser_CheckedChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
        }

        private void TxtWebURL_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
            using (var graphics = TxtwebURL.CreateGraphics())
            {
                // The tooltip holds the full URL only when the measured text is wider than the
                // box. Otherwise it is set to an empty string, so a short URL gets no tooltip.
                t.SetToolTip(this.TxtwebURL, graphics.MeasureString(TxtwebURL.Text, TxtwebURL.Font).Width > TxtwebURL.Width ? TxtwebURL.Text : "");
            }
        }

        /// <summary>
        /// Blocks the characters : * ? &lt; &gt; | " in the web path
        /// </summary>
        private void TxtWebURL_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar is wrapped in a one-character string so the regex character class can test
            // it. Setting Handled stops the key from reaching the box.
            string input = new string(e.KeyChar, 1);
            string patternWeb = @"[\"":*?<>|]";
            if (Regex.IsMatch(input, patternWeb))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Switches on tooltip manually when the element is not focused
        /// </summary>
        private void TxtWebURL_MouseEnter(object sender, EventArgs e)
        {
            if (!TxtwebURL.Focused)
            {
                // Entering while the box has focus leaves t as the last MouseLeave set it, which
                // is inactive.
                t.Active = true;
            }
        }

        /// <summary>
        /// Switches off tooltip manually
        /// </summary>
        private void TxtWebURL_MouseLeave(object sender, EventArgs e)
        {
            t.Active = false;
        }

        private void ApplyEcSettings()
        {
            // Both calls take the checkbox state rather than the saved setting.
            fastReporterHaService.GetService<MainForm>().CloudRibbon.ShowHideTab(chkDisplayElvoNix.Checked);

            fastReporterHaService.GetService<MainForm>().ShowElvoNixOption(chkDisplayElvoNix.Checked);
        }
        private void OptionsForm_Load(object sender, EventArgs e)
        {
            // The TestFlow tab is removed every time the form loads; OnKeyDown can add it back.
            OptionsControl.TabPages.Remove(this.TestFlow);
            chbDorlerexExchange.Checked = Settings.Default.Use_DORLEREX_Exchange_QA;

            // For each URL, a non-empty value read from its file takes precedence over the
            // matching Settings value.
            var iamUrl = CommonMethods.ReadFileData("IAMAPI.txt");
            var tfsUrl = CommonMethods.ReadFileData("TESTFLOWSERVER.txt");
            var tfUrl = CommonMethods.ReadFileData("TESTFLOWAPI.txt");
            var tmURL = CommonMethods.ReadFileData("TMSERVICEURL.txt");
            var notificationURL = CommonMethods.ReadFileData("NOTIFICATIONURL.txt");

            txtTFSServerUrl.Text = string.IsNullOrEmpty(tfsUrl) ? Settings.Default.TestFlow_WebUrl : tfsUrl;
            txtTestFlowBaseUrl.Text = string.IsNullOrEmpty(tfUrl) ? Settings.Default.TestFlowBaseUrl : tfUrl;
            txtTestFlowIAMUrl.Text = string.IsNullOrEmpty(iamUrl) ? Settings.Default.TestFlow_ServerUrl : iamUrl;
            txtTMServiceUrl.Text = string.IsNullOrEmpty(tmURL) ? Settings.Default.TestFlow_TMServiceURL : tmURL;
            txtNotificationServiceURL.Text = string.IsNullOrEmpty(notificationURL) ? Settings.Default.TestFlowNotificationURL : notificationURL;
            // The date picker is filled from the registry only when the key exists and holds a
            // non-empty date.
            if (RegistryUtilities.GetRegistryKey(@"SOFTWARE\TF22F30") != null)
            {
              var date=  RegistryUtilities.ReadRegistryKey(@"SOFTWARE\TF22F30", "tf22f30date2");
                if (!String.IsNullOrEmpty(date))
                    trailDateTime.Value = Utilities.ConvertToDateTime(date);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
          
            // KeyPreview is true, so the form sees this chord even when a child control has focus.
            // Ctrl+Shift+Alt+T adds the TestFlow tab only while neither login flag is set, and the
            // Contains check keeps a second press from adding it twice.
            if (e.Control && e.Shift && e.Alt && e.KeyCode == Keys.T)
            {
                if (!Settings.Default.TestFlow_IsLogIn && !Settings.Default.DORLEREX_Exchange_IsLoggedIn)
                {
                    if (!OptionsControl.TabPages.Contains(this.TestFlow))
                    {
                        OptionsControl.TabPages.Add(this.TestFlow);
                    }
                }
            }
        }

        private void OptionsForm_KeyDown(object sender, KeyEventArgs e)
        {
           
        }

        /// <summary>
        /// Shared TextChanged handler for three of the TestFlow URL boxes; it enables Apply but not
        /// Cancel.
        /// </summary>
        private void TestFlowUrl(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }

        /// <summary>
        /// The picker can be edited only while the checkbox is ticked, which matches ApplyChanges:
        /// the date is written only in that case.
        /// </summary>
        private void chbTrailExpired_CheckedChanged(object sender, EventArgs e)
        {
            trailDateTime.Enabled = chbTrailexpired.Checked;
        }

        private void trailDateTime_Validating(object sender, CancelEventArgs e)
        {
            // TimeSpan.Days truncates toward zero, so a value less than a day in the past passes.
            // For example, 12 hours earlier gives -0.5 days, so Days is 0. Setting Cancel keeps
            // focus on the picker until a valid date is chosen.
            if ((trailDateTime.Value - DateTime.Now).Days < 0)
            {
                e.Cancel = true;
                MessageBox.Show(Resources.OptionForm_Trail_Expire_Date, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void cmbServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 loads the first URL set, and indexes 1 and 2 load the other two. An index of
            // -1 enters this branch but matches no case, so the boxes keep their text. Each
            // assignment raises the boxes' TextChanged handlers.
            if (cmbServer.SelectedIndex != 0)
            {
                switch (cmbServer.SelectedIndex)
                {
                    case 1:
                        txtTestFlowIAMUrl.Text = "https://iam-qa.cloud.example";
                        txtTFSServerUrl.Text = "https://qatestflowserver.cloud.example/index.html";
                        txtTMServiceUrl.Text = "https://tm-qa.api.example";
                        txtTestFlowBaseUrl.Text = "https://qatfsapi.cloud.example";
                        txtNotificationServiceURL.Text = "https://testflownotification.cloud.example/ClientNotification.xml";
                        break;
                    case 2:
                        txtTestFlowIAMUrl.Text = "https://iam-dev1.cloud.example";
                        txtTFSServerUrl.Text = "https://devtestflowserver1.cloud.example/index.html";
                        txtTMServiceUrl.Text = "https://stable.services.example";
                        txtTestFlowBaseUrl.Text = "https://devtfsapi1.cloud.example";
                        txtNotificationServiceURL.Text = "https://testflownotification.cloud.example/ClientNotification.xml";
                        break;
                }
            }
            else
            {
                txtTestFlowIAMUrl.Text = "https://login.vendor.example";
                txtTFSServerUrl.Text = "https://testflow.vendor.example/index.html";
                txtTMServiceUrl.Text = "https://services.vendor.example";
                txtTestFlowBaseUrl.Text = "https://testflowapi.vendor.example";
                txtNotificationServiceURL.Text = "https://testflownotification.vendor.example/ClientNotification.xml";
            }
        }

        /// <summary>
        /// Performs the same steps as SettingsDefault_Click, but is wired to the button on the
        /// General page.
        /// </summary>
        private void BtnDefaultSettings_Click(object sender, EventArgs e)
        {
            var defaultTemplate = applicationSetting.GetProjectTemplate(applicationSetting.FactoryDefaultTemplate);
            LoadDefaultSettings(defaultTemplate);
            TxtwebURL.Text = "https://www.vendor.example/en/ui/myfastreporter3";
            chk_DisplayGraphic.Checked = true;
            chk_OpenBrowser.Checked = false;
            btnApply.Enabled = true;
            btnCancel.Enabled = true;
            rdoLocalTime.Checked = true;
            chkGmtCheck.Checked = true;
            chkNotification.Checked = true;
            chkShowVisualClue.Checked = true;

            if (PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                chkDisplayElvoNix.Enabled = true;
                chkDisplayElvoNix.Checked = false;
            }
            else
            {
                chkDisplayElvoNix.Enabled = false;
                Settings.Default.ViewECBrowserCloudOptions = false;
            }
        }

        /// <summary>
        /// Enables Apply only, as TestFlowUrl does for the other URL boxes.
        /// </summary>
        private void txtNotificationServiceURL_TextChanged(object sender, EventArgs e)
        {
            btnApply.Enabled = true;
        }
    }
}
