using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace Ralsanex.Catalog
{
    /// <summary>
    /// Represents an application window.
    /// </summary>
    public class ClientWindow : IClientWindow, IDisposable
    {
        /// <summary>
        /// Modal window identifier.
        /// </summary>
        public const string ANY_MODAL_WINDOW_ID = "*modal";

        /// <summary>
        /// Window Id prefix pattern.
        /// </summary>
        private const string WINDOW_ID_PREFIX = "Wnd_";

        /// <summary>
        /// Unsuffixed window Id pattern.
        /// </summary>
        private const string UNSUFFIXED_WINDOW_ID_PATTERN = "$#";

        /// <summary>
        /// Content object (WPF visual content, etc).
        /// </summary>
        protected object content;

        /// <summary>
        /// Inner ClientWindow
        /// </summary>
        private IClientWindow innerClientWindow;

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientWindow"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="idSuffix">The id suffix.</param>
        public ClientWindow(object content, string idSuffix)
            : this(content, idSuffix, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientWindow"/> class.
        /// </summary>
        /// <param name="content">The content.</param>
        /// <param name="idSuffix">The id suffix.</param>
        /// <param name="acceptNullContent">if set to <see><c>true</c></see> accept null content.</param>
        protected ClientWindow(object content, string idSuffix, bool acceptNullContent)
        {
            // The acceptNullContent flag is not read here; content is stored as given, and the
            // derived window type relies on a null content to build its view model on first
            // access.
            this.content = content;
            // The Id is fixed at construction, so every later open, close and query for this
            // instance targets the same window key.
            this.Id = CreateUniqueId(idSuffix);
            // Options come from the window service, so constructing a window requires
            // IClientWindowService to be registered; otherwise this line throws a
            // NullReferenceException.
            this.Options = Context.Get<IClientWindowService>().CreateDefaultWindowOptions();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ClientWindow"/> class.
        /// </summary>
        protected ClientWindow()
        {
        }

        /// <summary>
        /// Creates an unique window Id.
        /// </summary>
        /// <param name="idSuffix">The id suffix.</param>
        /// <returns>Unique window Id. Format: <c>Wnd_idSuffix</c> or <c>Wnd_$#638499123588285880</c>.</returns>
        public static object CreateUniqueId(string idSuffix)
        {
            // A null idSuffix goes through the IsNullOrWhiteSpace extension used below, so null
            // and blank suffixes both take the unsuffixed branch.
            StringBuilder sb = new StringBuilder();
            sb.Append(WINDOW_ID_PREFIX);

            if (!idSuffix.IsNullOrWhiteSpace())
            {
                sb.Append(idSuffix);
            }
            else
            {
                // The tick count makes unsuffixed Ids differ per creation, e.g.
                // "Wnd_$#638499123588285880"; two windows created within the same tick would get
                // the same Id.
                sb.AppendFormat("{0}{1}", UNSUFFIXED_WINDOW_ID_PATTERN, DateTime.Now.Ticks.ToString(CultureInfo.InvariantCulture));
            }

            // The result is returned as object, but it is always a string; callers compare Ids
            // through the window service.
            return sb.ToString();
        }

        /// <summary>
        /// Determines whether the window is opened.
        /// </summary>
        /// <param name="windowId">The window Id.</param>
        /// <returns>True if it's opened, false otherwise.</returns>
        public static bool IsOpened(object windowId)
        {
            // The window service is looked up on every call, so the result follows whichever
            // service is registered at that moment.
            return Context.Get<IClientWindowService>().IsWindowOpened(windowId);
        }

        /// <summary>
        /// Determines whether a modal window is opened.
        /// </summary>
        /// <returns>True if a modal window is opened, false otherwise.</returns>
        public static bool IsModalWindowOpened()
        {
            // Modal windows are queried through the shared ANY_MODAL_WINDOW_ID key rather than
            // through their own Ids.
            return Context.Get<IClientWindowService>().IsWindowOpened(ANY_MODAL_WINDOW_ID);
        }

        /// <summary>
        /// Closes the specified window.
        /// </summary>
        /// <param name="windowId">The window Id.</param>
        /// <param name="cancel">A value indicating whether the closing will be cancelled or not.</param>
        /// <returns><c>true</c> if the window has been closed. <c>false</c> otherwise.</returns>
        public static bool Close(object windowId, bool cancel)
        {
            return Context.Get<IClientWindowService>().CloseWindow(windowId, cancel);
        }

        /// <summary>
        /// Determines whether the window is a suffixed window.
        /// </summary>
        /// <param name="windowId">The window Id.</param>
        /// <returns>True if it's a suffixed window, false otherwise.</returns>
        public static bool IsSuffixedWindow(object windowId)
        {
            // The check runs on the string form: an Id counts as suffixed when it contains "Wnd_"
            // but not "$#". A caller-supplied suffix that itself contains "$#" is therefore
            // reported as unsuffixed.
            return (windowId != null) && windowId.ToString().Contains(WINDOW_ID_PREFIX) &&
                   !windowId.ToString().Contains(UNSUFFIXED_WINDOW_ID_PATTERN);
        }

        #region IClientWindow Members

        /// <summary>
        /// <para>Gets window identifier.</para>
        /// <para>"Wnd_XXXX" if it's a suffixed window.</para>
        /// <para>Modal windows always have <see cref="ANY_MODAL_WINDOW_ID"/> as Id.</para>
        /// <para>The unsuffixed windows have "Wnd_$#638499123588285880" as Id (prefix + unsuffixed pattern + DateTime.Now.Ticks).</para>
        /// </summary>
        public object Id { get; private set; }

        /// <summary>
        /// Gets window options.
        /// </summary>
        public IClientWindowOptions Options { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the window is opened.
        /// </summary>
        public bool Opened
        {
            get { return IsOpened(this.Id); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the window closing is disabled.
        /// Setting this property's value to true will display a disable "Close Window" button.
        /// </summary>
        public bool CloseDisabled
        {
            get
            {
                // Before the first open there is no inner window, so this reads false and the
                // setter below discards the value.
                return (innerClientWindow != null)
                    ? innerClientWindow.CloseDisabled
                    : false;
            }

            set
            {
                if (innerClientWindow != null)
                {
                    innerClientWindow.CloseDisabled = value;
                }
            }
        }

        /// <summary>
        /// Gets the window content.
        /// </summary>
        public virtual object Content
        {
            get { return this.content; }
        }

        /// <summary>
        /// Gets or sets a value indicating how the modal window has been closed (Ok, Cancel, ...).
        /// Returns <see cref="WindowResult.None"/> if it has been currently closed or has not been modal.
        /// </summary>
        public WindowResult Result
        {
            get
            {
                // Result stays None until an inner window exists; a value set before opening is
                // dropped.
                return (innerClientWindow != null)
                    ? innerClientWindow.Result
                    : WindowResult.None;
            }

            set
            {
                if (innerClientWindow != null)
                {
                    innerClientWindow.Result = value;
                }
            }
        }

        /// <summary>
        /// <para>Gets or sets a custom result value indicating how the modal window has been closed.</para>
        /// <para>Returns <c>-1</c> if it has been currently closed or has not been modal.</para>
        /// </summary>
        public int CustomResult
        {
            get
            {
                // -1 marks the absence of an inner window, so callers must not use -1 as a real
                // custom result.
                return (innerClientWindow != null) ? innerClientWindow.CustomResult : -1;
            }

            set
            {
                if (innerClientWindow != null)
                {
                    innerClientWindow.CustomResult = value;
                }
            }
        }

        /// <summary>
        /// Gets the dirty state manager.
        /// </summary>
        public DirtyStateManager DirtyStateManager
        {
            get
            {
                // Returns null until the window has been opened once.
                return (innerClientWindow != null) ? innerClientWindow.DirtyStateManager : null;
            }
        }

        /// <summary>
        /// Opens the window.
        /// </summary>
        /// <param name="modal">A value indicating whether the window must be opened as a modal window.</param>
        /// <returns>A <see cref="WindowResult"/> value indicating how the window has been closed if it is modal.</returns>
        public WindowResult Open(bool modal)
        {
            var result = WindowResult.None;
            // UISyncContext is null when the caller is already on the UI thread, so Send is used
            // only for cross-thread calls, which avoids re-entering the same context.
            var syncContext = Context.UISyncContext;
            if (syncContext != null)
            {
                // Send blocks until DoOpen finishes, so for a modal window this call waits until
                // the window closes.
                syncContext.Send(c => result = DoOpen(modal), null);
            }
            else
            {
                result = DoOpen(modal);
            }

            return result;
        }

        private WindowResult DoOpen(bool modal)
        {
            var clientWindowService = Context.Get<IClientWindowService>();
            // Opening an Id that is already open does nothing and returns None; the existing inner
            // window and its handlers are kept.
            if (clientWindowService.IsWindowOpened(this.Id))
            {
                return WindowResult.None;
            }

            // Each open replaces the inner window; handlers on the previous one are removed only
            // by its closed event.
            innerClientWindow = clientWindowService.CreateWindow(this.Id, this.Content, this.Options);
            innerClientWindow.WindowClosing += OnInnerClientWindowClosing;
            innerClientWindow.WindowClosed += OnInnerClientWindowClosed;
            innerClientWindow.ModelValidating += OnInnerClientWindowModelValidating;
            innerClientWindow.ModelValidated += OnInnerClientWindowModelValidated;
            innerClientWindow.ModelUpdating += OnInnerClientWindowModelUpdating;
            innerClientWindow.ModelUpdated += OninnerClientWindowModelUpdated;
            // Handlers are attached before Open so that events raised while opening, or by a modal
            // loop, are forwarded.
            return innerClientWindow.Open(modal);
        }

        /// <summary>
        /// Closes the window.
        /// </summary>
        /// <param name="cancel">A value indicating whether the closing will be cancelled or not.</param>
        /// <returns><c>true</c> if the window has been closed. <c>false</c> otherwise.</returns>
        public bool Close(bool cancel)
        {
            // Closing goes through the service by Id, so it also works on a window that this
            // instance did not open.
            return Context.Get<IClientWindowService>().CloseWindow(this.Id, cancel);
        }

        /// <summary>
        /// Brings the window to the front of the stack (non modal windows only).
        /// </summary>
        public void BringToFront()
        {
            if (innerClientWindow == null)
            {
                // Throws when the window has never been opened in this instance; after a close the
                // inner reference remains and the call is forwarded.
                throw new InvalidOperationException("Cannot bring invisible window to front.");
            }

            innerClientWindow.BringToFront();
        }

        /// <summary>
        /// Sends the window to the back of the stack (non modal windows only).
        /// </summary>
        public void SendToBack()
        {
            if (innerClientWindow == null)
            {
                throw new InvalidOperationException("Cannot send invisible window to back.");
            }

            innerClientWindow.SendToBack();
        }

        /// <summary>
        /// Raised when the window is closing.
        /// </summary>
        public event EventHandler<WindowClosingEventArgs> WindowClosing;

        /// <summary>
        /// Raised when the window has been closed.
        /// </summary>
        public event EventHandler<WindowClosedEventArgs> WindowClosed;

        /// <summary>
        /// Raised when validating the window model.
        /// </summary>
        public event EventHandler<CancelEventArgs> ModelValidating;

        /// <summary>
        /// Raised when the window model has been validated.
        /// </summary>
        public event EventHandler ModelValidated;

        /// <summary>
        /// Raised when updating window model.
        /// </summary>
        public event EventHandler<CancelEventArgs> ModelUpdating;

        /// <summary>
        /// Raised when window model has been updated.
        /// </summary>
        public event EventHandler ModelUpdated;

        #endregion

        #region innerClientWindow event handlers

        private void OnInnerClientWindowClosing(object sender, WindowClosingEventArgs e)
        {
            if (this.WindowClosing != null)
            {
                // The sender passed on is the inner window, not this wrapper.
                this.WindowClosing(sender, e);
            }
        }

        private void OnInnerClientWindowClosed(object sender, WindowClosedEventArgs e)
        {
            if (this.WindowClosed != null)
            {
                this.WindowClosed(sender, e);
            }

            // Unsubscribing after forwarding lets WindowClosed reach listeners first and releases
            // the inner window's references to this wrapper.
            if (innerClientWindow != null)
            {
                innerClientWindow.WindowClosing -= OnInnerClientWindowClosing;
                innerClientWindow.WindowClosed -= OnInnerClientWindowClosed;
                innerClientWindow.ModelValidating -= OnInnerClientWindowModelValidating;
                innerClientWindow.ModelValidated -= OnInnerClientWindowModelValidated;
                innerClientWindow.ModelUpdating -= OnInnerClientWindowModelUpdating;
                innerClientWindow.ModelUpdated -= OninnerClientWindowModelUpdated;
            }
        }

        private void OnInnerClientWindowModelValidating(object sender, CancelEventArgs e)
        {
            if (this.ModelValidating != null)
            {
                this.ModelValidating(sender, e);
            }
        }

        private void OnInnerClientWindowModelValidated(object sender, EventArgs e)
        {
            if (this.ModelValidated != null)
            {
                this.ModelValidated(sender, e);
            }
        }

        private void OnInnerClientWindowModelUpdating(object sender, CancelEventArgs e)
        {
            if (this.ModelUpdating != null)
            {
                this.ModelUpdating(sender, e);
            }
        }

        private void OninnerClientWindowModelUpdated(object sender, EventArgs e)
        {
            if (this.ModelUpdated != null)
            {
                this.ModelUpdated(sender, e);
            }
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only the inner window is disposed; the content object is left to its owner.
            var idisposable = innerClientWindow as IDisposable;
            if (idisposable != null)
            {
                idisposable.Dispose();
            }
        }

        #endregion
    }
}
