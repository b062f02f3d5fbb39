using System;

using Ralsanex.Umm.PM;
using Ralsanex.Umm.Olts;

namespace Ralsanex.Umm.Ppm
{
	#region -  Interfaces -

	#region -  IPpmMeasureData -

	//******************************************************

	/// <summary>
	/// IPpmMeasureData describes an external SubelementAccessor pertaining
	/// to the measure data of PPM measurements.
	/// </summary>
	/// <seealso cref="IOltsMeasureData"/>
	/// <seealso cref="IMeasureData"/>
	public interface IPpmMeasureData : IPMMeasureData, IOltsMeasureData, IMeasureData, IOpticalElement
	{
		/// <summary>
		/// Gets the measure type of the PPM measurement.
		/// </summary>
		/// <value>The measure type of the PPM measurement.</value>
		PpmMeasureType MeasureType
		{
			get;
		}

		/// <summary>
		/// Gets the power status of the PPM.
		/// </summary>
		/// <value>The power status of the PPM.</value>
		PpmPowerStatus PowerStatus
		{
			get;
		}

		/// <summary>
		/// Gets the factory-calibration status of the PPM.
		/// </summary>
		/// <value>The factory-calibration status of the PPM.</value>
		PpmFactoryCalStatus FactoryCalStatus
		{
			get;
		}
	}

	//******************************************************

	#endregion -  IPpmMeasureData -

	#region -  IPpmMeasure -

	//******************************************************

	/// <summary>
	/// IPpmMeasure describes an external SubelementAccessor pertaining
	/// to the measures of PPM tests.
	/// </summary>
	/// <seealso cref="IOltsMeasure"/>
	/// <seealso cref="IMeasure"/>
	public interface IPpmMeasure : IPMMeasure, IOltsMeasure, IMeasure, IOpticalElement
	{
		/// <summary>
		/// Gets whether the measure was taken in burst mode.
		/// </summary>
		/// <value><c>true</c> if the measurement was taken in burst mode.</value>
		bool BurstStatus
		{
			get;
		}
	}

	//******************************************************

	#endregion -  IPpmMeasure -

	#region -  IThresholdElement -

	//******************************************************

	/// <summary>
	/// Describes an External element containing PPM thresholds.
	/// </summary>
	/// <seealso cref="IOltsThresholdElement"/>
	/// <seealso cref="IThresholdElement"/>
	public interface IPpmThresholdElement : IOltsThresholdElement, IThresholdElement
	{
		/// <summary>
		/// Gets the minimum power threshold.
		/// </summary>
		/// <value>The minimum power threshold.</value>
		IThresholdValue MinimumPower
		{
			get;
		}

		/// <summary>
		/// Gets the maximum power threshold.
		/// </summary>
		/// <value>The maximum power threshold.</value>
		IThresholdValue MaximumPower
		{
			get;
		}
	}

	//******************************************************

	#endregion -  IThresholdElement -

	#region -  IPpmUnitOperator -

	//******************************************************

	/// <summary>
	/// IPpmUnitOperator describes an external SubelementAccessor pertaining
	/// to the unit operators of PPM measurements.
	/// </summary>
	/// <seealso cref="IUnitOperator"/>
	public interface IPpmUnitOperator : IUnitOperator, IOpticalElement
	{
		/// <summary>
		/// Gets the ID of the OLT unit.
		/// </summary>
		/// <value>The ID of the OLT unit.</value>
		int OltId
		{
			get;
		}

		/// <summary>
		/// Gets the ID of the ONT or Splitter unit.
		/// </summary>
		/// <value>The ID of the ONT or Splitter unit.</value>
		int OntId
		{
			get;
		}

		/// <summary>
		/// Gets the numeric ID of the OntLocation Entity.
		/// </summary>
		/// <value>The numeric ID of the OntLocation Entity.</value>
		int LocationId
		{
			get;
		}

		/// <summary>
		/// Gets the equipment name of the OLT unit.
		/// </summary>
		/// <value>The equipment name of the OLT unit.</value>
		string OltName
		{
			get;
		}

		/// <summary>
		/// Gets the equipment name of the ONT or Splitter unit.
		/// </summary>
		/// <value>The equipment name of the ONT or Splitter unit.</value>
		string OntName
		{
			get;
		}
	}

	//******************************************************

	#endregion -  IPpmUnitOperator -

	#region -  IPpmUnitInformation -

	//******************************************************

	/// <summary>
	/// IPpmUnitInformation describes an external SubelementAccessor pertaining
	/// to the unit information of Ppm measurements.
	/// </summary>
	/// <seealso cref="IUnitInformation"/>
	public interface IPpmUnitInformation : IUnitInformation, IOpticalElement
	{
		/// <summary>
		/// Gets the calibration date of the PPM.
		/// </summary>
		/// <value>The calibration date of the PPM.</value>
		DateTime CalibrationDate
		{
			get;
		}

