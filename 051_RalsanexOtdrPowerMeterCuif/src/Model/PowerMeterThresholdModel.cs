#region UsingDirectives

using System;
using System.Collections.Generic;
using System.Collections;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;
using Ralsanex.Otdr.PowerMeter.Cuif.Services;

#endregion UsingDirectives

namespace Ralsanex.Otdr.PowerMeter.Cuif.Model
{
    /// <summary>
    /// Threshold model that stores the data for the view.
    /// </summary>
    public class PowerMeterThresholdModel : IMvpModel
    {
        #region Fields

        private readonly IWorkContext workContext;
        private readonly List<IMvpPresenter> registeredMvpPresenters;
        /// <summary>
        /// One model is shared by all presenters; the workContext passed to later GetInstance calls
        /// is ignored while this instance lives.
        /// </summary>
        private static PowerMeterThresholdModel instance;

        private FixedDataElement<string> supportedWavelengthList;
        private FixedDataElement<string> powerMeterMinMax;
        private VariableDataElement<double> powerMeterMin;
        private VariableDataElement<double> powerMeterMax;

        private List<MeasureThresholdObject> powerMeterMeasures;
        private List<MeasureThresholdObject> defaultPowerMeterMeasures;

        /// <summary>
        /// Stays empty when the helper reports no wavelength, and setPowerMeterDataElements then
        /// leaves the min, max and threshold choice at their initial values.
        /// </summary>
        private string firstWavelength = string.Empty;
        private string defaultPowerMeterMinMax = string.Empty;
        /// <summary>
        /// NaN marks "no default" when the service gives no default thresholds; it becomes the
        /// reset value of the min and max elements.
        /// </summary>
        private double defaultMinimumPower = double.NaN;
        private double defaultMaximumPower = double.NaN;

        #endregion Fields

        #region Properties

        /// <summary>
        /// Gets or sets the WavelengthList element which is string list.
        /// </summary>
        public FixedDataElement<string> SupportedWavelengthList
        {
            get
            {
                return supportedWavelengthList;
            }
            set
            {
                supportedWavelengthList = value;
            }
        }

        /// <summary>
        /// Gets or sets the Power Meter Min Max.
        /// </summary>
        public FixedDataElement<string> PowerMeterMinMaxList
        {
            get
            {
                return powerMeterMinMax;
            }
            set
            {
                powerMeterMinMax = value;
            }
        }

        /// <summary>
        /// Gets or sets the Power Meter Min Value.
        /// </summary>
        public VariableDataElement<double> PowerMeterMin
        {
            get
            {
                return powerMeterMin;
            }
            set
            {
                powerMeterMin = value;
            }
        }

