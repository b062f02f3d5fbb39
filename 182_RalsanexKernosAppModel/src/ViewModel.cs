using System;
using System.ComponentModel;
using System.Globalization;
using System.Threading;
using Ralsanex.Platform.Client;
using Ralsanex.Platform.Definitions.Data;
using Application = Ralsanex.Platform.Client.Application;

namespace Ralsanex.Kernos.AppModel
{
  /// <summary>
  /// Represents a view model in an application
  /// </summary>
  public abstract class ViewModel : INotifyPropertyChanged, IDisposable
  {
    /// <summary>Property name for setting ViewEnabled</summary>
    public const string PropViewEnabled = "ViewEnabled";

    #region Events
    /// <summary>
    /// Occurs when a property value changes. 
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;
    #endregion

    #region Property Fields
    private IView view;
    private bool viewEnabled       = true;
    #endregion

    #region Fields
    private readonly Context context;
    private IMessageDialogService messageDialogSvc;
    private DateTime asyncStartTime;
    #endregion

    #region Constructors and Destructors
    /// <summary>
    /// Constructs the <see cref="ViewModel">ViewModel</see>
    /// </summary>
    /// <param name="context">The context</param>
    protected ViewModel(Context context)
    {
      // Every context-based property reads through this reference on each access, so values such
      // as Product reflect the context's current state rather than a snapshot.
      this.context = context;
    }

