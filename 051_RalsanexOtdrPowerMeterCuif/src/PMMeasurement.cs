/*
 * Wraps one power-meter measure as an IMeasurement. The constructor stores the measure as the
 * reader object, fixes the type to Pm, and passes the measure and this instance to a build
 * director with a fresh builder. Thresholds, status and service are otherwise plain get/set slots
 * that start at their defaults.
 */
using Ralsanex.Kernos;
using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Optical;
using Ralsanex.Kernos.UI.Plugin;

namespace Ralsanex.Otdr.PowerMeter.Cuif
{	
	/// <summary>
	///	This class is the implementation of the IMeasurement interface.It basically holds the optical measure, 
	///measurement type and the thresholds values
	/// </summary>
	public class PMMeasurement: IMeasurement
	{
		#region MEMBER VARAIBLES

		/// <summary>
		/// Typed as object by the interface; the status adapter casts it back with "as PMMeasure",
		/// so the setter should keep that type.
		/// </summary>
		private object measurementReaderObject;

		private MeasurementType measurementType;
		
		private MeasureThresholdObject pmMeasureThresholdInformation;
		
		private MeasureState pmMeasureStatus;

		IPlugService service;
		
		#endregion

		#region CONSTRUCTOR

		public PMMeasurement(PMMeasure pmMeasure)
		{
			measurementReaderObject = pmMeasure;
			measurementType = MeasurementType.Pm;
			PmMeasureBuildDirector pmMeasureBuildDirector = new PmMeasureBuildDirector();
			IPmMeasureBuilder pmMeasureBuilder = new PmMeasureBuilder();
			// Runs last, so whatever the director does with this instance already finds the reader
			// object and the type in place.
			pmMeasureBuildDirector.Construct(pmMeasureBuilder, pmMeasure,this);		
		}

		#endregion

		#region IMeasurement Members

		public MeasurementType MeasurementType
		{
			get
			{
				return measurementType;
			}
			set
			{
				measurementType = value;
			}
		}

		public object MeasurementReaderObject
		{
			get
			{
				return measurementReaderObject;
			}
			set
			{
				measurementReaderObject = value;
			}
		}

		public MeasureThresholdObject MeasureThresholdInformation
		{
			get
			{
				return pmMeasureThresholdInformation;
			}
			set
			{
				pmMeasureThresholdInformation = value;
			}
		}

		public MeasureState Status
		{
			get
			{
				return pmMeasureStatus;
			}
			set
			{
				pmMeasureStatus = value;
			}
		}

		public IPlugService Service
		{
			get
			{
				return service;
			}
			set
			{
				service = value;
			}
		}
		#endregion

	 
	}
}