		/// <summary>
		/// Gets the calibration due date of the PPM.
		/// </summary>
		/// <value>The calibration due date of the PPM.</value>
		DateTime CalibrationDueDate
		{
			get;
		}

		/// <summary>
		/// Gets the firmware version of the PPM.
		/// </summary>
		/// <value>The firmware version of the PPM.</value>
		Version Version
		{
			get;
		}

		/// <summary>
		/// Gets the revision version of the firmware of the PPM.
		/// </summary>
		/// <value>The revision version the firmware of PPM.</value>
		string Revision
		{
			get;
		}
	}

	//******************************************************

	#endregion -  IPpmUnitInformation -

	#endregion -  Interfaces -

	#region -  Enums -

	//******************************************************

	/// <summary>
	/// Describes the external property of the status of a PPM for the power
	/// measure.
	/// </summary>
	public enum PpmPowerStatus
	{
		/// <summary>
		/// Indicates that the power measure is low.
		/// </summary>
		Low,
		/// <summary>
		/// Indicates that the power measure is normal.
		/// </summary>
		Normal,
		/// <summary>
		/// Indicates that the power measure is high.
		/// </summary>
		High
	}

	//******************************************************

	//******************************************************

	/// <summary>
	/// Describes the external property of the factory-calibration status of
	/// a PPM for the power measure.
	/// </summary>
	public enum PpmFactoryCalStatus
	{
		/// <summary>
		/// Indicates that unit has had interpolated factory calibration.
		/// </summary>
		Interpolated,
		/// <summary>
		/// Indicates that unit has had full factory calibration.
		/// </summary>
		Calibrated
	}

	//******************************************************

	//******************************************************

	/// <summary>
	/// The PpmMeasureType enumeration describes the external property of
	/// the type of measurement.
	/// </summary>
	public enum PpmMeasureType
	{
		/// <summary>
		/// Indicates a power measurement.
		/// </summary>
		Powermeter,
		/// <summary>
		/// Indicates an upstream power measurement.
		/// </summary>
		Upstream,
		/// <summary>
		/// Indicates a downstream power measurement.
		/// </summary>
		Downstream,
		/// <summary>
		/// Indicates a video power measurement.
		/// </summary>
		Video
	}

	//******************************************************

	#endregion -  Enums -

	//******************************************************

	/// <summary>
	/// PpmReportVisitor exposes external elements for filling data
	/// ("report-fields") in the DataStorageEquipment for PPM tests.
	/// </summary>
	public class PpmReportVisitor : PMReportVisitor
	{
		#region -  Public Constants -

		/// <summary>
		/// The field value "BurstStatus".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldBurstStatus = "BurstStatus";

		/// <summary>
		/// The field value "PpmMeasureType".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldPpmMeasureType = "PpmMeasureType";

		/// <summary>
		/// The field value "PpmPowerStatus".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldPpmPowerStatus = "PpmPowerStatus";

		/// <summary>
		/// The field value "PpmFactoryCalStatus".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldPpmFactoryCalStatus = "PpmFactoryCalStatus";

		/// <summary>
		/// The field value "CalibrationDate".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldCalibrationDate = "CalibrationDate";

		/// <summary>
		/// The field value "CalibrationDueDate".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldCalibrationDueDate = "CalibrationDueDate";

		/// <summary>
		/// The field value "Version".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldVersion = "Version";

		/// <summary>
		/// The field value "Revision".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldRevision = "Revision";

		/// <summary>
		/// The field value "LocationId".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldLocationId = "LocationId";

		/// <summary>
		/// The field value "OltName".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldOltName = "OltName";

		/// <summary>
		/// The field value "OltId".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldOltId = "OltId";

		/// <summary>
		/// The field value "OntName".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldOntName = "OntName";

		/// <summary>
		/// The field value "OntId".
		/// You can then update the field value by using the Value
		/// property.
		/// </summary>
		public const string FieldOntId = "OntId";

		#endregion -  Public Constants -

		#region -  New Public Instance Constructors -

		/// <summary>
		/// Initializes a new instance of the
		/// <see cref="PpmReportVisitor"/> class.
		/// </summary>
		public PpmReportVisitor() : base()
		{
		}

		#endregion -  New Public Instance Constructors -

		#region -  Overridden Protected Instance Methods -

