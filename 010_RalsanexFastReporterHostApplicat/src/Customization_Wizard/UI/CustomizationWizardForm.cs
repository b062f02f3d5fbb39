/*
 * Runs a first-run wizard dialog that shows wizard pages, held as user controls, inside a panel;
 * the only page added is the usage analytics page. The constructor lays out the form, loads the
 * plugins, and ends the process if that fails. It then shows the page at currentIndex and scales
 * the window for the screen DPI. The Continue button saves the options of the pages up to the
 * current index and marks the wizard as finished. Closing without it instead enables every field
 * of application. On every close the shared settings are saved and reloaded, the plugins are
 * loaded again and the wizard flag is turned off.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.HostApplication.Customization_Wizard.Settings;
using Ralsanex.FastReporter.HostApplication.Cutomization_Wizard.UI;
using Ralsanex.FastReporter.HostApplication.FastReporterServices;
using Ralsanex.FastReporter.HostApplication.PlugOperations;
using Ralsanex.FastReporter.HostApplication.Properties;

#endregion

namespace Ralsanex.FastReporter.HostApplication.Customization_Wizard.UI
{
    internal partial class CustomizationWizardForm : BaseForm
    {
        #region Private Fields

        /// <summary>
        /// Wizard pages in display order. No shown code changes currentIndex, so it stays 0 and the
        /// usage analytics page is the one shown and saved.
        /// </summary>
        private readonly List<UserControl> controlsList = new List<UserControl>();
        private readonly UsageAnalyticsForm usageAnalyticsForm = new UsageAnalyticsForm(true);

        private int currentIndex;
        /// <summary>
        /// Set only by the Continue button. The closing handler reads it to decide whether the
        /// user's choices are kept or replaced by defaults.
        /// </summary>
        private bool isFinishClicked;

        #endregion Private Fields

        #region Constructor

        internal CustomizationWizardForm()
        {
            // The designer controls must exist before the page is added to the panel. The plugins
            // are loaded before the page is added, so a failed load exits the process before the
            // window is ever shown.
            InitializeComponent();
            FillControlsList();
            LoadPlugs();
            AddControlsToForm();
            // Stores the panel size after resources and DPI scaling have been applied, so the Tag
            // holds the scaled size.
            pnlCustomizationContainer.Tag = pnlCustomizationContainer.Size;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Static and resolved from the service container on the first use of the type, so every
        /// instance and the static default loader share one settings object.
        /// </summary>
        internal static IApplicationSetting ApplicationSettings { get; set; } = FastReporterHaServices.CreateInstance()
            .GetService<IApplicationSetting>();

        #endregion Properties

        /// <summary>
        /// Takes the horizontal DPI from this form's Graphics, then scales the form, the panel and
        /// the button. On a non-physical PC with a DPI factor above 1, the picture box is stretched
        /// to a fixed bounds instead of being scaled.
        /// </summary>
        public override void SetDpi(Form form)
        {
            using (Graphics graphics = CreateGraphics())
            {
                DpiSetter.CurrentDpi = (int)graphics.DpiX;
            }

            DpiSetter.SetSize(this);
            DpiSetter.SetSize(pnlCustomizationContainer);
            DpiSetter.SetSizeAndLocation(btnContinue);

            if (!PlatformDetectionService.GetInstance().OnPhysicalPc && DpiSetter.DpiFactor > 1)
            {
                pictureBoxCustomizationWizard.SizeMode = PictureBoxSizeMode.StretchImage;
                pictureBoxCustomizationWizard.Location = new Point(0, 426);
                pictureBoxCustomizationWizard.Size = new Size(635, 150);
            }
        }

        #region Private Methods

        #region Private Static Methods

        /// <summary>
        /// Applies defaults when the wizard closes without Continue. It keeps the same keys but
        /// enables every one, so {A:false, B:true} becomes {A:true, B:true}.
        /// </summary>
        private static void LoadDefaultApplicationSettings()
        {
            Thread.CurrentThread.CurrentUICulture = UsageAnalyticsForm.SystemCultureInfo;
            // Builds a new dictionary and assigns it back through the property setter instead of
            // editing entries in place.
            Dictionary<FieldOfApplication, bool> supportedFoa = ApplicationSettings.SupportedFoa.Keys
                .ToDictionary(foa => foa, foa => true);
            ApplicationSettings.SupportedFoa = supportedFoa;
        }

        #endregion Private Static Methods

        #region Private/Internal Methods

        private void FillControlsList()
        {
            controlsList.Add(usageAnalyticsForm);
        }

        private void AddControlsToForm()
        {
            pnlCustomizationContainer.Controls.Add(controlsList[currentIndex]);

            if (controlsList[currentIndex] is IWizardApplication controlSettings)
            {
                controlSettings.SetData();
            }

            // Form resources are reapplied before the page applies its own resources.
            UpdateMainForm();
            (controlsList[currentIndex] as IWizardApplication)?.ApplyResources();

            if (controlsList[currentIndex] is ISetDpi customizationWizardUserControl)
            {
                SetDpi(this);
                // This is the exact complement of the stretch condition in SetDpi, so the picture
                // box is either scaled here or stretched there, never both.
                if (PlatformDetectionService.GetInstance().OnPhysicalPc || DpiSetter.DpiFactor <= 1)
                {
                    DpiSetter.SetSizeAndLocation(pictureBoxCustomizationWizard);
                }

                customizationWizardUserControl?.SetDpi();
            }
        }

        private void UpdateMainForm()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomizationWizardForm));
            resources.ApplyResources(this, "$this");
            resources.ApplyResources(ClientSize, "$this.ClientSize");
            resources.ApplyResources(pnlCustomizationContainer, "pnlCustomizationContainer");
            resources.ApplyResources(btnContinue, "btnContinue");

            DpiSettings settings = new DpiSettings();
            settings.GetControlSettings(this);
        }

        private void SaveOptions()
        {
            // Walks pages 0 through currentIndex. Only index 0 saves anything and every other
            // index is skipped, so pages after the current one are never saved.
            for (int index = 0; index <= currentIndex; index++)
            {
                switch (index)
                {
                    case 0:
                        {
                            usageAnalyticsForm.SaveOptions();
                            break;
                        }
                    case 4:
                        {
                            continue;
                        }
                    default:
                        {
                            continue;
                        }
                }
            }
        }

        #region Events Subscribed

        /// <summary>
        /// The designer gives this button DialogResult.Yes, so a modal wizard closes after this
        /// handler and FormClosing then sees isFinishClicked as true.
        /// </summary>
        private void btnFinish_Click(object sender, EventArgs e)
        {
            SaveOptions();
            isFinishClicked = true;
        }

        private void CustomizationWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!isFinishClicked)
            {
                LoadDefaultApplicationSettings();
                isFinishClicked = false;
            }

            // Runs on every close path, so the plugins are reloaded against the settings just
            // saved and reloaded.
            ApplicationSettings.Save();
            ApplicationSettings.Reload();
            FastReporterHaServices.CreateInstance().GetService<PluginManager>().LoadPlugs();
            Properties.Settings.Default.ShowSoftwareCustomizationWizard = false;
        }

        private void CustomizationWizardForm_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            WindowState = FormWindowState.Normal;
        }

        #endregion Events Subscribed

        private void LoadPlugs()
        {
            // A false return ends the whole process with exit code 0.
            if (!FastReporterHaServices.CreateInstance().GetService<PluginManager>().LoadPlugs())
            {
                Environment.Exit(0);
            }
        }

        #endregion Private/Internal Methods

        #endregion Private Methods
    }
}
