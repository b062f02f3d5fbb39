/*
 * Shows summary values of the active trace as an owner-drawn list, with buttons that open the
 * analysis-settings and job-information dialogs. OnCreateView gets a presenter from the presenter
 * factory, and RefreshDirtyPage reads the trace file and application view from it. It then picks
 * the A-to-B leg, the B-to-A leg or the combined bidirectional trace, formats it with
 * TraceInfoFormatter and adds one row per value. Each row keeps its status in Tag: failing rows
 * are drawn in red, and SelectFirstFailed uses the Tag to jump to them. Errors during a refresh or
 * in a dialog appear in a ThreadExceptionDialog, where an Abort answer closes the main form.
 * Dispose removes the presenter from the factory again.
 */
namespace Ralsanex.Otdr.F200.UI
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	using Ralsanex.Kernos;
	using Ralsanex.Kernos.Forms;
	using Ralsanex.Kernos.UI.Framework;
  using Ralsanex.Kernos.Utilities;
	using Ralsanex.Kernos.Windows.Controls;
	using Ralsanex.Kernos.Windows.Forms;
	using Ralsanex.Otdr.F200.UI.Configuration;
	using Ralsanex.Otdr.F200.UI.Format;
	using Ralsanex.Otdr.F200.UI.ListViewControl;
	using Ralsanex.Otdr.F200.UI.Presenter;
	using Ralsanex.Otdr.F200.UI.Properties;
	using Ralsanex.Otdr.F200.UI.Service;
	using Ralsanex.Otdr.F200.UI.View;

	/// <summary>
	/// Summary description for TraceInfoPage.
	/// </summary>
	[CLSCompliant(false)]
	public class TraceInfoPage : ManagedRefreshPage, ITraceInfoView
	{
		/// <summary>
		/// The last column's width is reduced by this value. It stays 17 only until
		/// InitializeDesigner replaces it with the system's vertical scroll bar width, which must
		/// happen before InitializeControl adds the columns.
		/// </summary>
		private int scrollBarWidth = 17;
		private Ralsanex.Otdr.F200.UI.ApplicationView applicationView;
		private ITraceInfoPresenter presenter;
    private Factory presenterFactory;
    private TraceFile traceFile;
    private IContainer components;
    private Ralsanex.Otdr.F200.UI.ListViewControl.ListViewOwnerDraw listViewTraceInfos;
    private Ralsanex.Kernos.Windows.Controls.XButton buttonAnalysisSettings;
    private Ralsanex.Kernos.Windows.Controls.XButton buttonJobInformation;

    ///////////////////////////////////////////////////////////////////////////
    private void InitializeDesigner()
    {
      // Fix the location and size of some controls at run-time

      this.listViewTraceInfos.Location = new Point(5, 5);
      // Overrides the designer layout at run time. The visible columns added in InitializeControl
      // take 178 plus (164 minus the scroll bar width) pixels of this 346-pixel width.
      this.listViewTraceInfos.Size = new Size(346, 135);

      this.buttonAnalysisSettings.Location = new Point(355, 5);
      this.buttonJobInformation.Location = new Point(355, 41);

      // Must run before InitializeControl, which subtracts this from the value column; for
      // example, a 17-pixel scroll bar gives a 147-pixel column.
      this.scrollBarWidth = SystemInformation.VerticalScrollBarWidth;

      // With MultiSelect off, at most one row is highlighted. With HideSelection off, the
      // highlight stays visible when the list loses focus.
      this.listViewTraceInfos.MultiSelect = false;
      this.listViewTraceInfos.HideSelection = false;
    }

    ///////////////////////////////////////////////////////////////////////////
    public TraceInfoPage()
    {
      // Order matters: InitializeComponent creates the controls, InitializeDesigner repositions
      // them and reads the scroll bar width, and InitializeControl then builds the columns from
      // that width.
      InitializeComponent();

      InitializeDesigner();
      InitializeControl();
    }

    public ITraceInfoPresenter Presenter
    {
      get
      {
        return this.presenter;
      }
      set
      {
        this.presenter = value;
      }
    }

    ///////////////////////////////////////////////////////////////////////////
    public void RefreshPage()
    {
      RefreshIfShown();
    }

    /// <summary>
    /// Rebuilds the list from scratch on every call: clears all rows, reads the trace file and view
    /// again from the presenter, and adds one row per formatted value. BeginUpdate is paired with
    /// EndUpdate in the outer finally, so painting resumes even when building fails.
    /// </summary>
    protected override void RefreshDirtyPage()
    {
      try
      {
        // The presenter must have been set, normally by OnCreateView, before the first refresh. A
        // null presenter throws here and ends in the error dialog below.
        this.traceFile = this.presenter.TraceFile;
        this.applicationView = this.presenter.ApplicationView;

        // Create trace information
        this.listViewTraceInfos.BeginUpdate();
        this.listViewTraceInfos.Items.Clear();

        // Without a trace file the page stays disabled and the list stays empty.
        Enabled = traceFile != null;

        // Both buttons are hidden in the bidirectional view and shown in every other view.
        this.buttonJobInformation.Visible  = this.applicationView != Ralsanex.Otdr.F200.UI.ApplicationView.Bidirectional;
        this.buttonAnalysisSettings.Visible = this.applicationView != Ralsanex.Otdr.F200.UI.ApplicationView.Bidirectional;

        if(traceFile != null && traceFile.ActiveTrace != null)
        {
          // The active trace is used as a BidirectionalTrace, whose single legs supply the
          // unidirectional views.
          BidirectionalTrace bidirectionalTrace = traceFile.ActiveTrace as BidirectionalTrace;
          Ralsanex.Otdr.F200.UI.Configuration.Main mainConfiguration;
          mainConfiguration = (Ralsanex.Otdr.F200.UI.Configuration.Main)base.WorkContext.Services.GetService<ConfigurationStorage>(Ralsanex.Otdr.F200.UI.Service.Name.ConfigurationStorage).MainConfiguration;

          Ralsanex.Otdr.F200.UI.Format.TraceInfoData traceInfo = null;

          // UnidirectionalA formats the A-to-B leg, UnidirectionalB the B-to-A leg, and any other
          // view the combined trace. The third argument is true in every case.
          switch(this.applicationView)
          {
            case Ralsanex.Otdr.F200.UI.ApplicationView.UnidirectionalA:
              traceInfo = Format.TraceInfoFormatter.BuildTraceInfo(bidirectionalTrace.TraceAB, mainConfiguration, true);
              break;
            case Ralsanex.Otdr.F200.UI.ApplicationView.UnidirectionalB:
              traceInfo = Format.TraceInfoFormatter.BuildTraceInfo(bidirectionalTrace.TraceBA, mainConfiguration, true);
              break;
            default:
              traceInfo = Format.TraceInfoFormatter.BuildTraceInfo(bidirectionalTrace, mainConfiguration, true);
              break;
          }

          // Date, time, GMT time, pulse, span length, span loss, average loss, and average and
          // maximum splice loss are always added. The GMT row carries an empty label.
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoDate, traceInfo.Date));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoTime, traceInfo.Time));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(string.Empty, traceInfo.GmtTime));
          // Optional values get a row only when the formatter returned non-null text, so the row
          // count varies from trace to trace.
          if (traceInfo.Range != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoRange, traceInfo.Range));
          }
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoPulse, traceInfo.Pulse));
          if (traceInfo.Duration != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoDuration, traceInfo.Duration));
          }
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelSpanLength, traceInfo.SpanLength));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelSpanLoss, traceInfo.SpanLoss));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoAverageLoss, traceInfo.AverageLoss));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoAverageSpliceLoss, traceInfo.AverageSpliceLoss));
          this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoMaximumSpliceLoss, traceInfo.MaxSpliceLoss));
          if (traceInfo.SpanOrl != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelSpanOrl, traceInfo.SpanOrl));
          }
          if (traceInfo.HighResolution != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.TraceInfoHighResolution, traceInfo.HighResolution));
          }
          if (traceInfo.Ior != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelIor, traceInfo.Ior));
          }
          if (traceInfo.Rbs != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelRbs, traceInfo.Rbs));
          }
          if (traceInfo.HelixFactor != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelHelixFactor, traceInfo.HelixFactor));
          }
          if (traceInfo.SpliceLossThreshold != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelSpliceLossDetection, traceInfo.SpliceLossThreshold));
          }
          if (traceInfo.ReflectanceThreshold != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelReflectanceDetection, traceInfo.ReflectanceThreshold));
          }
          if (traceInfo.EndOfFiberThreshold != null)
          {
            this.listViewTraceInfos.Items.Add(CreateListViewItem(Resources.LabelEndOfFiberDetection, traceInfo.EndOfFiberThreshold));
          }
          // Items.Clear has just removed any selection, so the first row is selected and focused
          // whenever at least one row was added.
          if (this.listViewTraceInfos.Items.Count > 0 && this.listViewTraceInfos.SelectedIndices.Count == 0)
          {
            this.listViewTraceInfos.Items[0].Selected = true;
            this.listViewTraceInfos.Items[0].Focused  = true;
          }
        }
      }
      catch(Exception exception)
      {
        // Any failure while building is shown in a ThreadExceptionDialog owned by the main form;
        // answering Abort closes the main form.
        ThreadExceptionDialog dialog = new ThreadExceptionDialog(base.WorkContext, exception);
        try
        {
          System.Windows.Forms.Form mainForm = base.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();
          dialog.Owner = mainForm;
          if(dialog.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
        finally
        {
          // Disposal sits in finally, so the dialog is released even if getting the main form or
          // showing the dialog throws.
          if (dialog != null)
            ((IDisposable)dialog).Dispose();
        }
      }
      finally
      {
        // Update UI
        this.listViewTraceInfos.EndUpdate();
      }
    }

    ///////////////////////////////////////////////////////////////////////////
    public void SelectFirstFailed()
    {
      // Ensure page is up-to-date
      if(isDirty)
      {
        // A pending rebuild is done synchronously here, so the search runs over current rows.
        // Clearing isDirty records that the rows are now up to date.
        RefreshDirtyPage();
        isDirty = false;
      }

      // Iterate ListView items to find first with non-OK state, reselecting
      foreach (ListViewItem item in this.listViewTraceInfos.Items)
      {
        // Each row is deselected as it is passed; together with MultiSelect off, this leaves at
        // most the matching row selected.
        item.Selected = false;

        // Tag holds the boxed MeasureState set in CreateListViewItem. Only MeasureState.Fail
        // counts as a match.
        if((item.Tag != null) && ((MeasureState) item.Tag == MeasureState.Fail))
        {
          item.Selected = true;
          this.listViewTraceInfos.EnsureVisible(this.listViewTraceInfos.Items.IndexOf(item));
          return;
        }
      }

      // No bad items were found - ensure the 1st item is selected
      if (this.listViewTraceInfos.Items.Count > 0)
      {
        // When no row has failed, the first row is selected and scrolled into view; unlike in
        // RefreshDirtyPage, it is not focused.
        this.listViewTraceInfos.Items[0].Selected = true;
        this.listViewTraceInfos.EnsureVisible(0);
      }
    }

    ///////////////////////////////////////////////////////////////////////////
    private static ListViewItem CreateListViewItem(string information, string value)
    {
      // Plain text values get a fresh CellData whose Status keeps its default, the enum's zero
      // value.
      CellData cellData = new CellData();
      cellData.Text = value;          

      return CreateListViewItem(information, cellData);
    }

    ///////////////////////////////////////////////////////////////////////////
		private static ListViewItem CreateListViewItem(string info, CellData cellData)
		{
			// Column 0 has zero width, so the item's own text is hidden. The label and value go
			// into sub-items 1 and 2, matching the second and third columns from
			// InitializeControl.
			ListViewItem item = new ListViewItem();
      
      // The status is stored on the row so SelectFirstFailed can find failing rows without reading
      // the cell colors.
      item.Tag = cellData.Status;
      item.SubItems.Add(CreateListViewSubItem(info));
			item.SubItems.Add(CreateListViewSubItem(cellData));

			return item;
		}
		
    ///////////////////////////////////////////////////////////////////////////
		private static ListViewSubItemOwnerDraw CreateListViewSubItem(string text)
		{
			ListViewSubItemOwnerDraw lsi = new ListViewSubItemOwnerDraw();

			lsi.Text = text;

			return lsi;
		}

    ///////////////////////////////////////////////////////////////////////////
    private static ListViewSubItemOwnerDraw CreateListViewSubItem(CellData cellData)
    {
      ListViewSubItemOwnerDraw lsi = new ListViewSubItemOwnerDraw();

      lsi.Text = cellData.Text;

      // Failing values are drawn white on red; every other status keeps the list's default colors.
      if (cellData.Status == MeasureState.Fail)
      {
        lsi.BackColor = Color.Red;
        lsi.ForeColor = Color.White;
      }

      return lsi;
    }

    ///////////////////////////////////////////////////////////////////////////
    public override void OnCreateView(Ralsanex.Kernos.UI.Framework.ViewID ID, object tag)
    {
      // The factory and presenter are fetched before base.OnCreateView runs. The presenter is
      // registered under the TraceInfo name, which Dispose later removes; "as" yields null if the
      // factory returns another type.
      this.presenterFactory = (Factory)WorkContext.Services.GetService<Ralsanex.Otdr.F200.UI.Service.Factory>(Ralsanex.Otdr.F200.UI.Service.Name.PresenterFactory);
      this.presenter        = presenterFactory.GetPresenter(Ralsanex.Otdr.F200.UI.Presenter.Name.TraceInfo, WorkContext, this) as ITraceInfoPresenter;   
      
      base.OnCreateView(ID, tag);
    }

    ///////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 
    /// </summary>
    /// <param name="displayInfo"></param>
    /// 
    public override void ShowView(IViewInfo displayInfo)
    {
      base.ShowView(displayInfo);

      // Showing this page turns off every marker selection flag and hides every marker.
      this.presenter.EnableMarkersForSelection(false, false, false, false);
      this.presenter.ShowMarkers(false, false, false, false);

      // There is nothing to select in an empty list, so the method returns early.
      if(this.listViewTraceInfos.Items.Count == 0)
      {
        return;
      }
      
      // If no items are currently selected, then select the first item.
      if (this.listViewTraceInfos.SelectedIndices.Count == 0)
      {
        this.listViewTraceInfos.Items[0].Selected = true;
        this.listViewTraceInfos.Items[0].Focused = true;
      }
    }

    ///////////////////////////////////////////////////////////////////////////
    private void buttonAnalysisSettings_Click(object sender, EventArgs e)
    {
      // The main form is fetched before the try, so both the settings dialog and the error dialog
      // can use it as owner. An Abort result from either one closes the main form.
      System.Windows.Forms.Form mainForm = base.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();

      try
      {
        using (TraceAnalysisSettingsDialog dialog = new TraceAnalysisSettingsDialog(base.WorkContext))
        {
          dialog.Owner = mainForm;
          if(dialog.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
      }
      catch(Exception exception)
      {
        using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(base.WorkContext, exception))
        {
          dialog.Owner = mainForm;
          if(dialog.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
      }
    }

    ///////////////////////////////////////////////////////////////////////////
    private void buttonJobInformation_Click(object sender, System.EventArgs e)
    {
      // Follows the same pattern as the analysis-settings button, but opens the job-information
      // dialog.
      System.Windows.Forms.Form mainForm = base.WorkContext.Services.GetService<IMainFormService>(ApplicationServices.MainFormService).GetMainForm();

      try
      {
        using (JobInfoSettingsDialog dialog = new JobInfoSettingsDialog(base.WorkContext))
        {
          dialog.Owner = mainForm;
          if(dialog.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
      }
      catch(Exception exception)
      {
        using (ThreadExceptionDialog dialog = new ThreadExceptionDialog(base.WorkContext, exception))
        {
          dialog.Owner = mainForm;
          if(dialog.ShowDialog() == DialogResult.Abort)
          {
            mainForm.Close();
          }
        }
      }
    }
    
    ///////////////////////////////////////////////////////////////////////////
    private void InitializeControl()
    {
      // Set button properties
      this.buttonJobInformation.BackColor = this.BackColor;
      // The buttons take the page's background color. Their texts come from resources and replace
      // the designer's placeholder texts.
      this.buttonJobInformation.Text  = Resources.ButtonJobInformation;
      this.buttonAnalysisSettings.BackColor = this.BackColor;
      this.buttonAnalysisSettings.Text = Resources.ButtonAnalysisSettings;

      // Set list view properties
      listViewTraceInfos.Columns.Add(string.Empty, 0, HorizontalAlignment.Left);
      listViewTraceInfos.Columns.Add(string.Empty, 178, HorizontalAlignment.Left);
      listViewTraceInfos.Columns.Add(string.Empty, 164 - this.scrollBarWidth, HorizontalAlignment.Left);
    }

    protected override void Dispose(bool disposing)
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
        
        // The factory exists only if OnCreateView ran; removing TraceInfo releases the presenter
        // registered there.
        if (presenterFactory != null)
        {
          presenterFactory.Remove(Ralsanex.Otdr.F200.UI.Presenter.Name.TraceInfo);
        }
      }

      base.Dispose (disposing);

    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.listViewTraceInfos = new Ralsanex.Otdr.F200.UI.ListViewControl.ListViewOwnerDraw();
      this.buttonAnalysisSettings = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.buttonJobInformation = new Ralsanex.Kernos.Windows.Controls.XButton();
      this.SuspendLayout();
      this.listViewTraceInfos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left)));
      this.listViewTraceInfos.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular);
      this.listViewTraceInfos.FullRowSelect = true;
      this.listViewTraceInfos.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
      this.listViewTraceInfos.Name = "listViewTraceInfos";
      this.listViewTraceInfos.TabIndex = 0;
      this.listViewTraceInfos.View = System.Windows.Forms.View.Details;
      this.buttonAnalysisSettings.Name = "buttonAnalysisSettings";
      this.buttonAnalysisSettings.Size = new System.Drawing.Size(150, 32);
      this.buttonAnalysisSettings.TabIndex = 1;
      this.buttonAnalysisSettings.Text = "! Analysis Settings...";
      this.buttonAnalysisSettings.Visible = false;
      this.buttonAnalysisSettings.Click += new System.EventHandler(this.buttonAnalysisSettings_Click);
      this.buttonJobInformation.Name = "buttonJobInformation";
      this.buttonJobInformation.Size = new System.Drawing.Size(150, 32);
      this.buttonJobInformation.TabIndex = 2;
      this.buttonJobInformation.Text = "! Job Information...";
      this.buttonJobInformation.Visible = false;
      this.buttonJobInformation.Click += new System.EventHandler(this.buttonJobInformation_Click);
      this.Controls.Add(this.buttonJobInformation);
      this.Controls.Add(this.buttonAnalysisSettings);
      this.Controls.Add(this.listViewTraceInfos);
      this.Enabled = false;
      this.Name = "TraceInfoPage";
      this.Size = new System.Drawing.Size(499, 145);
      this.ResumeLayout(false);
    }
    #endregion
  }
}
