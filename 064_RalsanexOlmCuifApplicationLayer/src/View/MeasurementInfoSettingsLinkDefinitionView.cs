/*
 * Shows the link-definition settings page: text boxes for index of refraction and backscatter,
 * three splitter-ratio combo boxes, a custom identifier editor, and a splitter diagram that
 * repeats the chosen ratios. Callers of the view interface push data elements in through the Set
 * methods. Each setter writes the formatted value into its control and keeps the whole element in
 * the control's Tag. The splitter setters also copy the selected text into the matching diagram
 * box, and SetSplitterRatioStageVisibility shows or hides those boxes. OnCreateView attaches the
 * page's navigation zone to the dialog's activation manager, and DestroyView tells the presenter
 * the view is unloading before base teardown.
 */
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Platform;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr;
using static Ralsanex.Olm.Cuif.ApplicationLayer.OLMAppModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.View
{
  public partial class MeasurementInfoSettingsLinkDefinitionView : Page, IMvpViewMeasurementInfoSettingsLinkDefinition
  {
    /// <summary>
    /// Null unless the assigned presenter implements the link-definition presenter interface,
    /// because the setter assigns it with an "as" cast.
    /// </summary>
    private IMvpPresenterMeasurementInfoLinkDefinition presenter;

    #region Constructor
    public MeasurementInfoSettingsLinkDefinitionView()
    {
      InitializeComponent();
      // The identifier's size comes from resource strings parsed by Convert.ToInt32, which throws
      // if either string is not a valid integer.
      customIdentifier.Size = new System.Drawing.Size(Convert.ToInt32(Properties.Resources.IdentifierControlWidth), Convert.ToInt32(Properties.Resources.IdentifierControlHeight));
      setControlLabels();
      // The diagram is disabled and out of the tab order. Its box values are written only by the
      // splitter setters, so the combo boxes are its inputs.
      splitterControl.Enabled = false;
      splitterControl.TabStop = false;
      // Limits how many characters the user can type: 8 for IOR, 6 for backscatter.
      xtxtIOR.MaxLength = 8;
      xtxtBackscatter.MaxLength = 6;
      splitterControl.SplitterBoxStageValue = "iOLM";
      splitterControl.SplitterBox1StageValue = "#1";
      splitterControl.SplitterBox2StageValue = "#2";
      splitterControl.SplitterBox3StageValue = "#3";

    }
    #endregion Constructor

    #region IMvpView Members

    public IMvpPresenter MvpPresenter
    {
      get
      {
        return this.presenter;
      }
      set
      {
        // A presenter of any other type is stored as null, so DestroyView will then skip
        // ViewUnloaded.
        this.presenter = value as IMvpPresenterMeasurementInfoLinkDefinition;
      }
    }

    public System.Windows.Forms.Control Control
    {
      get { return this; }
    }
    #endregion IMvpView Members

    #region Private methods
    private void setControlLabels()
    {
      xlblSplitterRatiostage1.Text = Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE1;
      xlblSplitterRatiostage2.Text = Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE2;
      xlblSplitterRatStage3.Text = Properties.Resources.SC_LBLSPLITTER_RATIO_STAGE3;
      // Only the IOR and backscatter labels get a trailing colon; the stage labels are used as
      // they are.
      xlblIOR.Text = Properties.Resources.SC_LBLIOR + Properties.Resources.SYMBOL_COLON;
      xlblBackscatter.Text = Properties.Resources.SC_LBLBACKSCATTER + Properties.Resources.SYMBOL_COLON;
      xlblUnit.Text = Properties.Resources.UNIT_DB;
    }

    /// <summary>
    /// Maps a data element state onto a combo's Enabled flag. EDataElementStateInformation leaves the
    /// combo enabled, the same as EDataElementStateEditable; any state not listed leaves Enabled as it was.
    /// </summary>
    private static void refreshMinMaxElement(EDataElementState dataElementState, XComboBox elementComboBoxControl)
    {

      switch (dataElementState)
      {
        case EDataElementState.EDataElementStateEditable:
          elementComboBoxControl.Enabled = true;
          break;
        case EDataElementState.EDataElementStateReadonly:
          elementComboBoxControl.Enabled = false;
          break;
        case EDataElementState.EDataElementStateInformation:
          elementComboBoxControl.Enabled = true;
          break;
      }
    }
    #endregion Private methods

    #region Views from IMvpViewTest

    public void SetIOR(VariableDataElement<double> ior)
    {
      // Formatting goes through the process-wide current formatter. Tag keeps the source element
      // next to the displayed text.
      xtxtIOR.Text = OtdrFormatter.CurrentFormatter.FormatIor(ior.Value);
      xtxtIOR.Tag = ior;
    }

    public void SetBackScatter(VariableDataElement<double> backScatter)
    {
      xtxtBackscatter.Text = OtdrFormatter.CurrentFormatter.FormatRbs(backScatter.Value,false);
      xtxtBackscatter.Tag = backScatter;
    }

    public void SetSplitterRatioStage1Filter(FixedDataElement<SplitterRatio> splitterRatioStage1Filters)
    {
      // Clearing first means a repeated call replaces the option list instead of appending to it.
      // MaxDropDownItems is set to the option count so every option shows without scrolling;
      // WinForms rejects values below 1, so an empty option set throws here.
      this.xcmbSplitterRatio1.Items.Clear();
      this.xcmbSplitterRatio1.MaxDropDownItems = splitterRatioStage1Filters.OptionsWithKeyValue.Count;
      foreach (string filterResolutionValue in splitterRatioStage1Filters.OptionsWithKeyValue.Values)
      {
        this.xcmbSplitterRatio1.Items.Add(filterResolutionValue);
      }
      // The current key is looked up to get its display text, and that text selects the matching
      // item. For example, with option texts "1:8" and "1:16" and a Value keyed to the second, the
      // combo lists both, selects "1:16", and diagram box 1 then shows "1:16".
      this.xcmbSplitterRatio1.SelectedItem = splitterRatioStage1Filters.OptionsWithKeyValue[splitterRatioStage1Filters.Value].ToString();
      // The data state is applied after filling the list, so a read-only element leaves a
      // populated but disabled combo.
      refreshMinMaxElement(splitterRatioStage1Filters.DataState, xcmbSplitterRatio1);
      this.xcmbSplitterRatio1.Tag = splitterRatioStage1Filters;
      splitterControl.SplitterBox1Value = this.xcmbSplitterRatio1.SelectedItem.ToString();
    }

    /// <summary>
    /// Same steps as stage 1, applied to the second combo and diagram box 2.
    /// </summary>
    public void SetSplitterRatioStage2Filter(FixedDataElement<SplitterRatio> splitterRatioStage2Filters)
    {
      this.xcmbSplitterRatio2.Items.Clear();
      this.xcmbSplitterRatio2.MaxDropDownItems = splitterRatioStage2Filters.OptionsWithKeyValue.Count;
      foreach (string filterResolutionValue in splitterRatioStage2Filters.OptionsWithKeyValue.Values)
      {
        this.xcmbSplitterRatio2.Items.Add(filterResolutionValue);
      }
      this.xcmbSplitterRatio2.SelectedItem = splitterRatioStage2Filters.OptionsWithKeyValue[splitterRatioStage2Filters.Value].ToString();
      refreshMinMaxElement(splitterRatioStage2Filters.DataState, xcmbSplitterRatio2);
      this.xcmbSplitterRatio2.Tag = splitterRatioStage2Filters;
      splitterControl.SplitterBox2Value = this.xcmbSplitterRatio2.SelectedItem.ToString();
    }

    /// <summary>
    /// Same steps as stage 1, applied to the third combo and diagram box 3.
    /// </summary>
    public void SetSplitterRatioStage3Filter(FixedDataElement<SplitterRatio> splitterRatioStage3Filters)
    {
      this.xcmbSplitterRatio3.Items.Clear();
      this.xcmbSplitterRatio3.MaxDropDownItems = splitterRatioStage3Filters.OptionsWithKeyValue.Count;
      foreach (string filterResolutionValue in splitterRatioStage3Filters.OptionsWithKeyValue.Values)
      {
        this.xcmbSplitterRatio3.Items.Add(filterResolutionValue);
      }
      this.xcmbSplitterRatio3.SelectedItem = splitterRatioStage3Filters.OptionsWithKeyValue[splitterRatioStage3Filters.Value].ToString();
      refreshMinMaxElement(splitterRatioStage3Filters.DataState, xcmbSplitterRatio3);
      this.xcmbSplitterRatio3.Tag = splitterRatioStage3Filters;
      splitterControl.SplitterBox3Value = this.xcmbSplitterRatio3.SelectedItem.ToString();
    }
    
    public void SetSplitterRatioStageVisibility(string name, bool visibility)
    {

      // Names are matched exactly and case-sensitively, and any other name is ignored.
      // "SplitterControl" hides the whole diagram rather than one box.
      switch (name)
      {
        case "Stage1SplitterRatio":
          splitterControl.SplitterBox1Visible = visibility;
          break;
        case "Stage2SplitterRatio":
          splitterControl.SplitterBox2Visible = visibility;
          break;
        case "Stage3SplitterRatio":
          splitterControl.SplitterBox3Visible = visibility;
          break;
        case "SplitterControl":
          splitterControl.Visible = visibility;
          break;
      }
    }
    
    /// <summary>
    /// Every input follows editable.
    /// </summary>
    public void SetEditable(bool editable)
    {
     // This overwrites any Enabled value set from data states by the splitter setters, so
     // whichever call runs last wins. The diagram is not touched and stays disabled.
     this.xcmbSplitterRatio1.Enabled = editable;
     this.xcmbSplitterRatio2.Enabled = editable;
     this.xcmbSplitterRatio3.Enabled = editable;
     this.xtxtBackscatter.Enabled = editable;
     this.xtxtIOR.Enabled = editable;
     this.customIdentifier.Enabled = editable;
    }

    public void SetCustomIdentifiers(VariableDataElement<List<CustomIdentifier>> customIdentifiers)
    {
        // The list goes to the identifier editor, and the wrapping element is kept in Tag like the
        // other inputs.
        customIdentifier.SetData(customIdentifiers.Value);
        customIdentifier.Tag = customIdentifiers;
    }

    /// <param name="error">The error to focus.</param>
    public void SetCustomIdentifierError(Error error)
    {
        customIdentifier.SetErrorFocus(error);
    }
    #endregion Views

    #region Overridden Methods
    /// <summary>
    /// Called when the view is created.
    /// </summary>
    /// <param name="ID">The ID used to instantiate the view.</param>
    /// <param name="tag">The object that was passed when the view was instantiated.</param>
    public override void OnCreateView(ViewID ID, object tag)
    {
      base.OnCreateView(ID, tag);
      // Ties this page's keyboard zone navigation to the activation manager shared through the
      // dialog's static workspace root, with priority 2.
      navigableZone.ZonePriority = 2;
      navigableZone.ZoneActivationManager = MeasurementInfoSettingsDialog.MeasurementInfoSettingsDialogWorkspaceRoot.ZoneActivationManager;
    }/// <summary>
     /// Called when the view is destroyed. Releases all resources associated with the view.
     /// </summary>
    public override void DestroyView()
    {
      // The presenter may be null if none was assigned or the cast failed. When present, it is
      // notified before the base teardown runs.
      if (presenter != null)
      {
        presenter.ViewUnloaded();
      }

      base.DestroyView();
    }
    #endregion Overridden Methods
  }
}
