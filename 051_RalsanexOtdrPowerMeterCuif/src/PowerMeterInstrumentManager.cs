using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Threshold;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Plugin;
using IWorkContext = Ralsanex.Kernos.Framework.Core.IWorkContext;
using Ralsanex.Otdr.PowerMeter.Cuif.Properties;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
	/// <summary>
	///This class holds the information of power meter instrument, unit and handles the power meter instrument.
	/// </summary>
	internal class PowerMeterInstrumentManager : IPowerMeterInstrumentManager, IInstrumentInfoService
	{
		#region MEMBER VARIABLES

		//Dictionary having PON wavelengths
		private SortedList<double, string> ponWavelengths = null;
		
		//Dictionary having WDM wavelengths
		private SortedList<double, string> wdmWavelengths = null;

		//Dictionary having all wavelengths
		private SortedList<double, string> allWavelengths = null;

		//Current selected wave length
		private string currentSelectedWavelength = string.Empty;

		//Power meter instrument
		private Instrument powerMeterInstrument = null;

		//Power meter measure thresholds
		private BasicPMThresholdGroup powerMeterMeasureThresholds = null;

		//Power meter manifest holding all the Instrument related information
		private PMManifest pmManifest = null;

		//Flag holding the combination
		private bool canCombinePONWavelengths = false;

		/// <summary>
		/// Holding power of selected wave lengths
		/// </summary>
		private List<string> selectedWavelengths = new List<string>();

		//Dictionary having all originalformatted wave lenths 
		private Dictionary<string, float> wavelengthsinOriginalFormat = new Dictionary<string, float>();

		#endregion///End of member variable

		#region CONSTRUCTOR
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="workContext"></param>
		/// <param name="instrumentAddress"></param>
		internal PowerMeterInstrumentManager(IWorkContext workContext, string instrumentAddress)
		{
			// If the instrument or its manifest comes back null, nothing below runs and every
			// wavelength list stays null.
			initializeInstrument(instrumentAddress);
			if (powerMeterInstrument != null && pmManifest != null)
			{
				// Only the first manager created registers itself; a later instance is built but
				// the registered services still point at the first.
				if (!workContext.Services.IsRegistered<IPowerMeterInstrumentManager>())
				{
					workContext.Services.RegisterService(this, typeof(IPowerMeterInstrumentManager), "PowerMeterInstrumentManager");
					ServiceRepository.PowermeterInstrumentManager = workContext.Services.GetService<IPowerMeterInstrumentManager>();
				}
				if (!workContext.Services.IsRegistered<IInstrumentInfoService>())
				{
					workContext.Services.RegisterService(this, typeof(IInstrumentInfoService), "PowerMeterInstrumentInfo");
					ServiceRepository.PowermeterInstrumentInfo = workContext.Services.GetService<IInstrumentInfoService>();
					// AddService throws on a duplicate type, so this call relies on the
					// IsRegistered guard above running first.
					PowerMeterPlugServices.CreateInstance().AddService<IInstrumentInfoService>(this as IInstrumentInfoService);
				}
				// Both lookups fill wavelengthsinOriginalFormat as a side effect, so they must run
				// before any acquisition resolves names.
				ponWavelengths = new SortedList<double, string>(getPONWavelengths());

				wdmWavelengths = new SortedList<double, string>(getCWDMWavelengths());

				// The PON entries are copied first, so where a PON and a broadband wavelength
				// share a key the PON label is kept.
				allWavelengths = new SortedList<double, string>(ponWavelengths);
				foreach (KeyValuePair<double, string> item in wdmWavelengths)
				{
					if (!allWavelengths.ContainsKey(item.Key))
					{
						allWavelengths.Add(item.Key, item.Value);
					}	
				}
				currentSelectedWavelength = string.Empty;
				canCombinePONWavelengths = pmManifest.CanCombinePonWavelength;
			}
		}
		/// <summary>
		/// To initialize the instrument with the instrument address
		/// </summary>
		/// <param name="instrumentAddress"></param>
		private void initializeInstrument(string instrumentAddress)
		{
			if (powerMeterInstrument != null)
			{
				powerMeterInstrument.Dispose();
				powerMeterInstrument = null;
			} 
			powerMeterInstrument = new Instrument(instrumentAddress, null, null);
			pmManifest = (PMManifest)powerMeterInstrument.ModuleManifest;
		}
		/// <summary>
		/// To get the PON wavelengths
		/// </summary>
		/// <returns></returns>
		private SortedList<double, string> getPONWavelengths()
		{
			SortedList<double, string> ponWavelengths = new SortedList<double, string>();
			float tempWavelength;
			string formattedTempWavelength;
			double sortWavelength;
			foreach (double ponWavelength in pmManifest.PonWavelengths)
			{
				tempWavelength = (float)ponWavelength;
				formattedTempWavelength = ServiceRepository.PMFormatter.FormatWavelength(tempWavelength);
				// The sort key is parsed from the formatted text, not from the raw value; text
				// that fails to parse gives a key of 0.
				double.TryParse(formattedTempWavelength,out sortWavelength);
					// Two wavelengths that format to the same text give the same key, and
					// SortedList.Add throws on the duplicate.
					ponWavelengths.Add(sortWavelength, formattedTempWavelength);
					// Maps the display text back to the exact float the driver reported, so it can
					// be sent to the instrument unchanged.
					if (!wavelengthsinOriginalFormat.ContainsKey(formattedTempWavelength))
					{
						wavelengthsinOriginalFormat.Add(formattedTempWavelength, tempWavelength);
					}
					
			}
			return ponWavelengths;
		}
		/// <summary>
		/// To get the CWDM wavelengths
		/// </summary>
		/// <returns></returns>
		private SortedList<double, string> getCWDMWavelengths()
		{
			SortedList<double, string> cwdmWavelengths = new SortedList<double, string>();
			float tempWavelength;
			string formattedTempWavelength;
			double sortWavelength;
			foreach (double wavelength in pmManifest.BroadbandWavelengths)
			{
				tempWavelength = (float)wavelength;
				formattedTempWavelength = ServiceRepository.PMFormatter.FormatWavelength(tempWavelength);
				// Same keying as the PON list: the key is the parsed display text.
				double.TryParse(formattedTempWavelength, out sortWavelength);
					cwdmWavelengths.Add(sortWavelength, formattedTempWavelength);
					if (!wavelengthsinOriginalFormat.ContainsKey(formattedTempWavelength))
					{
						wavelengthsinOriginalFormat.Add(formattedTempWavelength, tempWavelength);
					}
			}
			return cwdmWavelengths;
		}

		#endregion
		
		#region PROPERTIES
		//This property holds the PON wavelengths

		public SortedList<double, string> PONWavelengths
		{
			get
			{
				return ponWavelengths;
			}
		}
		//This property holds all wavelengths
		public SortedList<double, string> AllWavelengths
		{
			get
			{
				return allWavelengths;
			}
		}

		/// <summary>
		/// This property get and set the current waveLengthss 
		/// </summary>
		public string CurrentWavelength
		{
			get
			{
				return currentSelectedWavelength;
			}
			set
			{
				currentSelectedWavelength = value;
			}
		}

		/// <summary>
		/// This property gets the unit of power meter
		/// </summary>
		public Unit Unit
		{
			get
			{

				// Readings are always reported in decibels; StartAcquisition and quick save also
				// force this unit on each measure.
				return Unit.dB;
			}
		}

		/// <summary>
		/// This property gets and set the flag combinePONlWavelengths
		/// </summary>
		public bool CanCombinePONWavelengths
		{
			get
			{
				return canCombinePONWavelengths;
			}
			set
			{
				canCombinePONWavelengths = value;
			}
		}

		/// <summary>
		/// This property returns the waveLengthss in driver specified format
		/// </summary>
		public Dictionary<string, float> WavelengthsinOriginalFormat
		{
			get
			{
				return wavelengthsinOriginalFormat;
			}
		}

		/// <summary>
		/// THis property gets and sets the power meter configuration thresholds
		/// </summary>
		public BasicPMThresholdGroup PowerMeterMeasureThresholds
		{
			get
			{
				return powerMeterMeasureThresholds;
			}
			set
			{
				powerMeterMeasureThresholds = value;
			}
		}
		/// <summary>
		/// This method used to StartAcquisition
		/// </summary>
		/// <param name="wavelengths"></param>
		public void StartAcquisition(List<string> wavelengths)
		{
			try
			{
				// A null or empty list leaves ProcessingMeasurements and the instrument
				// configuration untouched.
				if (wavelengths != null && wavelengths.Count > 0)
				{
					if (PlugOperations.ProcessingMeasurements != null)
					{
						// The shared list is cleared in place, so holders of the same list
						// instance see it emptied.
						PlugOperations.ProcessingMeasurements.Clear();
					}
					else
					{
						PlugOperations.ProcessingMeasurements = new List<IMeasurement>();
					}
					PlugOperations.OpenTraceMode = ETraceMode.EAcquisitionModeTrace;
					setPowerMeterConfiguration(wavelengths);
					PMMeasureCollection results = getPowerValue();
					if (results != null)
					{
						foreach (PMMeasure measure in results)
						{
							// Every measure gets the same threshold group, which may be null if it
							// was never set.
							measure.Thresholds = powerMeterMeasureThresholds;

                            foreach (PMMeasureData data in measure.Measures)
                            {
                                data.MeasurementUnit = Unit.dB;
                            }
							ServiceRepository.PmMeasureModel.SetPmMeasureDataObject(measure, ETraceMode.EAcquisitionModeTrace);
						}
					}
				}
			}
			catch
			{
				throw;
			}
		}
		/// <summary>
		/// This private method  used to Sets the PM Configuration to instrument
		/// </summary>
		/// <param name="wavelengths"></param>
		private void setPowerMeterConfiguration(List<string> wavelengths)
		{
			PMConfiguration PMConfig = new PMConfiguration();
			float broadBand;
			float firstWayLength, secondWayLength;
			if (wavelengths.Count == 1)
			{
				// A name missing from the map leaves the wavelength at 0, which getPowerValue
				// treats as not configured.
				wavelengthsinOriginalFormat.TryGetValue(wavelengths[0].ToString().Trim(), out broadBand);
				if (CanCombinePONWavelengths)
				{
					// With PON combining allowed, the user setting decides between a broadband and
					// a single PON reading; the read path in getPowerValue must follow the same
					// choice.
					if (Properties.PowerMeter.Default.ShowCWDMWavelengths)
					{
						PMConfig.BroadbandWavelength = broadBand;
					}
					else if (wavelengths.Count == 1)
					{
						PMConfig.PonWavelengths = new double[] { broadBand };
					}
				}
				else
				{
					PMConfig.BroadbandWavelength = broadBand;
				}
			}
			else if (wavelengths.Count == 2)
			{
				// Two names always give a PON pair in list order; counts above two leave the
				// configuration empty.
				wavelengthsinOriginalFormat.TryGetValue(wavelengths[0].ToString().Trim(), out firstWayLength);
				wavelengthsinOriginalFormat.TryGetValue(wavelengths[1].ToString().Trim(), out secondWayLength);
				PMConfig.PonWavelengths = new double[] { System.Convert.ToDouble(firstWayLength), System.Convert.ToDouble(secondWayLength) };
			}
			powerMeterInstrument.CurrentConfiguration = PMConfig;
		}
		/// <summary>
		/// This private method used to get the PowerValue
		/// </summary>
		/// <returns></returns>
		private PMMeasureCollection getPowerValue()
		{
			PMMeasureCollection results = null;
			PMConfiguration PmConfig = (PMConfiguration)powerMeterInstrument.CurrentConfiguration;
			// A zero broadband wavelength and an empty PON array mean no reading is taken and null
			// is returned.
			if (PmConfig.BroadbandWavelength > 0 || PmConfig.PonWavelengths.Length > 0)
			{

				// This branch must match the one in setPowerMeterConfiguration, or the read would
				// not match the configured mode.
				if (CanCombinePONWavelengths)
				{
					if (Properties.PowerMeter.Default.ShowCWDMWavelengths)
					{
						results = powerMeterInstrument.GetBroadbandPower();
					}
					else
					{
						results = powerMeterInstrument.GetPonPower();
					}
				}
				else
				{
					results = powerMeterInstrument.GetBroadbandPower();
				}

			}
			return results;
		}
		/// <summary>
		/// This public method used to get the power value and set the fields for the quick save
		/// </summary>
		/// <param name="wavelengths"></param>
		public void GetQuickSaveMeasurements(List<string> wavelengths)
		{
			if (wavelengths != null && wavelengths.Count > 0)
			{
				if (PlugOperations.QuickSaveMeasurements != null)
				{
					PlugOperations.QuickSaveMeasurements.Clear();
				}
				// A fresh list replaces the old one after clearing it, so earlier holders of the
				// old list also see it emptied.
				PlugOperations.QuickSaveMeasurements = new List<IMeasurement>();
				PlugOperations.OpenTraceMode = ETraceMode.EAcquisitionModeTrace;
				setPowerMeterConfiguration(wavelengths);
				PMMeasureCollection results = getPowerValue();
				if (results != null)
				{
					foreach (PMMeasure measure in results)
					{
						measure.Thresholds = powerMeterMeasureThresholds;
                        foreach (PMMeasureData data in measure.Measures)
                        {
                            data.MeasurementUnit = Unit.dB;
                        }
						// Each reading is wrapped in a new PMMeasurement, which runs the build
						// director on it.
						IMeasurement measureReader = new PMMeasurement(measure);
						PlugOperations.QuickSaveMeasurements.Add(measureReader);
					}
				}
			}
		}
		/// <summary>
		/// This property gets and sets the list of selected wave lengths
		/// </summary>
		public List<string> SelectedWavelengths
		{
			get
			{
				return selectedWavelengths;
			}
			set
			{
				selectedWavelengths = value;
			}
		}
		#endregion
	}
}
