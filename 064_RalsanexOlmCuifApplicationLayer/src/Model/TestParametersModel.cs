/*
 * Holds the editable test parameters as data elements for the presenters: port, OLM wavelength,
 * launch and receive fiber lengths with their enable flags, and the distance unit. The elements
 * are filled from the shared ITestParameters service, and the port and wavelength options come
 * from the ports and wavelengths the instrument manager reports. SaveModel copies the element
 * values back into that service, updates the first OLM measure of the shared application model and
 * persists the parameters. The instance is a singleton that listens for preference updates to
 * track the distance unit, and it stops listening when the last presenter unregisters.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Olm.Cuif.MvpBase;

namespace Ralsanex.Olm.Cuif.ApplicationLayer.Model
{
    public class TestParametersModel : IMvpModel
    {
        #region Members

        private readonly IWorkContext workContext;
        /// <summary>
        /// Singleton slot filled by GetInstance and cleared when the last presenter unregisters.
        /// </summary>
        private static TestParametersModel instance;
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        private FixedDataElement<OLMTestParameters.EPort> port;
        private FixedDataElement<string> olmWavelength;
        /// <summary>
        /// The ITestParameters service; elements are read from it on construction and written back
        /// to it in SaveModel.
        /// </summary>
        private ITestParameters olmTestParameters;
        private MeasureModel measureModel;
        /// <summary>
        /// Copies of the instrument's selected wavelengths for the live port and the dark port;
        /// they serve as the wavelength options for the matching port.
        /// </summary>
        private List<string> olmWavelengthsLivePort;
        private List<string> olmWavelengthsDarkPort;
        private IInstrumentManager instrumentManager;
        private VariableDataElement<double> launchFiberLength;
        private VariableDataElement<double> recieveFiberLength;
        private VariableDataElement<bool> launchFiberLengthActivation;
        private VariableDataElement<bool> recieveFiberLengthActivation;
        private VariableDataElement<Unit> distancesUnit;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the TestParametersModel class.
        /// </summary>
        public TestParametersModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();
            olmTestParameters = workContext.Services.GetService<ITestParameters>();
            instrumentManager = workContext.Services.GetService<IInstrumentManager>();
            measureModel = workContext.Services.GetService<MeasureModel>();
            ((DataElement<IAppPreferenceModel>)measureModel.Preference).DataElementUpdated += new EventHandler(Preference_DataElementUpdated);
            createDataElements();
            // Replaces the metre placeholder set in createDataElements with the preferred unit.
            distancesUnit.Value = workContext.Services.GetService<IAppPreferenceModel>().DistanceUnit;
            // Re-reads every value from the service after the elements exist; the elements were
            // built partly from defaults.
            setTestParameters();
        }

        #endregion

        #region Properties

        public VariableDataElement<Unit> DistancesUnit
        {
            get { return distancesUnit; }
            set { distancesUnit = value; }
        }

        public VariableDataElement<double> LaunchFiberLength
        {
            get { return launchFiberLength; }
            set { launchFiberLength = value; }
        }

        public VariableDataElement<double> RecieveFiberLength
        {
            get { return recieveFiberLength; }
            set { recieveFiberLength = value; }
        }

        public VariableDataElement<bool> LaunchFiberLengthActivation
        {
            get { return launchFiberLengthActivation; }
            set { launchFiberLengthActivation = value; }
        }

        public VariableDataElement<bool> RecieveFiberLengthActivation
        {
            get { return recieveFiberLengthActivation; }
            set { recieveFiberLengthActivation = value; }
        }

        public List<string> OlmWavelengthsLivePort
        {
            get { return olmWavelengthsLivePort; }
            set { olmWavelengthsLivePort = value; }
        }

        public List<string> OlmWavelengthsDarkPort
        {
            get { return olmWavelengthsDarkPort; }
            set { olmWavelengthsDarkPort = value; }
        }

        public FixedDataElement<OLMTestParameters.EPort> Port
        {
            get { return port; }
            set { port = value; }
        }

        public FixedDataElement<string> OlmWavelength
        {
            get { return olmWavelength; }
            set { olmWavelength = value; }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Builds every data element. The port element must come first because the wavelength
        /// options depend on the selected port.
        /// </summary>
        private void createDataElements()
        {
            createPortDataElement();

            olmWavelengthsDarkPort = new List<string>();
            olmWavelengthsLivePort = new List<string>();
            string olmWavelengthElement;
            foreach (string tempOlmWavelengthsDarkPort in instrumentManager.DarkPortSelectedWavelengths)
            {
                olmWavelengthsDarkPort.Add(tempOlmWavelengthsDarkPort);
            }

            foreach (string tempOlmWavelengthsLivePort in instrumentManager.LivePortSelectedWavelengths)
            {
                olmWavelengthsLivePort.Add(tempOlmWavelengthsLivePort);
            }

            if (port.Value == OLMTestParameters.EPort.Esm)
            {
                // Keeps the saved wavelength if the dark port offers it; otherwise the first
                // dark-port wavelength is used, so the list needs at least one entry in that case.
                if (olmWavelengthsDarkPort.Contains(olmTestParameters.OlmWavelength))
                {
                    olmWavelength = new FixedDataElement<string>("OLMWavelength", olmTestParameters.OlmWavelength, olmTestParameters.OlmWavelength, EDataElementState.EDataElementStateEditable, olmWavelengthsDarkPort);
                }
                else
                {
                    olmWavelength = new FixedDataElement<string>("OLMWavelength", olmWavelengthsDarkPort[0], olmWavelengthsDarkPort[0], EDataElementState.EDataElementStateEditable, olmWavelengthsDarkPort);
                }
            }
            else if (port.Value == OLMTestParameters.EPort.EsmLive)
            {
                // Same rule for the live port: the saved wavelength is kept only if the live list
                // contains it.
                olmWavelengthElement = olmTestParameters.OlmWavelength;
                if (!olmWavelengthsLivePort.Contains(olmTestParameters.OlmWavelength))
                {
                    olmWavelengthElement = olmWavelengthsLivePort[0];
                }
                olmWavelength = new FixedDataElement<string>("OLMWavelength", olmWavelengthElement, olmWavelengthElement, EDataElementState.EDataElementStateEditable, olmWavelengthsLivePort);
            }

            // Metres is a placeholder; the constructor then sets the unit from the preferences.
            distancesUnit = new VariableDataElement<Unit>(Unit.m, Unit.m, EDataElementState.EDataElementStateEditable, Unit.m, Unit.m);

            // The length element is editable only while the launch fiber is enabled and read-only
            // otherwise; the receive fiber below follows the same rule.
            if (olmTestParameters.LaunchFiber)
            {
                launchFiberLength = new VariableDataElement<double>("Launchfiberlength", olmTestParameters.LaunchFiberValue, olmTestParameters.DefaultLaunchFiberValue, EDataElementState.EDataElementStateEditable, 0, 5000);
            }
            else
            {
                launchFiberLength = new VariableDataElement<double>("Launchfiberlength", olmTestParameters.LaunchFiberValue, olmTestParameters.DefaultLaunchFiberValue, EDataElementState.EDataElementStateReadonly, 0, 5000);
            }
            if (olmTestParameters.ReceiveFiber)
            {
                recieveFiberLength = new VariableDataElement<double>("Recievefiberlength", olmTestParameters.ReceiveFiberValue, olmTestParameters.DefaultReceiveFiberValue, EDataElementState.EDataElementStateEditable, 0, 5000);
            }
            else
            {
                recieveFiberLength = new VariableDataElement<double>("Recievefiberlength", olmTestParameters.ReceiveFiberValue, olmTestParameters.DefaultReceiveFiberValue, EDataElementState.EDataElementStateReadonly, 0, 5000);
            }
            // Both activation flags start from their default values; setTestParameters then
            // overwrites them with the current flags.
            launchFiberLengthActivation = new VariableDataElement<bool>("LaunchfiberlengthActivatation", olmTestParameters.DefaultLaunchFiber, olmTestParameters.DefaultLaunchFiber, EDataElementState.EDataElementStateEditable, false, false);
            recieveFiberLengthActivation = new VariableDataElement<bool>("RecievefiberlengthActivation", olmTestParameters.DefaultReceiveFiber, olmTestParameters.DefaultReceiveFiber, EDataElementState.EDataElementStateEditable, false, false);
        }

        /// <summary>
        /// Offers only the ports the instrument reports, labelled from resources: both, dark only
        /// (Esm) or live only (EsmLive). The element's value is the saved port.
        /// </summary>
        private void createPortDataElement()
        {
            Dictionary<OLMTestParameters.EPort, object> dictionaryOfPorts = new Dictionary<OLMTestParameters.EPort, object>();
            if (instrumentManager.IsDarkPort && instrumentManager.IsLivePort)
            {
                dictionaryOfPorts.Add(OLMTestParameters.EPort.Esm, Properties.Resources.CMB_SM_DARK);
                dictionaryOfPorts.Add(OLMTestParameters.EPort.EsmLive, Properties.Resources.CMB_SM_LIVE);
            }
            else if (instrumentManager.IsDarkPort)
            {

                dictionaryOfPorts.Add(OLMTestParameters.EPort.Esm, Properties.Resources.CMB_SM_DARK);
            }
            else if (instrumentManager.IsLivePort)
            {
                dictionaryOfPorts.Add(OLMTestParameters.EPort.EsmLive, Properties.Resources.CMB_SM_LIVE);
            }
            port = new FixedDataElement<OLMTestParameters.EPort>("Port", olmTestParameters.Port, olmTestParameters.Port, EDataElementState.EDataElementStateEditable, dictionaryOfPorts);
        }

        /// <summary>
        /// Order matters: setPort runs first because setOlmWavelength chooses its list from the
        /// port value.
        /// </summary>
        private void setTestParameters()
        {
            setPort();
            setOlmWavelength();
            setLaunchFiberActivation();
            setRecieveFiberActivation();
            setLaunchFiberValue();
            setRecieveFiberValue();
        }

        private void setRecieveFiberValue()
        {
            recieveFiberLength.Value = olmTestParameters.ReceiveFiberValue;
        }

        private void setLaunchFiberValue()
        {
            launchFiberLength.Value = olmTestParameters.LaunchFiberValue;
        }

        private void setRecieveFiberActivation()
        {
            recieveFiberLengthActivation.Value = olmTestParameters.ReceiveFiber;
        }

        private void setLaunchFiberActivation()
        {
            launchFiberLengthActivation.Value = olmTestParameters.LaunchFiber;
        }

        private void setPort()
        {
            port.Value = olmTestParameters.Port;
        }

        /// <summary>
        /// Switches the wavelength options to the list for the current port and keeps the saved
        /// wavelength if that list has it, otherwise uses the first entry. Example: with port Esm
        /// and a saved wavelength missing from the dark list, the first dark wavelength is used.
        /// </summary>
        private void setOlmWavelength()
        {
            if (port.Value == OLMTestParameters.EPort.Esm)
            {
                olmWavelength.Options = olmWavelengthsDarkPort;
                if (olmWavelengthsDarkPort.Contains(olmTestParameters.OlmWavelength))
                {
                olmWavelength.Value = olmTestParameters.OlmWavelength;
            }
                else
                {
                    olmWavelength.Value = olmWavelengthsDarkPort[0];
                }
            }
            else if (port.Value == OLMTestParameters.EPort.EsmLive)
            {
                olmWavelength.Options = olmWavelengthsLivePort;
                if (olmWavelengthsLivePort.Contains(olmTestParameters.OlmWavelength))
                {
                    olmWavelength.Value = olmTestParameters.OlmWavelength;
                }
                else
                {
                    olmWavelength.Value = olmWavelengthsLivePort[0];
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs when the preference element changes and re-reads the distance unit from the
        /// preference service.
        /// </summary>
        private void Preference_DataElementUpdated(object sender, EventArgs e)
        {
            distancesUnit.Value = workContext.Services.GetService<IAppPreferenceModel>().DistanceUnit;
        }

        #endregion

        #region Method

        /// <summary>
        /// Writes the saved test parameters into the first OLM measure of the shared application
        /// model; it reads the ITestParameters service, so SaveModel must assign the new values
        /// first.
        /// </summary>
        private void updateAppModelData()
        {
          //(V1.1.0.2)
            ITestParameters testParameters = workContext.Services.GetService<ITestParameters>();
          IAppModel appModel = workContext.Services.GetService<IAppModel>();

          if (testParameters != null)
          {
            // Store the Launch Reference fiber to appModel
            if (testParameters.LaunchFiber)
            {
              // A disabled fiber is stored as length 0, not as its last entered value.
              appModel.OlmData.OlmMeasures[0].LaunchFiberLength = testParameters.LaunchFiberValue;
            }
            else
            {
              appModel.OlmData.OlmMeasures[0].LaunchFiberLength = 0;
            }

            // Store the Receive Fiber to appModel
            if (testParameters.ReceiveFiber)
            {
              appModel.OlmData.OlmMeasures[0].ReceiveFiberLength = testParameters.ReceiveFiberValue;
            }
            else
            {
              appModel.OlmData.OlmMeasures[0].ReceiveFiberLength = 0;
            }

            // Get the wavelength
            List<double> tempWavelengths = new List<double>();
            // WavelengthsUsed is replaced only when a wavelength string is set; an empty string
            // leaves the previous array unchanged.
            if (!string.IsNullOrEmpty(testParameters.OlmWavelength))
            {
              List<string> olmSelectedWavelengths = new List<string>(getWavelngths(testParameters.OlmWavelength));
              if (olmSelectedWavelengths.Count > 0)
              {
                foreach (string wavelength in olmSelectedWavelengths)
                {
                  // Each piece must parse as an integer, or System.Convert.ToInt32 throws.
                  // Example: pieces "1310" and "1550" give 1310 and 1550 nm, stored as 1.31e-6 and
                  // 1.55e-6 m.
                  int metricWavengthValue = System.Convert.ToInt32(wavelength);
                  tempWavelengths.Add(Kernos.Convert.ToUnit(metricWavengthValue, Unit.nm, Unit.m));
                }
              }
              appModel.OlmData.OlmMeasures[0].WavelengthsUsed = tempWavelengths.ToArray();
            }
          }
        }

        /// <summary>
        /// This method will return the list of wavelengths.
        /// </summary>
        /// <param name="wavelength">Wavelength value</param>
        /// <returns>List of wavelengths</returns>
        private static List<string> getWavelngths(string wavelength)
        {
            // Trim strips any characters found in the unit resource text from both ends, not the
            // text as a whole. A string joined with "+" is split into its parts, and any other
            // string becomes a single entry.
            string selWavelengths = wavelength.Trim(Properties.Resources.UNIT_NM.ToCharArray());
            string[] selectedWavelengths;
            List<string> olmSelectedWavelengths = new List<string>();
            if (selWavelengths.Contains("+"))
            {
                selectedWavelengths = selWavelengths.Split("+".ToCharArray());
                if (selectedWavelengths.Length > 1)
                {
                    foreach (string wavelngth in selectedWavelengths)
                    {
                        olmSelectedWavelengths.Add(wavelngth);
                    }
                }
            }
            else
            {
                olmSelectedWavelengths.Add(selWavelengths);
            }

            return olmSelectedWavelengths;
        }

        #endregion


        /// <summary>
        /// this is used for Singleton implementation.
        /// </summary>
        /// <param name="workContext"></param>
        /// <returns></returns>
        public static TestParametersModel GetInstance(IWorkContext workContext)
        {
            // Lazily creates the shared instance. The workContext argument matters only on the
            // first call after the instance is cleared.
            if ( instance == null )
            {
                instance = new TestParametersModel(workContext);
            }
            return instance;
        }

        /// <summary>
        /// The overload without a presenter writes nothing and always reports success.
        /// </summary>
        public bool SaveModel()
        {
            return true;
        }

       

        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            // Element values are copied into the service before updateAppModelData, which reads
            // them back through the same service.
            olmTestParameters.Port = port.Value;
            olmTestParameters.OlmWavelength = olmWavelength.Value;
            olmTestParameters.ReceiveFiberValue = recieveFiberLength.Value;
            olmTestParameters.LaunchFiberValue = launchFiberLength.Value;
            olmTestParameters.LaunchFiber = launchFiberLengthActivation.Value;
            olmTestParameters.ReceiveFiber = recieveFiberLengthActivation.Value;
            updateAppModelData();
            bool tmpResult = false;
            tmpResult = olmTestParameters.SaveTestParameters();
            return tmpResult;
        }

        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            // Duplicate registrations are ignored, so one unregister removes a presenter.
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                ((DataElement<IAppPreferenceModel>)measureModel.Preference).DataElementUpdated -= new EventHandler(Preference_DataElementUpdated);
                instance = null;
            }
        }
    }
}