        /// <summary>
        /// Gets or sets the Power Meter Max Value.
        /// </summary>
        public VariableDataElement<double> PowerMeterMax
        {
            get
            {
                return powerMeterMax;
            }
            set
            {
                powerMeterMax = value;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the ThresholdModel class.
        /// </summary>
        private PowerMeterThresholdModel(IWorkContext workContext)
        {
            this.workContext = workContext;
            registeredMvpPresenters = new List<IMvpPresenter>();

            // Order matters: the defaults must be read before the elements are built, because the
            // elements take them as reset values. The wavelength list must be built before the
            // measures are matched, because the match uses firstWavelength.
            getDefaultPowerMeterMeasures();
            setDefaultPowerMeterDataElements();
            createPowerMeterDataElements();
            getPowerMeterMeasures();
            setPowerMeterDataElements();
        }

        #endregion Constructors

        #region SingletonInstance

        /// <summary>
        /// Returns the existing instance of the threshold model or
        /// creates a new instance and returns it
        /// </summary>
        /// <param name="workContext">
        /// refers to the work context object.
        /// </param>
        /// <returns>
        /// Returns ThresholdModel.
        /// </returns>
        public static PowerMeterThresholdModel GetInstance(IWorkContext workContext)
        {
            if (instance == null)
            {
                instance = new PowerMeterThresholdModel(workContext);
            }
            return instance;
        }

        #endregion SingletonInstance

        #region SaveOperation

        /// <summary>
        /// Raised for when no presenter is available to save its data element for Save and OK operation.
        /// </summary>
        /// <returns>
        /// Returns a boolean value.
        /// </returns>
        public bool SaveModel()
        {
            return true;
        }

        /// <summary>
        /// Save the the model.
        /// </summary>
        /// <param name="mvpPresenter">
        /// refers to the presenter object.
        /// </param>
        /// <returns>
        /// Returns a boolean value.
        /// </returns>
        public bool SaveModel(IMvpPresenter mvpPresenter)
        {
            bool result = false;
            try
            {

                result = true;
            }
            catch
            {
                result = false;
            }
            return result;
        }
        #endregion SaveOperation

        #region RegisterUnRegisterMvpPresenter

        /// <summary>
        /// Register the mvp presenter with the model.
        /// </summary>
        /// <param name="mvpPresenter"> refers to mvp presenter object</param>
        public void RegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            if (!registeredMvpPresenters.Contains(mvpPresenter))
            {
                registeredMvpPresenters.Add(mvpPresenter);
            }
        }

        /// <summary>
        /// UnRegister the mvp presenter with the model.
        /// </summary>
        /// <param name="mvpPresenter"> refers to mvp presenter object</param>
        public void UnRegisterMvpPresenter(IMvpPresenter mvpPresenter)
        {
            registeredMvpPresenters.Remove(mvpPresenter);
            if (registeredMvpPresenters.Count == 0)
            {
                // Releasing the instance lets the next GetInstance rebuild from the threshold
                // service with current data.
                instance = null;
            }
        }

        #endregion RegisterUnRegisterMvpPresenter

        #region PowerMeterMethods

        /// <summary>
        /// Creates Power Meter data elements.
        /// </summary>
        private void createPowerMeterDataElements()
        {
            createPowerMeterWavelengthList();
            createPowerMeterThresholds();
            createPowerValues();
        }

        /// <summary>
        /// Creates Power Meter Wavelength List.
        /// </summary>
        private void createPowerMeterWavelengthList()
        {
            Dictionary<string, object> powerMeterWavelength =
                new Dictionary<string, object>();
            HelperClass.CreatePowerMeterWavelengthList(
                powerMeterWavelength, out firstWavelength);

            // "Any" is offered only when there are at least two wavelengths to choose between;
            // with one or none it would add nothing.
            if (powerMeterWavelength.Count > 1)
            {
                powerMeterWavelength.Add(
                    "Any", Properties.Resources.Any);
            }
            supportedWavelengthList = new FixedDataElement<string>(
                "POWERMETER_WAVELENGTH", firstWavelength,
                firstWavelength, EDataElementState.EDataElementStateEditable, powerMeterWavelength);
        }

        /// <summary>
        /// Creates the power meter min max list.
        /// </summary>
        private void createPowerMeterThresholds()
        {
            Dictionary<string, object> powerMeterThreshold = new Dictionary<string, object>();
            powerMeterThreshold.Add("None", Properties.Resources.CMB_ITEM_NONE);
            powerMeterThreshold.Add(
                "Min. only", Properties.Resources.CMB_ITEM_MIN_ONLY);
            powerMeterThreshold.Add(
                "Max. only",Properties.Resources.CMB_ITEM_MAX_ONLY);
            powerMeterThreshold.Add(
                "Min. and Max.", Properties.Resources.CMB_ITEM_MIN_MAX);
            // The initial choice is always "Min. and Max."; the default from the service is used
            // only as the reset value. setPowerMeterActivation may then replace the initial
            // choice.
            powerMeterMinMax = new FixedDataElement<string>(
                "POWERMETER_THRESHOLD", "Min. and Max.",
                defaultPowerMeterMinMax, EDataElementState.EDataElementStateEditable, powerMeterThreshold);
        }

        /// <summary>
        /// Creates the power values with null value.
        /// </summary>
        private void createPowerValues()
        {
            // Both limits start as NaN and accept -99.99 to 30.0. NaN stays in place when no
            // measure matches the first wavelength.
            powerMeterMin = new VariableDataElement<double>(
                "POWER_METER_MIN", double.NaN, defaultMinimumPower,
                EDataElementState.EDataElementStateEditable, -99.99, 30.0);

            powerMeterMax = new VariableDataElement<double>(
                "POWER_METER_MAX", double.NaN, defaultMaximumPower,
                EDataElementState.EDataElementStateEditable, -99.99, 30.0);
        }

        /// <summary>
        /// Retrieves the default power meter measures from threshold service.
        /// </summary>
        private void getDefaultPowerMeterMeasures()
        {
            // When the service returns null, defaultPowerMeterMeasures stays null and every
            // default keeps its NaN or empty start value.
            if (((IThresholdService)workContext.Services.GetService<IPluginManagerService>().SupportedPlugService).DefaultPowerMeterThresholds != null)
            {
                defaultPowerMeterMeasures = ((IThresholdService)workContext.Services.
                    GetService<IPluginManagerService>().SupportedPlugService).
                    DefaultPowerMeterThresholds;
            }
        }

        /// <summary>
        /// Initializes the power meter data elements with the default
        /// measurement thresholds.
        /// </summary>
        private void setDefaultPowerMeterDataElements()
        {
            if (defaultPowerMeterMeasures != null)
            {
                foreach (MeasureThresholdObject measure in defaultPowerMeterMeasures)
                {
                    // Only the first measure is read (note the break). Item 0 is taken as the
                    // minimum and item 1 as the maximum, so each measure needs at least two items.
                    if ((measure.ThresholdItems[0].IsApply == false) &&
                        (measure.ThresholdItems[1].IsApply == false))
                    {
                        defaultPowerMeterMinMax = "None";
                    }
                    else if ((measure.ThresholdItems[0].IsApply == true) &&
                        (measure.ThresholdItems[1].IsApply == true))
                    {
                        defaultPowerMeterMinMax = "Min. and Max.";
                    }
                    else if ((measure.ThresholdItems[0].IsApply == true) &&
                        (measure.ThresholdItems[1].IsApply == false))
                    {
                        defaultPowerMeterMinMax = "Min. only";
                    }
                    else if ((measure.ThresholdItems[0].IsApply == false) &&
                        (measure.ThresholdItems[1].IsApply == true))
                    {
                        defaultPowerMeterMinMax = "Max. only";
                    }
                    // This cast unboxes FailValue.Value, so it throws if the stored value is not a
                    // boxed double.
                    defaultMinimumPower = (double)measure.ThresholdItems[0].FailValue.Value;
                    defaultMaximumPower = (double)measure.ThresholdItems[1].FailValue.Value;
                    break;
                }
            }
        }

        /// <summary>
        /// Retrieves the power meter measures from threshold service.
        /// </summary>
        private void getPowerMeterMeasures()
        {
            if (((IThresholdService)workContext.Services.GetService<IPluginManagerService>().SupportedPlugService).PowerMeterThresholds != null)
            {
                powerMeterMeasures = ((IThresholdService)workContext.Services.GetService<IPluginManagerService>().SupportedPlugService).PowerMeterThresholds;
                updateThresholdsWithPowerMeterInstrumentWavelengths();
            }
        }

        /// <summary>
        /// Updates the thresholds with new available power meter instrument wavelength.
        /// </summary>
        private void updateThresholdsWithPowerMeterInstrumentWavelengths()
        {
            // The table starts with every wavelength the instrument supports; removing those
            // already present leaves only the ones that need default thresholds added.
            Hashtable supportedPowerMeterWavelength =
                HelperClass.CreateSupportedPowerMeterWavelengthList();
            if (supportedPowerMeterWavelength != null)
            {
                MeasureThresholdObject measureThresholdObject;
                List<ThresholdItem> thresholdItems = null;

                foreach (MeasureThresholdObject measure in powerMeterMeasures)
                {
                    // Keys are compared as formatted strings. A measure at, say, 1550.0 matches a
                    // key formatted the same way even if the raw doubles differ in later digits.
                    if (supportedPowerMeterWavelength.ContainsKey(
                        (getFormattedWaveLength(measure.OriginalWaveLength))))
                    {
                        supportedPowerMeterWavelength.
                            Remove(getFormattedWaveLength(
                                measure.OriginalWaveLength));
                    }
                }
               
                foreach (DictionaryEntry item in supportedPowerMeterWavelength)
                {
                    bool defaultMinimumPowerApplicable = false;
                    bool defaultMaximumPowerApplicable = false;
                    string measureUnit = Properties.Resources.dBm;
                    thresholdItems = new List<ThresholdItem>();
                    double original = HelperClass.GetOriginalWavelength(supportedPowerMeterWavelength[item.Key].ToString());
                    // The flags computed here decide whether each added item is applied; without
                    // service defaults both limits stay applied, as the "Min. and Max." first choice.
                    defaultPowerApplicable(out defaultMinimumPowerApplicable,
                        out defaultMaximumPowerApplicable);
                    // Each added wavelength gets the shared default limits; these are NaN when the
                    // service gave no defaults.
                    DataEntity minimumPower = new DataEntity(defaultMinimumPower, measureUnit);
                    ThresholdItem minimumPowerThresholdItem =  new ThresholdItem("Minimum Power", minimumPower,
                        defaultMinimumPowerApplicable || defaultPowerMeterMinMax.Length == 0);
                    thresholdItems.Add(minimumPowerThresholdItem );
                    DataEntity maximumPower = new DataEntity(defaultMaximumPower, measureUnit);
                    ThresholdItem maximumPowerThresholdItem = new ThresholdItem("Maximum Power", maximumPower, defaultMaximumPowerApplicable || defaultPowerMeterMinMax.Length == 0);
                    thresholdItems.Add(maximumPowerThresholdItem);
                    measureThresholdObject = new MeasureThresholdObject(original,thresholdItems,null);
                    // This adds to the list returned by the service, so the added wavelengths
                    // appear in the service's own PowerMeterThresholds as well.
                    powerMeterMeasures.Add(measureThresholdObject);
                }
            }
        }

        /// <summary>
        /// Identifies the which thresholds are applicable by default.
        /// Minimum or Maximum or both.
        /// </summary>
        /// <param name="defaultMinimumPowerApplicable">the default minimum power applicable.</param>
        /// <param name="defaultMaximumPowerApplicable">the default maximum power applicable.</param>
        private void defaultPowerApplicable(out bool defaultMinimumPowerApplicable,
            out bool defaultMaximumPowerApplicable)
        {
            // Both flags start false, so an unrecognized or empty defaultPowerMeterMinMax gives no
            // applicable limits.
            defaultMinimumPowerApplicable = false;
            defaultMaximumPowerApplicable = false;
            if (defaultPowerMeterMinMax == "None")
            {
                defaultMinimumPowerApplicable = false;
                defaultMaximumPowerApplicable = false;
            }
            else if (defaultPowerMeterMinMax == "Min. and Max.")
            {
                defaultMinimumPowerApplicable = true;
                defaultMaximumPowerApplicable = true;
            }
            else if (defaultPowerMeterMinMax == "Min. only")
            {
                defaultMinimumPowerApplicable = true;
                defaultMaximumPowerApplicable = false;
            }
            else if (defaultPowerMeterMinMax == "Max. only")
            {
                defaultMinimumPowerApplicable = false;
                defaultMaximumPowerApplicable = true;
            }
        }

        /// <summary>
        /// Initializes the power meter data elements with measurement thresholds.
        /// </summary>
        private void setPowerMeterDataElements()
        {
            // Only the measure whose formatted wavelength equals the first listed wavelength sets
            // the displayed values; later matches are skipped.
            if (!string.IsNullOrEmpty(firstWavelength) &&
                powerMeterMeasures != null)
            {
                foreach (MeasureThresholdObject measure in powerMeterMeasures)
                {
                    if (getFormattedWaveLength(measure.OriginalWaveLength) ==
                        firstWavelength)
                    {
                        setPowerValue(measure);
                        setPowerMeterActivation(measure);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the power meter values with the values of the given measure.
        /// </summary>
        /// <param name="measure">the measure having the values.</param>
        private void setPowerValue(MeasureThresholdObject measure)
        {
            powerMeterMin.Value = (double)measure.ThresholdItems[0].FailValue.Value;
            powerMeterMax.Value = (double)measure.ThresholdItems[1].FailValue.Value;
        }

        /// <summary>
        /// Sets the power meter activation with the default Min. and Max. values.
        /// </summary>
        /// <param name="measure">threshold measure object.</param>
        private void setPowerMeterActivation(MeasureThresholdObject measure)
        {
            // Any limit that is not applied gets its input hidden rather than disabled, so the
            // view shows only the fields in use.
            if ((measure.ThresholdItems[0].IsApply == false) && (measure.ThresholdItems[1].IsApply == false))
            {
                powerMeterMinMax.Value = "None";
                powerMeterMin.DataState = EDataElementState.EDataElementStateInformation;
                powerMeterMax.DataState = EDataElementState.EDataElementStateInformation;
            }
            else if ((measure.ThresholdItems[0].IsApply == true) && (measure.ThresholdItems[1].IsApply == true))
            {
                powerMeterMinMax.Value = "Min. and Max.";
                powerMeterMin.DataState = EDataElementState.EDataElementStateEditable;
                powerMeterMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            else if ((measure.ThresholdItems[0].IsApply == true) && (measure.ThresholdItems[1].IsApply == false))
            {
                powerMeterMinMax.Value = "Min. only";
                powerMeterMin.DataState = EDataElementState.EDataElementStateEditable;
                powerMeterMax.DataState = EDataElementState.EDataElementStateInformation;
            }
            else if ((measure.ThresholdItems[0].IsApply == false) && (measure.ThresholdItems[1].IsApply == true))
            {
                powerMeterMinMax.Value = "Max. only";
                powerMeterMin.DataState = EDataElementState.EDataElementStateInformation;
                powerMeterMax.DataState = EDataElementState.EDataElementStateEditable;
            }
            // The first wavelength's apply flags are copied onto every measure, including the
            // defaults added above, so all wavelengths share one activation setting.
            updatePowerMeterActivation(measure.ThresholdItems[0].IsApply, measure.ThresholdItems[1].IsApply);
        }

        /// <summary>
        /// Updates Power Meter Activation with the default thresholds.
        /// </summary>
        /// <param name="isApplyMinimumPower">
        /// true if Minimun Power needs to be Applied.
        /// </param>
        /// <param name="isApplyMaximumPower">
        /// true if Maximun Power needs to be Applied.
        /// </param>
        private void updatePowerMeterActivation(bool isApplyMinimumPower, bool isApplyMaximumPower)
        {
            if (powerMeterMeasures != null)
            {
                foreach (MeasureThresholdObject measure in powerMeterMeasures)
                {
                    // Indices 0 and 1 are assumed to be the minimum and maximum items; a measure
                    // with fewer than two items throws here.
                    measure.ThresholdItems[0].IsApply = isApplyMinimumPower;
                    measure.ThresholdItems[1].IsApply = isApplyMaximumPower;
                }
            }
        }

        /// <summary>
        /// Gets the formatted wavelength for given rawWavelength with defined wavelength accuracy.
        /// </summary>
        /// <param name="rawWaveLength">the rawWavelength.</param>
        private static string getFormattedWaveLength(double rawWaveLength)
        {
            // Every wavelength comparison in this class goes through this formatter, so the table
            // keys and firstWavelength must use the same format.
            return ServiceRepository.PMFormatter.FormatWavelength(rawWaveLength);
        }
        #endregion Power Meter
    }
}
