using System.Collections.Generic;
using Ralsanex.Kernos.UI.Plugin;
using Ralsanex.Olm.Cuif.CustomPropertyGrid;
using System.ComponentModel;
using System.Windows.Forms;
using Ralsanex.Olm.Cuif;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{
	/// <summary>
	/// Class to handle all the core Operations and the UI interaction
	/// </summary>
	internal static class PlugOperations
	{
		#region PROPERTIES



		/// <summary>
		/// Gets or sets the _ Zone Activation Manager
		/// </summary>
		/// <value>The power meter preference zone manager.</value>
		private static IZoneActivationManager powerMeterPreferenceZoneManager;
		/// <summary>
		/// Static plug-wide state shared between PlugServices and the views; it lives for the whole
		/// process and is overwritten each time a tab page is requested.
		/// </summary>
		public static IZoneActivationManager PowerMeterPreferenceZoneManager
		{
			get { return powerMeterPreferenceZoneManager; }
			set { powerMeterPreferenceZoneManager = value; }
		}

		/// <summary>
		/// Gets or sets the open trace mode.
		/// </summary>
		/// <value>The open trace mode.</value>
		private static ETraceMode openTraceMode;
		[DefaultValue(ETraceMode.EAcquisitionModeTrace)]
		public static ETraceMode OpenTraceMode
		{
			get { return openTraceMode; }
			set { openTraceMode = value; }
		}

		/// <summary>
		/// Gets or sets the measurements list for processing
		/// </summary>
		/// <value>The processing measurements.</value>
		private static List<IMeasurement> processingMeasurements;
		/// <summary>
		/// Stays null until set from outside this class; LoadMeasurements only clears it when it is
		/// non-null, but it adds to it unconditionally.
		/// </summary>
		public static List<IMeasurement> ProcessingMeasurements
		{
			get { return processingMeasurements; }
			set { processingMeasurements = value; }
		}

		/// <summary>
		/// Gets or sets the _ Zone Activation Manager
		/// </summary>
		/// <value>The power meter threshold zone manager.</value>
		private static IZoneActivationManager powerMeterThresholdZoneManager;
		public static IZoneActivationManager PowerMeterThresholdZoneManager
		{
			get { return powerMeterThresholdZoneManager; }
			set { powerMeterThresholdZoneManager = value; }
		}

		/// <summary>
		/// Gets or sets the quick save measurements.
		/// </summary>
		/// <value>The quick save measurements.</value>
		private static List<IMeasurement> quickSaveMeasurements;
		/// <summary>
		/// Filled through the instrument manager's GetQuickSaveMeasurements, not in this class; it
		/// is only cleared here.
		/// </summary>
		public static List<IMeasurement> QuickSaveMeasurements
		{
			get { return quickSaveMeasurements; }
			set { quickSaveMeasurements = value; }
		}

		/// <summary>
		/// Gets a value indicating whether [display power meter quick save button].,
		/// </summary>
		/// <value>
		///   <c>true</c> if [display power meter quick save button]; otherwise, <c>false</c>.
		/// </value>
		private static bool displayPowerMeterQuickSaveButton = true;
		/// <summary>
		/// Both display flags default to true, so the button and the identifier are shown until a
		/// host turns them off.
		/// </summary>
		public static bool DisplayPowerMeterQuickSaveButton
		{
			get { return displayPowerMeterQuickSaveButton; }
			set { displayPowerMeterQuickSaveButton = value; }
		}

		/// <summary>
		/// Gets a value indicating whether [display identifier information].
		/// </summary>
		/// <value>
		///   <c>true</c> if [display identifier information]; otherwise, <c>false</c>.
		/// </value>
		private static bool displayIdentifierInformation = true;
		public static bool DisplayIdentifierInformation
		{
			get { return displayIdentifierInformation; }
			set { displayIdentifierInformation = value; }
		}

		#region EXISTING_WORK_FLOW
		private static SupportedUIPlatform powerMeterViewSupportedPlatform;
		public static SupportedUIPlatform PowerMeterViewSupportedPlatform
		{
			get { return PlugOperations.powerMeterViewSupportedPlatform; }
			set { PlugOperations.powerMeterViewSupportedPlatform = value; }
		}
		#endregion


		#endregion


		#region QUICKSAVE_MEASUREMENTS
		/// <summary>
		/// Get the measurements to be saved
		/// </summary>
		/// <param name="wavelength">The wavelength.</param>
		public static void GetPowerMeterQuickSaveMeasurements(string wavelength)
		{
			// The wavelength text is split into a list, and that list is stored as the selected
			// wavelengths even when it is null or empty, so an empty selection also clears the
			// instrument selection.
			List<string> wavelengths = HelperClass.GetWavelngths(wavelength);
			ServiceRepository.PowermeterInstrumentInfo.SelectedWavelengths = wavelengths;

			// Create the measurements  
		    if (wavelengths != null && wavelengths.Count > 0)
            {
                ServiceRepository.PowermeterInstrumentManager.GetQuickSaveMeasurements(wavelengths);
            }
            else
            {
                // With no wavelengths, stale quick-save measurements are removed so callers do not
                // save readings from an earlier selection.
                if (QuickSaveMeasurements != null)
                {
                    QuickSaveMeasurements.Clear();
                }
            }
        }
		#endregion
	}
}
