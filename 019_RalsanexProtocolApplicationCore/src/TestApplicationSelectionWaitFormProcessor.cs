/*
 * Hides a test-application wait form once an active-unit monitor reports that neither a scenario
 * change nor a director change is in progress. The processor subscribes to the monitor model,
 * caches the last pair of flags it saw, and acts only when that pair changes. ShowWait and
 * CloseWait let callers show the form with a message or hide it directly.
 */
using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class TestApplicationSelectionWaitFormProcessor :
        DbModelObjectProcessor<ITestApplicationSelectionWaitFormProcessorDependenciesProvider>, ITestApplicationSelectionWaitFormProcessor
    {
        /// <summary>
        /// This flag tracks whether or not a scenario is currently changing.
        /// It is set from the data delivered by the Active Unit Monitor.
        /// </summary>
        private bool IsScenarioChanging
        {
            get;
            set;
        }

        private bool IsDirectorChanging
        {
            get;
            set;
        }

        private ITestApplicationSelectionWaitForm m_waitForm;

        // constructor
        public TestApplicationSelectionWaitFormProcessor(IModelDistributionManagerFactory modelDistributionManager,
							 ITestApplicationSelectionWaitForm waitForm) :
            base(modelDistributionManager)
        {
	    Guard.ThrowIfParamNull(waitForm, "waitForm");
            m_waitForm = waitForm;
        }

        /// <summary>
        /// Registers OnActiveUnitMonitorChanged for the monitor model whose ID the dependency
        /// provider gives, at the Instant delivery rate.
        /// </summary>
        protected override void OnApplicationConnectModels(ITestApplicationSelectionWaitFormProcessorDependenciesProvider modelProvider)
        {
            ModelDistributionOrder.Add(Distribution.Of(modelProvider.DbActiveUnitMonitorID).
                To(OnActiveUnitMonitorChanged).
                At(DeliveryRate.Instant));
        }

        /// <summary>
        /// Both cached flags start false, so a first update reporting both false does nothing. When
        /// either flag differs, both are stored, and the form is hidden only if both are now false,
        /// an activated scenario is set and the form is visible. Example: (true, false) followed by
        /// (false, false) hides the form.
        /// </summary>
        void OnActiveUnitMonitorChanged(IModelID modelID, IDbObject datamodel)
        {
            IDbActiveUnitMonitor activeUnitMonitor = datamodel as IDbActiveUnitMonitor;

            if (activeUnitMonitor != null)
            {
                // if we have different data
                if ((activeUnitMonitor.IsScenarioChanging.Value != IsScenarioChanging) ||
                    (activeUnitMonitor.IsDirectorChanging.Value != IsDirectorChanging))
                {
                    this.IsScenarioChanging = activeUnitMonitor.IsScenarioChanging.Value;
                    this.IsDirectorChanging = activeUnitMonitor.IsDirectorChanging.Value;

                    // once neither the scenario nor the director is changing, hide the wait form
                    if (!this.IsScenarioChanging && !this.IsDirectorChanging)
                    {
                        if (activeUnitMonitor.CurrentlyActivatedScenario.Value != null && m_waitForm.Visible == true)
                        {
                            m_waitForm.Hide();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The text is set before Show, so the form appears with the message already in place.
        /// </summary>
        public void ShowWait(string msg)
        {
            m_waitForm.Text = msg;
            m_waitForm.Show();
        }

        public void ShowWait()
        {
            ShowWait("Accessing Test Application.");
        }

        public void CloseWait()
        {
            m_waitForm.Hide();
        }
    }

}
