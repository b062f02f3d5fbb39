using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Measurement where the measured shcema is for FIP probes
	/// </summary>
	[Serializable]
	public class FipMeasurementBase : MeasurementBase 
	{
		/// <summary>
		/// Identifier for FIP type
		/// </summary>
		public const String TypeID = "FIP";
		
		/// <summary>
		/// The format is the probe kind followed by major.minor, for example "FIP-R-2.0" as set by
		/// FipMeasurement.
		/// </summary>
		private String _schema;
		
		/// <summary>
		/// Schema
		/// For FIP-D schema will be: "FIP-D-x.y"
		///  For FIP-R schema will be: "FIP-R-x.y".
		/// 
		/// "x" denotes the major version.
		/// "y" denotes the minor version.
		/// </summary>
		[DataMember(IsRequired = true)]
		public String Schema 
		{
			get { return _schema; }
			set { _schema = value; }
		}
	}
}
