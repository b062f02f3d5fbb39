/*
 * Shows the days left in a software product's trial, as text and a progress bar, plus a purchased
 * or days-left status for at most two trial-aware options, and lets the user launch an options
 * activation tool. The hosting window framework gets the control as its own presenter, sets
 * ClientWindow, then calls LoadModel, which reads the product from ClientWindow.Options.Tag, and
 * Attach and Detach to wire events. LoadModel must run before Attach's resize handlers fire, since
 * they read product. When the activation tool exits, the cached activation state is cleared and
 * the window either closes with a Restart result or refreshes its statuses.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
  /// <summary>
  /// Represents the user control responsible for presenting remaining time for
  /// a software product trial.
  /// </summary>
  internal partial class TrialRemainingControl : UserControl, IPresenterFactory, IClientWindowPresenter, IPresenter
  {
    /// <summary>
    /// Set only by LoadModel from ClientWindow.Options.Tag, which must hold a SoftwareProduct;
    /// every later member that reads product depends on that.
    /// </summary>
    private SoftwareProduct product;


    #region Constructor
    public TrialRemainingControl()
    {
      InitializeComponent();
    }
    #endregion


    #region IPresenterFactory Members
    /// <summary>
    /// The content argument is ignored, so each call returns this same control instance.
    /// </summary>
    public IPresenter CreatePresenter(object content)
    {
      return this;
    }

    /// <summary>
    /// Read straight from the check box, so the value is whatever state the user left it in when
    /// the property is read.
    /// </summary>
    public bool DontDisplayMessageAgain
    {
      get
      {
        return chkNoDisplayAgain.Checked;
      }
    }
    #endregion


    #region IClientWindowPresenter Membres
    public IClientWindow ClientWindow
    {
      get;
      set;
    }
    #endregion


    #region IPresenter Members
    public void LoadModel()
    {
      product = ClientWindow.Options.Tag as SoftwareProduct;

      ClientWindow.Options.Title = string.Format("{0} {1}", product.ApplicationName, Properties.Resources.TrialRemainingTitle);

      chkNoDisplayAgain.Text = Properties.Resources.TrialCheckDontShowAgain;

      btnOk.Text = string.Format(Properties.Resources.TrialBtnContinue, product.ApplicationName);
      btnActivateOptionKeys.Text = Properties.Resources.TrialBtnActivateKeys;

      lblRemainingDays.Text = Properties.Resources.TrialRemainingDaysStart;

      // Determine whether the first or the second lock group must be taken into account
      SoftwareOption[] options = product.TrialAwareOptions;
      // The layout has two option rows: options past the second are never shown, one option hides
      // the second row, and none hides both rows.
      if (options.Length >= 1)
      {
        lblOption1.Text = string.Format(Properties.Resources.TrialOptionName, options[0].Name) + Properties.Resources.SymbolColon;
        if (options.Length >= 2)
        {
          lblOption2.Text = string.Format(Properties.Resources.TrialOptionName, options[1].Name) + Properties.Resources.SymbolColon;
        }
        else
        {
          lblOption2.Text = string.Empty;
          lblOption2.Visible = false;
          lblOption2Status.Visible = false;
        }
      }
      else
      {
        lblOption1.Visible = false;
        lblOption1Status.Visible = false;
        lblOption2.Visible = false;
        lblOption2Status.Visible = false;
      }

      // The cached last-known state is used here, not a live query; for example, 2.3 remaining
      // days is rounded up to 3 and formatted with the invariant culture.
      int lastComputedDaysRemaining = GetLastKnownRemainingDays();
      lblRemainginDaysValue.Text = string.Format(Properties.Resources.TrialRemainingDaysEnd, lastComputedDaysRemaining.ToString(CultureInfo.InvariantCulture));

      progressBarRemainingDays.Minimum = 0;
      progressBarRemainingDays.Maximum = product.Trial.DurationInDays;
      // Value is set after Maximum and must lie between 0 and DurationInDays, or the ProgressBar
      // setter throws ArgumentOutOfRangeException; for example, 31 days left on a 30-day trial.
      progressBarRemainingDays.Value = lastComputedDaysRemaining;

      // Passing true keeps the window open even when every option is already purchased, and reuses
      // the cached day count.
      RefreshInformation(true);
    }

    /// <summary>
    /// Each handler added here is removed by Detach, so the two methods must stay paired.
    /// </summary>
    public void Attach()
    {
      ClientWindow.WindowClosing += OnClientWindowClosing;

      btnOk.Click += OnContinueButtonClick;
      btnActivateOptionKeys.Click += OnActivateOptionKeysClick;

      lblRemainingDays.Resize += lblRemainingDays_Resize;
      lblOption1.Resize += lblOption_Resize;
    }

    public void Detach()
    {
      ClientWindow.WindowClosing -= OnClientWindowClosing;

      btnOk.Click -= OnContinueButtonClick;
      btnActivateOptionKeys.Click -= OnActivateOptionKeysClick;

      lblRemainingDays.Resize -= lblRemainingDays_Resize;
      lblOption1.Resize -= lblOption_Resize;
    }

    /// <summary>
    /// Nothing is written back, so this always reports success.
    /// </summary>
    public bool UpdateModel()
    {
      return true;
    }
    #endregion


    #region Overridden Methods
    /// <summary>
    /// ParentForm must be set by now; its back color is copied so the check box and group box blend
    /// with the hosting form.
    /// </summary>
    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);

      Win32Util.ShowCurrentWindow(ParentForm);

      chkNoDisplayAgain.BackColor = ParentForm.BackColor;
      gbxRemainingDays.BackColor = ParentForm.BackColor;

      if ((navigableZone.ZoneActivationManager != null) && (navigableZone.ZoneActivationManager.Enabled))
      {
        navigableZone.ZoneActivationManager.ActivateFirstZone();
      }
    }
    #endregion


    #region lblOption_Resize method
    /// <summary>
    /// With no trial-aware options both rows are hidden, so no alignment is needed; otherwise both
    /// status labels are lined up after the wider option label.
    /// </summary>
    private void lblOption_Resize(object sender, EventArgs e)
    {
      if (product.TrialAwareOptions.Length == 0)
      {
        return;
      }

      int left = ComputeControlLeftPosition(lblOption1, lblOption2);
      lblOption1Status.Left = left;
      lblOption2Status.Left = left;
    }
    #endregion lblOption_Resize method


    #region lblRemainingDays_Resize method
    private void lblRemainingDays_Resize(object sender, EventArgs e)
    {
      lblRemainginDaysValue.Left = ComputeControlLeftPosition(lblRemainingDays);
    }
    #endregion lblRemainingDays_Resize method


    #region RefreshInformation
    /// <summary>
    /// When called again after the tool has run, the window closes with Continue once every
    /// trial-aware option is activated without trial; otherwise the option statuses and the
    /// activate button are updated.
    /// </summary>
    private void RefreshInformation(bool firstTime)
    {
      var service = Context.Get<ISoftwareProductActivationService>();

      bool atLeastAnOptionIsNotPurchased = !service.AreAllTrialAwareOptionsActivatedNoTrial(product);
      if ((!atLeastAnOptionIsNotPurchased) && (!firstTime))
      {
        ClientWindow.Result = WindowResult.Continue;
        ClientWindow.Close(false);
        return;
      }

      // The first call uses cached days; later calls read the live Trial.State after the cache has
      // been cleared.
      int remainingDays = firstTime ? GetLastKnownRemainingDays() : GetRemainingDays();

      // Determine whether the first or the second lock group must be taken into account
      SoftwareOption[] options = product.TrialAwareOptions;
      if (options.Length >= 1)
      {
        lblOption1Status.Text = options[0].ActivatedNoTrial ? Properties.Resources.TrialOptionPurchasedStatus :
            string.Format(Properties.Resources.TrialOptionRemainingStatus,
                          remainingDays.ToString(CultureInfo.InvariantCulture));
        if (options.Length >= 2)
        {
          lblOption2Status.Text = options[1].ActivatedNoTrial ? Properties.Resources.TrialOptionPurchasedStatus :
              string.Format(Properties.Resources.TrialOptionRemainingStatus,
                            remainingDays.ToString(CultureInfo.InvariantCulture));
        }
      }

      // Activate/Renew button status
      btnRenew.Visible = false;

      // The activate button appears only while some option is still unpurchased and the tool file
      // exists on disk.
      string activationToolPath = service.OptionsActivationToolPath;
      btnActivateOptionKeys.Visible = atLeastAnOptionIsNotPurchased && File.Exists(activationToolPath);
    }
    #endregion


    #region Event handlers
    /// <summary>
    /// If the window closes without an explicit result, for example from its close box, Continue is
    /// still reported.
    /// </summary>
    private void OnClientWindowClosing(object sender, WindowClosingEventArgs e)
    {
      if (e.ClientWindow.Result == WindowResult.None)
      {
        e.ClientWindow.Result = WindowResult.Continue;
      }
    }

    private void OnContinueButtonClick(object sender, EventArgs e)
    {
      ClientWindow.Result = WindowResult.Continue;
      ClientWindow.Close(false);
    }

    private void OnActivateOptionKeysClick(object sender, EventArgs e)
    {
      string activationToolPath = Context.Get<ISoftwareProductActivationService>().OptionsActivationToolPath;
      if (File.Exists(activationToolPath))
      {
        Form owner = ClientWindow as Form;
        if (owner != null)
        {
          // Force lock onto the owner
          owner.Enabled = false;
          owner.TopMost = false;
        }

        // Launch program and wait for it to exit
        IWorkerTaskService service = Context.Get<IWorkerTaskService>();
        // The runner shows no default progress window, and completion comes back through
        // OnOptionsActivationToolClosed.
        WorkerTaskRunner runner = service.CreateWorkerTaskRunner(false, false);
        WorkerTask task = service.CreateWorkerTask(OnLaunchOptionsActivationTool, activationToolPath, WorkerTaskPriority.Normal);
        runner.AddWorkerTask(task);
        runner.UseDefaultProgressWindow = false;
        runner.Completed += OnOptionsActivationToolClosed;
        runner.Run();
      }
    }

    /// <summary>
    /// Runs as the worker task: task.Argument holds the tool path, the call blocks until the tool
    /// exits, and any failure is stored in task.Errors instead of propagating.
    /// </summary>
    private void OnLaunchOptionsActivationTool(WorkerTask task)
    {
      try
      {
        // Create the process start info 
        var startInfo = new ProcessStartInfo((string)task.Argument, string.Empty);

        // Launch program and wait for it to exit
        Process.Start(startInfo).WaitForExit();
      }
      catch (Exception exception)
      {
        task.Errors.Add(exception);
      }
    }

    /// <summary>
    /// The restart check scans all product options, not only trial-aware ones; one option of the
    /// restart type is enough to close with Restart.
    /// </summary>
    private void OnOptionsActivationToolClosed(object sender, RunWorkerCompletedEventArgs e)
    {
      // Clear any last known state to force re-retrieval
      Context.Get<ISoftwareProductActivationService>().ClearLastKnownState(false);

      // Check whether a restart is needed
      bool needsRestart = false;
      foreach (var option in product.Options)
      {
        if (option.OptionType == SoftwareOptionType.OptionWithActivationWithRestart)
        {
          needsRestart = true;
          break;
        }
      }

      if (needsRestart)
      {
        // Exit and restart
        ClientWindow.Result = WindowResult.Restart;
        ClientWindow.Close(true);
      }
      else
      {
        // Refresh the state...
        Form owner = ClientWindow as Form;
        if (owner != null)
        {
          // TopMost is restored from the window options before refreshing, and RefreshInformation
          // may close the window if everything is now purchased.
          owner.TopMost = ClientWindow.Options.TopMost;
          owner.Enabled = true;
        }

        RefreshInformation(false);

        if (owner != null)
        {
          Win32Util.ShowCurrentWindow(owner);
        }
      }
    }
    #endregion
    

    #region ComputeControlLeftPosition helper methods
    /// <summary>
    /// On equal widths the first control wins; for example, widths 70 and 59 with the first ending
    /// at 89 give 99 before DpiScaling.DownscaleX is applied.
    /// </summary>
    private static int ComputeControlLeftPosition(Control control, Control controlCompareTo)
    {
      return DpiScaling.DownscaleX(
                         control.Width >= controlCompareTo.Width ?
                         control.Right + 10 : controlCompareTo.Right + 10);
    }

    /// <summary>
    /// Places the value label 5 pixels after the given label's right edge, passed through
    /// DpiScaling.DownscaleX.
    /// </summary>
    private static int ComputeControlLeftPosition(Control label)
    {
      return DpiScaling.DownscaleX(label.Right + 5);
    }
    #endregion ComputeControlLeftPosition helper methods


    #region Remaining Days retrieval
    /// <summary>
    /// Ceiling rounds partial days up, so 0.1 remaining days shows as 1 and only a fully elapsed
    /// duration shows 0.
    /// </summary>
    private int GetLastKnownRemainingDays()
    {
      return (int)Math.Ceiling(product.Trial.LastKnownState.RemainingDuration.TotalDays);
    }

    private int GetRemainingDays()
    {
      return (int)Math.Ceiling(product.Trial.State.RemainingDuration.TotalDays);
    }
    #endregion Remaining Days retrieval
  }
}
