using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// Permite mostrar la ventana de progreso por defecto cuando ocurren sucesos de
    /// inicio del trabajo y algún cambio en los valores de progreso.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal sealed class WorkerTaskRunnerDefaultObserver
    {
        /// <summary>
        /// One observer instance per runner run, so these fields belong to a single progress
        /// window.
        /// </summary>
        private ProgressMessageControl progressControl;
        private ClientWindow progressWindow;

        /// <summary>
        /// Conecta los sucesos de un ejecutor de tareas en segundo plano para
        /// utilizar la ventana de progreso por defecto.
        /// </summary>
        /// <param name="runner">
        /// Ejecutor observado.
        /// </param>
        internal static void ObserveRunner(WorkerTaskRunner runner)
        {
            // Static handler, so the runner keeps no reference to an observer until a run actually
            // starts.
            runner.Started += OnRunnerStarted;
        }

        private static void OnRunnerStarted(object sender, RunWorkerEventArgs e)
        {
            WorkerTaskRunner runner = e.Runner;
            // Runners that manage their own progress UI get no default window.
            if (runner.UseDefaultProgressWindow)
            {
                WorkerTaskRunnerDefaultObserver observer = new WorkerTaskRunnerDefaultObserver();
                observer.ObserveProgress(runner);
            }
        }

        private void ObserveProgress(WorkerTaskRunner runner)
        {
            var ctx = Context.UISyncContext;
            if (ctx != null)
            {
                // Se hace una llamada síncrona porque en este punto es crítico que
                // termine antes de continuar la ejecución, al definirse aquí que la
                // ventana que se va a usar se muestra de forma modal.
                ctx.Send(_ => DoObserveProgress(runner), null);
            }
            else
            {
                // Without a UI synchronization context, the window is opened on the calling
                // thread.
                DoObserveProgress(runner);
            }
        }

        private void DoObserveProgress(WorkerTaskRunner runner)
        {
            progressControl = new ProgressMessageControl();
            // Initial state shown before the runner reports any progress.
            SetProgress(0, false);
            SetTaskDescription(Properties.Resources.DefaultProgressDescription);
            SetTaskAction(Properties.Resources.DefaultProgressAction);
            progressWindow = new ClientWindow(progressControl, "progress")
            {
                Options =
                {
                    WorkerTaskRunner = runner,
                    Buttons = runner.SupportsCancel ? WindowButtons.Cancel : WindowButtons.None,
                    Title = runner.ProgressWindowTitle,
                    CanResize = false,
                    DefaultWidth = 300,
                    DefaultHeight = 200
                }
            };
            // Handlers are attached before the modal Open call, which blocks until the window
            // closes.
            runner.Progressed += OnRunnerProgressed;
            runner.BeforeCompleted += OnRunnerBeforeCompleted;
            // Se bloquea al usuario mientras el trabajo no ha finalizado.
            progressWindow.Open(true);
        }

        private void OnRunnerProgressed(object sender, RunWorkerEventArgs e)
        {
            Control c = progressControl;
            if (c.InvokeRequired)
            {
                // Progress may be raised from the worker thread; the update is marshalled to the
                // control's thread.
                c.Invoke((Action) delegate { OnRunnerProgressed(sender, e); });
                return;
            }
            SetProgress(e.Percent, false);
            SetTaskDescription(e.TaskDescription);
            SetTaskAction(e.TaskAction);
        }

        private void OnRunnerBeforeCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            Control c = progressControl;
            if (c.InvokeRequired)
            {
                c.Invoke((Action) delegate { OnRunnerBeforeCompleted(sender, e); });
                return;
            }
            // On cancel the bar is left where it was instead of jumping to 100%.
            if (!e.Cancelled)
            {
                SetProgress(100, false);
                SetTaskAction(null);
            }
            // Closing ends the modal Open in DoObserveProgress; the window is disposed and cleared
            // so it is not reused.
            progressWindow.Close(e.Cancelled);
            progressWindow.Dispose();
            progressWindow = null;
            // The run is over: a later run of the same runner gets an observer of its own.
            WorkerTaskRunner runner = (WorkerTaskRunner)sender;
            runner.Progressed -= OnRunnerProgressed;
            runner.BeforeCompleted -= OnRunnerBeforeCompleted;
        }

        private void SetProgress(int percent, bool indeterminate)
        {
            // Clamps to the ProgressBar range, which would throw outside 0..100; for example 130
            // becomes 100 and -5 becomes 0.
            percent = Math.Max(0, Math.Min(percent, 100));
            progressControl.ProgressBar.Value = percent;
            progressControl.ProgressBar.Style = indeterminate
                ? ProgressBarStyle.Marquee
                : ProgressBarStyle.Blocks;
        }

        private void SetTaskDescription(string descr)
        {
            progressControl.LabelTaskDescription.Text = descr;
        }

        private void SetTaskAction(string action)
        {
            // Null becomes an empty string so the label is cleared.
            progressControl.LabelTaskAction.Text = action ?? string.Empty;
        }
    }
}
