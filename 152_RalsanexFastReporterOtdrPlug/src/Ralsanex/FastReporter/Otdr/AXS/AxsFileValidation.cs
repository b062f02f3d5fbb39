using System.Linq;
using System.Windows.Forms;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.Otdr.Properties;
using Ralsanex.FastReporter.OtdrPlug;

namespace Ralsanex.FastReporter.Otdr.AXS
{
	/// <summary>
	/// Axs measurement validation logic for service menu item's operation
	/// </summary>
	public static class AxsFileValidation
	{
		/// <summary>
		/// <see langword="true"/> if Axs measurement selected <br></br>
		/// Else <see langword="false"/> 
		/// </summary>
		public static bool IsAxsMeasurementSelected()
		{
			// Shows the not-supported message once for the whole selection, however many AXS
			// measurements it holds, and returns true so the caller can stop.
			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement))
			{
				MessageBox.Show(ServiceRepository.MainFormService, Resource.AxsNotSupportedMessage, Application.ProductName,
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
				return true;
			}

			return false;
		}

		/// <summary>
		/// <see langword="true"/> if AXS measurement selected with <paramref name="isOnlyOtdrMeasurementSelected"/><br></br>
		/// Else <see langword="false"/> 
		/// </summary>
		public static bool IsAxsMeasurementSelectedWithOtherMeasurement(bool isOnlyOtdrMeasurementSelected)
		{
			// Returns false when an AXS measurement is selected; otherwise it passes the caller's
			// flag through unchanged, so a false flag always stays false.
			if (ServiceRepository.MeasurementWindowServices.SelectedMeasurements.Any(measurement => measurement is AxsMeasurement) && isOnlyOtdrMeasurementSelected)
			{
				return false;
			}

			return isOnlyOtdrMeasurementSelected;
		}
	}
}
