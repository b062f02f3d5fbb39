/*
 * Report layout organizer that turns a generate-report request from an adaptive content into a
 * saved, and optionally opened, report file. A listener created with the field gets two callbacks
 * in the constructor and is paired with the adaptive content during pre-initialization.
 * Update-layout callbacks generate and save the report, and invalidate-layout callbacks destroy
 * the report document. The m_generateReport flag links the two: it is set after a successful save
 * and cleared once the document is destroyed. Each lifecycle override is sealed and forwards to an
 * empty virtual OnApp* hook, and pre-initialization does its registration before forwarding.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework.Properties;
using System;

namespace Ralsanex.Protocol.Application.Framework
{
    public class ApplicationDirectorReportLayoutOrganizer : ApplicationCoreReportLayoutOrganizer
    {
        public ApplicationDirectorReportLayoutOrganizer(Client.Framework.Types.OrganizationID organizationID, IApplicationCoreReportLayoutOrganizerServicesProvider servicesProvider,
            Client.Framework.IAdaptiveContentLayoutController<IGenerateReportAdaptiveContent> generateReportAdaptiveContent) : base(organizationID, servicesProvider)
        {
            Guard.ThrowIfParamNull(generateReportAdaptiveContent, "generateReportAdaptiveContent");
            m_generateReportAdaptiveContent = generateReportAdaptiveContent;

            // Both callbacks are attached here, before pre-initialization hands the listener to
            // RegisterAdaptiveContent.
            m_generateReportAcListener.UpdateLayoutsActionList.Add(OnGenerateReportAdaptiveContentUpdateLayout);
            m_generateReportAcListener.InvalidateLayoutActionList.Add(OnGenerateReportAdaptiveContentInvalidateLayout);
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPreInitialize()
        {
            // Registration runs before the subclass hook, so an OnAppPreInitialize override finds
            // the adaptive content already registered.
            RegisterAdaptiveContent(m_generateReportAdaptiveContent, m_generateReportAcListener);
            OnAppPreInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationInitialize()
        {
            OnAppInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostInitialize()
        {
            OnAppPostInitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationUninitialize()
        {
            OnAppUninitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostUninitialize()
        {
            OnAppPostUninitialize();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostActivate()
        {
            OnAppPostActivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationActivate()
        {
            OnAppActivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationDeactivate()
        {
            OnAppDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPreActivate()
        {
            OnAppPreActivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPostDeactivate()
        {
            OnAppPostDeactivate();
        }

        [CoverageExclude]
        protected sealed override void OnApplicationPreDeactivate()
        {
            OnAppPreDeactivate();
        }

        /// <summary>
        /// Empty hooks for subclasses; each is called from the matching sealed OnApplication*
        /// override above.
        /// </summary>
        [CoverageExclude]
        protected virtual void OnAppInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppUninitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostInitialize()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostActivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPreDeactivate()
        {
        }

        [CoverageExclude]
        protected virtual void OnAppPostUninitialize()
        {
        }

        /// <summary>
        /// Handles an update-layout. When GenerateReport is true, it validates the target file,
        /// shows a marquee progress form, creates and saves the report document and sets
        /// m_generateReport. On failure the catch closes the form and shows the error; on success
        /// the finally closes the form and then either opens the file or confirms the save. A null
        /// content only checks that the flag is already false.
        /// </summary>
        private void OnGenerateReportAdaptiveContentUpdateLayout(IGenerateReportAdaptiveContent content)
        {
            if(content != null)
            {
                if(content.GenerateReport)
                {
                    // The flag is cleared only by a failed save or an invalidate-layout, so a new
                    // request while it is true throws ApplicationException.
                    Guard.ThrowIfTrue(m_generateReport, new ApplicationException("Hum !! Sequence problem !! How comes our GenerateReport state is already true ?????"));

                    // If validation fails, for example an existing file was not confirmed or is
                    // read-only, nothing is generated and the flag stays false.
                    if(PassSaveReportValidationProcess(content.FullFileName))
                    {
                        WaitProgressMessageBoxForm waitForm = null;

                        try
                        {
                            waitForm = new WaitProgressMessageBoxForm(LanguageResources.CopyingConfiguration, 0, 100, 0)
                            {Style = System.Windows.Forms.ProgressBarStyle.Marquee, Text = LanguageResources.CollectingData};
                            waitForm.Show();
                            ReportGenerationService.CreateDocument();

                            // Refresh repaints the form so the saving text appears before the
                            // SaveAs call.
                            waitForm.Text = LanguageResources.SavingReport;
                            waitForm.Refresh();
                            ReportGenerationService.SaveAs(content.FullFileName, content.FileFormat);
                            // The flag is set only after SaveAs returns, so any exception leaves
                            // it false.
                            m_generateReport = true;
                        }
                        catch(Exception e)
                        {
                            Guard.Warn(e);

                            // The form is disposed here, so the finally block's IsDisposed check
                            // skips the success handling after a failure.
                            if(waitForm != null)
                            {
                                waitForm.Close();
                                waitForm.Dispose();
                            }

                            // If CreateDocument succeeded before the failure, the document stays
                            // created with the flag false, and the invalidate callback's else
                            // branch later destroys it.
                            m_generateReport = false;
                            MessageBox.ShowWithKeypadNavigation(string.Format("{0}:\n{1}", LanguageResources.SaveOperationFailed, e.Message),
                                LanguageResources.CannotSaveFileTitle,
                                LanguageResources.ConfigSlashSave,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);

                        }
                        finally
                        {
                            // A live form reaches this point only when no exception occurred; a
                            // null form means the constructor threw and the catch has already run.
                            if(waitForm != null && !waitForm.IsDisposed)
                            {
                                waitForm.Close();
                                waitForm.Dispose();

                                // With ViewReport set, the saved file is opened; otherwise a
                                // success message is shown. A failure to open only warns and
                                // leaves the flag set.
                                if(m_generateReport && content.ViewReport)
                                {
                                    try
                                    {
                                        DriveUtility.OpenFile(content.FullFileName);
                                    }
                                    catch(Exception e2)
                                    {
                                        Guard.Warn(e2);

                                        MessageBox.ShowWithKeypadNavigation(string.Format("{0}:\n{1}", LanguageResources.CannotViewReport, e2.Message),
                                            LanguageResources.CannotViewReportTitle,
                                            LanguageResources.ConfigSlashSave,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    }
                                }
                                else if(m_generateReport)
                                {
                                    MessageBox.ShowWithKeypadNavigation(LanguageResources.SaveReportSuccessfully, LanguageResources.ConfigSlashSave, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reaching here with the flag still true throws ApplicationException, because
                // ThrowIfTrue is given the same condition just tested.
                if(m_generateReport)
                {
                    Guard.ThrowIfTrue(m_generateReport, new ApplicationException("Hum !! Sequence problem !! How comes our GenerateReport state is still true ?????"));
                }
            }
        }

        /// <summary>
        /// Returns true when the file does not exist. For an existing file the user is asked
        /// whether to overwrite, and only Yes passes while No or Cancel return false. A Yes on a
        /// read-only file still fails after an error message: existing plus Yes plus read-only
        /// gives false, and existing plus Yes plus writable gives true.
        /// </summary>
        private bool PassSaveReportValidationProcess(string fullFileName)
        {
            bool succeeded = true;

            if(System.IO.File.Exists(fullFileName))
            {
                var answer = MessageBox.ShowWithKeypadNavigation(string.Format(LanguageResources.AskToOverwriteFile, System.IO.Path.GetFileName(fullFileName)),
                    LanguageResources.OverwriteFileTitle,
                    LanguageResources.ConfigSlashSave,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);

                succeeded = (answer == System.Windows.Forms.DialogResult.Yes);

                if(succeeded && Core.DriveUtility.IsFileReadOnly(fullFileName))
                {
                    MessageBox.ShowWithKeypadNavigation(LanguageResources.CannotSaveReadOnlyFile,
                        LanguageResources.CannotSaveFileTitle,
                        LanguageResources.ConfigSlashSave,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);

                    succeeded = false;
                }
            }

            return succeeded;
        }

        /// <summary>
        /// Handles an invalidate-layout. After a successful save, the document is destroyed and the
        /// flag cleared; otherwise a document left from a failed save (created but not saved) is
        /// destroyed only if IsDocumentCreated reports one.
        /// </summary>
        private void OnGenerateReportAdaptiveContentInvalidateLayout()
        {
            if(m_generateReport)
            {
                ReportGenerationService.DestroyDocument();
                m_generateReport = false;
            }
            else
            {
                if(ReportGenerationService.IsDocumentCreated)
                {
                    ReportGenerationService.DestroyDocument();
                }
            }
        }

        private readonly Client.Framework.IAdaptiveContentLayoutController<IGenerateReportAdaptiveContent> m_generateReportAdaptiveContent;
        /// <summary>
        /// Created with the organizer and given its callbacks in the constructor;
        /// RegisterAdaptiveContent pairs it with m_generateReportAdaptiveContent.
        /// </summary>
        private readonly Client.Framework.IAdaptiveContentLayoutListener<IGenerateReportAdaptiveContent> m_generateReportAcListener =
            new Client.Framework.AdaptiveContentLayoutListener<IGenerateReportAdaptiveContent>();
        /// <summary>
        /// True from a successful save until the next invalidate-layout; a generate request while
        /// it is true throws.
        /// </summary>
        private bool m_generateReport = false;
    }
}
