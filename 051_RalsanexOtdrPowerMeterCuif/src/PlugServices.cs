using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Instruments;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Olm.Cuif;
using Ralsanex.Olm.Cuif.MvpBase;
using Ralsanex.Otdr.PowerMeter.Cuif.Model;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;
using Ralsanex.Otdr.PowerMeter.Cuif.View;
using Ralsanex.Umm;
using Ralsanex.Otdr.PowerMeter.Cuif.Presenter.Classes;
using Ralsanex.Otdr.PowerMeter.Cuif.View.UI;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
	/// <summary>
	/// Entry point the host uses for the power-meter plug. It provides tabs, loads measures,
	/// handles thresholds, quick save, preferences and identifier display.
	/// </summary>
	public class PlugServices : IPlugService, IIdentifierService, IThresholdService, IQuickPowerSaveService, IPowerMeterPrefrences, IPluginManagerService
	{
		#region Constants
		private const string DASH = "-";
		#endregion

		#region FIELDS

		/// <summary>
		/// Gets or sets the supported measurement types.
		/// </summary>
		/// <value>The supported measurement types.</value>
		private List<MeasureType> supportedMeasurementTypes;

		/// <summary>
		/// Field for PlugServiceProvider
		/// </summary>
		private IPlugServiceProvider powermeterplugServiceProvider;

		/// <summary>
		/// Field for PowerMeterThresholds
		/// </summary>
        private List<MeasureThresholdObject> powerMeterThresholds;

		/// <summary>
		/// Field for IsEditable
		/// </summary>
		private bool isEditable;

		/// <summary>
		/// Field for Default Power Meter Thresholds
		/// </summary>
        private List<MeasureThresholdObject> defaultPowerMeterThresholds;

		/// <summary>
		/// Field for SupportedPlugService
		/// </summary>
		private IPlugService supportedPlugService;

		/// <summary>
		/// Field for CloseButton
		/// </summary>
		private Button closeButtonForThresholdsView;


		#region EVENTS
		/// <summary>
		/// Event triggred when Quick is triggered
		/// </summary>
		public event QuickSavePowerMeterMeasurements QuickPowermeterSave;
		/// <summary>
		///  Event Triggered when PM need to abort
		/// </summary>
		public event EventHandler NotifyApplicationToAbort;

		/// <summary>
		/// Event Triggered when updating of preferences
		/// </summary>
		public event PowerMeterPrefrencesHandler PrefrencesModified;
		#endregion
		#endregion

		#region CONSTRUCTOR

		/// <summary>
		/// Initializes a new instance of the <see cref="PlugServices"/> class.
		/// </summary>
		public PlugServices()
		{
			// The constructor registers this instance in ServiceRepository, so the most recently
			// constructed PlugServices becomes the one that measurements and events reach.
			initSupportedMeasurementsInfo();
			this.powermeterplugServiceProvider = PowerMeterPlugServices.CreateInstance();
			ServiceRepository.Plugservice = this;
		}
		#endregion

		#region PROPERTIES
		public IPlugServiceProvider PlugServiceProvider
		{
			get { return powermeterplugServiceProvider; }
			set { powermeterplugServiceProvider = value; }
		}

		public List<MeasureType> SupportedMeasurementTypes
		{
			get { return supportedMeasurementTypes; }
		}


		#endregion

		#region METHODS

		/// <summary>
		/// Initialises the plug.
		/// </summary>
		/// <param name="workContext">The work context.</param>
		/// <param name="instrumentAddress">The instrument address.</param>
		/// <param name="supportedPlatform">The supported platform.</param>
		public void InitPlug(IWorkContext workContext, string instrumentAddress, SupportedUIPlatform supportedPlatform)
		{
			// The work context must be stored before the formatter and tab builders run, because
			// they read it from ServiceRepository.
			ServiceRepository.Workcontext = workContext;
			initializePMFormatter();
			PowerMeterInstrumentManager pmInstrumentManager = new PowerMeterInstrumentManager(workContext, instrumentAddress);
			
			//Create measurement Classes
			PMMeasureModel m_pmMeasureModel = new PMMeasureModel();
			// The model is registered only once per work context. ServiceRepository still points
			// at the new instance, so on a second InitPlug the registered service and
			// ServiceRepository hold different models.
			if (!workContext.Services.IsRegistered<PMMeasureModel>())
			{
				workContext.Services.RegisterService(m_pmMeasureModel, typeof(PMMeasureModel), "PMMeasureModel");
				ServiceRepository.PmMeasureModel = m_pmMeasureModel;
			}
			ServiceRepository.PmMeasureModel = m_pmMeasureModel;

			// Every init resets the trace mode to NoTrace; LoadMeasurements sets the real mode
			// later.
			PlugOperations.OpenTraceMode = ETraceMode.EAcquisitionModeTrace;
            PlugOperations.PowerMeterViewSupportedPlatform = supportedPlatform;
		}
	

		/// <summary>
		/// Loads the measurements.
		/// </summary>
		/// <param name="measures">The measures.</param>
		public void LoadMeasurements(List<IMeasure> measures, ETraceMode traceMode)
		{
			PlugOperations.OpenTraceMode = traceMode;

			// An empty list keeps the previously processed measurements; a non-empty one replaces
			// them, and measures that are not PMMeasure are ignored.
			if (measures.Count > 0)
			{
				if (PlugOperations.ProcessingMeasurements != null && PlugOperations.ProcessingMeasurements.Count > 0)
				{
					PlugOperations.ProcessingMeasurements.Clear();
				}
				foreach (IMeasure eachmeasure in measures)
				{
					PMMeasure pmMeasure = eachmeasure as PMMeasure;
					if (pmMeasure != null)
					{
						//Create IMeasurement object 
						IMeasurement powerMeterMeasurement = new PMMeasurement(pmMeasure);
						// Each measurement points back to this service, so the host routes its
						// handling to this plug.
						powerMeterMeasurement.Service = this;

						//Load measurements
						PlugOperations.ProcessingMeasurements.Add(powerMeterMeasurement);
					}
				}
			}
		}

		/// <summary>
		/// Gets the power meter tab page.
		/// </summary>
		/// <returns></returns>
		public TabViewObject GetPowerMeterTabPage()
		{
			//Create Id for the PowerMeter Tab
			Kernos.UI.Framework.ViewID id = new Kernos.UI.Framework.ViewID(typeof(PowerMeterView), (int)EViewMode.Digital);
			
			//PowerMeterPage
			IViewBuilder viewBuilder = new PresenterAndPageBuilder<PowerMeterMvpPresenter, PowerMeterView>(ServiceRepository.Workcontext, id, true);
			
			TabViewInfo tabViewInfo = new TabViewInfo(Properties.Resources.PowerMeterTabText, string.Empty);
			
			TabViewObject tabViewObject = new TabViewObject("PowermeterTabPage", tabViewInfo, viewBuilder, id);
			return tabViewObject;
		}

		/// <summary>
		/// Gets the power meter preference tab page.
		/// </summary>
		/// <param name="zoneManager">The zone manager.</param>
		/// <returns></returns>
		public TabViewObject GetPowerMeterPreferenceTabPage(IZoneActivationManager zoneManager)
		{
			PlugOperations.PowerMeterPreferenceZoneManager = zoneManager;

			//Create ID for the tabview
			Kernos.UI.Framework.ViewID id = new Kernos.UI.Framework.ViewID(typeof(PowerMeterPreferenceView), (int)EViewMode.Digital);

			//Power Meter Prefrence Tab
			IViewBuilder viewBuilder = new PresenterAndPageBuilder<PowerMeterPreferencePresenter, PowerMeterPreferenceView>(ServiceRepository.Workcontext, id, true);
            TabViewInfo tabViewInfo = new TabViewInfo(Properties.Resources.PowerMeterTabText, string.Empty, EViewModeValue.Setup);
			
			TabViewObject tabViewObject = new TabViewObject("PowermeterPreferenceTabpage", tabViewInfo, viewBuilder, id);

			return tabViewObject;
		}

		/// <summary>
		/// Gets the power meter threshold tab page.
		/// </summary>
		/// <param name="zoneManager">The zone manager.</param>
		/// <returns></returns>
		public TabViewObject GetPowerMeterThresholdTabPage(IZoneActivationManager zoneManager)
		{
			PlugOperations.PowerMeterThresholdZoneManager = zoneManager;
			//Create ID for the tabview
			Kernos.UI.Framework.ViewID id = new Kernos.UI.Framework.ViewID(typeof(PowerMeterThresholdView), (int)EViewMode.Digital);
			//Power Meter Threshold Tab
			IViewBuilder viewBuilder = new PresenterAndPageBuilder<PowerMeterThresholdMvpPresenter, PowerMeterThresholdView>(ServiceRepository.Workcontext, id, true);

            TabViewInfo tabViewInfo = new TabViewInfo(Properties.Resources.TC_POWER_METER_THRESHOLDS, string.Empty, EViewModeValue.Setup);
			
			TabViewObject tabViewObject = new TabViewObject("PowermeterThresholdTabpage", tabViewInfo, viewBuilder, id);

			return tabViewObject;
		}


		/// <summary>
		/// Updates the power meter preferences tab page data.
		/// </summary>
		/// <param name="powerMeterPreferences">The power meter preferences.</param>
		/// <param name="message">The message.</param>
		/// <param name="dialogResult">The dialog result</param>
		/// <returns></returns>
		public bool UpdatePowerMeterPreferencesTabPageData(TabViewObject powerMeterPreferences, out string message, out DialogResult dialogResult)
		{
			PowerMeterPreferenceModel powerMeterPrefrenceModel = PowerMeterPreferenceModel.GetInstance();
			// Registering a null presenter brackets the save; it is unregistered only on success,
			// so a failed save leaves that registration in place while the view keeps focus.
			powerMeterPrefrenceModel.RegisterMvpPresenter(null);
			bool retVal = applyPowerMeterPreferences(powerMeterPreferences, out message, out dialogResult);
			if (retVal)
			{
				// The modified flag is cleared only after a successful save, so a rejected save
				// still counts as unsaved.
				powerMeterPrefrenceModel.IsModified.Value = false;
				powerMeterPrefrenceModel.UnRegisterMvpPresenter(null);
			}
			return retVal;
		}

		/// <summary>
		/// Sets the identifier.
		/// </summary>
		/// <param name="identifier">The identifier.</param>
		public void SetIdentifier(string identifier)
		{
			PowerMeterModel.GetInstance().Identifier.Value = identifier;
		}

		/// <summary>
		/// Displays the identifier.
		/// </summary>
		/// <param name="displayIdentifiers">if set to <c>true</c> [display identifiers].</param>
		public void DisplayIdentifier(bool displayIdentifiers)
		{
			// The flag is stored in both places: PlugOperations keeps it for views created later,
			// and the model updates views that already exist.
			PlugOperations.DisplayIdentifierInformation = displayIdentifiers;
			PowerMeterModel.GetInstance().DisplayIdentifierInformation.Value = displayIdentifiers;
		}

		private static bool applyPowerMeterPreferences(TabViewObject powerMeterPreferences, out string message, out DialogResult dialogResult)
		{
			bool retVal = false;
			// save preferences settings
			if (saveSetUp(powerMeterPreferences, out message, out dialogResult))
			{
				retVal = true;
			}
			return retVal;
		}

		/// <summary>
		/// Gets or sets the supported plug service to register with kernos. This is entds for Measurement interaction and its value will 
		/// defaults to this plugin if no other mapping is available..
		/// </summary>
		/// <value>The supported plug service.</value>
		public IPlugService SupportedPlugService
		{
			get { return supportedPlugService; }
			set { supportedPlugService = value; }
		}

		/// <summary>
		/// Displays the quick power save button.
		/// </summary>
		/// <param name="displayPowermeterQuickSaveButton">if set to <c>true</c> [display powermeter quick save button].</param>
		public void DisplayQuickPowerSaveButton(bool displayPowermeterQuickSaveButton)
		{
			// Stored twice for the same reason as the identifier flag, so new and existing views
			// agree.
			PlugOperations.DisplayPowerMeterQuickSaveButton = displayPowermeterQuickSaveButton;
			PowerMeterModel.GetInstance().DisplayQuickPowerMeterSaveButton.Value = displayPowermeterQuickSaveButton;
		}

		/// <summary>
		/// Raises the quick save event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="quickSaveEventArgs">The <see cref="QuickPowerSaveEventArgs"/> instance containing the event data.</param>
		internal void RaiseQuickSaveEvent(object sender, QuickPowerSaveEventArgs quickSaveEventArgs)
		{
			if (QuickPowermeterSave != null)
            {
                QuickPowermeterSave(sender, quickSaveEventArgs);
            }
        }

		public List<IMeasurement> GetPowerMeterQuickSaveMeasurements()
		{
			// The returned list is the shared static one, so later calls can clear or refill the
			// list a caller already holds.
			PlugOperations.GetPowerMeterQuickSaveMeasurements(PowerMeterModel.GetInstance().SupportedWavelengthsList.Value);

            return  PlugOperations.QuickSaveMeasurements;
		}

		/// <summary>
		/// Notifies the application abort.
		/// </summary>
		internal void NotifyApplicationAbort()
		{
			if (NotifyApplicationToAbort != null)
            {
                // The event is raised with no sender and no event args, so handlers must not rely
                // on either.
                NotifyApplicationToAbort(null, null);
            }
		}

		/// <summary>
		/// Raises the preferences modified event.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="powerMeterPreferenceEventArgs">The PowerMeterPreferenceEventArgs instance containing the event data.</param>
		public void RaisePowerMeterPrefrencesModifiedEvent(object sender, PowerMeterPreferenceEventArgs powerMeterPreferenceEventArgs)
		{
			if (PrefrencesModified != null)
			{
				PrefrencesModified(sender, powerMeterPreferenceEventArgs);
			}
		}

		/// <summary>
		/// Gets or sets Power meter Thresholds defined in the Profile
		/// </summary>
		public List<MeasureThresholdObject> PowerMeterThresholds
		{
			get { return powerMeterThresholds; }
			set { powerMeterThresholds = value; }
		}

		/// <summary>
		/// Gets or sets Power meter Default Thresholds
		/// </summary>
		public List<MeasureThresholdObject> DefaultPowerMeterThresholds
		{
			get { return defaultPowerMeterThresholds; }
			set { defaultPowerMeterThresholds = value; }
		}

		/// <summary>
		/// Sets the power meter threshold group.
		/// </summary>
		/// <param name="basicPMThresholdGroup">The basic PM threshold group.</param>
		public void SetPowerMeterThresholdGroup(BasicPMThresholdGroup basicPMThresholdGroup)
		{
            // The caller's group is cloned so its own object is never modified. The result holds
            // exactly one threshold per instrument wavelength, in instrument order.
            BasicPMThresholdGroup thresholdGroup = (BasicPMThresholdGroup)basicPMThresholdGroup.Clone();
            BasicPMThresholdGroup basicPMPfinalGroup = new BasicPMThresholdGroup();
            BasicPMThresholdCollection basicPMThresholdCollection = new BasicPMThresholdCollection();
            bool contains = false;

            // Saved thresholds for wavelengths the instrument does not report are dropped; for
            // duplicate saved entries at one wavelength, the first one wins.
            foreach (float value in ServiceRepository.PowermeterInstrumentManager.WavelengthsinOriginalFormat.Values)
            {
                float originalWavelenght = (float)value;
                contains = false;

                foreach (BasicPMThreshold preferencesPMThreshold in thresholdGroup.Elements)
                {
                    if (preferencesPMThreshold != null)
                    {
                        //Compare formatted wavelengths so that rounding differences between wavelength formats do not hide a supported wavelength
                        if (getFormattedWaveLength(preferencesPMThreshold.Wavelength) == getFormattedWaveLength(originalWavelenght))
                        {
                            basicPMThresholdCollection.Add(preferencesPMThreshold);
                            contains = true;
                            break;
                        }
                    }
                }
                if (!contains)
                {
                    // Wavelengths without a saved threshold get the built-in default limits.
                    basicPMThresholdCollection.Add(getBasicPMThreshold(originalWavelenght));
                }
            }
            basicPMPfinalGroup.Elements = basicPMThresholdCollection;
            ServiceRepository.PowermeterInstrumentManager.PowerMeterMeasureThresholds = basicPMPfinalGroup;
		}

		/// <summary>
		/// Gets or sets the IsEditable
		/// </summary>
		/// <value>Whether the thresholds are editable.</value>
		public bool IsEditable
		{
			get { return isEditable; }
			set { isEditable = value; }
		}

		/// <summary>
		/// Gets or set the close button instance from powermeter threshold view
		/// </summary>
		public Button CloseButton
		{
			get { return closeButtonForThresholdsView; }
			set { closeButtonForThresholdsView = value; }
		}


		/// <summary>
		/// Process if the threshold view needs to be loaded
		/// </summary>
		public bool ThresholdViewTobeLoaded
		{
			// The threshold view is offered only when the instrument manager reports that PON
			// wavelengths can be combined.
			get { return ServiceRepository.PowermeterInstrumentManager.CanCombinePONWavelengths; }
		}

		#endregion

		#region HELPER_METHODS

		/// <summary>
		/// Initialize the supported Measurement types of the power meter.
		/// </summary>
		private void initSupportedMeasurementsInfo()
		{
			supportedMeasurementTypes = new List<MeasureType>();
			supportedMeasurementTypes.Add(MeasureType.PM);
		}

		/// <summary>
		/// Save the Preference settings
		/// </summary>
		/// <param name="powerMeterPreferences">The power meter preferences.</param>
		/// <param name="message">The message.</param>
		/// <param name="dialogResult">The dialog result</param>
		private static bool saveSetUp(
			TabViewObject powerMeterPreferences, out string message, out DialogResult dialogResult)
		{
			//Get powermeter preferences presenter 
			PresenterAndPageBuilder<PowerMeterPreferencePresenter, PowerMeterPreferenceView> powerMeterPageBuilder =
				powerMeterPreferences.ViewBuilder as
				PresenterAndPageBuilder<PowerMeterPreferencePresenter, PowerMeterPreferenceView>;

			// This assumes the tab was built by GetPowerMeterPreferenceTabPage; any other view
			// builder makes the cast null.
			return saveData(powerMeterPageBuilder.Presenter, out message, out dialogResult);
		}


		/// <summary>
		/// Save Mvp presenter Data
		/// </summary>
		/// <param name="mvpPresenter">The mvp presenter.</param>
		/// <param name="message">The message.</param>
		/// <param name="dialogResult">The dialog result</param>
		private static bool saveData(IMvpPresenter mvpPresenter, out string message, out DialogResult dialogResult)
		{
			bool retVal = false;
			retVal = mvpPresenter.Save(out message, out dialogResult);
			if (!retVal)
            {
                // On a failed save, focus goes back to the presenter so the user can correct the
                // input shown in the message.
                mvpPresenter.SetFocus();
            }
            return retVal;
		}

		/// <summary>
		/// Get formatted string for the wavelength
		/// </summary>
		/// <param name="rawWaveLength">Length of the raw wave.</param>
		/// <returns></returns>
		private static string getFormattedWaveLength(double rawWaveLength)
		{
			return ServiceRepository.PMFormatter.FormatWavelength(rawWaveLength);
		}

		/// <summary>
		/// Initialize the Power Meter format instance
		/// </summary>
		private static void initializePMFormatter()
		{
			// The formatter is shared process-wide, so these culture changes affect every user of
			// it. Infinite loss or power values are shown with the low and high resource texts
			// instead of the infinity symbols.
			ServiceRepository.PMFormatter = PMFormatter.CurrentFormatter;
			ServiceRepository.PMFormatter.PowerUnit = Unit.dBm;

			CultureInfo lossCultureInfo = ServiceRepository.PMFormatter.Loss as CultureInfo;
			lossCultureInfo.NumberFormat.NegativeInfinitySymbol = Properties.Resources.PMLow;
			lossCultureInfo.NumberFormat.PositiveInfinitySymbol = Properties.Resources.PMHigh;

			CultureInfo powerCultureInfo = ServiceRepository.PMFormatter.Power as CultureInfo;
			powerCultureInfo.NumberFormat.NegativeInfinitySymbol = Properties.Resources.PMLow;
			powerCultureInfo.NumberFormat.PositiveInfinitySymbol = Properties.Resources.PMHigh;
		}

		/// <summary>
		/// Gets the basic PM threshold.
		/// </summary>
		/// <param name="originalWaveLength">Length of the original wave.</param>
		/// <returns></returns>
		private static BasicPMThreshold getBasicPMThreshold(float originalWaveLength)
		{
			BasicPMThreshold basicPMThreshold = new BasicPMThreshold();
			
			basicPMThreshold.Wavelength = originalWaveLength;
			// Defaults carry no warning level (NaN), so only the fail limits apply, and both
			// limits are active.
			basicPMThreshold.FiberCode = Kernos.Optical.FiberCode.Unknown;
			basicPMThreshold.MinimumPower = new ThresholdValue();
			basicPMThreshold.MinimumPower.Warning = double.NaN;
			basicPMThreshold.MinimumPower.Fail = 3.16227766016838e-08;
			basicPMThreshold.MinimumPower.Applicable = true;
			basicPMThreshold.MinimumPower.Id = "Minimum Power";
			basicPMThreshold.MinimumPower.ThresholdValueType = Umm.Olts.OltsValueType.AbsolutePower;
			basicPMThreshold.MaximumPower = new ThresholdValue();
			basicPMThreshold.MaximumPower.Warning = double.NaN;
			basicPMThreshold.MaximumPower.Fail = 0.03162277660168379;
			basicPMThreshold.MaximumPower.Applicable = true;
			basicPMThreshold.MaximumPower.Id = "Maximum Power";
			basicPMThreshold.MaximumPower.ThresholdValueType = Umm.Olts.OltsValueType.AbsolutePower;
			basicPMThreshold.MinimumPowerUnit = Unit.m;
			
			return basicPMThreshold;
		}

        /// <summary>
        /// Stops the power meter view timer.
        /// </summary>
        public void StopPowerMeterViewTimer()
        {
            PowerMeterModel.GetInstance().StopPowerMeterTimer();
        }

        /// <summary>
        /// Starts the power meter view timer.
        /// </summary>
        public void StartPowerMeterViewTimer()
        {
            PowerMeterModel.GetInstance().StartPowerMeterTimer();
        }

		#endregion

	}
}