    /// <summary>
    /// Disposes this object
    /// </summary>
    public void Dispose()
    {
      // Managed cleanup runs here, and the finalizer is then suppressed so a derived finalizer
      // does not repeat the work.
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Dispose this object or it's sub object
    /// </summary>
    /// <param name="disposing">true if the object disposed, otherwise
    /// the method is called by the object's destructor, in which case
    /// managed objects should not be disposed since they are not guaranteed
    /// to only be referenced by this object.</param>
    protected virtual void Dispose(bool disposing)
    {
      // The context is only touched when disposing explicitly, because during finalization the
      // objects it refers to may already be collected.
      if (disposing)
      {
        // This removes this type's registration from the resolver, the same call
        // UnregisterInstance makes.
        context.ViewModels.UnregisterInstance(GetType(), false);
      }
    }
    #endregion

    #region Properties
    /// <summary>
    /// Gets or sets if the view is enabled
    /// </summary>
    public bool ViewEnabled
    {
      get { return viewEnabled; }
      protected set
      {
        // The event is raised only on a real change, so bound screens are not refreshed for the
        // same value.
        if (value != viewEnabled)
        {
          viewEnabled = value;
          RaisePropertyChanged( PropViewEnabled );
        }
      }
    }

    /// <summary>
    /// Sets the view that the view model belongs to.
    /// </summary>
    protected internal IView View
    {
      get { return view; }
      set
      {
        // OnViewChanged is called on every assignment, including null or the same view. Overrides
        // must tolerate repeated and null views.
        view = value;
        OnViewChanged();
      }
    }

    /// <summary>
    /// Gets the specific view instance or null if the view is not established
    /// </summary>
    protected internal IWindowView OwnerView
    {
      // With no view set, dialogs receive a null owner.
      get { return view == null ? null : view.OwnerView; }
    }

    /// <summary>
    /// Gets the current product, or null if no product exists
    /// </summary>
    public Product Product
    {
      get { return context.Product; }
    }

    /// <summary>
    /// Gets the current manufacturer, or null if no product exists
    /// </summary>
    public Manufacturer Manufacturer
    {
      get { return context.Manufacturer; }
    }

    /// <summary>
    /// Gets the platform
    /// </summary>
    public Platform Platform
    {
      get { return context.Platform; }
    }

    /// <summary>
    /// Gets the view factory
    /// </summary>
    public IViewFactory ViewFactory
    {
      get { return context.ViewFactory; }
    }

    /// <summary>
    /// Gets the view model resolver
    /// </summary>
    public ViewModelResolver ViewModelResolver
    {
      get { return context.ViewModels; }
    }

    /// <summary>
    /// Gets the context
    /// </summary>
    protected Context Context
    {
      get { return context; }
    }

    /// <summary>
    /// Gets the service resolver
    /// </summary>
    protected ServiceResolver Services
    {
      get { return context.Services; }
    }

    /// <summary>
    /// Gets the command factory
    /// </summary>
    protected ICommandFactory CommandFactory
    {
      get { return context.CommandFactory; }
    }

    /// <summary>
    /// Gets the folder paths
    /// </summary>
    protected FolderPaths FolderPaths
    {
      get { return context.FolderPaths; }
    }

    /// <summary>
    /// Gets the message dialog service
    /// </summary>
    protected IMessageDialogService MessageDlgSvc
    {
      get
      {
        // The service is looked up on the first dialog and then reused, so constructing a view
        // model never touches the service resolver. A null lookup is retried on the next call.
        if (messageDialogSvc == null)
        {
          messageDialogSvc = Context.Services.Get<IMessageDialogService>();
        }
        return messageDialogSvc;
      }
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// Allows the view model to unregister itself.
    /// </summary>
    public void UnregisterInstance()
    {
      context.ViewModels.UnregisterInstance( GetType(), false );
    }

    /// <summary>
    /// Signals the binding system
    /// </summary>
    /// <param name="propName">property name</param>
    protected virtual void RaisePropertyChanged(string propName)
    {
      // The handler is copied first so a subscriber removed between the null check and the call
      // cannot cause a null reference.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (null != handler)
      {
        handler(this, new PropertyChangedEventArgs(propName));
      }
    }
    #endregion

    #region Message Handling 
    /// <summary>
    /// Creates a thread exception dialog with the specified exception. The 
    /// dialog appears as a child of the given owner of the exception.
    /// </summary>
    /// <param name="ex">The exception</param>
    protected void ThreadExceptionDialog( Exception ex )
    {
      MessageDlgSvc.ThreadExceptionDialog( OwnerView, ex );
    }

    /// <summary>
    /// Creates an information message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    protected void ShowInfo(string message)
    {
      MessageDlgSvc.ShowMessageBox( OwnerView, message, null, MsgBoxOptions.Info );
    }

    /// <summary>
    /// Creates a warning message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    protected void ShowWarning(string message)
    {
      ShowWarning(message, null);
    }

    /// <summary>
    /// Creates a warning message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="subtitle">Additional text for the window subtitle bar.</param>
    protected void ShowWarning(string message, string subtitle)
    {
      MessageDlgSvc.ShowMessageBox( OwnerView, message, subtitle, MsgBoxOptions.Warning );
    }

    /// <summary>
    /// Creates an error message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    protected void ShowError(string message)
    {
      MessageDlgSvc.ShowMessageBox( OwnerView, message, null, MsgBoxOptions.Error );
    }

    /// <summary>
    /// Creates an pass message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="subtitle">Additional text for the window subtitle bar.</param>
    protected void ShowPass(string message, string subtitle)
    {
      MessageDlgSvc.ShowMessageBox( OwnerView, message, subtitle, MsgBoxOptions.Pass );
    }

    /// <summary>
    /// Creates an fail message dialog window
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="subtitle">Additional text for the window subtitle bar.</param>
    protected void ShowFail(string message, string subtitle)
    {
      MessageDlgSvc.ShowMessageBox( OwnerView, message, subtitle, MsgBoxOptions.Fail );
    }

    /// <summary>
    /// Creates a message dialog window asking a question and displaying Yes/No buttons
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <returns>true if user clicked Yes, false if No</returns>
    protected bool AskYesNoQuestion(string message)
    {
      return AskYesNoQuestion( message, WindowIcon.Question );
    }

    /// <summary>
    /// Creates a message dialog window asking a question and displaying Yes/No buttons
    /// </summary>
    /// <param name="message">The message details (required)</param>
    /// <param name="subtitle">The message heading (subtitle)</param>
    /// <param name="icon">Designates the dialog window icon</param>
    /// <returns>true if user clicked Yes, false if No</returns>
    protected bool AskYesNoQuestion(string message, string subtitle, WindowIcon icon)
    {
      return ( MessageDlgSvc.ShowMessageBox(OwnerView, message, subtitle, 
        new MsgBoxOptions(WindowButtons.YesNo, icon) ).WindowResult == WindowResult.Yes );
    }

    /// <summary>
    /// Creates a message dialog window asking a question to overwrite, displaying Overwrite/Cancel buttons
    /// </summary>
    /// <param name="message">The message details (required)</param>
    /// <param name="subtitle">The message heading (subtitle)</param>
    /// <param name="icon">Designates the dialog window icon</param>
    /// <returns>true if user clicked Overwrite, false if Cancel</returns>
    protected bool AskOverwriteCancelQuestion(string message, string subtitle, WindowIcon icon)
    {
      return ( MessageDlgSvc.ShowMessageBox(OwnerView, message, subtitle, 
        new MsgBoxOptions(WindowButtons.OverwriteOrCancelQuestion, icon) ).WindowResult == WindowResult.Yes );
    }

    /// <summary>
    /// Creates a message dialog window asking a question and displaying Yes/No buttons
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="icon">Designates the dialog window icon</param>
    /// <returns>true if user clicked Yes, false if No</returns>
    protected bool AskYesNoQuestion(string message, WindowIcon icon)
    {
      return (
        MessageDlgSvc.ShowMessageBox(OwnerView, message, null, new MsgBoxOptions(WindowButtons.YesNo, icon) ).WindowResult == WindowResult.Yes );
    }

    /// <summary>
    /// Creates a message dialog window asking a question and displaying Yes/No buttons
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="save">true to add the 'Yes to All' and 'No to All' buttons</param>
    /// <returns>The result of the button the user clicked</returns>
    protected WindowResult AskYesNoQuestion(string message, bool save)
    {
      // The raw result is returned because with the to-all buttons the caller must tell the four
      // answers apart rather than a yes/no flag.
      WindowButtons buttons = save ? WindowButtons.YesNoToAllNo : WindowButtons.YesNo;
      return (
        MessageDlgSvc.ShowMessageBox(OwnerView, message, null, new MsgBoxOptions(buttons, WindowIcon.Question) ).WindowResult );
    }

    /// <summary>
    /// Creates a message dialog window asking a question and displaying Yes/No/Cancel buttons
    /// </summary>
    /// <param name="message">The message (required)</param>
    /// <param name="save">true to add the 'Yes to All' and 'No to All' buttons</param>
    /// <returns>The result of the button the user clicked</returns>
    protected WindowResult AskYesNoCancelQuestion(string message, bool save)
    {
      // As with the Yes/No variant, a cancel or to-all answer is handed back unchanged for the
      // caller to interpret.
      WindowButtons buttons = save ? WindowButtons.YesNoToAllCancel : WindowButtons.YesNoCancel;
      return (
        MessageDlgSvc.ShowMessageBox(OwnerView, message, null, new MsgBoxOptions(buttons, WindowIcon.Question) ).WindowResult );
    }
    #endregion

    #region Protected methods
    /// <summary>
    /// Begin a long-term progress operation. Use this with the corresponding <see cref="EndAsyncProgressOperation"/>
    /// method when you do not have a specific method you can use to display the operation.
    /// </summary>
    protected void BeginAsyncProgressOperation()
    {
      // The start uses local time, which EndAsyncProgressOperation compares against. Call this
      // before the operation so the minimum display time is measured from its start.
      asyncStartTime = DateTime.Now;
    }

    /// <summary>
    /// End an async progress operation. Use this with a specific minimum display time for the
    /// progress dialog in case your operation is too short to be useful.
    /// </summary>
    /// <param name="minDurationMs">Specifies the minimum progress display time in msec</param>
    protected void EndAsyncProgressOperation(int minDurationMs)
    {
      // The elapsed time is truncated to whole milliseconds. For example, a start 100 ms ago with
      // a 250 ms minimum sleeps for 150 ms, and a start 300 ms ago returns at once.
      int dt = (int) DateTime.Now.Subtract(asyncStartTime).TotalMilliseconds;
      // A negative difference means the local clock moved backwards since the start, so no wait is
      // attempted. This also keeps the sleep below minDurationMs.
      if ((dt >= 0) && (dt < minDurationMs))
      {
        // This blocks the calling thread for the rest of the interval. Call it from the thread
        // that may wait, not one that must keep responding.
        Thread.Sleep(minDurationMs - dt);
      }
    }

    /// <summary>
    /// Call when the view changes. This is usually done when the concrete view model
    /// is injected after being constructed.
    /// </summary>
    protected virtual void OnViewChanged()
    {
    }
    #endregion

    #region Protected Constants
    /// <summary>
    /// Default value of the minimum duration allowed by the <see cref="EndAsyncProgressOperation"/> function call.
    /// </summary>
    protected const int DefaultMinProgressDurationMs = 250;
    #endregion

    #region Protected Number Parse Methods
    /// <summary>
    /// Parse a string that may be displayed in any culture
    /// </summary>
    /// <param name="text">Displayed value</param>
    /// <param name="result">Result of parse (or zero if parse failed)</param>
    /// <returns>True if able to get value</returns>
    protected bool TryParseDouble(string text, out double result)
    {
      // NumberStyles.Any also accepts group separators, currency symbols, exponents, parentheses
      // and surrounding whitespace in the current culture. For example, "1,5" gives 1.5 where
      // comma is the decimal separator, and a failed parse leaves result 0.
      return Double.TryParse(text, NumberStyles.Any, CultureInfo.CurrentCulture.NumberFormat, out result);
    }

    /// <summary>
    /// Parse a string that may be displayed in any culture
    /// </summary>
    /// <param name="text">Displayed value</param>
    /// <param name="result">Result of parse (or zero if parse failed)</param>
    /// <returns>True if able to get value</returns>
    protected bool TryParseInt32(string text, out int result)
    {
      // Unlike TryParseDouble, this uses the default integer style with the current culture, so
      // group separators and decimals fail: "1,000" and "2.0" both return false with result 0.
      return Int32.TryParse(text, out result);
    }
    #endregion
  }
}
