/*
 * Holds the editable state of the measurement settings screens for one test configuration file and
 * writes that state back when a screen saves. The constructor loads the selected .iolmcfg file, or
 * the default setup, into its own OLMAppModel. It then builds data elements for link definition,
 * element thresholds and link thresholds, fills them from cloned per-wavelength thresholds, and
 * passes power meter thresholds to the plug service. SaveModel with a presenter copies back the
 * part that presenter edits, writes the file and, when that file is the active configuration, also
 * updates the shared IAppModel. One shared instance comes from GetInstance and is dropped when the
 * last registered presenter unregisters, so the next call reloads from disk.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Diagnostics;
using Ralsanex.Kernos.Exceptions;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Health;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Trial;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.Utils;
using Ralsanex.Kernos.Windows.Forms.Controls;
using Ralsanex.Olm.Cuif.ApplicationLayer.Presenter;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Kernos.Configuration;
using Ralsanex.Kernos.TransmissionLine;

using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.UI.Framework.Service;
using Ralsanex.Olm.Cuif.Windows.Controls;
using Ralsanex.Olm.Instrument;
using Ralsanex.Otdr.Measure;
using Ralsanex.Otdr.Threshold;
using ThresholdValue = Ralsanex.Kernos.Threshold.ThresholdValue;
using TestConfigurationListModel = Ralsanex.Olm.Cuif.ApplicationLayer.Model.TestConfigurationListModel;
using Ralsanex.Otdr.Instrument;


namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    
    /// <summary>
    /// Model class for measurement settings
    /// </summary>
    public class MeasurementSettingsModel : IMvpModel
    {
        #region Private field

        /// <summary>
        /// Index into the default data's OlmMeasures; the default IOR and backscatter are read from
        /// that measure's first OTDR parameter set.
        /// </summary>
        private const int MEASUREMENT_INDEX = 0;

        private const double DEFAULT_WAVELENGTH = 1310.0;

        /// <summary>
        /// Shared application model from the service container. It receives edited values only in
        /// SaveModel, and only when the saved file is the one named in
        /// Settings.Default.SelectedFile.
        /// </summary>
        private IAppModel appModel;
        /// <summary>
        /// When null, both power meter threshold builders do nothing. When set, it is cast to
        /// IThresholdService in the two setter methods.
        /// </summary>
        private IPlugService powerMeterPlugService;
        private Ralsanex.Kernos.Unit currentUnit;
        /// <summary>
        /// A separate OLMAppModel loaded with the file being edited. Every data element is filled
        /// from it, and every save writes into it before the file is stored.
        /// </summary>
        private OLMAppModel selectedFileappModel;
        private readonly IWorkContext workContext;
        /// <summary>
        /// Set by GetInstance on first use and cleared by UnRegisterMvpPresenter when no presenter
        /// remains.
        /// </summary>
        private static MeasurementSettingsModel instance;
        /// <summary>
        /// Presenters currently using the singleton. Its count decides when the instance and its
        /// dictionaries are released.
        /// </summary>
        private readonly List<IMvpPresenter> registeredMvpPresenters;

        /// <summary>
        /// Data elements are the values presenters bind to. Each is created once in
        /// createDataElements and later given its value by the set methods.
        /// </summary>
        private VariableDataElement<double> ior;
        private VariableDataElement<double> backScatter;

        //Custom Identifier
        private VariableDataElement<List<CustomIdentifier>> customIdentifiers;

        //Splitter Ratios
        private FixedDataElement<OLMAppModel.SplitterRatio> stage1SplitterRatio;
        private FixedDataElement<OLMAppModel.SplitterRatio> stage2SplitterRatio;
        private FixedDataElement<OLMAppModel.SplitterRatio> stage3SplitterRatio;

        //Element Thresholds
        private VariableDataElement<double> spliceLoss;
        private VariableDataElement<double> connectorLoss;
        private VariableDataElement<double> connectorReflectance;
        private VariableDataElement<double> splitterLoss;
        /// <summary>
        /// Current wavelength for the element threshold screen. Every element lookup in thresholds
        /// uses its Value as the key, so a value with no entry there makes the indexer throw
        /// KeyNotFoundException.
        /// </summary>
        private FixedDataElement<string> wavelengthsSupportedForElement;
        private FixedDataElement<OLMAppModel.SplitterRatio> splitterRatios;
        private string selectedFileName = string.Empty;
        /// <summary>
        /// Working copies of the selected file's thresholds, keyed by wavelength text. Element and
        /// link values are read from these objects, and SaveModel copies the dictionary back into
        /// the file model.
        /// </summary>
        private Dictionary<string, BasicThreshold> thresholds;
        /// <summary>
        /// Clones of the file model's default thresholds, keyed the same way and exposed through
        /// DefaultThresholds.
        /// </summary>
        private Dictionary<string, BasicThreshold> defaultThresholds;
        /// <summary>
        /// False when the selected configuration is predefined. It also stays false when
        /// TestConfigurationListModel.GetInstance returns null. It is passed to the threshold
        /// service as its editable flag.
        /// </summary>
        private bool dataEditable;
        private Dictionary<string, BasicThreshold> backupThresholds;
        private VariableDataElement<bool> applyElementPassFailThresholds;
        

        //Link Threshold
        private FixedDataElement<string> linkLengthThreshold;
        private VariableDataElement<double> linkLengthMin;
        private VariableDataElement<double> linkLengthMax;
        /// <summary>
        /// Current wavelength for the link threshold screen. It is taken from the instrument's list
        /// at creation and is never set from the file. Its Value keys every link loss and ORL
        /// lookup.
        /// </summary>
        private FixedDataElement<string> wavelengthsSupportedForLink;
        private VariableDataElement<double> linkLossMin;
        private VariableDataElement<double> linkLossMax;
        private VariableDataElement<double> linkOrl;
        private FixedDataElement<string> linkLossActivated;
        private FixedDataElement<string> linkOrlActivated;

        #endregion

        #region Constrcutor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="workContext"></param>
        private MeasurementSettingsModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();

            appModel = workContext.Services.GetService<IAppModel>();
            // The steps must run in this order. The file must be loaded before the elements read
            // from it. The elements and the three dictionaries must exist before setLinkDefinition
            // and setThresholds assign into them.
            getSelectedFileData();
            createDataElements();            
            setLinkDefinition();
            setThresholds();
            // Read once here; CurrentUnit does not follow later changes to this setting.
            currentUnit = Properties.Settings.Default.DistanceUnit;
            powerMeterPlugService = workContext.Services.GetService<IPlugManagerService>().PowerMeterPlug;
            // The plug service must be fetched before these two calls, because each checks it for
            // null. The default list reaches the service before the list from the selected file.
            createDefaultPowerMeterThresholds();
            createPowerMeterThresholds();
        }

        /// <summary>
        /// Decides which file is edited and loads it into selectedFileappModel. Example:
        /// SelectedFile "Site A" gives GetSetupPath() + "\Site A.iolmcfg". If that file is missing
        /// or fails to load, the default data is used and the name becomes DefaultSetup, so a later
        /// save writes DefaultSetup.iolmcfg. With no list model, the name stays empty and the path
        /// checked ends in just the extension.
        /// </summary>
        private void getSelectedFileData()
        {
            //Get the name of the selected file
            if (TestConfigurationListModel.GetInstance(workContext) != null)
            {
                dataEditable = !TestConfigurationListModel.GetInstance(workContext).IsSelectedFilePredefined;
                selectedFileName = TestConfigurationListModel.GetInstance(workContext).SelectedFile;
            }
            //Load the data related to the selected file
            selectedFileappModel = new OLMAppModel(workContext);

            //Check if file exists, the settings will change if the user has already used the menu Identity -> Select
            if (System.IO.File.Exists(selectedFileappModel.GetSetupPath() + "\\" + selectedFileName + ".iolmcfg"))
            {
                // An exception of any type from loading leads to the same fallback as a missing
                // file.
                try
                {
                    selectedFileappModel.OlmData = OlmStorage.Load(selectedFileappModel.GetSetupPath() + "\\" + selectedFileName + ".iolmcfg");
                }
                catch (Exception)
                {
                    //The current file cannot be loaded, fall back to the default setup
                    selectedFileappModel.OlmData = selectedFileappModel.DefaultOlmData;
                    selectedFileName = @"DefaultSetup";
                }
            }
            else
            {
                selectedFileappModel.OlmData = selectedFileappModel.DefaultOlmData;
                selectedFileName = @"DefaultSetup";
            }

            //Make a check if the selected wavelengths are still supported by connected instrument
            TestConfigValidations testConfigValidObj = new TestConfigValidations(workContext, selectedFileappModel);
        }

        /// <summary>
        /// Builds the link definition elements. IOR and backscatter take the selected file's value
        /// and a default from the default data's first measure, first OTDR parameter set and first
        /// fiber characteristics entry. The constant pairs 1.0/2.0 and -91.87/-71.87 are passed
        /// with them. An empty collection at any of those indexes throws.
        /// </summary>
        private void createLinkDefinitionDataElements()
        {
            ior = new VariableDataElement<double>(@"IOR",selectedFileappModel.IOR,
                selectedFileappModel.DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[0].PhysicalFiberCharacteristics[0].Ior,
                EDataElementState.EDataElementStateEditable, 1.0, 2.0);

            backScatter = new VariableDataElement<double>(@"BackScatter", selectedFileappModel.BackScatter,
                selectedFileappModel.DefaultOlmData.OlmMeasures[MEASUREMENT_INDEX].OtdrParameters[0].PhysicalFiberCharacteristics[0].Rbs,
                EDataElementState.EDataElementStateEditable, -91.87, -71.87);

            // The stage choices add Unknown and None to the seven numeric ratios. This differs
            // from the element splitter list built in createElementThresholdDataElements, which
            // has only the seven ratios.
            var splitterRatioCollection = new Dictionary<OLMAppModel.SplitterRatio, object>();
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ETwo, Properties.Resources.CMB_ITEM_SR_TWO);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EFour, Properties.Resources.CMB_ITEM_SR_FOUR);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EEight, Properties.Resources.CMB_ITEM_SR_EIGHT);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ESixteen, Properties.Resources.CMB_ITEM_SR_SIXTEEN);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EThirtyTwo, Properties.Resources.CMB_ITEM_SR_THIRTY_TWO);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ESixtyFour, Properties.Resources.CMB_ITEM_SR_SIXTY_FOUR);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EOneTwentyEight, Properties.Resources.CMB_ITEM_SR_ONE_TWENTY_EIGHT);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EUnknown, Properties.Resources.CMB_ITEM_SR_UNKNOWN);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ENone, Properties.Resources.CMB_ITEM_NONE);

            // All three stages share one choice dictionary. Each stage takes its value and default
            // from the matching Stage properties of the file model.
            stage1SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>(@"Stage1SplitterRatio",
                selectedFileappModel.Stage1SplitterRatio, selectedFileappModel.DefaultStage1SplitterRatio, EDataElementState.EDataElementStateEditable,
                splitterRatioCollection);

            stage2SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>(@"Stage2SplitterRatio", selectedFileappModel.Stage2SplitterRatio, 
                selectedFileappModel.DefaultStage2SplitterRatio, EDataElementState.EDataElementStateEditable, splitterRatioCollection);

            stage3SplitterRatio = new FixedDataElement<OLMAppModel.SplitterRatio>(@"Stage3SplitterRatio", selectedFileappModel.Stage3SplitterRatio, 
                selectedFileappModel.DefaultStage3SplitterRatio, EDataElementState.EDataElementStateEditable, splitterRatioCollection);

            customIdentifiers = new VariableDataElement<List<CustomIdentifier>>(selectedFileappModel.CustomIdentifiers,
                selectedFileappModel.DefaultCustomIdentfiers, EDataElementState.EDataElementStateEditable, selectedFileappModel.DefaultCustomIdentfiers,
                selectedFileappModel.DefaultCustomIdentfiers);
        }
        
        private void createElementThresholdDataElements()
        {
            // The element threshold values start as NaN and get their real values in
            // setElementThresholds. Their defaults come from the default threshold of the file's
            // first supported wavelength, so that list must be non-empty and its first entry must
            // be a key of DefaultThreshold.
            spliceLoss = new VariableDataElement<double>(@"Splice Loss", double.NaN, selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].SpliceLoss.Fail,
                EDataElementState.EDataElementStateEditable, 0.015, 5.000);

            connectorLoss = new VariableDataElement<double>(@"Connector Loss", double.NaN, selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].ConnectorLoss.Fail,
                EDataElementState.EDataElementStateEditable, 0.015, 5.000);

            connectorReflectance = new VariableDataElement<double>(@"Connector Reflectance", double.NaN, selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].Reflectance.Fail,
                EDataElementState.EDataElementStateEditable, -80, 0);

            // The splitter loss default uses only the first splitter type of that default
            // threshold.
            splitterLoss = new VariableDataElement<double>(@"Splitter Loss", double.NaN, selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].SplitterTypes[0].Loss.Fail,
                EDataElementState.EDataElementStateEditable, 2.500, 26);

            // The wavelength choices come from the connected instrument, not from the file. With
            // two or more wavelengths an extra any-wavelength entry is appended; with exactly one,
            // it is not. An instrument that reports none makes supportedWavelengthList[0] throw
            // ArgumentOutOfRangeException.
            var supportedWavelengthList = new List<string>();
            foreach (string wavelength in workContext.Services.GetService<IInstrumentManager>().SupportedWavelengths.Values)
            {
                supportedWavelengthList.Add(wavelength);
            }

            // --- Allow a virtual All wavelength selection that contains all the wavelength that are supported
            if (supportedWavelengthList.Count > 1)
                supportedWavelengthList.Add(Properties.Resources.SC_ANY_WAVELENGTH);

            wavelengthsSupportedForElement = new FixedDataElement<string>(@"Wavelength Supported",supportedWavelengthList[0], supportedWavelengthList[0],EDataElementState.EDataElementStateEditable, supportedWavelengthList);

            // Starts false; setPassFailThresholdActivation can only change it to true.
            applyElementPassFailThresholds = new VariableDataElement<bool>(@"Element Threshold Activated", false, true, EDataElementState.EDataElementStateEditable, true, true);

            // Only the seven numeric ratios are offered, matching the seven cases handled in
            // setSplitterRatio.
            var splitterRatioCollection = new Dictionary<OLMAppModel.SplitterRatio, object>();
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ETwo, Properties.Resources.CMB_ITEM_SR_TWO);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EFour, Properties.Resources.CMB_ITEM_SR_FOUR);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EEight, Properties.Resources.CMB_ITEM_SR_EIGHT);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ESixteen, Properties.Resources.CMB_ITEM_SR_SIXTEEN);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EThirtyTwo, Properties.Resources.CMB_ITEM_SR_THIRTY_TWO);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.ESixtyFour, Properties.Resources.CMB_ITEM_SR_SIXTY_FOUR);
            splitterRatioCollection.Add(OLMAppModel.SplitterRatio.EOneTwentyEight, Properties.Resources.CMB_ITEM_SR_ONE_TWENTY_EIGHT);

            // --- Default Loss value is for 1:2 splitter
            splitterRatios = new FixedDataElement<OLMAppModel.SplitterRatio>(@"Splitter Ratios", OLMAppModel.SplitterRatio.ETwo, OLMAppModel.SplitterRatio.ETwo, EDataElementState.EDataElementStateEditable, splitterRatioCollection);
        }

        /// <summary>
        /// Builds the link threshold elements. Both link length bounds get minCompareValue and
        /// maxCompareValue (0 and 300000). Link loss gets the pair 0 and 99.999, and ORL gets 15
        /// and 40. Every value starts as NaN until setLinkThresholds assigns it.
        /// </summary>
        private void createLinkThresholdDataElements()
        {
            double minCompareValue = 0.0;
            double maxCompareValue = 300000.0;
            double defaultLinkLengthMin = selectedFileappModel.DefaultLinkLengthMin.Fail;
            double defaultLinkLengthMax = selectedFileappModel.DefaultLinkLengthMax.Fail;
            //Link Length Objects
            var thresholdApplicability = new Dictionary<string, object>();
            // The keys are the English state strings that getThresholdValue returns and the save
            // methods compare against. The values are localized display texts. The same dictionary
            // also serves linkLossActivated.
            thresholdApplicability.Add(@"None", Properties.Resources.CMB_ITEM_NONE);
            thresholdApplicability.Add(@"Min. only", Properties.Resources.CMB_ITEM_MIN_ONLY);
            thresholdApplicability.Add(@"Max. only", Properties.Resources.CMB_ITEM_MAX_ONLY);
            thresholdApplicability.Add(@"Min. and Max.", Properties.Resources.CMB_ITEM_MIN_MAX);

            // Starts at Min. only, with a default derived from the default setup's link length
            // applicability. setLinkLengthThreshold later replaces the value with the state read
            // from the file.
            linkLengthThreshold = new FixedDataElement<string>(@"LinkLengthThreshold", @"Min. only", getThresholdValue(selectedFileappModel.DefaultLinkLengthMin, selectedFileappModel.DefaultLinkLengthMax), EDataElementState.EDataElementStateEditable, thresholdApplicability);

            linkLengthMin = new VariableDataElement<double>(@"LinkLengthMin", double.NaN,
                defaultLinkLengthMin, EDataElementState.EDataElementStateEditable, minCompareValue, maxCompareValue);

            linkLengthMax = new VariableDataElement<double>(@"LinkLengthMax", double.NaN,
                defaultLinkLengthMax, EDataElementState.EDataElementStateEditable, minCompareValue, maxCompareValue);
            // Built the same way as the element wavelength list, again from the instrument, so
            // both screens start on the instrument's first wavelength.
            var supportedWavelengthList = new List<string>();
            foreach (string wavelength in workContext.Services.GetService<IInstrumentManager>().SupportedWavelengths.Values)
            {
                supportedWavelengthList.Add(wavelength);
            }

            // --- Allow a virtual All wavelength selection that contains all the wavelength that are supported
            if (supportedWavelengthList.Count > 1)
                supportedWavelengthList.Add(Properties.Resources.SC_ANY_WAVELENGTH);

            wavelengthsSupportedForLink = new FixedDataElement<string>(@"Wavelength Supported", supportedWavelengthList[0],
                supportedWavelengthList[0], EDataElementState.EDataElementStateEditable, supportedWavelengthList);

            //Link Loss Objects
            linkOrl = new VariableDataElement<double>(@"LinkOrl", double.NaN,
                selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].SpanOrl.Fail,
                EDataElementState.EDataElementStateEditable, 15.000, 40.000);

            // ORL can only be off or an upper bound, so this list has just two choices.
            var linkOrlApplicability = new Dictionary<string, object>();
            linkOrlApplicability.Add(@"None", Properties.Resources.CMB_ITEM_NONE);
            linkOrlApplicability.Add(@"Max. only", Properties.Resources.CMB_ITEM_MAX_ONLY);

            linkOrlActivated = new FixedDataElement<string>(@"LinkOrlActivated", @"Max. only",
                @"Max. only", EDataElementState.EDataElementStateEditable,
                linkOrlApplicability);

            // The link loss and ORL defaults are read from the default threshold of the file's
            // first supported wavelength, like the element defaults.
            linkLossMin = new VariableDataElement<double>(@"LinkLossMin", double.NaN,
                selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].MinimumSpanLoss.Fail,
                EDataElementState.EDataElementStateEditable, 0, 99.999);

            linkLossMax = new VariableDataElement<double>(@"LinkLossMax", double.NaN,
                selectedFileappModel.DefaultThreshold[selectedFileappModel.SupportedWavelengths[0]].MaximumSpanLoss.Fail,
                EDataElementState.EDataElementStateEditable, 0, 99.999);

            linkLossActivated = new FixedDataElement<string>(@"LinkLossActivated", @"Min. and Max.", @"Min. and Max.", EDataElementState.EDataElementStateEditable, thresholdApplicability);
        }
        
        /// <summary>
        /// Creates all elements and the three empty dictionaries. It must run before any set
        /// method, since those assign Value on these objects and fill these dictionaries.
        /// </summary>
        private void createDataElements()
        {
            createLinkDefinitionDataElements();
            createElementThresholdDataElements();
            createLinkThresholdDataElements();

            thresholds = new Dictionary<string, BasicThreshold>();
            defaultThresholds = new Dictionary<string, BasicThreshold>();
            backupThresholds = new Dictionary<string, BasicThreshold>();
        }

        /// <summary>
        /// Link length comes straight from selectedFileappModel. Link loss and ORL come from
        /// thresholds under the current link wavelength, so thresholds must already be filled.
        /// </summary>
        private void setLinkThresholds()
        {
            setLinkLengthThreshold();
            setMinLinkLength();
            setMaxLinkLength();
            setLinkLossActivation();
            setMinLinkLoss();
            setMaxLinkLoss();
            setLinkOrlActivation();
            setLinkOrl();
        }

        private void setLinkOrl()
        {
            // A null SpanOrl leaves linkOrl at its previous value, which is NaN on first load.
            if (thresholds[wavelengthsSupportedForLink.Value].SpanOrl != null)
                linkOrl.Value = thresholds[wavelengthsSupportedForLink.Value].SpanOrl.Fail;
        }

        /// <summary>
        /// Applicable SpanOrl gives Max. only and an editable ORL value; otherwise None and a
        /// read-only value. A null SpanOrl leaves both the text and the state unchanged.
        /// </summary>
        private void setLinkOrlActivation()
        {
            if (thresholds[wavelengthsSupportedForLink.Value].SpanOrl != null)
            {
                if (thresholds[wavelengthsSupportedForLink.Value].SpanOrl.Applicable)
                {
                    linkOrlActivated.Value = @"Max. only";
                    linkOrl.DataState = EDataElementState.EDataElementStateEditable;
                }
                else
                {
                    linkOrlActivated.Value = @"None";
                    linkOrl.DataState = EDataElementState.EDataElementStateReadonly;
                }
            }
        }

        private void setMaxLinkLoss()
        {
            // A null bound is skipped and the previous value is kept.
            if (thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss != null)
                linkLossMax.Value = thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss.Fail;
        }

        private void setMinLinkLoss()
        {
            if (thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss != null)
                linkLossMin.Value = thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss.Fail;
        }

        /// <summary>
        /// Runs only when both span loss bounds exist; otherwise the activation text and data
        /// states keep their previous values. A bound not in use goes to the information state.
        /// Example: minimum not applicable and maximum applicable gives Max. only, so only
        /// linkLossMax stays editable.
        /// </summary>
        private void setLinkLossActivation()
        {
            if ((thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss != null)
                && (thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss != null))
            {
                string thresholdApplicableString = getThresholdValue(thresholds[wavelengthsSupportedForLink.Value].MinimumSpanLoss,
                    thresholds[wavelengthsSupportedForLink.Value].MaximumSpanLoss);
                
                linkLossActivated.Value = thresholdApplicableString;
                
                switch (thresholdApplicableString)
                {
                    case @"None":
                        linkLossMin.DataState = EDataElementState.EDataElementStateInformation;
                        linkLossMax.DataState = EDataElementState.EDataElementStateInformation;
                        break;
                    case @"Min. and Max.":
                        linkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                        linkLossMax.DataState = EDataElementState.EDataElementStateEditable;
                        break;
                    case @"Min. only":
                        linkLossMin.DataState = EDataElementState.EDataElementStateEditable;
                        linkLossMax.DataState = EDataElementState.EDataElementStateInformation;
                        break;
                    case @"Max. only":
                        linkLossMin.DataState = EDataElementState.EDataElementStateInformation;
                        linkLossMax.DataState = EDataElementState.EDataElementStateEditable;
                        break;
                }
            }
        }

        /// <summary>
        /// Turns two Applicable flags into one of the four state strings. Example: min true and max
        /// false gives Min. only; both false gives None. A null argument throws
        /// NullReferenceException when Applicable is read.
        /// </summary>
        private static string getThresholdValue(ThresholdValue minLinkValue, ThresholdValue maxLinkValue)
        {
            bool minLinkLength = false;
            bool maxLinkLength = false;
            string thresholdApplicability = string.Empty;

            minLinkLength = minLinkValue.Applicable;
            maxLinkLength = maxLinkValue.Applicable;

            if (minLinkLength && maxLinkLength)
                thresholdApplicability = @"Min. and Max.";
            else if (minLinkLength)
                thresholdApplicability = @"Min. only";
            else if (maxLinkLength)
                thresholdApplicability = @"Max. only";
            else
                thresholdApplicability = @"None";
            
            return thresholdApplicability;
        }

        /// <summary>
        /// Reads applicability from the file's single link length pair, which is not stored per
        /// wavelength. The data states are then set with the same mapping used for link loss.
        /// </summary>
        private  void setLinkLengthThreshold()
        {
            string thresholdApplicability = getThresholdValue(selectedFileappModel.LinkLengthMin, selectedFileappModel.LinkLengthMax);
            linkLengthThreshold.Value = thresholdApplicability;
            switch (thresholdApplicability)
            {
                case @"None":
                    linkLengthMin.DataState = EDataElementState.EDataElementStateInformation;
                    linkLengthMax.DataState = EDataElementState.EDataElementStateInformation;
                    break;
                case @"Min. and Max.":
                    linkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                    linkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
                    break;
                case @"Min. only":
                    linkLengthMin.DataState = EDataElementState.EDataElementStateEditable;
                    linkLengthMax.DataState = EDataElementState.EDataElementStateInformation;
                    break;
                case @"Max. only":
                    linkLengthMin.DataState = EDataElementState.EDataElementStateInformation;
                    linkLengthMax.DataState = EDataElementState.EDataElementStateEditable;
                    break;
            }
        }

        private void setMinLinkLength()
        {
            // The Fail value is copied whether or not the bound is applicable, so an inactive
            // bound still shows its stored number.
            linkLengthMin.Value = selectedFileappModel.LinkLengthMin.Fail;
        }

        private void setMaxLinkLength()
        {
            linkLengthMax.Value = selectedFileappModel.LinkLengthMax.Fail;    
        }

        private void setElementThresholds()
        {
            // setWavelength runs first because every following step looks up thresholds with the
            // element wavelength it sets.
            setWavelength();

            setSplitterRatio();

            setPassFailThresholdActivation();

            setSpliceLoss();

            setConnectorLoss();

            setConnectorReflectance();

            setSplitterLoss();
        }

        private void setThresholds()
        {
            // Refills thresholds through a SortedDictionary, so entries are added in key order
            // under the default string comparer, whatever order the file model holds them in. Each
            // value is cloned twice, and thresholds keeps the second clones. Edits therefore reach
            // the file model only when SaveModel copies them back. A Clone result that is not a
            // BasicThreshold becomes null through the as cast.
            thresholds.Clear();
            /* Stage1, Stage2 and Stage3 may be stored in random order. To avoid this:
             * 1. Stored the items with Keys, such that the user implementation does not impact the stored data.
             * 2. Sort the dictionary on Key.
             * 3. Populate the dictionary from sorted dictionary.*/
            // --- It is mandatory to clone all existing result
            SortedDictionary<string, BasicThreshold> tempDictionary = new SortedDictionary<string, BasicThreshold>();
            foreach (KeyValuePair<string, BasicThreshold> kvp in selectedFileappModel.Thresholds)
            {
                tempDictionary.Add(kvp.Key, kvp.Value.Clone() as BasicThreshold);
            }
            foreach (KeyValuePair<string, BasicThreshold> kvp in tempDictionary)
            {
                thresholds.Add(kvp.Key, kvp.Value.Clone() as BasicThreshold);
            }

            // --- Update the default threshold collection
            defaultThresholds.Clear();
            foreach (KeyValuePair<string, BasicThreshold> kvp in selectedFileappModel.DefaultThreshold)
            {
                defaultThresholds.Add(kvp.Key, kvp.Value.Clone() as BasicThreshold);
            }
            // Both calls depend on thresholds having just been filled. Link thresholds are set
            // before element thresholds.
            setLinkThresholds();
            setElementThresholds();
        }

        private void setSplitterRatio()
        {
            // Maps the first splitter type's numeric ratio to the enum. Example: Ratio 32 selects
            // EThirtyTwo. A ratio outside the seven cases keeps the previous choice, ETwo on first
            // load.
            switch (thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[0].Ratio)
            {
                case 2:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.ETwo;
                    break;
                case 4:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.EFour;
                    break;
                case 8:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.EEight;
                    break;
                case 16:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.ESixteen;
                    break;
                case 32:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.EThirtyTwo;
                    break;
                case 64:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.ESixtyFour;
                    break;
                case 128:
                    splitterRatios.Value = OLMAppModel.SplitterRatio.EOneTwentyEight;
                    break;
            }
        }
        
        private void setSplitterLoss()
        {
            // Only the first splitter type is shown, although saveElementThresholds updates the
            // flags of every splitter type.
            if(thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[0].Loss != null)
                splitterLoss.Value = thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[0].Loss.Fail;
        }

        private void setConnectorReflectance()
        {
            if(thresholds[wavelengthsSupportedForElement.Value].Reflectance != null)
                connectorReflectance.Value = thresholds[wavelengthsSupportedForElement.Value].Reflectance.Fail;
        }

        private void setConnectorLoss()
        {
            if(thresholds[wavelengthsSupportedForElement.Value].ConnectorLoss != null)
                connectorLoss.Value = thresholds[wavelengthsSupportedForElement.Value].ConnectorLoss.Fail;
        }

        private void setWavelength()
        {
            // Uses the file's first supported wavelength in place of the instrument-based initial
            // value. The element lookups that follow therefore use the file's wavelength text.
            wavelengthsSupportedForElement.Value = selectedFileappModel.SupportedWavelengths[0];
        }

        private void setSpliceLoss()
        {
            if ((thresholds[wavelengthsSupportedForElement.Value].SpliceLoss!=null))
                spliceLoss.Value = thresholds[wavelengthsSupportedForElement.Value].SpliceLoss.Fail;
        }

        private void setPassFailThresholdActivation()
        {
            // Sets the flag true if any of the four element thresholds exists and is applicable.
            // It never sets it false, so if none applies the flag keeps its earlier value.
            // Example: only Reflectance applicable still turns the flag on, and a later element
            // save then makes all four applicable.
            if (thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[0].Loss!=null && thresholds[wavelengthsSupportedForElement.Value].SplitterTypes[0].Loss.Applicable)
                applyElementPassFailThresholds.Value = true;

            if (thresholds[wavelengthsSupportedForElement.Value].Reflectance != null && thresholds[wavelengthsSupportedForElement.Value].Reflectance.Applicable)
                applyElementPassFailThresholds.Value = true;

            if (thresholds[wavelengthsSupportedForElement.Value].ConnectorLoss != null && thresholds[wavelengthsSupportedForElement.Value].ConnectorLoss.Applicable)
                applyElementPassFailThresholds.Value = true;

            if (thresholds[wavelengthsSupportedForElement.Value].SpliceLoss != null && thresholds[wavelengthsSupportedForElement.Value].SpliceLoss.Applicable)
                applyElementPassFailThresholds.Value = true;
        }

        private void setLinkDefinition()
        {
            // Copies the link definition values from the file model into the elements. No
            // wavelength lookup is involved.
            setCustomIdentifiers();

            setSplitterRatios();

            setIOR();

            setBackscatter();
        }

        private void setBackscatter()
        {
            backScatter.Value = selectedFileappModel.BackScatter;
        }

        private void setIOR()
        {
            ior.Value = selectedFileappModel.IOR;
        }

        private void setSplitterRatios()
        {
            stage1SplitterRatio.Value = selectedFileappModel.Stage1SplitterRatio;
            stage2SplitterRatio.Value = selectedFileappModel.Stage2SplitterRatio;
            stage3SplitterRatio.Value = selectedFileappModel.Stage3SplitterRatio;
        }

        private void setCustomIdentifiers()
        {
            customIdentifiers.Value = selectedFileappModel.CustomIdentifiers;
        }

        /// <summary>
        /// Saves link length model.
        /// </summary>
        private void saveLinkLengthData()
        {
            // Turns the chosen text back into two Applicable flags; a text matching none of the
            // four strings leaves both false. The Fail values are written in every case, so a
            // disabled bound still keeps the number last entered.
            bool linkLengthMinFlag = false;
            bool linkLengthMaxFlag = false;

            if (LinkLengthThreshold.Value == @"None")
            {
                linkLengthMinFlag = false;
                linkLengthMaxFlag = false;
            }

            else if (LinkLengthThreshold.Value == @"Min. and Max.")
            {
                linkLengthMinFlag = true;
                linkLengthMaxFlag = true;
            }
            else if (LinkLengthThreshold.Value == @"Min. only")
            {
                linkLengthMinFlag = true;
                linkLengthMaxFlag = false;
            }
            else if (LinkLengthThreshold.Value == @"Max. only")
            {
                linkLengthMinFlag = false;
                linkLengthMaxFlag = true;
            }

            selectedFileappModel.LinkLengthMin.Fail = (double)linkLengthMin.Value;
            selectedFileappModel.LinkLengthMin.Applicable = linkLengthMinFlag;

            selectedFileappModel.LinkLengthMax.Fail = (double)LinkLengthMax.Value;
            selectedFileappModel.LinkLengthMax.Applicable = linkLengthMaxFlag;
        }

        //create pm thresholds from datasheet with min value from testcurrent
        private void createDefaultPowerMeterThresholds()
        {
            // Builds the power meter defaults from the shared appModel's default data, not from
            // the selected file, using only the first PM measure. Each non-null threshold becomes
            // one object for its wavelength, with Minimum Power and Maximum Power items in dBm.
            // With no PM measures, an empty list is still passed to the service. The empty catch
            // means no exception from here leaves construction.
            try
            {
                if (powerMeterPlugService != null)
                {
                    var thresholdObjectCollection = new List<MeasureThresholdObject>();

                    if (appModel.DefaultOlmData.PMMeasures != null && appModel.DefaultOlmData.PMMeasures.Count > 0)
                    {
                        double wavelength = double.NaN;
                        PMMeasure pmMeasure = appModel.DefaultOlmData.PMMeasures[0];
                        foreach (BasicPMThreshold powerMeterThreshold in pmMeasure.Thresholds.Elements)
                        {
                            if (powerMeterThreshold != null)
                            {
                                string unitType = Properties.Resources.UNIT_DBM;
                                wavelength = powerMeterThreshold.Wavelength;
                                var thresholdItem = new List<ThresholdItem>();
                                var minPowerDataEntity = new DataEntity(powerMeterThreshold.MinimumPower.Fail, unitType);
                                var minPowerThresholdItem = new ThresholdItem(@"Minimum Power", minPowerDataEntity,
                                    powerMeterThreshold.MinimumPower.Applicable);
                                thresholdItem.Add(minPowerThresholdItem);

                                var maxPowerDataEntity = new DataEntity(powerMeterThreshold.MaximumPower.Fail, unitType);
                                var maxPowerThresholdItem = new ThresholdItem(@"Maximum Power", maxPowerDataEntity,
                                    powerMeterThreshold.MaximumPower.Applicable);
                                thresholdItem.Add(maxPowerThresholdItem);

                                var thresholdObject = new MeasureThresholdObject(wavelength, thresholdItem, null);

                                thresholdObjectCollection.Add(thresholdObject);
                            }
                        }
                    }
                    setDefaultPowerMeterThresholds(thresholdObjectCollection);
                }
            }
            catch
            {
            }
        }

        private void createPowerMeterThresholds()
        {
            // Same shape as the default builder, but reads the selected file's data. It also
            // requires Thresholds and Elements to exist before looping.
            try
            {
                if (powerMeterPlugService != null)
                {
                    var thresholdObjectCollection = new List<MeasureThresholdObject>();

                    if (selectedFileappModel.OlmData.PMMeasures != null && selectedFileappModel.OlmData.PMMeasures.Count > 0)
                    {
                        double wavelength = double.NaN;
                        PMMeasure pmMeasure = selectedFileappModel.OlmData.PMMeasures[0];
                        if ((pmMeasure.Thresholds != null) && (pmMeasure.Thresholds.Elements != null))
                        {
                            // A Fail value below minThresholdOutOfRange or above
                            // maxThresholdOutOfRange is replaced by the fixed value noted beside
                            // it. The replacement is written into the threshold object held by
                            // selectedFileappModel.OlmData. A NaN Fail is false in both
                            // comparisons and so is kept.
                            const double minThresholdOutOfRange = 1.0023052380779025E-13;
                            const double maxThresholdOutOfRange = 1.0;
                            foreach (BasicPMThreshold powerMeterThreshold in pmMeasure.Thresholds.Elements)
                            {
                                if (powerMeterThreshold != null)
                                {
                                    string unitType = Properties.Resources.UNIT_DBM;
                                    wavelength = powerMeterThreshold.Wavelength;
                                    var thresholdItem = new List<ThresholdItem>();
                                    if ((powerMeterThreshold.MinimumPower.Fail < minThresholdOutOfRange) || (powerMeterThreshold.MinimumPower.Fail > maxThresholdOutOfRange))
                                    {
                                        powerMeterThreshold.MinimumPower.Fail = 31.6227766016838E-09; // -45 dBM default
                                    }
                                    var minPowerDataEntity = new DataEntity(powerMeterThreshold.MinimumPower.Fail, unitType);
                                    var minPowerThresholdItem = new ThresholdItem(@"Minimum Power", minPowerDataEntity,
                                        powerMeterThreshold.MinimumPower.Applicable);
                                    thresholdItem.Add(minPowerThresholdItem);

                                    if ((powerMeterThreshold.MaximumPower.Fail < minThresholdOutOfRange) || (powerMeterThreshold.MaximumPower.Fail > maxThresholdOutOfRange))
                                    {
                                        powerMeterThreshold.MaximumPower.Fail = 0.03162277660168379; // 15 dBM default
                                    }
                                    var maxPowerDataEntity = new DataEntity(powerMeterThreshold.MaximumPower.Fail, unitType);
                                    var maxPowerThresholdItem = new ThresholdItem(@"Maximum Power", maxPowerDataEntity,
                                        powerMeterThreshold.MaximumPower.Applicable);
                                    thresholdItem.Add(maxPowerThresholdItem);

                                    var thresholdObject = new MeasureThresholdObject(wavelength, thresholdItem, null);

                                    thresholdObjectCollection.Add(thresholdObject);
                                }
                            }
                        }
                    }
                    setPowerMeterThresholds(thresholdObjectCollection);
                }
            }
            catch
            {
            }
        }

        private void setPowerMeterThresholds(List<MeasureThresholdObject> powerMeterThresholdList)
        {
            // The cast throws InvalidCastException when the plug service does not implement
            // IThresholdService; the caller's catch absorbs it. Both setters set IsEditable from
            // dataEditable before passing their list.
            IThresholdService thresholdService = (IThresholdService)powerMeterPlugService;
            thresholdService.IsEditable = dataEditable;
            thresholdService.PowerMeterThresholds = powerMeterThresholdList;
        }

        private void setDefaultPowerMeterThresholds(List<MeasureThresholdObject> defaultPowerMeterThresholdList)
        {
            IThresholdService thresholdService = (IThresholdService)powerMeterPlugService;
            thresholdService.IsEditable = dataEditable;
            thresholdService.DefaultPowerMeterThresholds = defaultPowerMeterThresholdList;
        }

        #endregion
        #region Public Methods

        /// <summary>
        /// Interface call to save the model data
        /// </summary>
        /// <returns></returns>
        public bool SaveModel()
        {
            // Returns true without storing anything; saving is done by the overload that takes a
            // presenter.
            return true;
        }

        /// <summary>
        /// Get instance
        /// </summary>
        /// <returns>MeasurementSettingsModel object</returns>
        public static MeasurementSettingsModel GetInstance(IWorkContext workContext)
        {
            // The first call builds the instance with its workContext. Later calls return that
            // instance and ignore the argument until UnRegisterMvpPresenter clears it.
            if (instance == null)
            {
                instance = new MeasurementSettingsModel(workContext);
            }
            return instance;
        }

        /// <summary>
        /// Save the Values
        /// </summary>
        /// <returns></returns>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            // Only the part of the model matching the presenter's interface is written back,
            // checked in this order, so the first match wins. A presenter of none of the three
            // types saves only the thresholds and the file.
            if (mvpPresenter is IMvpPresenterSettingsLinkDefinition)
            {
                //Save Link Definition

                //Splitter Ratios
                selectedFileappModel.Stage1SplitterRatio = (OLMAppModel.SplitterRatio)stage1SplitterRatio.Value;
                selectedFileappModel.Stage2SplitterRatio = (OLMAppModel.SplitterRatio)stage2SplitterRatio.Value;
                selectedFileappModel.Stage3SplitterRatio = (OLMAppModel.SplitterRatio)stage3SplitterRatio.Value;

                //Custom Identifierss
                selectedFileappModel.CustomIdentifiers = (List<CustomIdentifier>)customIdentifiers.Value;

                // IOR and backscatter are written only from a link definition save. Link length is
                // handled in saveLinkThresholds.
                selectedFileappModel.IOR = ior.Value;
                selectedFileappModel.BackScatter = backScatter.Value;
            }
            else if (mvpPresenter is IMvpPresenterSettingsLinkThresholds)
            {
                //Save Link Thresholds
                saveLinkThresholds();
            }
            else if (mvpPresenter is IMvpPresenterSettingsElementThrshold)
            {
                //Save Element Thresholds
                saveElementThresholds();
            }

            // Every working threshold is copied back, whichever screen saved. The file model then
            // holds the same objects as thresholds, not copies.
            selectedFileappModel.Thresholds.Clear();
            foreach (KeyValuePair<string, BasicThreshold> kvp in thresholds)
            {
                selectedFileappModel.Thresholds.Add(kvp.Key, kvp.Value);
            }

            // The configuration list and the active configuration are updated only when the setup
            // file is written; this method returns what SaveSetup returns.
            bool saved = selectedFileappModel.SaveSetup(selectedFileName + ".iolmcfg");
            // When the write fails, nothing else is updated and false is returned.
            if (saved)
            {
                //Update the list file if to make sure that test configuration list will have latest threshold data
                TestConfigurationListModel.GetInstance(workContext).UpdateDataInList(selectedFileappModel);

                // --- If the current selected file is the same as the selected File in the model as the settins little save all
                // --- the current data in the appModel
                if (selectedFileName == Properties.Settings.Default.SelectedFile)
                {
                    // Runs only when the edited file is the one named in settings. Example: saving
                    // DefaultSetup while SelectedFile names another file updates the file and the
                    // list but leaves appModel as it was.
                    appModel.Stage1SplitterRatio = selectedFileappModel.Stage1SplitterRatio;
                    appModel.Stage2SplitterRatio = selectedFileappModel.Stage2SplitterRatio;
                    appModel.Stage3SplitterRatio = selectedFileappModel.Stage3SplitterRatio;
                    appModel.CustomIdentifiers = selectedFileappModel.CustomIdentifiers;

                    appModel.LinkLengthMax = selectedFileappModel.LinkLengthMax;
                    appModel.LinkLengthMin = selectedFileappModel.LinkLengthMin;

                    appModel.IOR = selectedFileappModel.IOR;
                    appModel.BackScatter = selectedFileappModel.BackScatter;

                    appModel.Thresholds = selectedFileappModel.Thresholds;                                
                    appModel.OlmData = selectedFileappModel.OlmData;

                    // Cleared and refilled from thresholds, so appModel.Thresholds ends up holding
                    // the same threshold objects as the working dictionary.
                    appModel.Thresholds.Clear();
                    foreach (KeyValuePair<string, BasicThreshold> kvp in thresholds)
                    {
                        appModel.Thresholds.Add(kvp.Key, kvp.Value);
                    }

                    //All the data will be save in OTDRMeasure Data object and then the setup will be save
                    appModel.SetConfigToMeasure();
                    
                    // The saved file stays the selected one, and its name is shown in the status
                    // strip.
                    Properties.Settings.Default.SelectedFile = selectedFileName;
                    workContext.Services.GetService<IStatusStripMessageService>().MessageText = selectedFileName;
                }
            }
            
            return saved;
        }

        /// <summary>
        /// Link length is saved once on the file model. ORL and span loss flags are applied to
        /// every wavelength entry in thresholds, not only the one shown. Example: Max. only for
        /// loss sets MinimumSpanLoss false and MaximumSpanLoss true on each entry. Only Applicable
        /// flags change; a null SpanOrl or span loss bound on any entry throws
        /// NullReferenceException.
        /// </summary>
        private void saveLinkThresholds()
        {
            //Save link length data
            saveLinkLengthData();

            //Save link loss data
            foreach (BasicThreshold threshold in thresholds.Values)
            {
                //link reflectance
                if (linkOrlActivated.Value == @"Max. only")
                    threshold.SpanOrl.Applicable = true;
                else
                    threshold.SpanOrl.Applicable = false;

                //link loss
                if (linkLossActivated.Value == @"Min. and Max.")
                {
                    threshold.MinimumSpanLoss.Applicable = true;
                    threshold.MaximumSpanLoss.Applicable = true;
                }
                else if (linkLossActivated.Value == @"Max. only")
                {
                    threshold.MinimumSpanLoss.Applicable = false;
                    threshold.MaximumSpanLoss.Applicable = true;
                }
                else if (linkLossActivated.Value == @"Min. only")
                {
                    threshold.MinimumSpanLoss.Applicable = true;
                    threshold.MaximumSpanLoss.Applicable = false;
                }
                else
                {
                    threshold.MinimumSpanLoss.Applicable = false;
                    threshold.MaximumSpanLoss.Applicable = false;
                }
            }
        }

        /// <summary>
        /// One on/off flag drives splice loss, connector loss, reflectance and the loss of every
        /// splitter type, in every wavelength entry. The Fail values are not touched.
        /// </summary>
        private void saveElementThresholds()
        {
            foreach (BasicThreshold threshold in thresholds.Values)
            {
                if (applyElementPassFailThresholds.Value)
                {
                    threshold.SpliceLoss.Applicable = true;
                    threshold.ConnectorLoss.Applicable = true;
                    threshold.Reflectance.Applicable = true;
                }
                else
                {
                    threshold.SpliceLoss.Applicable = false;
                    threshold.ConnectorLoss.Applicable = false;
                    threshold.Reflectance.Applicable = false;
                }

                foreach (SplitterThreshold splitterType in threshold.SplitterTypes)
                {
                    if (applyElementPassFailThresholds.Value)
                    {
                        splitterType.Loss.Applicable = true;
                    }
                    else
                    {
                        splitterType.Loss.Applicable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Registration of <paramref name="mvpPresenter"/>.
        /// </summary>
        /// <param name="mvpPresenter">
        /// <see cref="IMvpPresenter"/> object.
        /// </param>
        /// <paramref name="mvpPresenter"/>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Adds a presenter only once, so a repeated registration is ignored and a single
            // unregister removes it.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// Un registration of <paramref name="mvpPresenter"/>.
        /// </summary>
        /// <param name="mvpPresenter">
        /// <see cref="IMvpPresenter"/> object.
        /// </param>
        /// <paramref name="mvpPresenter"/>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // When the last presenter leaves, the working dictionaries are dropped and the
            // singleton is cleared, so the next GetInstance reloads the selected file from disk.
            // Removing a presenter that was not registered still runs the count check.
            registeredMvpPresenters.Remove(mvpPresenter);

            if (registeredMvpPresenters.Count == 0)
            {
                thresholds.Clear();
                thresholds = null;
                defaultThresholds = null;

                //Remove the existing singleton instance.
                instance = null;
            }
        }
        #endregion
        
        #region Properties

        /// <summary>
        /// Setting this after construction does not reach the threshold service, whose editable
        /// flag was set in the constructor.
        /// </summary>
        public bool DataEditable
        {
            get { return dataEditable; }
            set { dataEditable = value; }
        }
        public FixedDataElement<string> LinkOrlActivated
        {
            get { return linkOrlActivated; }
            set { linkOrlActivated = value; }
        }
    
        public FixedDataElement<string> LinkLossActivated
        {
            get { return linkLossActivated; }
            set { linkLossActivated = value; }
        }

        public VariableDataElement<double> LinkOrl
        {
            get { return linkOrl; }
            set { linkOrl = value; }
        }

        public VariableDataElement<double> LinkLossMax
        {
            get { return linkLossMax; }
            set { linkLossMax = value; }
        }

        public VariableDataElement<double> LinkLossMin
        {
            get { return linkLossMin; }
            set { linkLossMin = value; }
        }

        /// <summary>
        /// Starts as the empty dictionary from createDataElements; the property reads or replaces
        /// it.
        /// </summary>
        public Dictionary<string, BasicThreshold> BackupThresholds
        {
            get { return backupThresholds; }
            set { backupThresholds = value; }
        }

        /// <summary>
        /// Distance unit read from settings when the instance was built.
        /// </summary>
        public Unit CurrentUnit
        {
            get { return currentUnit; }
        }

        /// <summary>
        /// Clones of the file's default thresholds keyed by wavelength. It becomes null after the
        /// last presenter unregisters.
        /// </summary>
        public Dictionary<string, BasicThreshold> DefaultThresholds
        {
            get { return defaultThresholds; }
        }

        /// <summary>
        /// The dictionary that SaveModel copies back to the file. Replacing it through the setter
        /// changes what the next save writes.
        /// </summary>
        public Dictionary<string, BasicThreshold> Thresholds
        {
            get { return thresholds; }
            set { thresholds = value; }
        }

        /// <summary>
        /// Choice for the first splitter type of the current element wavelength, limited to the
        /// seven numeric ratios.
        /// </summary>
        public FixedDataElement<OLMAppModel.SplitterRatio> SplitterRatios
        {
            get { return splitterRatios; }
            set { splitterRatios = value; }
        }

        /// <summary>
        /// Its Value keys the link loss and ORL lookups in thresholds.
        /// </summary>
        public FixedDataElement<string> WavelengthsSupportedForLink
        {
            get { return wavelengthsSupportedForLink; }
            set { wavelengthsSupportedForLink = value; }
        }

        /// <summary>
        /// Its Value keys every element threshold lookup. After construction it holds the file's
        /// first supported wavelength.
        /// </summary>
        public FixedDataElement<string> WavelengthsSupportedForElements
        {
            get { return wavelengthsSupportedForElement; }
            set { wavelengthsSupportedForElement = value; }
        }

        /// <summary>
        /// One flag for all element thresholds; saveElementThresholds applies it to every
        /// wavelength entry.
        /// </summary>
        public VariableDataElement<bool> ApplyElementPassFailThresholds
        {
            get { return applyElementPassFailThresholds; }
            set { applyElementPassFailThresholds = value; }
        }
        
        
        public VariableDataElement<double> SplitterLoss
        {
            get { return splitterLoss; }
            set { splitterLoss = value; }
        }

        public VariableDataElement<double> ConnectorReflectance
        {
            get { return connectorReflectance; }
            set { connectorReflectance = value; }
        }

        public VariableDataElement<double> ConnectorLoss
        {
            get { return connectorLoss; }
            set { connectorLoss = value; }
        }

        public VariableDataElement<double> SpliceLoss
        {
            get { return spliceLoss; }
            set { spliceLoss = value; }
        }

        /// <summary>
        /// The stage ratio elements are written back only when a link definition presenter saves.
        /// </summary>
        public FixedDataElement<OLMAppModel.SplitterRatio> Stage1SplitterRatio
        {
            get { return stage1SplitterRatio; }
            set { stage1SplitterRatio = value; }
        }

        public FixedDataElement<OLMAppModel.SplitterRatio> Stage2SplitterRatio
        {
            get { return stage2SplitterRatio; }
            set { stage2SplitterRatio = value; }
        }

        public FixedDataElement<OLMAppModel.SplitterRatio> Stage3SplitterRatio
        {
            get { return stage3SplitterRatio; }
            set { stage3SplitterRatio = value; }
        }

        public VariableDataElement<double> IOR
        {
            get { return ior; }
            set { ior = value; }
        }

        public VariableDataElement<double> BackScatter
        {
            get { return backScatter; }
            set { backScatter = value; }
        }

        public VariableDataElement<List<CustomIdentifier>> CustomIdentifiers
        {
            get { return customIdentifiers; }
            set { customIdentifiers = value; }
        }

        /// <summary>
        /// Its Value must be one of the four state strings for saveLinkLengthData to set either
        /// flag.
        /// </summary>
        public FixedDataElement<string> LinkLengthThreshold
        {
            get { return linkLengthThreshold; }
            set { linkLengthThreshold = value; }
        }

        public VariableDataElement<double> LinkLengthMin
        {
            get { return linkLengthMin; }
            set { linkLengthMin = value; }
        }

        public VariableDataElement<double> LinkLengthMax
        {
            get { return linkLengthMax; }
            set { linkLengthMax = value; }
        }

        #endregion
    }
}
