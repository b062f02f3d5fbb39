/*
 * Shows the fibers held by AppModel.AppModel.FileManager in a list and, for the selected fiber,
 * its CD, PMD and general results in the fiber group box. The list is rebuilt or patched from the
 * FileManager's MajorChanged, FiberAdded, FiberDeleted and FiberChanged events. Selection drives
 * everything else: SelectedIndexChanged fills the panels through ShowFiberItem, colours each value
 * by its threshold state, sets the button states and raises ItemSelected or NoItemSelected for the
 * host form. The Edit, Details and Redo buttons act on the single selected fiber, and the host is
 * told of a redo through the Redo event.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.Seda.AppModel;
using AppModel = Ralsanex.Otdr.Seda.AppModel;


namespace Ralsanex.Otdr.MiniSeda
{
  public partial class MainFormResults : UserControl
  {

    /// <summary>
    /// Raised when the selection changes to anything other than exactly one item, after the result
    /// panels have been hidden and the buttons disabled.
    /// </summary>
    public event EventHandler NoItemSelected;
    /// <summary>
    /// Raised when exactly one item is selected, after its values are shown but before
    /// EnableFormButtons updates the buttons.
    /// </summary>
    public event EventHandler ItemSelected;
    /// <summary>
    /// Raised on every Redo click, even when no single fiber is selected and
    /// AppModel.AppModel.RedoFiber was left unchanged.
    /// </summary>
    public event EventHandler Redo;

    protected virtual void OnNoItemSelected(EventArgs e)
    {
      // The delegate is copied to a local first, so a handler removed between the null check and
      // the call cannot make the call hit null.
      EventHandler eh = NoItemSelected;
      if (null != eh) eh(this, e);
    }
    protected virtual void OnItemSelected(EventArgs e)
    {
      EventHandler eh = ItemSelected;
      if (null != eh) eh(this, e);
    }
    protected virtual void OnRedo(EventArgs e)
    {
      EventHandler eh = Redo;
      if (null != eh) eh(this, e);
    }

    /// <summary>
    /// List item that carries its Fiber. Every item in listViewFiberId is created by
    /// AddFiberToListView, which is why the handlers can cast items to this type.
    /// </summary>
    private class ListViewItemFiber : ListViewItem
    {
      public Fiber fiber;
    }


    public MainFormResults()
    {
      InitializeComponent();
      // The image list is attached before InitializeCommon fills the list, so the ImageIndex
      // values set in RefreshThresholdIcon refer to imageList1's six images in the order they were
      // added.
      listViewFiberId.SmallImageList = imageList1;
      InitializeCommon();
    }

    private void InitializeCommon()
    {
      // The handlers are attached to the shared AppModel.AppModel.FileManager and are not detached
      // anywhere in this class.
      AppModel.AppModel.FileManager.MajorChanged += CableManager_MajorChanged;
      AppModel.AppModel.FileManager.FiberDeleted += CableManager_FiberDeleted;
      AppModel.AppModel.FileManager.FiberAdded += CableManager_FiberAdded;
      AppModel.AppModel.FileManager.FiberChanged += CableManager_FiberChanged;

      FillListView(true);
      // All result rows start hidden, and labels are shown disabled, until a selection shows them.
      PmdControlVisible(false);
      CdControlVisible(false);
      GeneralControlVisible(false);
    }

    void CableManager_FiberChanged(object sender, FiberEventArgs e)
    {
      ListViewItemFiber item=null;
      // Matches by reference to the Fiber object. If more than one item matches, the last one
      // found is updated.
      foreach (ListViewItemFiber i in listViewFiberId.Items)
      {
        if (i.fiber == e.fiber)
        {
          item = i;
        }
      }
      item.Text=e.fiber.ToString();
    }

    private void ShowFiberItem(ListViewItemFiber item)
    {
      // Without a CD acquisition, the Details button is disabled here because MeasureDetailsForm
      // is offered only for CD results, matching SelectedIndexChanged.
      if (item.fiber.AcquisitionCd != null)
      {
        CdControlVisible(true);
        ShowCommonValue(item);
        ShowCdValue(item);
      }
      else
      {
        CdControlVisible(false);
        buttonDetails.Enabled = false;
      }

      if (item.fiber.AcquisitionPmd != null)
      {
        PmdControlVisible(true);
        // ShowCommonValue can run twice when both acquisitions exist. Because it prefers CD data,
        // the second call writes the same values.
        ShowCommonValue(item);
        ShowPmdValue(item);
      }
      else
      {
        PmdControlVisible(false);
      }

      GeneralControlVisible(true);
    }

    private void ShowPmdValue(ListViewItemFiber item)
    {
      const bool checkThreshold = true;
      if (checkThreshold)
      {
        // Hz-to-m conversion inverts order, since wavelength is c divided by frequency, so
        // passing FrequencyStop first lists the shorter wavelength first when Stop is the higher
        // frequency. For example, 196 THz gives about 1529.6 nm and 186 THz about 1611.8 nm.
        ShowMainFormFiberTestWavelengthRange(
               Ralsanex.Kernos.Convert.ToUnit( item.fiber.AcquisitionPmd.FrequencyStop, Ralsanex.Kernos.Unit.Hz, Ralsanex.Kernos.Unit.m ),
               Ralsanex.Kernos.Convert.ToUnit( item.fiber.AcquisitionPmd.FrequencyStart, Ralsanex.Kernos.Unit.Hz, Ralsanex.Kernos.Unit.m ));
        // The format string is built from the digit count. If SignificativeNumber.CoefficientPmd
        // were 3, the string would be "{0:F3}" and 0.12345 would be shown as "0.123" using
        // AppModel.AppModel.FormatProvider.
        string display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientPmd + "}", UnitConverterTools.ConvertToPmdCoefficientDisplayUnit(item.fiber.AcquisitionPmd.Coefficient.Value,item.fiber.AcquisitionPmd.FiberCouplingType));
        if (item.fiber.AcquisitionPmd.FiberCouplingType == FiberCouplingType.Telecom)
        {
          panelCoefficient.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelCoefficientPmdValue, display);
        }
        else
        {
          panelCoefficient.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelCoefficientPmdValuePMFiber, display);
        }
        SetColorToTextBox(panelCoefficient, ComputeThreshold.ValidCoefficientPmd(item.fiber.AcquisitionPmd));
        display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.Pmd + "}", UnitConverterTools.ConvertToPs(item.fiber.AcquisitionPmd.Pmd.Value));
        panelPmd.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelPmdValue, display);
        SetColorToTextBox(panelPmd, ComputeThreshold.ValidPmd(item.fiber.AcquisitionPmd));
        display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.PmdSecondOrder + "}", UnitConverterTools.ConvertToPsByNm(item.fiber.AcquisitionPmd.PmdSecondOrder.Value));
        panel2ndOrderPmd.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelPmdCoefficientValue, display);
        // The PMD acquisition is cast to IPmdNumberOfTest to read its scan count.
        IPmdNumberOfTest m = (IPmdNumberOfTest)item.fiber.AcquisitionPmd;
        panelNumberOfScans.Text = m.NumberOfTest.ToString();
        // Coupling types other than Telecom and PolarizationMaintaining leave the usage panel empty.
        if( item.fiber.AcquisitionPmd.FiberCouplingType == FiberCouplingType.Telecom )
        {
          panelFiberUsage.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormResultsFiberUsageTelecom;
        }else if( item.fiber.AcquisitionPmd.FiberCouplingType == FiberCouplingType.PolarizationMaintaining )
        {
          panelFiberUsage.Text = Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormResultsFiberUsagePm;  
        }
        else
        {
          panelFiberUsage.Text = string.Empty;
        }
      }
      
    }

    private void RefreshThresholdIcon(ListViewItemFiber item)
    {
      // Each state maps to one icon in imageList1. NotApplicable and any state not listed share
      // index 2.
      switch (item.fiber.MeasureState)
      {
        case MeasureState.Fail:
          item.ImageIndex = 1;
            break;
        case MeasureState.FailUpperThresh:
          item.ImageIndex = 4;
            break;
        case MeasureState.NotApplicable:
          item.ImageIndex = 2;
            break;
        case MeasureState.Pass:
          item.ImageIndex = 0;
            break;
        case MeasureState.PassLowerThresh:
          item.ImageIndex = 3;
            break;
        case MeasureState.Incomplete:
          item.ImageIndex = 5;
            break;
        default:
          item.ImageIndex = 2;
            break;
      }
    }


    public void FillListView(bool clearListView)
    {
      listViewFiberId.BeginUpdate();
      try
      {
        if (clearListView)
        {
          // When clearListView is false, existing items stay and every fiber in FileManager.Fibers
          // is appended after them.
          listViewFiberId.Items.Clear();
        }
        foreach(Fiber fiber in AppModel.AppModel.FileManager.Fibers)
        {
          AddFiberToListView(fiber);
        }
        if (listViewFiberId.Items.Count > 0)
        {
          listViewFiberId.Focus();
          // Selecting the last item, normally the newest, raises SelectedIndexChanged on the list
          // view, which shows that fiber's values.
          listViewFiberId.Items[listViewFiberId.Items.Count - 1].Selected = true;
        }
      }
      catch (Exception exception)
      {
        // A failure while filling is reported through Program.ShowException rather than thrown,
        // and EndUpdate in finally still restores drawing.
        Program.ShowException(exception);
      }
      finally
      {
        listViewFiberId.EndUpdate();
      }
    }

    void CableManager_MajorChanged(object sender, EventArgs e)
    {
      FillListView(true);
      // The EventArgs must be a FiberEventArgs, or the cast throws. A null fiber means only the
      // rebuild happens, with no reselection.
      FiberEventArgs f = (FiberEventArgs)e;
      if (f.fiber != null)
      {
        ListViewItemFiber item = null;
        foreach (ListViewItemFiber i in listViewFiberId.Items)
        {
          // After the full rebuild the old item objects are gone, so the fiber is found again by
          // FileName. If several match, the last one wins.
          if (i.fiber.FileName == f.fiber.FileName)
          {
            item = i;
          }
        }
        if (item != null)
        {
          SelectItemInListView(item);
        }
      }
    }


    void CableManager_FiberAdded(object sender, EventArgs e)
    {
      FiberEventArgs args = (FiberEventArgs)e;
      // With replaceFile set, the item showing the same FileName is removed before the new fiber
      // is added, so the file does not appear twice. If several match, only the last one found is
      // removed.
      if (args.replaceFile)
      {
        ListViewItemFiber item = null;
        foreach (ListViewItem i in listViewFiberId.Items)
        {
          ListViewItemFiber itemFiber = (ListViewItemFiber)i;
          if (itemFiber.fiber.FileName == args.fiber.FileName)
          {
            item = itemFiber;
          }
        }
        if (item != null)
        {
          listViewFiberId.Items.Remove(item);
        }
      }
      // The new item goes at the end of the list and is then selected and shown.
      SelectItemInListView(AddFiberToListView(args.fiber));
    }

    void CableManager_FiberDeleted(object sender, EventArgs e)
    {
      FiberEventArgs args = (FiberEventArgs) e;
      ListViewItemFiber item = null;
      foreach (ListViewItemFiber i in listViewFiberId.Items)
      {
        // Matches by reference, the same way as CableManager_FiberChanged.
        if (i.fiber == args.fiber)
        {
          item = i;
        }
      }
      listViewFiberId.Items.Remove(item);
    }

    private ListViewItemFiber AddFiberToListView(Fiber fiber)
    {
      ListViewItemFiber item = new ListViewItemFiber();
      // This placeholder icon is replaced straight away by RefreshThresholdIcon from the fiber's
      // MeasureState.
      item.ImageIndex = 1;
      item.Text = fiber.ToString();
      item.fiber = fiber;
      // The sub-items fill columnHeader2 to columnHeader4 in order: cable id, file name without
      // folder or extension (for example "C:\\data\\F12.sor" becomes "F12"), and acquisition time
      // shown in local time.
      item.SubItems.Add(fiber.GetCableId());
      item.SubItems.Add(Path.GetFileNameWithoutExtension(fiber.FileName));
      item.SubItems.Add(fiber.GetDateTime().ToLocalTime().ToString());
      RefreshThresholdIcon(item);

      listViewFiberId.Items.Add(item);
      return item;
    }

    private void SelectItemInListView(ListViewItemFiber item)
    {
      int index = listViewFiberId.Items.IndexOf(item);
      // The item is scrolled into view before it is selected. Setting Selected raises the list's
      // SelectedIndexChanged, and ShowFiberItem is then also called directly.
      listViewFiberId.EnsureVisible(index);
      listViewFiberId.Focus();
      listViewFiberId.Items[index].Selected = true;
      ShowFiberItem(item);
    }

    private void buttonDelete_Click(object sender, EventArgs e)
    {
      // Only acts when exactly one item is selected. The list itself changes only when FileManager
      // raises FiberDeleted, handled in CableManager_FiberDeleted.
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item = (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
        AppModel.AppModel.FileManager.DeleteFiber(item.fiber);
      }
    }

    /// <summary>
    /// Public version of the delete action for the host form, with the same single-selection rule.
    /// </summary>
    public void Delete()
    {
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item = (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
        AppModel.AppModel.FileManager.DeleteFiber(item.fiber);
      }
    }

    /// <summary>
    /// Asks FileManager to close the single selected fiber. Any list update comes from the
    /// FileManager events this control handles.
    /// </summary>
    public void Close()
    {
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item = (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
        AppModel.AppModel.FileManager.CloseFiber(item.fiber);
      }
    }


    /// <summary>
    /// Values are hidden by hiding their panels, while their captions stay visible but greyed by
    /// disabling the labels. The wavelength range and scan count belong to the PMD group.
    /// </summary>
    private void PmdControlVisible(bool visible)
    {
      panelCoefficient.Visible = visible;
      panelPmd.Visible = visible;
      panelFiberUsage.Visible = visible;
      panel2ndOrderPmd.Visible = visible;
      panelNumberOfScans.Visible = visible;
      panelWavelengthRange.Visible = visible;
      labelCoefficient.Enabled = visible;
      labelPmd.Enabled = visible;
      labelFiberUsage.Enabled = visible;
      label2ndOrderPmd.Enabled = visible;
      lblNumberOfScans.Enabled = visible;
      labelWavelengthRange.Enabled = visible;
    }

    /// <summary>
    /// Fiber type belongs to the CD group here, although ShowCommonValue fills it from whichever
    /// acquisition is present.
    /// </summary>
    private void CdControlVisible(bool visible)
    {
      labelCoefficient1550.Enabled = visible;
      labelDispersion1550.Enabled = visible;
      labelMaxDispersionCd.Enabled = visible;
      labelSlope1550.Enabled = visible;
      labelFiberType.Enabled = visible;
      panelCoefficient1550.Visible = visible;
      panelDispersion1550.Visible = visible;
      panelMaxDispersionCd.Visible = visible;
      panelSlope1550.Visible = visible;
      panelFiberType.Visible = visible;
    }

    /// <summary>
    /// Length and threshold stay shown whenever a single fiber is selected, whatever acquisitions
    /// it has.
    /// </summary>
    private void GeneralControlVisible(bool visible)
    {
      labelLength.Enabled = visible;
      labelThreshold.Enabled = visible;
      panelLength.Visible = visible;
      panelThreshold.Visible = visible;
    }

    /// <summary>
    /// True for one or more selected items, whereas most actions here need exactly one.
    /// </summary>
    public bool IsFiberSelected()
    {
        if (listViewFiberId.SelectedIndices.Count > 0)
            return true;

        return false;
    }

    public void EnableRedoButton(bool enabled)
    {
      buttonRedo.Enabled = enabled;
    }

    public void EnableFormButtons(bool enabled, bool enableDetails)
    {
      buttonEdit.Enabled = enabled;
      // While the instrument is acquiring, the Redo button keeps whatever state it has, so only
      // EnableRedoButton can change it then.
      if (AppModel.AppModel.Instrument.InstrumentState != global::Ralsanex.Kernos.Instrument.State.Acquiring)
      {
        buttonRedo.Enabled = enabled;
      }
      // Details can only be enabled when the other buttons are. For example, (true, false) enables
      // Edit and disables Details.
      if (enabled)
        buttonDetails.Enabled = enableDetails;
      else
        buttonDetails.Enabled = enabled;
    }

    private void ShowMainFormFiberTestWavelengthRange(double wavelength1, double wavelength2)
    {
      // Unlike the other formatters here, these calls pass no FormatProvider, so string.Format
      // uses the current culture.
      string display = string.Format("{0:F" + SignificativeNumber.Wavelength + "}", UnitConverterTools.ConvertToNm(wavelength1));
      string display2 = string.Format("{0:F" + SignificativeNumber.Wavelength + "}", UnitConverterTools.ConvertToNm(wavelength2));
      panelWavelengthRange.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestWavelengthRange, display, display2);
    }

    /// <summary>
    /// CD data takes precedence over PMD for threshold name, fiber type and length. When Thresholds
    /// is null, panelThreshold and panelFiberType are cleared.
    /// Length is 0 when neither acquisition exists.
    /// </summary>
    private void ShowCommonValue(ListViewItemFiber item)
    {
      double length = 0;
      const bool checkThreshold = true;
      if (checkThreshold)
      {
        if (item.fiber.AcquisitionCd != null)
        {
          if (item.fiber.AcquisitionCd.Thresholds != null)
          {
            panelThreshold.Text = item.fiber.AcquisitionCd.Thresholds.Name;
            // The acquisition is cast to Measure to reach FiberInformation.
            panelFiberType.Text = ((Measure)item.fiber.AcquisitionCd).FiberInformation.Type;
          }
          else
          {
            panelThreshold.Text = string.Empty;
            panelFiberType.Text = string.Empty;
          }
          // Length comes from the same acquisition as the threshold, so it follows the same
          // CD-first order.
          length = item.fiber.AcquisitionCd.FiberLength.Value;
        }
        else if(item.fiber.AcquisitionPmd != null)
        {
          if (item.fiber.AcquisitionPmd.Thresholds != null)
          {
            panelThreshold.Text = item.fiber.AcquisitionPmd.Thresholds.Name;
            panelFiberType.Text = ((Measure)item.fiber.AcquisitionPmd).FiberInformation.Type;
          }
          else
          {
            panelThreshold.Text = string.Empty;
            panelFiberType.Text = string.Empty;
          }
          length = item.fiber.AcquisitionPmd.FiberLength.Value;
        }
        ShowLength(length);
      }
    }

    /// <summary>
    /// Sets the CD, PMD and general rows together, but leaves panelNumberOfScans and
    /// lblNumberOfScans as they are.
    /// </summary>
    public void EnableGroupBoxFiberItems(bool enable)
    {
      panelLength.Visible = enable;
      panelThreshold.Visible = enable;
      panelFiberType.Visible = enable;
      panelWavelengthRange.Visible = enable;
      panelDispersion1550.Visible = enable;
      panelSlope1550.Visible = enable;
      panelCoefficient1550.Visible = enable;
      panelMaxDispersionCd.Visible = enable;
      panelFiberUsage.Visible = enable;
      panelPmd.Visible = enable;
      panel2ndOrderPmd.Visible = enable;
      panelCoefficient.Visible = enable;

      labelLength.Enabled = enable;
      labelThreshold.Enabled = enable;
      labelFiberType.Enabled = enable;
      labelWavelengthRange.Enabled = enable;
      labelDispersion1550.Enabled = enable;
      labelSlope1550.Enabled = enable;
      labelCoefficient1550.Enabled = enable;
      labelMaxDispersionCd.Enabled = enable;
      labelFiberUsage.Enabled = enable;
      labelPmd.Enabled = enable;
      label2ndOrderPmd.Enabled = enable;
      labelCoefficient.Enabled = enable;
    }

    /// <summary>
    /// To simplify the code written in the user control and MainForm
    /// </summary>
    public void SelectedIndexChanged()
    {
      // Zero or several selected items count as no selection: all result rows are hidden and the
      // Edit, Redo and Details buttons are disabled.
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item =
            (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);

        bool enableButtonDetails = false;
        // Details is offered only for fibers that have a CD acquisition.
        if (item.fiber.AcquisitionCd != null) enableButtonDetails = true;
        ShowFiberItem(item);
        OnItemSelected(EventArgs.Empty);
        EnableFormButtons(true, enableButtonDetails);
      }
      else
      {
        PmdControlVisible(false);
        CdControlVisible(false);
        GeneralControlVisible(false);
        EnableFormButtons(false, false);
        OnNoItemSelected(EventArgs.Empty);
      }
      
    }

    private void listViewFiberId_SelectedIndexChanged(object sender, EventArgs e)
    {
      SelectedIndexChanged();
    }

    /// <summary>
    /// Returns the same test as IsFiberSelected: whether any item is selected, not keyboard focus.
    /// </summary>
    public bool IsFiberFocused()
    {
        if (listViewFiberId.SelectedIndices.Count > 0)
            return true;

        return false;
    }

    private void SetColorToTextBox(Ralsanex.Kernos.Windows.Forms.Panel panel, MeasureState state)
    {
        // Pass states give green and fail states give orange-red. NotApplicable, Incomplete and
        // any other state copy panelLength's back colour, which resets a panel that was coloured
        // for an earlier fiber.
        switch (state)
        {
          case MeasureState.Fail:
            panel.BackColor = Color.OrangeRed;
            break;
          case MeasureState.FailUpperThresh:
            panel.BackColor = Color.OrangeRed;
            break;
          case MeasureState.PassLowerThresh:
            panel.BackColor = Color.Lime;
            break;
          case MeasureState.Pass:
            panel.BackColor = Color.Lime;
            break;
          default:
            panel.BackColor = panelLength.BackColor;
            break;
        }
    }

    private void ShowCdValue(ListViewItemFiber item)
    {
      string display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.Dispersion + "}", UnitConverterTools.ConvertToPsByNm(item.fiber.AcquisitionCd.Dispersion.Value));
      panelDispersion1550.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelDispersionValue, display);
      SetColorToTextBox(panelDispersion1550, ComputeThreshold.ValidDispersion1550(item.fiber.AcquisitionCd));
      // The slope conversion also takes the fiber length. The slope panel gets no threshold
      // colour, unlike the other three CD values.
      display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.Slope + "}", UnitConverterTools.ConvertToSlopeDisplayUnit(item.fiber.AcquisitionCd.DispersionSlope.Value, item.fiber.AcquisitionCd.FiberLength.Value));
      panelSlope1550.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelSlopeValue, display);
      display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.MaxDispersion + "}", UnitConverterTools.ConvertToPsByNm(item.fiber.AcquisitionCd.MaximumDispersion.Value));
      panelMaxDispersionCd.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelMaxDispersionValue, display);
      SetColorToTextBox(panelMaxDispersionCd, ComputeThreshold.ValidMaximumDispersion(item.fiber.AcquisitionCd));
      display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.CoefficientCd + "}", UnitConverterTools.ConvertToPsByNmKm(item.fiber.AcquisitionCd.Coefficient.Value));
      panelCoefficient1550.Text = string.Format(Ralsanex.Otdr.MiniSeda.Properties.Resources.MainFormFiberTestLabelCoefficientCdValue, display);
      SetColorToTextBox(panelCoefficient1550, ComputeThreshold.ValidCoefficient(item.fiber.AcquisitionCd));
    }

    private void ShowLength(double length)
    {
      string display = string.Format(AppModel.AppModel.FormatProvider, "{0:F" + SignificativeNumber.Length + "}", UnitConverterTools.ConvertToLengthDisplayUnit(length));
      // GetLengthDisplayUnit returns a format string that holds the unit and takes the formatted
      // number as argument {0}.
      panelLength.Text = string.Format(UnitConverterTools.GetLengthDisplayUnit(), display);
    }

    private void buttonEdit_Click(object sender, EventArgs e)
    {
        if (listViewFiberId.SelectedIndices.Count == 1)
        {
          ListViewItemFiber item =
              (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
          try
          {
              // The dialog receives the result of Clone rather than AppModel.AppModel.Setup
              // itself. Parent is cast to Form, so the control is expected to sit directly on a
              // Form.
              Setup setup = (Setup)AppModel.AppModel.Setup.Clone();
              using (EditFiberForm form = new EditFiberForm(item.fiber, setup))
              {
                  form.SetupFiberType = AppModel.AppModel.Setup.SetupFiberType;
                  form.Owner = (Form)Parent;
                  DialogResult dialogResult = form.ShowDialog();
                  if (dialogResult == DialogResult.OK)
                  {
                    // After an OK, each acquisition's overall state is recomputed from its
                    // thresholds before the fiber is saved back to its own file name.
                    if (item.fiber.AcquisitionCd != null)
                    {
                      item.fiber.AcquisitionCd.State = ComputeThreshold.ValidGlobalChromaticDispersion(item.fiber.AcquisitionCd);
                    }
                    if (item.fiber.AcquisitionPmd != null)
                    {
                      item.fiber.AcquisitionPmd.State = ComputeThreshold.ValidGlobalPmd(item.fiber.AcquisitionPmd);
                    }
                    AppModel.AppModel.FileManager.SaveAs(item.fiber, item.fiber.FileName);
                  }
              }
          }
          catch (Exception exception)
          {
            // Errors from the dialog or the save are shown to the user and not rethrown.
            Program.ShowException((Form)Parent, exception);
          }
        }
    }

    private void buttonDetails_Click(object sender, EventArgs e)
    {
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item = (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
        try
        {
          using (MeasureDetailsForm measureDetailsForm = new MeasureDetailsForm(item.fiber))
          {
            measureDetailsForm.Owner = (Form)Parent;
            measureDetailsForm.ShowDialog();
          }
        }
        catch (Exception exception)
        {
          Program.ShowException((Form)Parent, exception);
        }
      }
    }

    private void buttonRedo_Click(object sender, EventArgs e)
    {
      if (listViewFiberId.SelectedIndices.Count == 1)
      {
        ListViewItemFiber item =
            (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
        // RedoFiber is stored before Redo is raised, so handlers of Redo can read which fiber to
        // measure again.
        AppModel.AppModel.RedoFiber = item.fiber;
      }
      OnRedo(e);
    }

    public Fiber GetSelectedFiber()
    {
        // Returns null unless exactly one item is selected.
        if (listViewFiberId.SelectedIndices.Count == 1)
        {
            ListViewItemFiber item =
                (ListViewItemFiber)(listViewFiberId.Items[listViewFiberId.SelectedIndices[0]]);
            return item.fiber;
        }

        return null;
    }
  }
}
