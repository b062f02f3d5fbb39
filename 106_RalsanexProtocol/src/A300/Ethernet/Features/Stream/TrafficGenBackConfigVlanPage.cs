/*
 * Shows and edits the two stacked VLAN tags (C-VLAN and S-VLAN ID, priority, type and
 * drop-eligible bit) of one traffic stream, backed by a shared multi-stream page model.
 * OnInitializeView resolves the model and the instrument capabilities, which decide whether the
 * stream selector row is shown or the page is pinned to stream 1. Every edit is written straight
 * to the model for SelectedStream, and the model's ModelChanged event rebuilds the combo lists and
 * then re-reads every value, so the model is the single source of truth. Clicking a stream button
 * changes the model's selected stream, which in turn repaints all the controls.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.Stream.Presentation;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Stream
{
  [ToolboxItem(false)]
  public class TrafficGenBackConfigVlanPage : ProtocolPage
  {
    #region Member Variables
    /// <summary>
    /// Read from the instrument capabilities in OnInitializeView; when false the stream selector is
    /// hidden and SelectedStream is always stream 1.
    /// </summary>
    private bool m_isBackgroundStreamSupported;

    /// <summary>
    /// Per-stream model every handler reads from and writes to; it is null until OnInitializeView
    /// runs, so nothing here may touch it earlier.
    /// </summary>
    private TrafficGenMultiStreamConfigPageModel m_multiStreamConfigPageModel;
    /// <summary>
    /// Checks VLAN ID keyboard input against the model element's rules for the current stream;
    /// failures go to ClientExceptionHandler.
    /// </summary>
    private VirtualKBValidator m_virtualKbValidator;
    private IGlobalizationServices m_globalization;
    #endregion

    public TrafficGenBackConfigVlanPage()
    {
      InitializeComponent();
    }

    #region Control Registration Method
    /// <summary>
    /// Registers every editable VLAN control with the automation layer before the base registration
    /// runs.
    /// </summary>
    protected override void RegisterControlsForAutomation()
    {
      RegisterControl(m_cbVlan1Drop);
      RegisterControl(m_cbVlan1Priority);
      RegisterControl(m_cbVlan1Type);

      RegisterControl(m_cbVlan2Drop);
      RegisterControl(m_cbVlan2Priority);
      RegisterControl(m_cbVlan2Type);

      RegisterControl(m_cbVlanMode);
      RegisterControl(m_txtVlan1Id);
      RegisterControl(m_txtVlan2Id);

      base.RegisterControlsForAutomation();
    }
    #endregion

    #region Presentation Model Initialization Methods

    #region Event Handlers

    /// <summary>
    /// The repaint comes first so the page is drawn before handlers attach. Stream buttons are
    /// hooked only when multiple streams are supported, but the model's ModelChanged event is
    /// always hooked, because it drives every refresh.
    /// </summary>
    protected override void RegisterForEvents()
    {
      Invalidate();
      Update();

      if (m_isBackgroundStreamSupported)
      {
        foreach (Control ctrl in m_streamSelector.StreamPanel.Controls)
        {
          if (ctrl is PushDownButton)
          {
            ((PushDownButton)ctrl).CheckedChangeCommitted += m_streamButtons_CheckedChangeCommitted;
          }
        }
      }

      m_multiStreamConfigPageModel.ModelChanged += m_trafficGenBackgroundConfigPageModel_ModelChanged;
    }


    /// <summary>
    /// Stream buttons are unhooked whether or not they were hooked; removing a handler that was
    /// never added has no effect in .NET.
    /// </summary>
    protected override void UnregisterForEvents()
    {
      foreach (Control ctrl in m_streamSelector.StreamPanel.Controls)
      {
        if (ctrl is PushDownButton)
        {
          ((PushDownButton)ctrl).CheckedChangeCommitted -= m_streamButtons_CheckedChangeCommitted;
        }
      }
      m_multiStreamConfigPageModel.ModelChanged -= m_trafficGenBackgroundConfigPageModel_ModelChanged;
    }
    #endregion

    #region UI Update methods

    /// <summary>
    /// When the selector row is hidden, the VLAN panel moves up into its place, from (5,57) to
    /// (5,5), so no empty band is left at the top.
    /// </summary>
    private void m_streamSelector_VisibleChanged(object sender, EventArgs e)
    {
      if (m_streamSelector.Visible == false)
      {
        m_pnlSubControls.Location = m_streamSelector.Location;
      }
    }

    /// <summary>
    /// Combo index 0 is the "None" entry that loadTrafficGenBackgroundConfigControls puts in front
    /// of the stacked modes, so any other index means VLAN is on. Index n maps to stacked-mode
    /// index n-1: with modes [A,B], picking index 2 sets VlanStatus true and StackedVlan to 1.
    /// Picking None sets VlanStatus false and leaves the stacked index as it was.
    /// </summary>
    private void m_cbVlanMode_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        bool vlanStatus = m_cbVlanMode.SelectedIndex != 0;
        m_multiStreamConfigPageModel.VlanStatus.SetValue(SelectedStream, vlanStatus);
        if (vlanStatus)
        {
          m_multiStreamConfigPageModel.StackedVlan.SetSelectedIndex(this.SelectedStream, m_cbVlanMode.SelectedIndex - 1);

        }
      }
      catch (Exception ex)
      {
        // Every edit handler on this page routes model exceptions to the page's client handler
        // instead of letting them escape the UI event.
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan1Priority_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        m_multiStreamConfigPageModel.Vlan1Priority.SetSelectedIndex(this.SelectedStream, m_cbVlan1Priority.SelectedIndex);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan2Priority_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        m_multiStreamConfigPageModel.Vlan2Priority.SetSelectedIndex(this.SelectedStream, m_cbVlan2Priority.SelectedIndex);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan1Type_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        m_multiStreamConfigPageModel.Vlan1Type.SetSelectedIndex(this.SelectedStream, m_cbVlan1Type.SelectedIndex);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan2Type_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        m_multiStreamConfigPageModel.Vlan2Type.SetSelectedIndex(this.SelectedStream, m_cbVlan2Type.SelectedIndex);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan1Drop_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        // The drop combo holds the element's max and min values as strings, so the chosen item is
        // written back as the value itself, not as an index.
        m_multiStreamConfigPageModel.Vlan1EligibleBitStatus.SetValue(this.SelectedStream, (string)m_cbVlan1Drop.SelectedItem);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    private void m_cbVlan2Drop_SelectionChangeCommitted(object sender, EventArgs e)
    {
      try
      {
        m_multiStreamConfigPageModel.Vlan2EligibleBitStatus.SetValue(this.SelectedStream, (string)m_cbVlan2Drop.SelectedItem);
      }
      catch (Exception ex)
      {
        this.ClientExceptionHandler.Handle(ex);
      }
    }

    /// <summary>
    /// Raised only by stream-selector buttons, which are hooked only when multiple streams are
    /// supported.
    /// </summary>
    private void m_streamButtons_CheckedChangeCommitted(object sender, EventArgs e)
    {
      UpdateStreamControls(sender);
    }



    private void m_trafficGenBackgroundConfigPageModel_ModelChanged(object sender, EventArgs e)
    {
      updateTrafficGenBackgroundConfigControls();
    }

    /// <summary>
    /// The combo item lists must be rebuilt before the selections are set, because
    /// setTrafficGenBackgroundConfigControls assigns SelectedIndex values that must already exist
    /// in each list.
    /// </summary>
    private void updateTrafficGenBackgroundConfigControls()
    {
      loadTrafficGenBackgroundConfigControls();
      setTrafficGenBackgroundConfigControls();
    }

    /// <summary>
    /// Turns a button caption into a zero-based stream index and makes it the model's selected
    /// stream. The first button carries a localized label instead of a digit, so it is matched by
    /// text and forced to 1. For example, caption "4" parses to 4, becomes index 3, sets
    /// Stream.SelectedIndex to 3 and checks StreamButton4.
    /// </summary>
    private void UpdateStreamControls(object sender)
    {
      string streamIdString = ((PushDownButton)sender).Text;
      if (string.IsNullOrEmpty(streamIdString))
      {
        return;
      }

      IGlobalizationServices globalization = WorkContext.Services.GetService<IGlobalizationServices>();
      int streamIdInt = 1; // stream id cannot be 0
      if(streamIdString != globalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1"))
      {
        // If the caption does not parse, TryParse leaves 0, which becomes -1 below. The range
        // check then skips the model update, and setSelectedStream matches no case.
        int.TryParse(((PushDownButton)sender).Text, out streamIdInt);
      }
      
      streamIdInt -= 1; // since soft knobs are displayed as 1 more than actual stream id

      // Ten streams map to indices 0 to 9; anything outside that range leaves the model's
      // selection unchanged.
      if (streamIdInt >= 0 && streamIdInt <= 9)
      {
        m_multiStreamConfigPageModel.Stream.SelectedIndex = streamIdInt;
      }
      // The cast relies on TrafficStreamIdentifier1 having enum value 0, the same offset that
      // UpdateTextControls applies in reverse.
      setSelectedStream((ETrafficStreamIdentifier)streamIdInt);
    }

    /// <summary>
    /// Item lists depend on the selected stream, so they are rebuilt on each refresh. The VLAN mode
    /// list is the model's None string followed by the stacked modes, which gives the index offset
    /// of 1 that the mode handlers use.
    /// </summary>
    private void loadTrafficGenBackgroundConfigControls()
    {
      ReadOnlyCollection<string> vlanModes = m_multiStreamConfigPageModel.StackedVlan.GetItems(SelectedStream);

      List<string> modes = new List<string>() { m_multiStreamConfigPageModel.StringLoader.None };
      for (int i = 0; i < vlanModes.Count; i++)
      {
        modes.Add(vlanModes[i]);
      }

      m_cbVlanMode.FillFromList(new ReadOnlyCollection<string>(modes));
      m_cbVlan1Type.FillFromList(m_multiStreamConfigPageModel.Vlan1Type.GetItems(SelectedStream));
      m_cbVlan1Priority.FillFromList(m_multiStreamConfigPageModel.Vlan1Priority.GetItems(SelectedStream));
      m_cbVlan2Type.FillFromList(m_multiStreamConfigPageModel.Vlan2Type.GetItems(SelectedStream));
      m_cbVlan2Priority.FillFromList(m_multiStreamConfigPageModel.Vlan2Priority.GetItems(SelectedStream));
      // Each drop combo always holds exactly two entries: the element's max first, then its min.
      m_cbVlan1Drop.Items.Clear();
      m_cbVlan1Drop.Items.Add(m_multiStreamConfigPageModel.Vlan1EligibleBitStatus.GetMax(this.SelectedStream));
      m_cbVlan1Drop.Items.Add(m_multiStreamConfigPageModel.Vlan1EligibleBitStatus.GetMin(this.SelectedStream));
      m_cbVlan2Drop.Items.Clear();
      m_cbVlan2Drop.Items.Add(m_multiStreamConfigPageModel.Vlan2EligibleBitStatus.GetMax(this.SelectedStream));
      m_cbVlan2Drop.Items.Add(m_multiStreamConfigPageModel.Vlan2EligibleBitStatus.GetMin(this.SelectedStream));
    }

    /// <summary>
    /// Checks the selector button that matches the identifier. It does nothing when the selector is
    /// hidden or when the identifier is not one of the ten cases.
    /// </summary>
    private void setSelectedStream(ETrafficStreamIdentifier streamIdentifier)
    {
      if (m_isBackgroundStreamSupported == false)
      {
        return;
      }

      switch (streamIdentifier)
      {
        case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
          m_streamSelector.StreamButton1.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
          m_streamSelector.StreamButton2.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
          m_streamSelector.StreamButton3.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
          m_streamSelector.StreamButton4.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
          m_streamSelector.StreamButton5.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
          m_streamSelector.StreamButton6.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
          m_streamSelector.StreamButton7.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
          m_streamSelector.StreamButton8.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
          m_streamSelector.StreamButton9.Checked = true;
          break;
        case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
          m_streamSelector.StreamButton10.Checked = true;
          break;
      }
    }

    /// <summary>
    /// Highlights each of the ten selector buttons whose stream has frame transmission turned on in
    /// the model, separately from which button is checked.
    /// </summary>
    private void SetSelectedStreamButton()
    {
      if (m_isBackgroundStreamSupported == false)
      {
        return;
      }

      // The ++ on the enum relies on identifiers 1 to 10 being consecutive values.
      for (var streamId = ETrafficStreamIdentifier.TrafficStreamIdentifier1; streamId <= ETrafficStreamIdentifier.TrafficStreamIdentifier10; streamId++)
      {
        bool isChecked = ((IMultiStreamValueModelElement<bool>)m_multiStreamConfigPageModel.FrameTransmission).GetValue(streamId);

        switch (streamId)
        {
          case ETrafficStreamIdentifier.TrafficStreamIdentifier1:
            m_streamSelector.StreamButton1.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier2:
            m_streamSelector.StreamButton2.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier3:
            m_streamSelector.StreamButton3.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier4:
            m_streamSelector.StreamButton4.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier5:
            m_streamSelector.StreamButton5.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier6:
            m_streamSelector.StreamButton6.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier7:
            m_streamSelector.StreamButton7.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier8:
            m_streamSelector.StreamButton8.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier9:
            m_streamSelector.StreamButton9.Highlighted = isChecked;
            break;
          case ETrafficStreamIdentifier.TrafficStreamIdentifier10:
            m_streamSelector.StreamButton10.Highlighted = isChecked;
            break;
        }
      }
    }

    /// <summary>
    /// Copies display state first and then the value for every control from the model for
    /// SelectedStream. The mode combo shows 0 (None) when VLAN is off; otherwise it shows the
    /// stacked index plus 1.
    /// </summary>
    private void setTrafficGenBackgroundConfigControls()
    {
      SetSelectedStreamButton();

      m_cbVlanMode.DisplayState = m_multiStreamConfigPageModel.VlanStatus.GetDisplayState(SelectedStream);
      bool isVlanEnabled = m_multiStreamConfigPageModel.VlanStatus.GetValue(SelectedStream);
      if (isVlanEnabled)
      {
        m_cbVlanMode.SelectedIndex = m_multiStreamConfigPageModel.StackedVlan.GetSelectedIndex(this.SelectedStream) + 1;
      }
      else
      {
        m_cbVlanMode.SelectedIndex = 0;
      }

      m_txtVlan1Id.DisplayState = m_multiStreamConfigPageModel.Vlan1Id.GetDisplayState(SelectedStream);
      m_txtVlan1Id.Text = m_multiStreamConfigPageModel.Vlan1Id.GetValue(SelectedStream);

      m_cbVlan1Priority.DisplayState = m_multiStreamConfigPageModel.Vlan1Priority.GetDisplayState(SelectedStream);
      m_cbVlan1Priority.SelectedIndex = m_multiStreamConfigPageModel.Vlan1Priority.GetSelectedIndex(SelectedStream);

      m_cbVlan1Type.DisplayState = m_multiStreamConfigPageModel.Vlan1Type.GetDisplayState(SelectedStream);
      m_cbVlan1Type.SelectedIndex = m_multiStreamConfigPageModel.Vlan1Type.GetSelectedIndex(SelectedStream);

      m_cbVlan1Drop.DisplayState = m_multiStreamConfigPageModel.Vlan1EligibleBitStatus.GetDisplayState(SelectedStream);
      // SafeSelectedItem is used because the model value is set as an item rather than an index,
      // and it must match one of the two max/min entries loaded earlier.
      m_cbVlan1Drop.SafeSelectedItem = m_multiStreamConfigPageModel.Vlan1EligibleBitStatus.GetValue(SelectedStream);

      m_txtVlan2Id.DisplayState = m_multiStreamConfigPageModel.Vlan2Id.GetDisplayState(SelectedStream);
      m_txtVlan2Id.Text = m_multiStreamConfigPageModel.Vlan2Id.GetValue(SelectedStream);

      m_cbVlan2Priority.DisplayState = m_multiStreamConfigPageModel.Vlan2Priority.GetDisplayState(SelectedStream);
      m_cbVlan2Priority.SelectedIndex = m_multiStreamConfigPageModel.Vlan2Priority.GetSelectedIndex(SelectedStream);

      m_cbVlan2Type.DisplayState = m_multiStreamConfigPageModel.Vlan2Type.GetDisplayState(SelectedStream);
      m_cbVlan2Type.SelectedIndex = m_multiStreamConfigPageModel.Vlan2Type.GetSelectedIndex(SelectedStream);

      m_cbVlan2Drop.DisplayState = m_multiStreamConfigPageModel.Vlan2EligibleBitStatus.GetDisplayState(SelectedStream);
      m_cbVlan2Drop.SafeSelectedItem = m_multiStreamConfigPageModel.Vlan2EligibleBitStatus.GetValue(SelectedStream);
    }
    #endregion

    #region Presentation Model Initialization Methods
    /// <summary>
    /// Reads field labels from the model's string loader, so m_multiStreamConfigPageModel must
    /// already be assigned. Button captions come from the globalization keys
    /// TrafficStreamIdentifier1 to 10, and UpdateStreamControls and UpdateTextControls later match
    /// against those same keys.
    /// </summary>
    protected override void LoadStrings()
    {
      base.LoadStrings();

      var globalizationService = WorkContext.Services.GetService<IGlobalizationServices>();

      m_streamSelector.StreamLabel.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TitleStream");
      m_streamSelector.StreamButton1.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier1");
      m_streamSelector.StreamButton2.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier2");
      m_streamSelector.StreamButton3.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier3");
      m_streamSelector.StreamButton4.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier4");
      m_streamSelector.StreamButton5.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier5");
      m_streamSelector.StreamButton6.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier6");
      m_streamSelector.StreamButton7.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier7");
      m_streamSelector.StreamButton8.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier8");
      m_streamSelector.StreamButton9.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier9");
      m_streamSelector.StreamButton10.Text = globalizationService.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier10");

      m_cbVlan1Drop.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan1DropEligible;
      m_cbVlan1Priority.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan1Priority;
      m_cbVlan1Type.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan1Type;
      m_cbVlan2Drop.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan2DropEligible;
      m_cbVlan2Priority.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan2Priority;
      m_cbVlan2Type.LabelText = m_multiStreamConfigPageModel.StringLoader.Vlan2Type;
      m_cbVlanMode.LabelText = m_multiStreamConfigPageModel.StringLoader.VLAN;
      m_txtVlan1Id.LabelText = m_multiStreamConfigPageModel.StringLoader.VLAN1ID;
      m_txtVlan2Id.LabelText = m_multiStreamConfigPageModel.StringLoader.VLAN2ID;

      m_gpVlan1.Text = m_multiStreamConfigPageModel.StringLoader.CVLanTitle;
      m_gpVlan2.Text = m_multiStreamConfigPageModel.StringLoader.SVLanTitle;

      // Both ID labels use the same key. SetVirtualKeyboard passes their text as the keyboard
      // caption.
      m_lblVlan1Id.Text = m_globalization.GetString(LanguageStream.ID, "Stream.EventID");
      m_lblVlan2Id.Text = m_globalization.GetString(LanguageStream.ID, "Stream.EventID");
    }
    #endregion

    #region Update UI Support Methods
    /// <summary>
    /// Syncs the selector with the model's current stream and then does a full refresh. The key
    /// suffix is SelectedStream plus 1: for example, SelectedStream with value 2 looks for the
    /// button labelled with "TrafficStreamIdentifier3".
    /// </summary>
    private void UpdateTextControls()
    {
      if (m_isBackgroundStreamSupported)
      {
        foreach (Control ctrl in m_streamSelector.StreamPanel.Controls)
        {
          if (ctrl is PushDownButton && ctrl.Text == m_globalization.GetString(LanguageStream.ID, "Stream.TrafficStreams.TrafficStreamIdentifier" + ((int)SelectedStream + 1)))
          {
            // Only the button for the model's current stream is passed through the same handler
            // used for clicks, which writes that stream back into the model's selection.
            this.UpdateStreamControls(ctrl);
          }
        }
        // Checks the button for the model's stream, which may differ from the one just matched if
        // the model rejected the index.
        setSelectedStream(m_multiStreamConfigPageModel.Stream.SelectedValue);
      }
      // The refresh runs even when the selector is hidden, in which case every value is read for
      // stream 1.
      updateTrafficGenBackgroundConfigControls();
    }

    /// <summary>
    /// The model element and the stream are read when the validation event fires, so input is
    /// checked against whatever stream is selected at that moment.
    /// </summary>
    private void ValidateVlan1Id(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_multiStreamConfigPageModel.Vlan1Id, ref textInputValidationArgs);
    }

    private void ValidateVlan2Id(object sender, TextInputValidationArgs textInputValidationArgs)
    {
      m_virtualKbValidator.ValidateInputValue(this.SelectedStream, m_multiStreamConfigPageModel.Vlan2Id, ref textInputValidationArgs);
    }

    /// <summary>
    /// Builds integer keyboards limited to four digits, bounded by each ID element's min and max
    /// for the stream selected now. This class calls it only from OnInitializeView, so later stream
    /// changes do not rebuild the bounds.
    /// </summary>
    private void SetVirtualKeyboard()
    {
      VirtualKeyboardFactory virtualKeyboardFactory = new VirtualKeyboardFactory();

      //Vlan1 id
      int minValue1 = Convert.ToInt32(m_multiStreamConfigPageModel.Vlan1Id.GetMin(SelectedStream));
      int maxValue1 = Convert.ToInt32(m_multiStreamConfigPageModel.Vlan1Id.GetMax(SelectedStream));
      m_txtVlan1Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, minValue1, maxValue1, m_lblVlan1Id.Text, ValidateVlan1Id);

      //Vlan2 id
      int minValue2 = Convert.ToInt32(m_multiStreamConfigPageModel.Vlan2Id.GetMin(SelectedStream));
      int maxValue2 = Convert.ToInt32(m_multiStreamConfigPageModel.Vlan2Id.GetMax(SelectedStream));
      m_txtVlan2Id.TextInputManager = virtualKeyboardFactory.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask, minValue2, maxValue2, m_lblVlan2Id.Text, ValidateVlan2Id);
    }
    #endregion

    /// <summary>
    /// The model, globalization service and validator are set up first, because LoadStrings, the
    /// event registration and the refresh methods all dereference them.
    /// </summary>
    protected override void OnInitializeView()
    {
      m_multiStreamConfigPageModel = (TrafficGenMultiStreamConfigPageModel)
          PageModelProvider.GetPageModel(new PageModelID(typeof(TrafficGenMultiStreamConfigPageModel), 1));
      m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
      m_virtualKbValidator = new VirtualKBValidator(ClientExceptionHandler);

      ICompatibleAppScenarioPresentationModelProvider modelsProvider = this.PageModelProvider.GetModelProvider<ICompatibleAppScenarioPresentationModelProvider>();
      Ralsanex.Product86x.Instrument.ProductManager.IFrameAnalyzerCapabilities capabilities = modelsProvider.ModuleCapabilities.GetCapabilities<Ralsanex.Product86x.Instrument.ProductManager.IFrameAnalyzerCapabilities>();
      // The capabilities must be non-null before MultipleStreamsEnabled is read below.
      Guard.ThrowIfParamNull(capabilities, "capabilities");

      m_isBackgroundStreamSupported = capabilities.MultipleStreamsEnabled;
      // With only one stream, the selector is disabled and hidden, which fires VisibleChanged and
      // moves the VLAN panel up. StreamButton1 is checked so that the hidden selector agrees with
      // SelectedStream.
      if (m_isBackgroundStreamSupported == false)
      {
        m_streamSelector.Enabled = false;
        m_streamSelector.Visible = false;

        m_streamSelector.StreamButton1.Checked = true;
      }

      // The keyboards and the first refresh run after the base initialization, which they follow
      // in this order: the keyboards need the model's ranges and the label text, and the refresh
      // fills every control.
      base.OnInitializeView();

      SetVirtualKeyboard();
      UpdateTextControls();
    }
    #endregion

    #region Properties
    /// <summary>
    /// Without multi-stream support this ignores the model's selection and returns stream 1. Every
    /// model read and write on the page goes through this property.
    /// </summary>
    public ETrafficStreamIdentifier SelectedStream
    {
      get
      {
        return m_isBackgroundStreamSupported
              ? m_multiStreamConfigPageModel.Stream.SelectedValue
              : ETrafficStreamIdentifier.TrafficStreamIdentifier1;

      }
    }
    #endregion

    #region Designer Code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      // Only the components container is disposed here; the child controls are disposed by the
      // base control's own Dispose.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling", Justification = "Designer code does not need to be maintained.")]
    private void InitializeComponent()
    {
      this.m_streamSelector = new Ralsanex.Protocol.A300.Ethernet.Features.Stream.UI.StreamSelector();
      this.m_pnlSubControls = new Ralsanex.Kernos.Windows.Controls.XPanel();
      this.m_gpVlan2 = new A200CompUIGroupBox();
      this.m_txtVlan2Id = new A200CompUITextBox();
      this.m_cbVlan2Drop = new A200CompUIComboBox();
      this.m_cbVlan2Type = new A200CompUIComboBox();
      this.m_cbVlan2Priority = new A200CompUIComboBox();
      this.m_lblVlan2Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_lblVlan2Drop = new A200CompUILabel();
      this.m_lblVlan2Type = new A200CompUILabel();
      this.m_lblVlan2Priority = new A200CompUILabel();
      this.m_gpVlan1 = new A200CompUIGroupBox();
      this.m_txtVlan1Id = new A200CompUITextBox();
      this.m_cbVlan1Drop = new A200CompUIComboBox();
      this.m_cbVlan1Type = new A200CompUIComboBox();
      this.m_cbVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUIComboBox();
      this.m_lblVlan1Drop = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_lblVlan1Type = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_lblVlan1Priority = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_lblVlan1Id = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_cbVlanMode = new A200CompUIComboBox();
      this.m_lblVlanMode = new Ralsanex.Protocol.Services.UI.Controls.A200CompUILabel();
      this.m_pnlSubControls.SuspendLayout();
      this.m_gpVlan2.SuspendLayout();
      this.m_gpVlan1.SuspendLayout();
      this.SuspendLayout();
      // 
      // m_streamSelector
      // 
      this.m_streamSelector.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.m_streamSelector.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_streamSelector.Location = new System.Drawing.Point(5, 5);
      this.m_streamSelector.Margin = new System.Windows.Forms.Padding(2);
      this.m_streamSelector.MaximumSize = new System.Drawing.Size(648, 50);
      this.m_streamSelector.MinimumSize = new System.Drawing.Size(648, 50);
      this.m_streamSelector.Name = "m_streamSelector";
      this.m_streamSelector.Size = new System.Drawing.Size(648, 50);
      this.m_streamSelector.TabIndex = 18;
      this.m_streamSelector.VisibleChanged += new System.EventHandler(this.m_streamSelector_VisibleChanged);
      // 
      // m_pnlSubControls
      // 
      this.m_pnlSubControls.Controls.Add(this.m_gpVlan2);
      this.m_pnlSubControls.Controls.Add(this.m_gpVlan1);
      this.m_pnlSubControls.Controls.Add(this.m_cbVlanMode);
      this.m_pnlSubControls.Controls.Add(this.m_lblVlanMode);
      this.m_pnlSubControls.Location = new System.Drawing.Point(5, 57);
      this.m_pnlSubControls.Margin = new System.Windows.Forms.Padding(2);
      this.m_pnlSubControls.Name = "m_pnlSubControls";
      this.m_pnlSubControls.Size = new System.Drawing.Size(648, 287);
      this.m_pnlSubControls.TabIndex = 19;
      // 
      // m_gpVlan2
      // 
      this.m_gpVlan2.AvsRegistrationName = null;
      this.m_gpVlan2.ControlIDString = "Vlan2Group";
      this.m_gpVlan2.Controls.Add(this.m_txtVlan2Id);
      this.m_gpVlan2.Controls.Add(this.m_cbVlan2Drop);
      this.m_gpVlan2.Controls.Add(this.m_cbVlan2Type);
      this.m_gpVlan2.Controls.Add(this.m_cbVlan2Priority);
      this.m_gpVlan2.Controls.Add(this.m_lblVlan2Id);
      this.m_gpVlan2.Controls.Add(this.m_lblVlan2Drop);
      this.m_gpVlan2.Controls.Add(this.m_lblVlan2Type);
      this.m_gpVlan2.Controls.Add(this.m_lblVlan2Priority);
      this.m_gpVlan2.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_gpVlan2.Location = new System.Drawing.Point(326, 35);
      this.m_gpVlan2.Margin = new System.Windows.Forms.Padding(2);
      this.m_gpVlan2.Name = "m_gpVlan2";
      this.m_gpVlan2.Padding = new System.Windows.Forms.Padding(4);
      this.m_gpVlan2.Size = new System.Drawing.Size(315, 139);
      this.m_gpVlan2.TabIndex = 21;
      this.m_gpVlan2.TabStop = false;
      this.m_gpVlan2.Text = "VLAN #2 (S-VLAN)";
      // 
      // m_txtVlan2Id
      // 
      this.m_txtVlan2Id.AvsRegistrationName = null;
      this.m_txtVlan2Id.ControlIDString = "Vlan2Id";
      this.m_txtVlan2Id.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_txtVlan2Id.Label = null;
      this.m_txtVlan2Id.Location = new System.Drawing.Point(116, 16);
      this.m_txtVlan2Id.Margin = new System.Windows.Forms.Padding(4);
      this.m_txtVlan2Id.Name = "m_txtVlan2Id";
      this.m_txtVlan2Id.Size = new System.Drawing.Size(191, 22);
      this.m_txtVlan2Id.TabIndex = 14;
      this.m_txtVlan2Id.TextInputManager = null;
      // 
      // m_cbVlan2Drop
      // 
      this.m_cbVlan2Drop.AvsRegistrationName = null;
      this.m_cbVlan2Drop.ControlIDString = "m_cbVlan2Drop";
      this.m_cbVlan2Drop.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan2Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan2Drop.FormattingEnabled = true;
      this.m_cbVlan2Drop.Label = this.m_lblVlan2Drop;
      this.m_cbVlan2Drop.Location = new System.Drawing.Point(116, 108);
      this.m_cbVlan2Drop.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan2Drop.Name = "m_cbVlan2Drop";
      this.m_cbVlan2Drop.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan2Drop.TabIndex = 13;
      this.m_cbVlan2Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Drop_SelectionChangeCommitted);
      // 
      // m_cbVlan2Type
      // 
      this.m_cbVlan2Type.AvsRegistrationName = null;
      this.m_cbVlan2Type.ControlIDString = "m_cbVlan2Type";
      this.m_cbVlan2Type.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan2Type.FormattingEnabled = true;
      this.m_cbVlan2Type.Label = this.m_lblVlan2Type;
      this.m_cbVlan2Type.Location = new System.Drawing.Point(116, 77);
      this.m_cbVlan2Type.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan2Type.Name = "m_cbVlan2Type";
      this.m_cbVlan2Type.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan2Type.TabIndex = 12;
      this.m_cbVlan2Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Type_SelectionChangeCommitted);
      // 
      // m_cbVlan2Priority
      // 
      this.m_cbVlan2Priority.AvsRegistrationName = null;
      this.m_cbVlan2Priority.ControlIDString = "m_cbVlan2Priority";
      this.m_cbVlan2Priority.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan2Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan2Priority.FormattingEnabled = true;
      this.m_cbVlan2Priority.Label = this.m_lblVlan2Priority;
      this.m_cbVlan2Priority.Location = new System.Drawing.Point(116, 46);
      this.m_cbVlan2Priority.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan2Priority.Name = "m_cbVlan2Priority";
      this.m_cbVlan2Priority.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan2Priority.TabIndex = 11;
      this.m_cbVlan2Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan2Priority_SelectionChangeCommitted);
      // 
      // m_lblVlan2Id
      // 
      this.m_lblVlan2Id.AvsRegistrationName = null;
      this.m_lblVlan2Id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan2Id.ControlIDString = "m_lblVlan2Id";
      this.m_lblVlan2Id.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan2Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan2Id.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan2Id.Location = new System.Drawing.Point(8, 16);
      this.m_lblVlan2Id.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan2Id.Name = "m_lblVlan2Id";
      this.m_lblVlan2Id.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan2Id.TabIndex = 6;
      this.m_lblVlan2Id.Text = "ID";
      this.m_lblVlan2Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan2Drop
      // 
      this.m_lblVlan2Drop.AvsRegistrationName = null;
      this.m_lblVlan2Drop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan2Drop.ControlIDString = "m_lblVlan2Drop";
      this.m_lblVlan2Drop.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan2Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan2Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan2Drop.Location = new System.Drawing.Point(8, 108);
      this.m_lblVlan2Drop.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan2Drop.Name = "m_lblVlan2Drop";
      this.m_lblVlan2Drop.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan2Drop.TabIndex = 5;
      this.m_lblVlan2Drop.Text = "Drop Eligible";
      this.m_lblVlan2Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan2Type
      // 
      this.m_lblVlan2Type.AvsRegistrationName = null;
      this.m_lblVlan2Type.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan2Type.ControlIDString = "m_lblVlan2Type";
      this.m_lblVlan2Type.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan2Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan2Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan2Type.Location = new System.Drawing.Point(8, 77);
      this.m_lblVlan2Type.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan2Type.Name = "m_lblVlan2Type";
      this.m_lblVlan2Type.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan2Type.TabIndex = 4;
      this.m_lblVlan2Type.Text = "Type";
      this.m_lblVlan2Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan2Priority
      // 
      this.m_lblVlan2Priority.AvsRegistrationName = null;
      this.m_lblVlan2Priority.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan2Priority.ControlIDString = "m_lblVlan2Priority";
      this.m_lblVlan2Priority.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan2Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan2Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan2Priority.Location = new System.Drawing.Point(8, 46);
      this.m_lblVlan2Priority.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan2Priority.Name = "m_lblVlan2Priority";
      this.m_lblVlan2Priority.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan2Priority.TabIndex = 3;
      this.m_lblVlan2Priority.Text = "Priority";
      this.m_lblVlan2Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_gpVlan1
      // 
      this.m_gpVlan1.AvsRegistrationName = null;
      this.m_gpVlan1.ControlIDString = "a200CompUIGroupBox1";
      this.m_gpVlan1.Controls.Add(this.m_txtVlan1Id);
      this.m_gpVlan1.Controls.Add(this.m_cbVlan1Drop);
      this.m_gpVlan1.Controls.Add(this.m_cbVlan1Type);
      this.m_gpVlan1.Controls.Add(this.m_cbVlan1Priority);
      this.m_gpVlan1.Controls.Add(this.m_lblVlan1Drop);
      this.m_gpVlan1.Controls.Add(this.m_lblVlan1Type);
      this.m_gpVlan1.Controls.Add(this.m_lblVlan1Priority);
      this.m_gpVlan1.Controls.Add(this.m_lblVlan1Id);
      this.m_gpVlan1.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_gpVlan1.Location = new System.Drawing.Point(3, 35);
      this.m_gpVlan1.Margin = new System.Windows.Forms.Padding(2);
      this.m_gpVlan1.Name = "m_gpVlan1";
      this.m_gpVlan1.Padding = new System.Windows.Forms.Padding(4);
      this.m_gpVlan1.Size = new System.Drawing.Size(318, 139);
      this.m_gpVlan1.TabIndex = 20;
      this.m_gpVlan1.TabStop = false;
      this.m_gpVlan1.Text = "VLAN #1 (C-VLAN)";
      // 
      // m_txtVlan1Id
      // 
      this.m_txtVlan1Id.AvsRegistrationName = null;
      this.m_txtVlan1Id.ControlIDString = "m_txtVlan1Id";
      this.m_txtVlan1Id.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_txtVlan1Id.Label = null;
      this.m_txtVlan1Id.Location = new System.Drawing.Point(118, 16);
      this.m_txtVlan1Id.Margin = new System.Windows.Forms.Padding(4);
      this.m_txtVlan1Id.Name = "m_txtVlan1Id";
      this.m_txtVlan1Id.Size = new System.Drawing.Size(191, 22);
      this.m_txtVlan1Id.TabIndex = 14;
      this.m_txtVlan1Id.TextInputManager = null;
      // 
      // m_cbVlan1Drop
      // 
      this.m_cbVlan1Drop.AvsRegistrationName = null;
      this.m_cbVlan1Drop.ControlIDString = "m_cbVlan1Drop";
      this.m_cbVlan1Drop.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan1Drop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan1Drop.FormattingEnabled = true;
      this.m_cbVlan1Drop.Label = this.m_lblVlan1Drop;
      this.m_cbVlan1Drop.Location = new System.Drawing.Point(118, 108);
      this.m_cbVlan1Drop.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan1Drop.Name = "m_cbVlan1Drop";
      this.m_cbVlan1Drop.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan1Drop.TabIndex = 10;
      this.m_cbVlan1Drop.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Drop_SelectionChangeCommitted);
      // 
      // m_cbVlan1Type
      // 
      this.m_cbVlan1Type.AvsRegistrationName = null;
      this.m_cbVlan1Type.ControlIDString = "m_cbVlan1Type";
      this.m_cbVlan1Type.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan1Type.FormattingEnabled = true;
      this.m_cbVlan1Type.Label = this.m_lblVlan1Type;
      this.m_cbVlan1Type.Location = new System.Drawing.Point(118, 77);
      this.m_cbVlan1Type.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan1Type.Name = "m_cbVlan1Type";
      this.m_cbVlan1Type.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan1Type.TabIndex = 10;
      this.m_cbVlan1Type.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Type_SelectionChangeCommitted);
      // 
      // m_cbVlan1Priority
      // 
      this.m_cbVlan1Priority.AvsRegistrationName = null;
      this.m_cbVlan1Priority.ControlIDString = "m_cbVlan1Priority";
      this.m_cbVlan1Priority.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlan1Priority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlan1Priority.FormattingEnabled = true;
      this.m_cbVlan1Priority.Label = this.m_lblVlan1Priority;
      this.m_cbVlan1Priority.Location = new System.Drawing.Point(118, 46);
      this.m_cbVlan1Priority.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlan1Priority.Name = "m_cbVlan1Priority";
      this.m_cbVlan1Priority.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlan1Priority.TabIndex = 9;
      this.m_cbVlan1Priority.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlan1Priority_SelectionChangeCommitted);
      // 
      // m_lblVlan1Drop
      // 
      this.m_lblVlan1Drop.AvsRegistrationName = null;
      this.m_lblVlan1Drop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan1Drop.ControlIDString = "m_lblVlan1Drop";
      this.m_lblVlan1Drop.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan1Drop.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan1Drop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan1Drop.Location = new System.Drawing.Point(8, 108);
      this.m_lblVlan1Drop.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan1Drop.Name = "m_lblVlan1Drop";
      this.m_lblVlan1Drop.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan1Drop.TabIndex = 5;
      this.m_lblVlan1Drop.Text = "Drop Eligible";
      this.m_lblVlan1Drop.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan1Type
      // 
      this.m_lblVlan1Type.AvsRegistrationName = null;
      this.m_lblVlan1Type.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan1Type.ControlIDString = "m_lblVlan1Type";
      this.m_lblVlan1Type.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan1Type.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan1Type.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan1Type.Location = new System.Drawing.Point(8, 77);
      this.m_lblVlan1Type.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan1Type.Name = "m_lblVlan1Type";
      this.m_lblVlan1Type.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan1Type.TabIndex = 4;
      this.m_lblVlan1Type.Text = "Type";
      this.m_lblVlan1Type.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan1Priority
      // 
      this.m_lblVlan1Priority.AvsRegistrationName = null;
      this.m_lblVlan1Priority.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan1Priority.ControlIDString = "m_lblVlan1Priority";
      this.m_lblVlan1Priority.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan1Priority.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan1Priority.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan1Priority.Location = new System.Drawing.Point(8, 46);
      this.m_lblVlan1Priority.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan1Priority.Name = "m_lblVlan1Priority";
      this.m_lblVlan1Priority.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan1Priority.TabIndex = 3;
      this.m_lblVlan1Priority.Text = "Priority";
      this.m_lblVlan1Priority.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_lblVlan1Id
      // 
      this.m_lblVlan1Id.AvsRegistrationName = null;
      this.m_lblVlan1Id.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlan1Id.ControlIDString = "m_lblVlan1Id";
      this.m_lblVlan1Id.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlan1Id.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlan1Id.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlan1Id.Location = new System.Drawing.Point(8, 16);
      this.m_lblVlan1Id.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlan1Id.Name = "m_lblVlan1Id";
      this.m_lblVlan1Id.Size = new System.Drawing.Size(100, 23);
      this.m_lblVlan1Id.TabIndex = 2;
      this.m_lblVlan1Id.Text = "ID";
      this.m_lblVlan1Id.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // m_cbVlanMode
      // 
      this.m_cbVlanMode.AvsRegistrationName = null;
      this.m_cbVlanMode.ControlIDString = "m_cbVlanMode";
      this.m_cbVlanMode.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_cbVlanMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.m_cbVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_cbVlanMode.FormattingEnabled = true;
      this.m_cbVlanMode.Label = this.m_lblVlanMode;
      this.m_cbVlanMode.Location = new System.Drawing.Point(121, 10);
      this.m_cbVlanMode.Margin = new System.Windows.Forms.Padding(4);
      this.m_cbVlanMode.Name = "m_cbVlanMode";
      this.m_cbVlanMode.Size = new System.Drawing.Size(191, 23);
      this.m_cbVlanMode.TabIndex = 19;
      this.m_cbVlanMode.SelectionChangeCommitted += new System.EventHandler(this.m_cbVlanMode_SelectionChangeCommitted);
      // 
      // m_lblVlanMode
      // 
      this.m_lblVlanMode.AutoSize = true;
      this.m_lblVlanMode.AvsRegistrationName = null;
      this.m_lblVlanMode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
      this.m_lblVlanMode.ControlIDString = "m_lblVlanMode";
      this.m_lblVlanMode.DisplayState = ((Ralsanex.Protocol.Services.UI.Controls.DisplayState)(3));
      this.m_lblVlanMode.Font = new System.Drawing.Font("Tahoma", 9.25F);
      this.m_lblVlanMode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.m_lblVlanMode.Location = new System.Drawing.Point(11, 12);
      this.m_lblVlanMode.Margin = new System.Windows.Forms.Padding(4);
      this.m_lblVlanMode.Name = "m_lblVlanMode";
      this.m_lblVlanMode.Size = new System.Drawing.Size(38, 16);
      this.m_lblVlanMode.TabIndex = 18;
      this.m_lblVlanMode.Text = "VLAN";
      this.m_lblVlanMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // TrafficGenBackConfigVlanPage
      // 
      this.Controls.Add(this.m_streamSelector);
      this.Controls.Add(this.m_pnlSubControls);
      this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Margin = new System.Windows.Forms.Padding(4);
      this.Name = "TrafficGenBackConfigVlanPage";
      this.Padding = new System.Windows.Forms.Padding(3);
      this.Size = new System.Drawing.Size(659, 350);
      this.m_pnlSubControls.ResumeLayout(false);
      this.m_pnlSubControls.PerformLayout();
      this.m_gpVlan2.ResumeLayout(false);
      this.m_gpVlan1.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion
    #endregion

    #region Control Definitions

    /// <summary>
    /// Row of ten stream buttons plus a caption; RegisterForEvents and UnregisterForEvents walk its
    /// StreamPanel children to find the buttons.
    /// </summary>
    private StreamSelector m_streamSelector;
    /// <summary>
    /// Holds the mode combo and both VLAN group boxes; it is moved to the selector's location when
    /// the selector is hidden.
    /// </summary>
    private XPanel m_pnlSubControls;
    private A200CompUIGroupBox m_gpVlan2;
    /// <summary>
    /// Its TextInputManager is set in SetVirtualKeyboard; until then it is null.
    /// </summary>
    private A200CompUITextBox m_txtVlan2Id;
    /// <summary>
    /// Filled with the Vlan2 drop-eligible element's max and min values, in that order.
    /// </summary>
    private A200CompUIComboBox m_cbVlan2Drop;
    private A200CompUIComboBox m_cbVlan2Type;
    private A200CompUIComboBox m_cbVlan2Priority;
    private A200CompUILabel m_lblVlan2Id;
    private A200CompUILabel m_lblVlan2Drop;
    private A200CompUILabel m_lblVlan2Type;
    private A200CompUILabel m_lblVlan2Priority;
    private A200CompUIGroupBox m_gpVlan1;
    private A200CompUITextBox m_txtVlan1Id;
    private A200CompUIComboBox m_cbVlan1Drop;
    private A200CompUIComboBox m_cbVlan1Type;
    private A200CompUIComboBox m_cbVlan1Priority;
    private A200CompUILabel m_lblVlan1Drop;
    private A200CompUILabel m_lblVlan1Type;
    private A200CompUILabel m_lblVlan1Priority;
    private A200CompUILabel m_lblVlan1Id;
    /// <summary>
    /// Its first item is always the model's None string; the stacked VLAN modes follow from index
    /// 1.
    /// </summary>
    private A200CompUIComboBox m_cbVlanMode;
    private A200CompUILabel m_lblVlanMode;
    #endregion
  }
}
