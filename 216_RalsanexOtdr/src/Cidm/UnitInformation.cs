using System ;
using System.Runtime.Serialization ;

namespace Ralsanex.Otdr.Cidm
{
	/// <summary>
	/// Represents the information about the unit.
	/// </summary>
	[Serializable]
	[DataContract( Name = "CidmUnitInformation" )]
	public class UnitInformation : ICloneable
	{
		/// <summary>
		/// Initialize a new UnitInformation.
		/// </summary>
		public UnitInformation()
		{
			// Both fields still hold their default value here, so each becomes DateTime.MinValue
			// marked as UTC.
			manufacturingDate = DateTime.SpecifyKind( lastCalibrationDate, DateTimeKind.Utc ) ;
			lastCalibrationDate = DateTime.SpecifyKind( lastCalibrationDate, DateTimeKind.Utc ) ;
		}


		/// <summary>
		/// Clones the information about the unit.
		/// </summary>
		/// <returns>A new UnitInformation instance having the same properties as this instance.</returns>
		public virtual object Clone()
		{
			// MemberwiseClone copies every field shallowly. The strings and dates can be shared
			// because they are immutable or value types.
			var result = ( UnitInformation )MemberwiseClone() ;

			// Derived classes override this to deep-copy any mutable reference members they add.
			result.CloneReferenceMembers() ;

			return result ;
		}


		/// <summary>
		/// Clones the reference members contained in this instance.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}


		#region Properties

		/// <summary>
		/// Gets or sets the model name.
		/// </summary>
		[DataMember( IsRequired = false )]
		public string ModelName { get; set ; }

		/// <summary>
		/// Gets or sets the unit's serial number.
		/// </summary>
		[DataMember( IsRequired = false )]
		public string SerialNumber { get ; set ; }

		/// <summary>
		/// Gets or sets the date the device was manufactured as UTC.
		/// </summary>
		[DataMember( IsRequired = false )]
		public DateTime ManufacturingDate
		{
			get
			{
				// Deserialization can skip the constructor and leave an Unspecified kind in the
				// field. The getter marks it as UTC, so callers always receive a UTC value.
				if ( manufacturingDate.Kind != DateTimeKind.Utc )
				{
					manufacturingDate = DateTime.SpecifyKind( manufacturingDate, DateTimeKind.Utc ) ;
				}

				return manufacturingDate ;
			}

			set
			{
				// An Unspecified value is taken as UTC without shifting its ticks. A Local value
				// is rejected and never converted.
				if ( value.Kind == DateTimeKind.Unspecified )
				{
					value = DateTime.SpecifyKind( value, DateTimeKind.Utc ) ;
				}
				else if ( value.Kind != DateTimeKind.Utc )
				{
					throw new ArgumentException( "The given DateTime is not UTC." ) ;
				}

				manufacturingDate = value ;
			}
		}


		/// <summary>
		/// Gets or sets the number of optical output ports.
		/// </summary>
		[DataMember( IsRequired = false )]
		public int NumberOfOutputPorts { get; set ; }

		/// <summary>
		/// Gets or sets the date the device was last calibrated as UTC.
		/// </summary>
		[DataMember( IsRequired = false )]
		public DateTime LastCalibrationDate
		{
			get
			{
				// The same rule as ManufacturingDate applies: a non-UTC stored kind is relabelled
				// as UTC on read.
				if ( lastCalibrationDate.Kind != DateTimeKind.Utc )
				{
					lastCalibrationDate = DateTime.SpecifyKind( lastCalibrationDate, DateTimeKind.Utc ) ;
				}

				return lastCalibrationDate ;
			}

			set
			{
				// Unspecified is relabelled as UTC with the same ticks. Local throws an
				// ArgumentException.
				if ( value.Kind == DateTimeKind.Unspecified )
				{
					value = DateTime.SpecifyKind( value, DateTimeKind.Utc ) ;
				}
				else if ( value.Kind != DateTimeKind.Utc )
				{
					throw new ArgumentException( "The given DateTime is not UTC." ) ;
				}

				lastCalibrationDate = value ;
			}
		}

		#endregion


		private DateTime	manufacturingDate	;
		private DateTime	lastCalibrationDate	;
	}
}
