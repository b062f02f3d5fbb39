/*
 * Binds two page models, one for cable test settings and one for expert mode, to the controls
 * built in InitializeComponent. OnInitializeView gets and requests both models, reads the stored
 * length-unit setting, fills the wiring list, builds the virtual keyboards, and then copies model
 * values into the controls. ModelChanged handlers refresh the controls, and the selection and
 * button handlers write user choices back to the models. The feet and meter length boxes share one
 * position. Whichever matches the length-unit combo text is shown and the other is set to
 * Unsupported. Dispose releases both models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.CableTest.Presentation;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Services.UI;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Kernos.UI.Automation;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;
using Convert = System.Convert;
using MessageBox = Ralsanex.Kernos.UI.Framework.Controls.MessageBox;
using MessageBoxButtons = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxButtons;
using MessageBoxIcon = Ralsanex.Kernos.UI.Framework.Controls.MessageBoxIcon;

namespace Ralsanex.Protocol.A300.Ethernet.Features.CableTest
{
    [ToolboxItem(false)]
    public partial class CableTestConfigurationPage : ProtocolPage
    {
        /// <summary>
        /// Taken from PageModelProvider in OnInitializeView. Dispose releases it together with
        /// m_expertModePageModel, but only while this field is non-null, and then nulls it so a
        /// second call does nothing.
        /// </summary>
        private CableTestPageModel m_cableTestPageModel;
        private ExpertModePageModel m_expertModePageModel;
        /// <summary>
        /// Kept after SetVirtualKeyboard creates them so UpdateVirtualKeyboardMinMaxRanges can move
        /// their limits later. They stay null until then.
        /// </summary>
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_LengthFeetSettings;
        private IConfigurableTextInputManager<IMaskRangeTextInputSettings> m_LengthMeterSettings;
        /// <summary>
        /// Setting named "CableTest_LengthUnit" that holds a LengthUnit as an int. LoadStrings
        /// reads it to choose the initial combo entry, and the length-unit handler writes it.
        /// </summary>
        private SuiSetting<int> m_lengthUnit;
        /// <summary>
        /// Order matters: LoadStrings adds combo items in this order, so combo index 0 is feet and
        /// index 1 is meter.
        /// </summary>
        private readonly LengthUnit[] m_lengthUnitAvailable;
        private VirtualKBValidator m_virtualKBValidator;
        private IGlobalizationServices m_globalization;

        public CableTestConfigurationPage()
        {
            InitializeComponent();
            // Filled after InitializeComponent. The readonly array must be set here in the
            // constructor.
            m_lengthUnitAvailable = new[] { LengthUnit.ThresholdUnitFeet, LengthUnit.ThresholdUnitMeter };
        }

        /// <summary>
        /// Only the eight input controls are registered for automation. Labels and group boxes are
        /// left out.
        /// </summary>
        protected override void RegisterControlsForAutomation()
        {
            RegisterControl(m_cbPassFailVerdict);
            RegisterControl(m_editDelaySkew);
            RegisterControl(m_editPropDelay);
            RegisterControl(m_editLengthFeet);
            RegisterControl(m_editLengthMeter);
            RegisterControl(m_btnRestoreThresholdDefaults);
            RegisterControl(m_cbWiringStandard);
            RegisterControl(m_cbLengthUnit);
            base.RegisterControlsForAutomation();
        }


        protected override void RegisterForEvents()
        {
            // Forces a repaint before subscribing, so the page is drawn before any model change
            // can trigger a refresh.
            Invalidate();
            Update();
            // Both handlers only refresh controls from the models, so a model update never writes
            // back to a model here.
            m_cableTestPageModel.ModelChanged += m_cableTestPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged += m_expertModePageModel_ModelChanged;
        }

        protected override void UnregisterForEvents()
        {
            // The models requested in OnInitializeView are released in Dispose.
            m_cableTestPageModel.ModelChanged -= m_cableTestPageModel_ModelChanged;
            m_expertModePageModel.ModelChanged -= m_expertModePageModel_ModelChanged;
        }

        /// <summary>
        /// Callback handed to m_expertModePageModel.Request. The type parameter shares the
        /// interface's name and is closed with IBaseObject at the call site. The result is a
        /// one-item list holding the expert mode injection instance.
        /// </summary>
        public void GetExpertModePageModelFilteredObjectList<IBaseObject>(
            out IEnumerable<IBaseObject> filterObjectList)
        {
            var list = new List<IBaseObject>
            {
                (IBaseObject) m_expertModePageModel.InterfaceLoader.ExpertModeInjectionInstance
            };
            filterObjectList = list;
        }

        public void GetCableTestPageModelFilteredObjectList<IBaseObject>(
            out IEnumerable<IBaseObject> filterObjectList)
        {
            // Two objects are returned for the cable test model: the threshold injection instance
            // first, then the configuration instance.
            var list = new List<IBaseObject>
            {
                (IBaseObject) m_cableTestPageModel.InterfaceLoader.CableTestThresholdInjectionInstance,
                (IBaseObject) m_cableTestPageModel.InterfaceLoader.CableTestConfigurationInstance
            };
            filterObjectList = list;
        }

        /// <summary>
        /// Squelching CA2204 violation.
        /// Reason: It gives a misleading recommendation that requires that all exceptions
        /// be caught here in the controller. Catching exceptions close to their sources
        /// which is what we're doing promotes the coding style of recovering from
        /// exceptions when they occur and they are the most knowable about.
        /// </summary>
        private void m_btnRestoreThresholdDefaults_Click(object sender, EventArgs e)
        {
            try
            {
                // Asks for confirmation with the model's localized message and title.
                var result = MessageBox.ShowWithKeypadNavigation(
                    m_cableTestPageModel.StringLoader.RestoreMessage,
                    m_cableTestPageModel.StringLoader.RestoreDefaults,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question);
                // Only Yes sends the restore action; No or a closed box does nothing. Any
                // exception from the dialog or the action goes to ClientExceptionHandler.
                if (result == DialogResult.Yes)
                {
                    m_cableTestPageModel.RestoreDefaultsAction.SendAction();
                }
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cbLengthUnit_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is selected. The range check then leaves the stored
            // setting unchanged.
            var nPropDelayEnumIndex = m_cbLengthUnit.SelectedIndex;
            if (nPropDelayEnumIndex >= 0 && nPropDelayEnumIndex < m_lengthUnitAvailable.Length)
            {
                // Example: index 1 maps to ThresholdUnitMeter, and its numeric value is stored in
                // the setting.
                m_lengthUnit.Value = (int)m_lengthUnitAvailable[nPropDelayEnumIndex];
            }
            // Runs even when the index was out of range, so the model then receives the previously
            // stored unit. The int is cast to the model's ThresholdUnit, so the two enums are
            // matched only by number.
            m_cableTestPageModel.LengthThresholdUnitTyped.Value = (Ralsanex.Protocol.CableTest.Presentation.ThresholdUnit)m_lengthUnit.Value;
            // Only the label changes here. Which length box is visible is decided by
            // setLengthControl when the cable test controls are refreshed.
            setlLengthLabel();
        }
        /// <summary>
        /// Squelching CA2204 violation.
        /// Reason: It gives a misleading recommendation that requires that all exceptions
        /// be caught here in the controller. Catching exceptions close to their sources
        /// which is what we're doing promotes the coding style of recovering from
        /// exceptions when they occur and they are the most knowable about.
        /// </summary>
        private void m_cbPassFailVerdict_SelectionChangeCommitted(object sender, EventArgs e)
        {
			try
			{
			    // Plain string equality with the model's Max text. Any other selection, including
			    // Min or null, counts as not Max.
			    var isMax = ((string)m_cbPassFailVerdict.SelectedItem == m_expertModePageModel.ExpertModeStatus.Max);
			    if (isMax)
			    {
			        // Both branches store the selected text the same way. They differ only in the
			        // boolean threshold status, which is true only for Max.
			        m_expertModePageModel.ExpertModeStatus.Value = (string)m_cbPassFailVerdict.SelectedItem;
                    m_expertModePageModel.CableTestThresholdStatusTyped.Value = true;
			    }
			    else
			    {
                    m_expertModePageModel.ExpertModeStatus.Value = (string)m_cbPassFailVerdict.SelectedItem;
                    m_expertModePageModel.CableTestThresholdStatusTyped.Value = false;
			    }
			}
			catch (Exception ex)
			{
				ClientExceptionHandler.Handle(ex);
			}
		}
        /// <summary>
        /// Squelching CA2204 violation.
        /// Reason: It gives a misleading recommendation that requires that all exceptions
        /// be caught here in the controller. Catching exceptions close to their sources
        /// which is what we're doing promotes the coding style of recovering from
        /// exceptions when they occur and they are the most knowable about.
        /// </summary>
        private void m_cbWiringStandard_SelectionChangeCommitted(object sender, EventArgs e)
        {
            try
            {
                // The combo index is copied as-is. This relies on the combo items having been
                // filled from WiringStandard.Items in the same order, and -1 is passed through
                // unchanged.
                m_cableTestPageModel.WiringStandard.SelectedIndex = m_cbWiringStandard.SelectedIndex;
            }
            catch (Exception ex)
            {
                ClientExceptionHandler.Handle(ex);
            }
        }

        private void m_cableTestPageModel_ModelChanged(object sender, EventArgs e)
        {
            // Raised by the cable test model; refreshes the length box and the other cable test
            // controls from it.
            updateCableTestControls();
        }

        private void m_expertModePageModel_ModelChanged(object sender, EventArgs e)
        {
            // Rebuilds the verdict list and reselects from the model.
            updateExpertModeControls();
        }

        /// <summary>
        /// Update Cable Test Controls
        /// </summary>
        private void updateCableTestControls()
        {
            // setLengthControl runs first because it picks which length box is shown and resets
            // that box's keyboard range.
            setLengthControl();
            setCableTestControls();
        }

        /// <summary>
        /// Update Expert Mode Controls
        /// </summary>
        private void updateExpertModeControls()
        {
            // The verdict list is rebuilt from Max and Min on every change. The default selection
            // it sets is then replaced by the model's value.
            loadExpertModeControls();
            setExpertModeControls();
        }

        /// <summary>
        /// Set Cable Test Controls
        /// </summary>
        private void setCableTestControls()
        {
            m_cbWiringStandard.DisplayState = m_cableTestPageModel.WiringStandard.DisplayState;
            // Sets an index only and does not refill the items, which are loaded once in
            // OnInitializeView.
            m_cbWiringStandard.SelectedIndex = m_cableTestPageModel.WiringStandard.SelectedIndex;
            m_editPropDelay.DisplayState = m_cableTestPageModel.PropDelayThreshold.DisplayState;
            // Threshold values come from the model as text and are shown unchanged.
            m_editPropDelay.Text = m_cableTestPageModel.PropDelayThreshold.Value;
            m_editDelaySkew.DisplayState = m_cableTestPageModel.SkewDelayThreshold.DisplayState;
            m_editDelaySkew.Text = m_cableTestPageModel.SkewDelayThreshold.Value;
        }

        /// <summary>
        /// Set Expert Mode Controls
        /// </summary>
		private void setExpertModeControls()
		{
            m_cbPassFailVerdict.DisplayState = m_expertModePageModel.ExpertModeStatus.DisplayState;
            // SafeSelectedItem is given the model's status text, which is expected to equal Max or
            // Min.
            m_cbPassFailVerdict.SafeSelectedItem = m_expertModePageModel.ExpertModeStatus.Value;
		}

        /// <summary>
        /// Load Cable Test Controls
        /// </summary>
        private void loadCableTestControls()
        {
            // Called once during initialization, before updateCableTestControls sets SelectedIndex
            // against these items.
            m_cbWiringStandard.FillFromList(m_cableTestPageModel.WiringStandard.Items);
        }

        /// <summary>
        /// Load Expert Mode Controls
        /// </summary>
        private void loadExpertModeControls()
        {
            m_cbPassFailVerdict.Items.Clear();
            m_cbPassFailVerdict.Items.Add(m_expertModePageModel.ExpertModeStatus.Max);
            m_cbPassFailVerdict.Items.Add(m_expertModePageModel.ExpertModeStatus.Min);
            // Items[0] is always Max, because it is added first.
            m_cbPassFailVerdict.SafeSelectedItem = m_cbPassFailVerdict.Items[0];
        }

        /// <summary>
        /// Sets the value of the length if units are feet or meters. 
        /// </summary>
        private void setLengthControl()
        {
            // Compares the localized feet string with the combo text. Any other text, including
            // empty text before LoadStrings fills the combo, takes the meter branch.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == m_cbLengthUnit.Text)
            {
                m_editLengthMeter.DisplayState =  DisplayState.Unsupported;

                // The feet box takes its DisplayState from LengthThreshold but its text from
                // LengthThresholdFeet.
                m_editLengthFeet.DisplayState = m_cableTestPageModel.LengthThreshold.DisplayState;
                m_editLengthFeet.Text = m_cableTestPageModel.LengthThresholdFeet.Value;
            }
            else
            {
                // Both boxes sit at the same spot, so the unused one must be set to Unsupported
                // for only one to show.
                m_editLengthFeet.DisplayState = DisplayState.Unsupported;

                m_editLengthMeter.DisplayState = m_cableTestPageModel.LengthThreshold.DisplayState;
                m_editLengthMeter.Text = m_cableTestPageModel.LengthThreshold.Value;
            }

            // Keeps the keyboard limits of the visible box in step with the unit just chosen.
            UpdateVirtualKeyboardMinMaxRanges();
        }

        protected override void LoadStrings()
        {
            // label text for controls
            m_editDelaySkew.LabelText = m_cableTestPageModel.SkewDelayThreshold.Label;
            // Label texts come from the page models, not from the designer strings.
            m_editPropDelay.LabelText = m_cableTestPageModel.PropDelayThreshold.Label;
            m_cbWiringStandard.LabelText = m_cableTestPageModel.WiringStandard.Label;
            m_cbLengthUnit.LabelText = m_cableTestPageModel.LengthThresholdUnitTyped.Label;
            m_btnRestoreThresholdDefaults.Text = m_cableTestPageModel.RestoreDefaultsAction.Label;
            m_cbPassFailVerdict.LabelText = m_expertModePageModel.ExpertModeStatus.Label;
            // This is the only caption looked up directly through the globalization service, by
            // the "CableTest.GlobalOptions" key.
            m_gbGlobal.Text = m_globalization.GetString(LanguageCableTest.ID, "CableTest.GlobalOptions");
            // The pass/fail group reuses the verdict combo's label as its caption.
            m_gbPassFailVerdict.Text = m_expertModePageModel.ExpertModeStatus.Label;

            // Starts at 0, so a stored value that matches neither unit falls back to feet.
            // Example: a stored meter value matches at index 1, so the meter entry is selected.
            var selectedIndex = 0;
            var defaultIndex = (LengthUnit)m_lengthUnit.Value;
            for (int index = 0; index < m_lengthUnitAvailable.Length; ++index)
            {
                // Items are added with Add and the list is not cleared first.
                m_cbLengthUnit.Items.Add(m_cableTestPageModel.StringLoader.GetLengthUnitItem(m_lengthUnitAvailable[index]));
                if (m_lengthUnitAvailable[index] == defaultIndex)
                {
                    selectedIndex = index;
                }
            }
            // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so neither
            // the setting nor the model is written here.
            m_cbLengthUnit.SelectedIndex = selectedIndex;

            // Called after the selection so the label matches the chosen unit.
            setlLengthLabel();
        }

        private void setlLengthLabel()
        {
            // setting the feet/meter text box label
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == m_cbLengthUnit.Text)
            {
                // Joins the model's length-threshold text and the bracketed unit text with one
                // space. Only the label of the box for the current unit is set.
                m_editLengthFeet.LabelText = string.Format("{0} {1}", m_cableTestPageModel.StringLoader.LengthThreshold,
                                                       m_cableTestPageModel.StringLoader.GetStringFeetWithBracket());
            }
            else
            {
                //Set meter label
                m_editLengthMeter.LabelText = string.Format("{0} {1}", m_cableTestPageModel.StringLoader.LengthThreshold,
                                                       m_cableTestPageModel.StringLoader.GetStringMeterWithBracket());
            }
        }

    
        /// <summary>
        ///  Validates the input for Length Threshold(m)
        /// </summary>
        private void ValidateLengthThresholdMeter(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Checks meter input against the LengthThreshold setting within its own Min and Max.
            m_virtualKBValidator.ValidateInputValue(m_cableTestPageModel.LengthThreshold, ref textInputValidationArgs, m_cableTestPageModel.LengthThreshold.Min, m_cableTestPageModel.LengthThreshold.Max);
        }

        /// <summary>
        ///  Validates the input for Length Threshold(ft)
        /// </summary>
        private void ValidateLengthThresholdFeet(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // Still validates against the LengthThreshold setting, but with the
            // LengthThresholdFeet bounds, so feet input is range-checked in feet.
            m_virtualKBValidator.ValidateInputValue(m_cableTestPageModel.LengthThreshold, ref textInputValidationArgs, m_cableTestPageModel.LengthThresholdFeet.Min, m_cableTestPageModel.LengthThresholdFeet.Max);
        }

        /// <summary>
        ///  Validates the input for Delay Skew
        /// </summary>
        private void ValidateDelaySkew(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            // This overload passes no explicit bounds, unlike the two length validators.
            m_virtualKBValidator.ValidateInputValue(m_cableTestPageModel.SkewDelayThreshold, ref textInputValidationArgs);
        }

        /// <summary>
        ///  Validates the input for Prop Delay
        /// </summary>
        private void ValidatePropDelay(object sender, TextInputValidationArgs textInputValidationArgs)
        {
            m_virtualKBValidator.ValidateInputValue(m_cableTestPageModel.PropDelayThreshold, ref textInputValidationArgs);
        }

        /// <summary>
        /// Set Virtual Keyboard
        /// </summary>
        private void SetVirtualKeyboard()
        {
            // Runs once from OnInitializeView. The managers take their limits from the model at
            // that moment, and only the length ones are adjusted later.
            var virtualKeyboard = new VirtualKeyboardFactory();

            // Delay Skew Threshold
            this.m_editDelaySkew.TextInputManager =
                virtualKeyboard.CreateIntegerTextInputManager(MaskStrings.ThreeDigitsMask,
                    Convert.ToInt32(m_cableTestPageModel.SkewDelayThreshold.Min),
                    Convert.ToInt32(m_cableTestPageModel.SkewDelayThreshold.Max),
                    m_cableTestPageModel.SkewDelayThreshold.Label,
                    ValidateDelaySkew);

            // Prop Delay Threshold
            this.m_editPropDelay.TextInputManager =
                virtualKeyboard.CreateIntegerTextInputManager(MaskStrings.FourDigitsMask,
                    Convert.ToInt32(m_cableTestPageModel.PropDelayThreshold.Min),
                    Convert.ToInt32(m_cableTestPageModel.PropDelayThreshold.Max),
                    m_cableTestPageModel.PropDelayThreshold.Label,
                    ValidatePropDelay);

            // Length Threshold
            m_LengthFeetSettings =
               virtualKeyboard.CreateIntegerTextInputManager(MaskStrings.ThreeDigitsMask,
                                                              Convert.ToInt32(double.Parse(m_cableTestPageModel.LengthThresholdFeet.Min, System.Globalization.CultureInfo.CurrentCulture)),
                                                              Convert.ToInt32(double.Parse(m_cableTestPageModel.LengthThresholdFeet.Max, System.Globalization.CultureInfo.CurrentCulture)),
                                                              m_cableTestPageModel.StringLoader.LengthThresholdDisplay,
                                                              ValidateLengthThresholdFeet);
            // Also stored in m_LengthFeetSettings so its range can be changed after a unit switch.
            this.m_editLengthFeet.TextInputManager = m_LengthFeetSettings;

            // Meters use a float manager with a one-decimal mask, and the model's Min and Max are
            // passed without conversion.
            m_LengthMeterSettings = 
                virtualKeyboard.CreateFloatTextInputManager(MaskStrings.FloatMask1Decimal,
                                                                            m_cableTestPageModel.LengthThreshold.Min,
                                                                            m_cableTestPageModel.LengthThreshold.Max,
                                                                            m_cableTestPageModel.StringLoader.
                                                                            LengthThresholdDisplay,
                                                                            ValidateLengthThresholdMeter);
            this.m_editLengthMeter.TextInputManager = m_LengthMeterSettings;
            
        }

        /// <summary>
        /// Update Virtual Keyboard Min Max Ranges
        /// </summary>
        private void UpdateVirtualKeyboardMinMaxRanges()
        {
            // Uses the same feet-text test as setLengthControl, so only the manager of the visible
            // box is updated.
            if (m_cableTestPageModel.StringLoader.GetLengthUnitItem(LengthUnit.ThresholdUnitFeet) == m_cbLengthUnit.Text)
            {
                // The null checks cover a call made before SetVirtualKeyboard has created the
                // managers.
                if (m_LengthFeetSettings != null)
                {
                    // Here the model's Min and Max are assigned directly, without the integer
                    // rounding applied at creation.
                    m_LengthFeetSettings.Settings.MinValue = m_cableTestPageModel.LengthThresholdFeet.Min;
                    m_LengthFeetSettings.Settings.MaxValue = m_cableTestPageModel.LengthThresholdFeet.Max;
                }
            }
            else
            {
                if (m_LengthMeterSettings != null)
                {
                    m_LengthMeterSettings.Settings.MinValue = m_cableTestPageModel.LengthThreshold.Min;
                    m_LengthMeterSettings.Settings.MaxValue = m_cableTestPageModel.LengthThreshold.Max;
                }
            }
        }

        protected override void OnInitializeView()
        {
            // Both models are fetched with instance id 1 and cast to their concrete types.
            m_cableTestPageModel = (CableTestPageModel)PageModelProvider.GetPageModel(new
                                                            PageModelID(typeof(CableTestPageModel), 1));
            m_expertModePageModel = (ExpertModePageModel)PageModelProvider.GetPageModel(new
                                                            PageModelID(typeof(ExpertModePageModel), 1));
		    // The filter callbacks tell each model which interface objects to request.
		    m_cableTestPageModel.Request(GetCableTestPageModelFilteredObjectList<IBaseObject>);
            m_expertModePageModel.Request(GetExpertModePageModelFilteredObjectList<IBaseObject>);
            // The setting is fetched by name and cast to SuiSetting<int>. Every later use of
            // m_lengthUnit depends on this cast.
            m_lengthUnit = (SuiSetting<int>)WorkContext.Services.GetService<ISettingManagerService>().
                                    GetSuiSetting("CableTest_LengthUnit");
            m_globalization = WorkContext.Services.GetService<IGlobalizationServices>();
            // Validation failures are routed to the page's ClientExceptionHandler.
            m_virtualKBValidator = new VirtualKBValidator(ClientExceptionHandler);

            // All fields above are set first. Then the wiring items are filled before
            // updateCableTestControls selects by index, and the keyboards are built before
            // setLengthControl adjusts their ranges.
            base.OnInitializeView();
            loadCableTestControls();
            SetVirtualKeyboard();
            updateCableTestControls();
            updateExpertModeControls();
        }

    }
}