		/// <summary>
		/// Populates report fields from information contained in the
		/// specified IMeasure instance.
		/// </summary>
		/// <param name="pObj">the IMeasure instance to visit</param>
		protected override void ProcessMeasureProperties(IMeasure pObj)
		{
			// The cast comes before the base call, so a measure that is not an IPpmMeasure throws
			// InvalidCastException before any base fields are written, rather than leaving the
			// report partly filled.
			IPpmMeasure ppmMeasure = (IPpmMeasure)pObj;
			// Base fields are written first and the PPM-specific field after them, so a subclass
			// that reads back the base fields sees them already set.
			base.ProcessMeasureProperties(pObj);
			// BurstStatus is passed as a bool, so the field records true or false only; whether
			// the reading is a burst measurement is not inferred from the measure type.
			Reporter.FieldValue(FieldBurstStatus, ppmMeasure.BurstStatus);
		}

		/// <summary>
		/// Populates report fields from information contained in the
		/// specified IMeasureData instance.
		/// </summary>
		/// <param name="pObj">the IMeasureData instance to visit</param>
		protected override void ProcessMeasureDataProperties(IMeasureData pObj)
		{
			// The cast is checked before any field is written, so a non-PPM measure data object
			// fails with InvalidCastException and adds no fields, base or PPM.
			IPpmMeasureData ppmMeasureData = (IPpmMeasureData)pObj;
			base.ProcessMeasureDataProperties(pObj);
			// The enum members are boxed to Enum so that the Enum overload of FieldValue is chosen
			// instead of one taking their underlying int; without the cast the field could receive
			// the number (for example 2 for Downstream) instead of the member.
			Reporter.FieldValue(FieldPpmMeasureType, (Enum)ppmMeasureData.MeasureType);
			// PowerStatus is written alongside the measure type rather than computed here; this
			// visitor does not compare the reading against the MinimumPower and MaximumPower
			// thresholds.
			Reporter.FieldValue(FieldPpmPowerStatus, (Enum)ppmMeasureData.PowerStatus);
			// FactoryCalStatus distinguishes interpolated from full factory calibration; it is
			// independent of the calibration dates written from the unit information.
			Reporter.FieldValue(FieldPpmFactoryCalStatus, (Enum)ppmMeasureData.FactoryCalStatus);
		}

		/// <summary>
		/// Populates report fields from information contained in the
		/// specified IUnitInformation instance.
		/// </summary>
		/// <param name="pObj">the IUnitInformation instance to visit</param>
		protected override void ProcessUnitInformationProperties(IUnitInformation pObj)
		{
			// A unit information object that is not an IPpmUnitInformation throws
			// InvalidCastException here, before the base fields are written.
			IPpmUnitInformation ppmUnitInformation = (IPpmUnitInformation)pObj;
			base.ProcessUnitInformationProperties(pObj);
			// CalibrationDate and CalibrationDueDate are DateTime values, so they can never be
			// null; any default value passes through to the report unchanged.
			Reporter.FieldValue(FieldCalibrationDate, ppmUnitInformation.CalibrationDate);
			Reporter.FieldValue(FieldCalibrationDueDate, ppmUnitInformation.CalibrationDueDate);
			// Version is a System.Version reference and Revision a string; either may be null, and
			// it is passed to FieldValue as it is without a check.
			Reporter.FieldValue(FieldVersion, ppmUnitInformation.Version);
			Reporter.FieldValue(FieldRevision, ppmUnitInformation.Revision);
		}

		/// <summary>
		/// Populates report fields from information contained in the
		/// specified IUnitOperator instance.
		/// </summary>
		/// <param name="pObj">the IUnitOperator instance to visit</param>
		protected override void ProcessUnitOperatorProperties(IUnitOperator pObj)
		{
			// An operator object that is not an IPpmUnitOperator throws InvalidCastException here,
			// so no operator fields, base or PPM, are added for it.
			IPpmUnitOperator ppmUnitOperator = (IPpmUnitOperator)pObj;
			base.ProcessUnitOperatorProperties(pObj);
			// The location and unit identifiers are ints and are written even when zero; a report
			// cannot tell an unset identifier from an identifier of 0.
			Reporter.FieldValue(FieldLocationId, ppmUnitOperator.LocationId);
			// Each name is written just before the matching identifier, so the OLT pair and then
			// the ONT or splitter pair appear together in field order.
			Reporter.FieldValue(FieldOltName, ppmUnitOperator.OltName);
			Reporter.FieldValue(FieldOltId, ppmUnitOperator.OltId);
			Reporter.FieldValue(FieldOntName, ppmUnitOperator.OntName);
			Reporter.FieldValue(FieldOntId, ppmUnitOperator.OntId);
		}

		#endregion -  Overridden Protected Instance Methods -
	}
}
