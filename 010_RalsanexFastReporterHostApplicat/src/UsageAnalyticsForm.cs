/*
 * Provides a settings panel for the customization wizard where the user picks the UI language and
 * the distance unit, and which links to the usage analytics notice. The constructor loads the
 * supported cultures into a shared static list and fills both combo boxes from that list and from
 * the stored application setting. It then changes the layout when not running on a physical PC.
 * SetData applies the chosen language to the current thread, and ApplyResources then reloads the
 * localized texts and redoes the layout. SaveOptions writes the language and unit into
 * CustomizationWizardForm.ApplicationSettings, and also writes the unit to the user settings. The
 * combo index and the Kernos.Unit value follow the same fixed order in both directions: km, kft,
 * mi, m, ft.
 */
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.HostApplication.Customization_Wizard.Settings;
using Ralsanex.FastReporter.HostApplication.Customization_Wizard.UI;
using Ralsanex.FastReporter.Common;
using Ralsanex.FastReporter.HostApplication.Cutomization_Wizard.UI;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.Properties;
using Ralsanex.Kernos.Platform;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.HostApplication
{
    /// <summary>
    /// Usage Analytics user control is the widget into the host application witch allow to set
    /// the language and the distance unit, and shows the usage analytics notice.
    /// </summary>
    internal partial class UsageAnalyticsForm : UserControl, IWizardApplication, ISetDpi
    {
        /// <summary>
        /// Set in FillComboBoxUnits and read there only for the initial distance unit.
        /// </summary>
        private IApplicationSetting applicationSetting;
        private readonly FastReporterHaServices fastReporterService = FastReporterHaServices.CreateInstance();

        /// <summary>
        /// Read-only and set to -1, so FillComboBoxUnits always starts from the stored distance
        /// unit setting.
        /// </summary>
        private readonly int selectedIndex = -1;

        /// <summary>
        /// Gets or sets the current system language.
        /// </summary>
        public static CultureInfo SystemCultureInfo { get; set; } = Thread.CurrentThread.CurrentUICulture;

        /// <summary>
        /// Gets or sets a list contain all supported language.
        /// </summary>
        public static List<UICulture> SupportedLanguagesList { get; set; } = new List<UICulture>();

        /// <summary>
        /// Gets or sets the app language which is selected during the wizard.
        /// </summary>
        public static string TempAppLanguage { get; set; } = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="UsageAnalyticsForm"/> class. 
        /// </summary>
        /// <param name="isCustomizationWizard">Whether the panel is for the customization wizard or not</param>
        internal UsageAnalyticsForm(bool isCustomizationWizard = true)
        {
            // InitializeComponent must run first, because InitForm fills the combo boxes that it
            // creates.
            InitializeComponent();
            this.InitForm();
            // Runs after the designer layout so that its sizes and locations replace the designer
            // values.
            this.SetLocationAndSize(isCustomizationWizard);
            
            // This code changes only the in-memory value of DisplayWebInGraphic and does not call
            // Save.
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DisplayWebInGraphic = false;
            }
        }

        /// <summary>
        /// When not on a physical PC, replaces the designer sizes and locations with values kept in
        /// Resources. Outside the wizard, it then moves the analytics group box to x = 10, and this
        /// holds in both the physical and the non-physical case.
        /// </summary>
        private void SetLocationAndSize(bool isCustomizationWizard)
        {
            if (!PlatformDetectionService.GetInstance().OnPhysicalPc)
            {
                this.usageAnalyticsGroupBox.Size = Resources.GbUsageAnalytics;
                this.usageAnalyticsGroupBox.Location = new System.Drawing.Point(7, 7);
                this.lblUsageAnalyticsLink.Size = Resources.UsageAnalyticsLabel;
                this.lblUsageAnalyticsLink.Location = Resources.UsageAnalyticLinkLocation;
                this.gbApplicationSettings.Size = Resources.GroupBoxApplicationSettingSize;
                this.gbApplicationSettings.Location = Resources.GbApplicationSettingsLocation;
                this.gbProjectSettings.Size = Resources.GroupBoxProjectSettingSize;
                this.gbProjectSettings.Location = Resources.GbProjectSettingsLocation;
                this.labelProjectSettings.Size = Resources.LabelProjectSettingsSize;
                this.cmbUnitsList.Location = Resources.UnitListLocation;
                this.cboLanguageList.Location = Resources.LanguageList;
                this.labelDistanceUnit.Location = Resources.LabelDistance;
                this.cboLanguageList.Size = Resources.LanguageListSize;
            }

            if (!isCustomizationWizard)
            {
                this.usageAnalyticsGroupBox.Location = new System.Drawing.Point(10, 7);
            }
        }

        /// <summary>
        /// Initializes the user control which is call in the constructor.
        /// </summary>
        public void InitForm()
        {
            // Rebuilds the shared static list on every construction, so SetData and all instances
            // use whichever list was loaded last.
            UsageAnalyticsForm.SupportedLanguagesList = UICulture.GetSupportedCultureInfo(Application.StartupPath, Application.ProductName);

            // The check is needed because SetSystemLanguageIndex may set SelectedIndex to 0, which
            // a ComboBox rejects when it has no items; with no cultures, the language box stays
            // empty.
            if (UsageAnalyticsForm.SupportedLanguagesList.Count > 0)
            {
                this.FillComboBoxLanguage();
            }

            this.FillComboBoxUnits();
        }

        private void FillComboBoxUnits()
        {
            if (this.selectedIndex != -1)
            {
                this.cmbUnitsList.SelectedIndex = this.selectedIndex;
            }
            else
            {
                this.applicationSetting = FastReporterHaServices.CreateInstance().GetService<IApplicationSetting>();
                // Maps the stored unit to its item position in the designer list, so Unit.mi gives
                // index 2. Any unit not listed falls back to index 0, the first item.
                switch (this.applicationSetting.DistanceUnit)
                {
                    case Kernos.Unit.km:
                        this.cmbUnitsList.SelectedIndex = 0;
                        break;
                    case Kernos.Unit.kft:
                        this.cmbUnitsList.SelectedIndex = 1;
                        break;
                    case Kernos.Unit.mi:
                        this.cmbUnitsList.SelectedIndex = 2;
                        break;
                    case Kernos.Unit.m:
                        this.cmbUnitsList.SelectedIndex = 3;
                        break;
                    case Kernos.Unit.ft:
                        this.cmbUnitsList.SelectedIndex = 4;
                        break;
                    default:
                        this.cmbUnitsList.SelectedIndex = 0;
                        break;
                }
            }
        }

        private void FillComboBoxLanguage()
        {
            // Removes the previous data before adding the items
            if (this.cboLanguageList.Items.Count > 0)
            {
                this.cboLanguageList.Items.Clear();
            }

            // The items are UICulture objects, and DisplayMember makes them show their
            // DisplayName, which is the text that SetSystemLanguageIndex and SetData compare
            // against.
            this.cboLanguageList.DisplayMember = "DisplayName";

            foreach (var cultureInfo in UsageAnalyticsForm.SupportedLanguagesList)
            {
                this.cboLanguageList.Items.Add(cultureInfo);
            }

            this.SetSystemLanguageIndex();
        }

        private void SetSystemLanguageIndex()
        {
            bool isLanguageSet = false;

            // A neutral culture is kept as it is, while a specific one such as fr-FR is reduced to
            // its parent fr, so the matching below happens at the language level.
            var threadCulture = Thread.CurrentThread.CurrentUICulture.IsNeutralCulture ? 
                Thread.CurrentThread.CurrentUICulture : 
                Thread.CurrentThread.CurrentUICulture.Parent;

            // A supported culture matches when its EnglishName, its parent's EnglishName, or its
            // three-letter ISO code equals the thread language's. For example, thread culture
            // de-AT becomes de, and a supported de-DE matches through its parent. Each match sets
            // Text, so when several match, the last one in list order stays selected.
            foreach (UICulture languageJson in UsageAnalyticsForm.SupportedLanguagesList
                .Select(culture => new { culture, cultureInfo = new UICulture(culture.Name) })
                .Where(a => a.cultureInfo.EnglishName == threadCulture.EnglishName || a.cultureInfo.Parent.EnglishName == threadCulture.EnglishName || a.cultureInfo.ThreeLetterISOLanguageName == threadCulture.ThreeLetterISOLanguageName)
                .Select(a => a.culture))
            {
                this.cboLanguageList.Text = languageJson.DisplayName;
                isLanguageSet = true;
            }

            // When nothing matches, the first supported language is selected.
            if (!isLanguageSet)
            {
                // If there is no result within supported culture
                this.cboLanguageList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Called from the "Finish" button of the customization wizard.
        /// Used to save the language content.
        /// </summary>
        public void SaveOptions()
        {
            // Replaces the system language with the explicit choice; the selected item is a
            // UICulture, the same object SetData assigns to the thread's CultureInfo.
            CustomizationWizardForm.ApplicationSettings.UseSystemLanguage = false;
            CustomizationWizardForm.ApplicationSettings.CurrentCultureInfo = (CultureInfo)this.cboLanguageList.SelectedItem;

            this.SaveDistanceUnit();
        }

        private void SaveDistanceUnit()
        {
            // Reverses the mapping in FillComboBoxUnits. When nothing is selected (index -1), the
            // existing setting stays unchanged, and that value is still copied to the user
            // settings below.
            switch (this.cmbUnitsList.SelectedIndex)
            {
                case 0:
                    CustomizationWizardForm.ApplicationSettings.DistanceUnit = Kernos.Unit.km;
                    break;
                case 1:
                    CustomizationWizardForm.ApplicationSettings.DistanceUnit = Kernos.Unit.kft;
                    break;
                case 2:
                    CustomizationWizardForm.ApplicationSettings.DistanceUnit = Kernos.Unit.mi;
                    break;
                case 3:
                    CustomizationWizardForm.ApplicationSettings.DistanceUnit = Kernos.Unit.m;
                    break;
                case 4:
                    CustomizationWizardForm.ApplicationSettings.DistanceUnit = Kernos.Unit.ft;
                    break;
                default:
                    break;
            }

            Ralsanex.FastReporter.HostApplication.Properties.Settings.Default.DistanceUnit = CustomizationWizardForm.ApplicationSettings.DistanceUnit;
        }

        /// <summary>
        /// Set all the display text of the current form to the current language culture.
        /// </summary>
        public void ApplyResources()
        {
            // Reloads the localized texts, sizes and positions for the thread's current UI
            // culture, for example after SetData changed it.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UsageAnalyticsForm));
            resources.ApplyResources(this, "$this", Thread.CurrentThread.CurrentUICulture);

            resources.ApplyResources(this.usageAnalyticsGroupBox, "usageAnalyticsGroupBox", Thread.CurrentThread.CurrentUICulture);
            resources.ApplyResources(this.labelProjectSettings, "labelProjectSettings", Thread.CurrentThread.CurrentUICulture);
            resources.ApplyResources(this.gbApplicationSettings, "gbApplicationSettings", Thread.CurrentThread.CurrentUICulture);
            resources.ApplyResources(this.gbProjectSettings, "gbProjectSettings", Thread.CurrentThread.CurrentUICulture);
            resources.ApplyResources(this.labelDistanceUnit, "labelDistanceUnit", Thread.CurrentThread.CurrentUICulture);

            resources.ApplyResources(this.labelLanguage, "labelLanguage", Thread.CurrentThread.CurrentUICulture);            
            resources.ApplyResources(this.cmbUnitsList, "cmbUnitsList", Thread.CurrentThread.CurrentUICulture);
            resources.ApplyResources(this.cboLanguageList, "cboLanguageList", Thread.CurrentThread.CurrentUICulture);

            // Needed because the resources above reset the layout, so this restores the layout
            // used off a physical PC; passing true means the x = 10 shift for use outside the
            // wizard is not applied again.
            this.SetLocationAndSize(true);
        }

        public void SetDpi()
        {
            // The DPI is read from a short-lived Graphics on this control and stored before any
            // scaling call, because DpiSetter uses CurrentDpi when it resizes.
            using (var graphics = this.CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }
            DpiSetter.SetSize(this);

            DpiSetter.SetSizeAndLocation(this.usageAnalyticsGroupBox);
            DpiSetter.SetSizeAndLocation(this.lblUsageAnalyticsLink);
            DpiSetter.SetSizeAndLocation(this.gbApplicationSettings);
            DpiSetter.SetSizeAndLocation(this.gbProjectSettings);
            DpiSetter.SetSizeAndLocation(this.labelProjectSettings);
            DpiSetter.SetSizeAndLocation(this.cmbUnitsList);
            DpiSetter.SetSizeAndLocation(this.cboLanguageList);
            DpiSetter.SetSizeAndLocation(this.labelDistanceUnit);
        }

        /// <summary>
        /// Applies the language selected in the list to the current thread and refills the list.
        /// </summary>
        public void SetData()
        {
            // Matches by the displayed text; when several cultures share one DisplayName, each is
            // applied in turn and the last one wins. When none matches, the thread culture and
            // TempAppLanguage stay unchanged.
            foreach(UICulture culture in UsageAnalyticsForm.SupportedLanguagesList.Where(culture => culture.DisplayName == this.cboLanguageList.Text))
            {
                Thread.CurrentThread.CurrentUICulture = culture;
                UsageAnalyticsForm.TempAppLanguage = culture.Name;
            }

            // Refills the list and selects again the entry that matches the thread culture just
            // set.
            this.FillComboBoxLanguage();
        }

        /// <summary>
        /// Opens the privacy notice page through the shell when the link is clicked.
        /// </summary>
        private void lblUsageAnalyticsLink_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("www.vendor.example/en/user-privacy-notice/");
        }
    }
}
