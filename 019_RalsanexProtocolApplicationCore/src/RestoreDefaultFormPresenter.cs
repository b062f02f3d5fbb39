/*
 * Drives a restore-factory-defaults confirmation view with a ten-second countdown. Once models
 * connect, the settings processor is taken from the provider and a one-second timer starts. Each
 * tick lowers the shown count, and at zero the No button is clicked on the user's behalf. Either
 * button writes the restore decision and the reminder setting into the processor.
 */
using System;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.ModelServices;

namespace Ralsanex.Protocol.Application.Core
{
    public sealed class RestoreDefaultFormPresenter : DbModelApplicationViewPresenter
    {
        private readonly IRestoreDefaultView m_restoreDefaultView;
        private readonly IFactoryDefaultSettingsModelProvider m_factorySettingsModelProvider;
        private IDbShellInitializationSettingsProcessor m_dbShellInitializationSettingsProcessor;

        /// <summary>
        /// Counts down from 10 at 1000 ms per tick, so the automatic No comes about ten seconds
        /// after models connect.
        /// </summary>
        private uint m_timeRemaining = 10;
        private readonly System.Timers.Timer m_timer = new System.Timers.Timer(1000);

        public RestoreDefaultFormPresenter(IRestoreDefaultView view, IFactoryDefaultSettingsModelProvider factorySettingsModelProvider,
            IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(factorySettingsModelProvider, "factorySettingsModelProvider");

            m_restoreDefaultView = view;
            m_factorySettingsModelProvider = factorySettingsModelProvider;

            // With the view as SynchronizingObject, Elapsed is raised on the view's thread, so the
            // handlers can touch the view. The starting count is shown right away.
            m_timer.SynchronizingObject = view;
            BeginInvokeIfRequired(delegate
            {
                m_restoreDefaultView.TimerValue = m_timeRemaining;
            });
        }

        protected override void OnApplicationConnectView()
        {
            m_restoreDefaultView.YesButton.Click += YesButton_Click;
            m_restoreDefaultView.NoButton.Click += NoButton_Click;
            m_timer.Elapsed += timer_Elapsed;
        }

        protected override void OnApplicationDisconnectView()
        {
            m_restoreDefaultView.YesButton.Click -= YesButton_Click;
            m_restoreDefaultView.NoButton.Click -= NoButton_Click;
            m_timer.Elapsed -= timer_Elapsed;
        }

        protected override void OnApplicationConnectModels()
        {
            m_dbShellInitializationSettingsProcessor = m_factorySettingsModelProvider.DbShellInitializationSettingsOperation;
            m_timer.Start();
        }

        protected override void OnApplicationDisconnectModels()
        {
            m_dbShellInitializationSettingsProcessor = null;
            if (m_timer.Enabled)
                m_timer.Stop();
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            m_timeRemaining--;

            BeginInvokeIfRequired(delegate
            {
                m_restoreDefaultView.TimerValue = m_timeRemaining;
            });

            // Trace: ten ticks take the count from 10 to 0, then No is clicked and the timer
            // stops, so the unsigned count is never decremented below zero.
            if (m_timeRemaining == 0)
            {
                BeginInvokeIfRequired(delegate
                {
                    m_restoreDefaultView.PerformNoButtonClick();
                });

                m_timer.Stop();
            }
        }

        private void YesButton_Click(Object sender, EventArgs e)
        {
            m_dbShellInitializationSettingsProcessor.RestoreFactoryDefaults = true;
            // The stored flag is the inverse of the checkbox: ticking DisableReminder saves
            // ConfirmationRequiredBeforeRestore as false.
            m_dbShellInitializationSettingsProcessor.ConfirmationRequiredBeforeRestore = !m_restoreDefaultView.DisableReminder.Status;
        }

        private void NoButton_Click(Object sender, EventArgs e)
        {
            m_dbShellInitializationSettingsProcessor.RestoreFactoryDefaults = false;
            m_dbShellInitializationSettingsProcessor.ConfirmationRequiredBeforeRestore = !m_restoreDefaultView.DisableReminder.Status;
        }

        /// <summary>
        /// Runs the action directly on the view's thread, or queues it there without waiting when
        /// called from another thread.
        /// </summary>
        private void BeginInvokeIfRequired(System.Action delegateToExecute)
        {
            if (m_restoreDefaultView.InvokeRequired)
            {
                m_restoreDefaultView.BeginInvoke(delegateToExecute, new object[0]);
            }
            else
            {
                delegateToExecute();
            }
        }

    }
}
