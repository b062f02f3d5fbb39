/*
 * Shows a non-modal wait window over an owner form while work runs on the UI thread, and keeps the
 * surrounding windows disabled until that window closes. StartActivityIndicator validates the form
 * and the calling thread, measures and sizes the message, and hooks Load and FormClosed. It then
 * registers the instance in a static list, disables windows, shows the form, waits for Load to
 * signal an event and optionally pumps messages. Stopping closes the form: its FormClosed handler
 * re-enables those windows and restores the captured active and focused windows, and then the
 * instance leaves the list. The shared list lets each indicator skip windows that another open
 * indicator still holds disabled.
 */
namespace Ralsanex.Protocol.Application.UIActivityIndicator
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Windows.Forms;

    using Ralsanex.Kernos.Framework.Core;

    public abstract class UIActivityIndicator<TForm> : IUIActivityIndicator, IUIActivityIndicatorFormProvider<TForm>
        where TForm : Form, new()
    {
        /// <summary>
        /// These are filled once in the static constructor from the primary screen.
        /// UpdateFormSettings uses them to cap the measured text width and the line count.
        /// </summary>
        protected static readonly int MaxMessageHeight;

        protected static readonly int MaxMessageWidth;

        protected static readonly int MinMessageHeight = 46;

        protected static readonly int MinMessageWidth = 290;

        /// <summary>
        /// Holds the started indicators of this closed generic type. Static fields are per TForm,
        /// so indicators with different form types never see each other here.
        /// </summary>
        private static readonly List<IUIActivityIndicator> s_lstOpenActivityIndicator;

        private string m_message;

        /// <summary>
        /// Starts unsignaled until OnIndicatorLoad sets it. StartActivityIndicator blocks on it
        /// after Show, and StopActivityIndicator closes it and sets it to null.
        /// </summary>
        private ManualResetEvent m_waitForFormCreation;

        /// <summary>
        /// When true, ProcessMessages calls Application.DoEvents after start and around stop, so
        /// pending window messages on this thread are handled.
        /// </summary>
        private readonly bool m_performAsycOperation;

        #region static constructors

        static UIActivityIndicator()
        {
            // For example, a 1920x1080 primary screen gives MaxMessageWidth 1860 and
            // MaxMessageHeight 1020.
            MaxMessageHeight = Screen.PrimaryScreen.Bounds.Height - 60;
            MaxMessageWidth = Screen.PrimaryScreen.Bounds.Width - 60;

            s_lstOpenActivityIndicator = new List<IUIActivityIndicator>();
        }

        #endregion

        #region constructors and destructor

        protected UIActivityIndicator()
            : this(true)
        {
        }

        protected UIActivityIndicator(bool performAsycOperation)
        {
            // The form is created here once. StartActivityIndicator builds a new one only after
            // CloseIndicatorForm has set it to null.
            IndicatorForm = this.CreateIndicatorForm();
            m_waitForFormCreation = new ManualResetEvent(false);
            m_performAsycOperation = performAsycOperation;
        }

        #endregion

        #region protected properties

        /// <summary>
        /// Returns a copy taken under the lock, so callers can iterate or keep it while indicators
        /// are added or removed.
        /// </summary>
        protected static List<IUIActivityIndicator> OpenActivityIndicatorsInternal
        {
            get
            {
                lock (s_lstOpenActivityIndicator)
                {
                    return new List<IUIActivityIndicator>(s_lstOpenActivityIndicator);
                }
            }
        }

        protected TForm IndicatorForm { get; set; }

        /// <summary>
        /// The explicit implementation lets CheckIfActiveWindowIsActivityIndicator reach another
        /// indicator's form through the list's interface type.
        /// </summary>
        TForm IUIActivityIndicatorFormProvider<TForm>.IndicatorForm
        {
            get
            {
                return this.IndicatorForm;
            }

            set
            {
                this.IndicatorForm = value;
            }
        }

        /// <summary>
        /// True when the owner form was shown modally. It chooses between toggling only the owner
        /// and toggling all open forms.
        /// </summary>
        private bool IsOwnerModel { get; set; }

        /// <summary>
        /// Records the active and focused windows from before the indicator disabled anything. They
        /// are restored on close if they are still valid windows.
        /// </summary>
        private IntPtr ActiveHwnd { get; set; }

        private IntPtr FocusedHwnd { get; set; }

        protected string Message
        {
            get
            {
                return m_message;
            }

            set
            {
                if (m_message != value)
                {
                    m_message = value;
                }
            }
        }

        #endregion
		
		#region internal Properties

        /// <summary>
        /// Lists the forms recorded when this indicator disabled windows, and is null once they are
        /// re-enabled. Other indicators read it so they do not re-enable a form this one still
        /// holds.
        /// </summary>
        internal List<Form> DisabledForms { get; set; }

		#endregion

        #region Static methods

        private static void AddActivityIndicator(IUIActivityIndicator indicator)
        {
            // A duplicate add is ignored, so registering an already registered indicator keeps a
            // single entry.
            if (s_lstOpenActivityIndicator != null && s_lstOpenActivityIndicator.Contains(indicator))
            {
                return;
            }

            lock (s_lstOpenActivityIndicator)
            {
                s_lstOpenActivityIndicator.Add(indicator);
            }
        }

        private static void RemoveActivityIndicator(IUIActivityIndicator indicator)
        {
            if (s_lstOpenActivityIndicator == null || !s_lstOpenActivityIndicator.Contains(indicator))
            {
                return;
            }

            lock (s_lstOpenActivityIndicator)
            {
                s_lstOpenActivityIndicator.Remove(indicator);
            }
        }

        #endregion

        #region start- and stop- methods

        protected abstract TForm CreateIndicatorForm();

        /// <summary>
        /// Throws InvalidOperationException if the form is visible, disabled, not top-level or
        /// modal, or if the session is non-interactive. IsOwnerModel is read after the owner is
        /// assigned and before SetThreadWindowsEnableState uses it.
        /// </summary>
        protected void StartActivityIndicator(string message, IWin32Window owner)
        {
            Guard.ThrowIfParamNull(owner, "owner");
            if (IndicatorForm == null)
            {
                IndicatorForm = this.CreateIndicatorForm();
            }

            if (m_waitForFormCreation == null)
            {
                m_waitForFormCreation = new ManualResetEvent(false);
            }

            if (IndicatorForm.Visible)
            {
                throw new InvalidOperationException("StartActivityIndicator OnVisible");
            }

            if (!IndicatorForm.Enabled)
            {
                throw new InvalidOperationException("StartActivityIndicator OnDisabled");
            }

            if (!IndicatorForm.TopLevel)
            {
                throw new InvalidOperationException("StartActivityIndicator OnNonTopLevel");
            }

            if (IndicatorForm.Modal)
            {
                throw new InvalidOperationException("StartActivityIndicator OnModal");
            }

            // Mono reports every session as non-interactive; there a session with a display is the interactive one.
            if (!SystemInformation.UserInteractive && (Type.GetType("Mono.Runtime") == null || string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY"))))
            {
                throw new InvalidOperationException("StartActivityIndicator OnNonInteractive");
            }

            // A control owner is replaced by its top-level control, so a button placed on a form
            // makes that form the owner. Only a Form owner is assigned to IndicatorForm.Owner.
            if (owner != null && owner is Control)
            {
                owner = ((Control)owner).TopLevelControl;
            }

            if (owner is Form && owner != IndicatorForm.Owner)
            {
                IndicatorForm.Owner = (Form)owner;
            }

            // Runs after the owner is assigned, so the thread check covers both the indicator form
            // and its owner.
            this.CheckInvocationError();

            this.UpdateFormSettings(message);

            // This read requires IndicatorForm.Owner, which is set above only when the owner is a
            // Form.
            IsOwnerModel = IndicatorForm.Owner.Modal;

            // Load signals m_waitForFormCreation, and FormClosed re-enables the disabled windows.
            // Both handlers unsubscribe themselves unless the handle is being recreated.
            EventHandler loadEvent = new EventHandler(this.OnIndicatorLoad);
            ((Form)IndicatorForm).Load += loadEvent;

            FormClosedEventHandler closedEvent = new FormClosedEventHandler(this.OnIndicatorFormClosed);
            ((Form)IndicatorForm).FormClosed += closedEvent;

            AddActivityIndicator(this);
            // Captures the active and focused windows before Show activates the indicator, and
            // runs with this instance already registered.
            this.SetThreadWindowsEnableState(false);

            ((Form)IndicatorForm).Show(owner);

            Trace.WriteLine("*********StartActivityIndicator : Start WaitOne");
            // Returns once OnIndicatorLoad has set the event. Load is raised during Show on this
            // same thread, so the event is normally set already.
            m_waitForFormCreation.WaitOne();

            Trace.WriteLine("*********StartActivityIndicator : End WaitOne");

            this.ProcessMessages();
        }
        /// <summary>
        /// Throws NotSupportedException when the form or its owner belongs to another thread. With
        /// no owner it does nothing.
        /// </summary>
        private void CheckInvocationError()
        {
            if (IndicatorForm.Owner != null && (IndicatorForm.InvokeRequired || IndicatorForm.Owner.InvokeRequired))
            {
                throw new NotSupportedException(
                    "Seprate thread execution for UIActivity Indicator is not supported.");
            }
        }

		private void UpdateFormSettings(string message)
        {
            if (IndicatorForm == null)
            {
                return;
            }

            Graphics graphics = IndicatorForm.CreateGraphics();
            // Counts the lines that fit the screen-derived height, less one. With MaxMessageHeight
            // 1020 and a measured "W" height of 15, this gives 1020 / 15 - 1 = 67.
            int maxLineCount =
                MaxMessageHeight / (int)graphics.MeasureString("W", IndicatorForm.Font).Height - 1;
            // Null becomes empty, so StartActivityIndicator(owner) measures an empty message.
            string indicationMessage = string.IsNullOrEmpty(message) ? string.Empty : message;

            // The message is passed by reference, and the text it holds afterwards becomes Message
            // rather than the caller's string. The returned size goes to OnUpdateActivity.
            SizeF srfMessage = Ralsanex.Kernos.UI.WinForms.GraphicHelper.MeasureAndFormatString(
                graphics,
                ref indicationMessage,
                IndicatorForm.Font,
                MaxMessageWidth,
                maxLineCount);
            graphics.Dispose();

            this.Message = indicationMessage;

            this.OnUpdateActivity(srfMessage);

            IndicatorForm.Invalidate();
        }

        /// <summary>
        /// Messages are pumped before and after closing when pumping is enabled. The form is closed
        /// in the finally block, so the null-reference and disposed-object errors swallowed below
        /// still end the indicator.
        /// </summary>
        private void StopActivityIndicator()
        {
            if (IndicatorForm == null)
            {
                Guard.ThrowIfParamNull(IndicatorForm, "IndicatorForm");
                return;
            }

            this.CheckInvocationError();
            this.ProcessMessages();
            try
            {
                if (m_waitForFormCreation != null)
                {
                    // A visible form has already loaded and the manual-reset event stays set, so
                    // after a normal start this wait returns at once.
                    if (IndicatorForm.Visible)
                    {
                        m_waitForFormCreation.WaitOne();
                    }

                    m_waitForFormCreation.Reset();
                    m_waitForFormCreation.Close();
                    m_waitForFormCreation = null;
                }

                // For an MDI container owner, the whole owner and its children are invalidated and
                // repainted at once.
                if (IndicatorForm.IsHandleCreated && IndicatorForm.Owner != null && IndicatorForm.Owner.IsMdiContainer)
                {
                    IndicatorForm.Owner.Invalidate(true);
                    IndicatorForm.Owner.Update();
                }
            }
            catch (NullReferenceException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
            finally
            {
                this.CloseIndicatorForm();
                this.ProcessMessages();
            }
        }

        /// <summary>
        /// Closing raises FormClosed, whose handler re-enables windows while this indicator is
        /// still registered. Any exception from closing is swallowed, and RemoveActivityIndicator
        /// still runs in the finally block.
        /// </summary>
        private void CloseIndicatorForm()
        {
            try
            {
                if (!IndicatorForm.IsDisposed && IndicatorForm.IsHandleCreated)
                {
                    IndicatorForm.Close();
                }

                // Setting the form to null makes the next start build a new form, and makes
                // Refresh, UpdateActivity and Dispose skip it.
                IndicatorForm = null;
            }
            catch
            {
            }
            finally
            {
                RemoveActivityIndicator(this);
            }
        }

        /// <summary>
        /// Passing false records state and disables windows. Passing true re-enables them using the
        /// same DisabledForms, ActiveHwnd and IsOwnerModel, then drops the list and restores
        /// activation and focus, so the false call must come first.
        /// </summary>
        private void SetThreadWindowsEnableState(bool state)
        {
            if (state == false)
            {
                this.ActiveHwnd = NativeMethods.GetActiveWindow();

                Form activeWindowForm = Control.FromHandle(this.ActiveHwnd) as Form;
                if (activeWindowForm != null)
                {
                    // When the active window is another indicator's form, that form's owner handle
                    // is remembered instead.
                    bool isIndicatorActive = CheckIfActiveWindowIsActivityIndicator(activeWindowForm);
                    if (isIndicatorActive)
                    {
                        this.ActiveHwnd = activeWindowForm.Owner.Handle;
                    }
                }

                // With a modal owner, the owner's handle replaces whatever was captured;
                // EnableDisableModelOwnerWindows toggles exactly this handle.
                this.ActiveHwnd = !this.IsOwnerModel ? this.ActiveHwnd : IndicatorForm.Owner.Handle;

                this.FocusedHwnd = NativeMethods.GetFocus();

                this.DisabledForms = new List<Form>();

                // With a non-modal owner, every form open right now is recorded. With a modal
                // owner, only the owner and its own owner are recorded, and the latter may be
                // null.
                if (!this.IsOwnerModel)
                {
                    FormCollection frmColl = Application.OpenForms;
                    for (int iLoop = 0; iLoop < frmColl.Count; ++iLoop)
                    {
                        Form frm = frmColl[iLoop];
                        this.DisabledForms.Add(frm);
                    }
                }
                else
                {
                    this.DisabledForms.Add(IndicatorForm.Owner);
                    this.DisabledForms.Add(IndicatorForm.Owner.Owner);
                }
            }

            if (!this.IsOwnerModel)
            {
                this.EnableDisableNonModelOwnerWindows(state);
            }
            else
            {
                this.EnableDisableModelOwnerWindows(state);
            }

            if (state == false)
            {
                return;
            }

            if (this.DisabledForms != null)
            {
                this.DisabledForms.Clear();
                this.DisabledForms = null;
            }

            // Stored handles are checked with IsWindow first, because those windows may have been
            // destroyed while the indicator was up.
            if (this.ActiveHwnd != IntPtr.Zero && NativeMethods.IsWindow(new HandleRef(null, this.ActiveHwnd)))
            {
                NativeMethods.SetActiveWindow(new HandleRef(null, this.ActiveHwnd));
            }

            if (this.FocusedHwnd != IntPtr.Zero && NativeMethods.IsWindow(new HandleRef(null, this.FocusedHwnd)))
            {
                NativeMethods.SetFocus(new HandleRef(null, this.FocusedHwnd));
            }
        }

        private void ProcessMessages()
        {
            Trace.WriteLine("*********ProcessMessages : m_performAsycOperation " + m_performAsycOperation);
            // Application.DoEvents processes the messages queued on this thread; when the flag is
            // false, nothing is pumped.
            if (m_performAsycOperation)
            {
                Trace.WriteLine("*********ProcessMessages : Begin Application.DoEvents() ");
                Application.DoEvents();
                Trace.WriteLine("*********ProcessMessages : After Application.DoEvents() ");
            }
        }

        /// <summary>
        /// Returns true when the form is the IndicatorForm of a registered indicator of this TForm
        /// type.
        /// </summary>
        private static bool CheckIfActiveWindowIsActivityIndicator(Form activeWindowForm)
        {
            for (int i = 0; i < s_lstOpenActivityIndicator.Count; i++)
            {
                IUIActivityIndicatorFormProvider<TForm> iFormProvider = s_lstOpenActivityIndicator[i] as IUIActivityIndicatorFormProvider<TForm>;
                if (iFormProvider != null && iFormProvider.IndicatorForm == activeWindowForm)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Toggles only ActiveHwnd, which for a modal owner is the owner's handle. It is skipped
        /// when DisabledForms[0], the owner, has no handle or is disposed, or when another
        /// registered indicator lists that owner. For example, if A and B share an owner and B
        /// closes first, the owner stays disabled until A closes.
        /// </summary>
        private void EnableDisableModelOwnerWindows(bool state)
        {
            Form firstDisabledForm;

            lock (s_lstOpenActivityIndicator)
            {
                firstDisabledForm = DisabledForms[0];

                if (!firstDisabledForm.IsHandleCreated || firstDisabledForm.IsDisposed)
                {
                    return;
                }

                bool isOpenIndiactorForForm = false;

                for (int i = 0; i < s_lstOpenActivityIndicator.Count; i++)
                {
                    IUIActivityIndicator indicator = s_lstOpenActivityIndicator[i];

                    if (indicator == this)
                    {
                        continue;
                    }

                    // The cast holds because the static list is per TForm and only this class adds
                    // to it.
                    List<Form> disabledForms = ((UIActivityIndicator<TForm>)indicator).DisabledForms;

                    if (disabledForms != null)
                    {
                        // The flag is reassigned for each indicator, but the loop stops on the
                        // first true, so the result says whether any other indicator lists the
                        // form.
                        isOpenIndiactorForForm = disabledForms.Contains(firstDisabledForm);
                    }

                    if (isOpenIndiactorForForm)
                    {
                        break;
                    }
                }

                if (!isOpenIndiactorForForm)
                {
                    if (NativeMethods.IsWindow(new HandleRef(null, this.ActiveHwnd)))
                    {
                        NativeMethods.EnableWindow(new HandleRef(null, this.ActiveHwnd), state);
                    }
                }
            }
        }

        /// <summary>
        /// For each recorded form with a live handle, EnableWindow is applied unless another
        /// registered indicator lists the form, the form is modal, it owns a modal form, or it
        /// belongs to another thread.
        /// </summary>
        private void EnableDisableNonModelOwnerWindows(bool state)
        {
            lock (s_lstOpenActivityIndicator)
            {
                for (int iLoop = 0; iLoop < this.DisabledForms.Count; ++iLoop)
                {
                    Form enabledForm = this.DisabledForms[iLoop];
                    if (!enabledForm.IsHandleCreated || enabledForm.IsDisposed)
                    {
                        continue;
                    }

                    bool isOpenIndiactorForForm = false;

                    for (int i = 0; i < s_lstOpenActivityIndicator.Count; i++)
                    {
                        IUIActivityIndicator indicator = s_lstOpenActivityIndicator[i];

                        // Skipping self matters on re-enable: FormClosed runs before
                        // RemoveActivityIndicator, so this instance is still in the list at that
                        // point.
                        if (indicator == this)
                        {
                            continue;
                        }

                        List<Form> disabledForms = ((UIActivityIndicator<TForm>)indicator).DisabledForms;

                        if (disabledForms != null)
                        {
                            isOpenIndiactorForForm = disabledForms.Contains(enabledForm);
                        }

                        if (isOpenIndiactorForForm)
                        {
                            break;
                        }
                    }

                    if (!isOpenIndiactorForForm && !enabledForm.Modal &&
                        !CheckIfFromIsOwnerOfModelForm(enabledForm))
                    {
                        if (!enabledForm.InvokeRequired)
                        {
                            IntPtr panel = enabledForm.Handle;
                            if (NativeMethods.IsWindow(new HandleRef(null, panel)))
                            {
                                NativeMethods.EnableWindow(new HandleRef(null, panel), state);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true when some open form is modal and owned by the given form. The open forms
        /// are copied into a list before the scan.
        /// </summary>
        private static bool CheckIfFromIsOwnerOfModelForm(Form form)
        {
            List<Form> allOpenForms = new List<Form>();
            FormCollection frmColl = Application.OpenForms;

            for (int iLoop = 0; iLoop < frmColl.Count; ++iLoop)
            {
                Form frm = frmColl[iLoop];
                allOpenForms.Add(frm);
            }

            foreach (Form openForm in allOpenForms)
            {
                if (openForm.Modal && openForm.Owner != null && openForm.Owner == form)
                {
                    return true;
                }
            }

            return false;
        }

        #endregion

        #region protected Abstract methods

        /// <summary>
        /// Disposes the head entry until the list is empty. The loop depends on each Dispose
        /// removing that entry through CloseIndicatorForm. Monitor locks are reentrant, so the
        /// nested locks taken on this thread do not block. Disposed-object, invalid-operation and
        /// null-reference errors are swallowed, so one failure does not stop the rest.
        /// </summary>
        protected static void StopAllIndicatorInternal()
        {
            lock (s_lstOpenActivityIndicator)
            {
                while (s_lstOpenActivityIndicator.Count > 0)
                {
                    try
                    {
                        IUIActivityIndicator indicator = s_lstOpenActivityIndicator[0];
                        indicator.Dispose();
                    }
                    catch (ObjectDisposedException)
                    {
                    }
                    catch (InvalidOperationException)
                    {
                    }
                    catch (NullReferenceException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Message already holds the formatted text when this runs.
        /// </summary>
        protected abstract void OnUpdateActivity(SizeF indicationMessageSize);

        #endregion

        #region private methods

        /// <summary>
        /// Re-measures and resizes the form for a new message, and does nothing once the form is
        /// gone.
        /// </summary>
        private void UpdateActivity(string message)
        {
            this.UpdateFormSettings(message);
        }

        #endregion

        #region IUIActivityIndicator Members

        void IUIActivityIndicator.Refresh()
        {
            if (IndicatorForm == null)
            {
                return;
            }

            IndicatorForm.Invalidate();
        }

        /// <summary>
        /// Restores the windows disabled at start. It runs during Close, before this indicator is
        /// removed from the list.
        /// </summary>
        protected void OnIndicatorFormClosed(object sender, FormClosedEventArgs e)
        {
            Form closedForm = (Form)sender;

            if (!closedForm.RecreatingHandle)
            {
                closedForm.FormClosed -= new FormClosedEventHandler(this.OnIndicatorFormClosed);
            }

            this.SetThreadWindowsEnableState(true);
        }

        /// <summary>
        /// Signals StartActivityIndicator's wait once. A Load caused by handle recreation neither
        /// signals nor unsubscribes.
        /// </summary>
        protected void OnIndicatorLoad(object sender, EventArgs e)
        {
            Form loadedForm = (Form)sender;

            if (!loadedForm.RecreatingHandle)
            {
                if (m_waitForFormCreation != null)
                {
                    m_waitForFormCreation.Set();
                }

                loadedForm.Load -= new EventHandler(this.OnIndicatorLoad);
            }
        }

        void IUIActivityIndicator.StartActivityIndicator(string message, IWin32Window owner)
        {
            this.StartActivityIndicator(message, owner);
        }

        void IUIActivityIndicator.StartActivityIndicator(IWin32Window owner)
        {
            this.StartActivityIndicator(null, owner);
        }

        void IUIActivityIndicator.StopActivityIndicator()
        {
            this.StopActivityIndicator();
        }

        void IUIActivityIndicator.UpdateActivity(string message)
        {
            this.UpdateActivity(message);
        }

        /// <summary>
        /// Dispose is the stopping path used by StopAllIndicatorInternal. OnDispose runs first,
        /// then the indicator stops if its form still exists.
        /// </summary>
        void IDisposable.Dispose()
        {
            this.DisposeInternal();
            GC.SuppressFinalize(this);
        }

        private void DisposeInternal()
        {
            this.OnDispose();
            if (IndicatorForm != null)
            {
                this.StopActivityIndicator();
            }
        }

        protected virtual void OnDispose()
        {
        }

        #endregion
    }
}
