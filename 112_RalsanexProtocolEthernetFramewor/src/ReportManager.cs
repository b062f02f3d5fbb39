using System;
using System.Diagnostics;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.UI;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    /// <summary>
    /// This class manages whether an enable action will be required for the available report generator.
    /// The enabling will depend on EL controlling code.
    /// The code is located at ReportManager.cs
    /// </summary>
    public class ReportManager : IReportService, IDisposable
    {
        #region Private fields

        /// <summary>
        /// Both settings are cast to SuiSetting&lt;bool&gt;; a setting of another type throws
        /// InvalidCastException in the constructor.
        /// </summary>
        private readonly SuiSetting<bool> m_isAutoGenerateEnabled;

        private readonly SuiSetting<bool> m_isPromptEnabled;

        private IReportGenerationModelProvider m_modelProvider;

        private string m_currentFeatureName = String.Empty;

        #endregion

        #region Constructor

        public ReportManager(ICommonServicesProvider servicesProvider, ISuspendResumeOperationService suspendResumeOperationService)
        {
            Guard.ThrowIfParamNull(servicesProvider, "servicesProvider");
            Guard.ThrowIfParamNull(suspendResumeOperationService, "suspendResumeOperationService");

            Services = servicesProvider;
            SuspendResumeOperationService = suspendResumeOperationService;

            // This will return the setting corresponding to the plugin settings (where the user can choose whether to activate the report generator).
            m_isPromptEnabled = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("ReportGenerator_ReportPrompt");

            // This will return the setting corresponding to the display settings of EL (Report generator setting in EL setting menu).
            m_isAutoGenerateEnabled = (SuiSetting<bool>)Services.SettingManager.GetSuiSetting("ReportGenerator_AutomaticGeneration");

            // Subscribes to suspend and resume events; Dispose must be called to unsubscribe, or
            // the service keeps this instance alive.
            Initialize();
        }

        #endregion

        #region Private properties

        /// <summary>
        /// Presentation services.
        /// </summary>
        private ICommonServicesProvider Services { get; set; }

        /// <summary>
        /// Set by SuspendOperationStarted, cleared on resume and after each ShowReminder call, so a
        /// suspend suppresses at most the next reminder.
        /// </summary>
        private bool SuspendOperationOccured { get; set; }

        private ISuspendResumeOperationService SuspendResumeOperationService { get; set; }

        #endregion

        #region IDisposable members

        public void Dispose()
        {
            UnInitialize();
        }

        #endregion

        private void Initialize()
        {
            if (SuspendResumeOperationService != null)
            {
                SuspendResumeOperationService.SuspendOperationStarted += SuspendOperationStarted;
                SuspendResumeOperationService.ResumeOperationCompleted += ResumeOperationCompleted;
            }
        }

        private void UnInitialize()
        {
            if (SuspendResumeOperationService != null)
            {
                SuspendResumeOperationService.SuspendOperationStarted -= SuspendOperationStarted;
                SuspendResumeOperationService.ResumeOperationCompleted -= ResumeOperationCompleted;
            }
        }
        #region IReportService

        void IReportService.ShowReminder(IReportGenerationModelProvider modelProvider)
        {
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");

            m_modelProvider = modelProvider;

            // A suspend since the last reminder skips this one entirely, even when resume has
            // already completed in between, unless ResumeOperationCompleted cleared the flag
            // first.
            if (!SuspendOperationOccured)
            {
                if (m_isPromptEnabled.Value) // If the reminder has to be performed (i.e. the reminder is not deactivated).
                {
                    if (m_isAutoGenerateEnabled.Value) // The action will be performed if the automatic report generation setting is activated.
                    {
                        ShowReportAndConfig();
                    }
                    else // If the report generation is not automatic, we show a messagebox asking for permission.
                    {
                        // The message box has to run on the main form's thread, so the call is
                        // marshalled there when needed.
                        MethodInvoker invoker = ShowMessgeBox; 
                        Form mainForm = Services.MainFormService.GetMainForm();
                        // With no main form, the dialog is shown on the calling thread.
                        if (mainForm != null && mainForm.InvokeRequired)
                        {
                            mainForm.Invoke(invoker, modelProvider);
                        }
                        else
                        {
                            ShowMessgeBox();
                        }
                    }
                }
            } else
            {
                Trace.WriteLine("~~~~~~~~~~~~~~Suspend/Resume occured, Report reminder by passed.");
            }
            // Cleared on every path, so the suspend only bypasses this one reminder.
            SuspendOperationOccured = false;
        }

        /// <summary>
        /// Name of the current feature in the application.
        /// </summary>
        string IReportService.CurrentFeatureName
        {
            get
            {
                return m_currentFeatureName;
            }
            set
            {
                // An equal value is not reassigned.
                if (m_currentFeatureName != value)
                {
                    m_currentFeatureName = value;
                }
            }
        }

        #endregion
        
        #region Private methods

        private static void ShowReportAndConfig()
        {
        }

        /// <summary>
        /// Shows the user a dialog asking if he wants to see the report and configure the report generator.
        /// </summary>
        private void ShowMessgeBox()
        {
            IGlobalizationServices globalizationServices = Services.Globalization;
            string message = globalizationServices.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.GenerateCompletedTest");
            string title = globalizationServices.GetString(LanguageReportGeneration.ID, "ReportGeneration.Presentation.Message.Title.GenerateReport");

            Form mainForm = Services.MainFormService.GetMainForm();
            // Checked again here because a suspend can start between ShowReminder and this call
            // being marshalled.
            if (SuspendOperationOccured)
            {
                return;
            }

            if (MessageBox.ShowWithKeypadNavigation(message, title, string.Empty, MessageBoxButtons.YesNo, MessageBoxIcon.Question, mainForm) == DialogResult.Yes)
            {
                // Null is checked only after the user says Yes, so a missing action does not stop
                // the question from being shown.
                Guard.ThrowIfParamNull(m_modelProvider.ReportPopUpLauncherAction, "action");
                m_modelProvider.ReportPopUpLauncherAction.Execute();
            }
        }

        #endregion

        private void SuspendOperationStarted(object sender, EventArgs e)
        {
            SuspendOperationOccured = true;
        }

        private void ResumeOperationCompleted(object sender, EventArgs e)
        {
            SuspendOperationOccured = false;
        }
    }
}
