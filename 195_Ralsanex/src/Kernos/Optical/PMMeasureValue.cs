using Ralsanex.Umm;
using Ralsanex.Umm.Olts;

#if (Windows)

using System;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical {
	[Serializable]
	[System.Runtime.InteropServices.Guid( "D517B2B7-46CB-4B4E-8C15-E17318848730" )]
	[System.Runtime.InteropServices.ComVisible( true )]
	public class PMMeasureValue : ICloneable, IPowerValue, ISerializableInfo, ISerializable {
		private double value = Double.NaN;
		private double correctedValue = Double.NaN;
		private double displayFactor = Double.NaN;
		private PowerUnit powerUnit = PowerUnit.Watt;

		private decimal resolutionDB;
		private decimal resolutionDBm;
		private decimal resolutionWatt;

		[NonSerialized]
		private IOltsMeasureData measureData = default( IOltsMeasureData );


		#region The following implementation is shared between this class and PMMeasureResolution.

		private double[] dbmLimitList;
		private double[] dbmResolutionList;
		private double[][] powerFactorList;
		private double[] powerResolutionList;

		
		public PMMeasureValue() {
		}


#region ISerializable implementation


		[System.CLSCompliant(false)]
		protected PMMeasureValue( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			this.value = info.GetDouble( "value" );
			this.correctedValue = info.GetDouble( "correctedValue" );
			this.displayFactor = info.GetDouble( "displayFactor" );

			// Here, we use exception reporting instead of simply calling 
			// info.GetValue with a default since the GetValue will throw 
			// an exception with if the particular entry doesn't exist 
			// anyway. The only reason we catch this exception is because 
			// we expect to deserialize older version of the object, and 
			// need to be able to gracefully ignore entries that were not 
			// available in the older object. When the result is ignored 
			// anyway, we don't need to go through the trouble of doing 
			// another call.
			try {
				this.resolutionDB = info.GetDecimal( "resolutionDB" );
				this.resolutionDBm = info.GetDecimal( "resolutionDBm" );
				this.resolutionWatt = info.GetDecimal( "resolutionWatt" );

				this.powerUnit = (PowerUnit) info.GetInt32( "powerUnit" );
				
				// Lists.
				this.dbmLimitList = (double[]) info.GetValue( "dbmLimitList", typeof( double[] ) );
				this.dbmResolutionList = (double[]) info.GetValue( "dbmResolutionList", typeof( double[] ) );
				this.powerFactorList = (double[][]) info.GetValue( "powerFactorList", typeof( double[][] ) );
				this.powerResolutionList = (double[]) info.GetValue( "powerResolutionList", typeof( double[] ) );
			}
			catch( System.Runtime.Serialization.SerializationException ) {
				// Note : Field or new lists are not available in older version.
			}
		}

		[System.CLSCompliant(false)]
		public virtual void GetObjectData( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			info.AddValue( "value", this.value );
			info.AddValue( "correctedValue", this.correctedValue );
			info.AddValue( "displayFactor", this.displayFactor );
			info.AddValue( "resolutionDB", this.resolutionDB );
			info.AddValue( "resolutionDBm", this.resolutionDBm );
			info.AddValue( "resolutionWatt", this.resolutionWatt );
			info.AddValue( "powerUnit", (int)this.powerUnit );

			// Lists.
			info.AddValue( "dbmLimitList", this.dbmLimitList );
			info.AddValue( "dbmResolutionList", this.dbmResolutionList );
			info.AddValue( "powerFactorList", this.powerFactorList );
			info.AddValue( "powerResolutionList", this.powerResolutionList );
		}

		protected PMMeasureValue( SerializationInfo info, StreamingContext context )
			: this( new SerializationInfoWrapper( info ), context ) {
		}

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) {
			GetObjectData( new SerializationInfoWrapper( info ), context );
		}
#endregion
		
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual object Clone() {
			PMMeasureValue temp = (PMMeasureValue)MemberwiseClone();
			temp.CloneReferenceMembers();
			return temp;
		}
		
		protected virtual void CloneReferenceMembers() {
		}
		
		[Unit(Unit.W)]
		public double Value {
			get { return this.value; }
			set { this.value = value; }
		}

		public double CorrectedValue {
			get { return this.correctedValue; }
			set { this.correctedValue = value; }
		}

		public double DisplayFactor {
			get { return this.displayFactor; }
			set { this.displayFactor = value; }
		}

		public PowerUnit PowerUnit {
			get { return this.powerUnit; }
			set { this.powerUnit = value; }
		}

		public virtual decimal GetOptimalResolution() {
			return this.GetOptimalResolution( DetectorType.Ge, Unit.dBm, Unit.None, out Unit scaledUnit );
		}

		public virtual decimal GetOptimalResolution( DetectorType detectorType ) {
			return this.GetOptimalResolution( detectorType, Unit.dBm, Unit.None, out Unit scaledUnit );
		}


		[System.CLSCompliant(false)]
		public virtual decimal GetOptimalResolution( Unit baseUnit, out Unit scaledUnit ) {
			return GetOptimalResolution( DetectorType.Ge, baseUnit, Unit.None, out scaledUnit );
		}

		[System.CLSCompliant(false)]
		public virtual decimal GetOptimalResolution( DetectorType detectorType, Unit baseUnit, out Unit scaledUnit ) {
			return GetOptimalResolution( detectorType, baseUnit, Unit.None, out scaledUnit );
		}

		[System.CLSCompliant(false)]
		public virtual decimal GetOptimalResolution( DetectorType detectorType, Unit baseUnit, Unit overrideUnit, out Unit scaledUnit ) {
			if( Double.IsNaN( this.value ) || Double.IsInfinity( this.value ) ) {
				scaledUnit = baseUnit;
				return 1;
			}

			double power = this.value;
			if( !Double.IsNaN( this.correctedValue ) && !Double.IsInfinity( this.correctedValue ) )
				power = this.correctedValue;

			switch( baseUnit ) {
				case Unit.dB:
				case Unit.dBm: {
					power = Convert.ToUnit( power, Unit.W, Unit.dBm );

					if( this.dbmLimitList == null ) {
						switch( detectorType ) {
							case DetectorType.Ge:
								this.dbmLimitList = new double[] { 10.0, -60.0, -65.0, -70.0 };
								break;

							case DetectorType.GeX:
								this.dbmLimitList = new double[] { 26.0, -45.0, -55.0, -60.0 };
								break;

							case DetectorType.InGaAs:
								this.dbmLimitList = new double[] { 26.0, -45.0, -55.0, -60.0 };
								break;
							default:
								throw new ArgumentException( String.Format(
									"The specified detector {0} is not suported, the valid choices are: Ge, GeX or InGaAs."
									, detectorType ) );
						}
					}

					scaledUnit = baseUnit;
					return (decimal)GetdBmResolution( power );
				}
				case Unit.W:
					// Given the fact that only one detector is using Watt to a internal resolution,
					// a parameter is given to the function to indicate what unit is really wanted
					// (dB / dBm / W)
					return GetWResolution( power, overrideUnit, out scaledUnit );
			}

			throw new ArgumentException( String.Format(
				"The specified measurement unit {0} is not supported, the valid choices are: dB, dBm or W.", baseUnit.ToString() ) );
		}


		private double GetdBmResolution( double power ) {
			// Initialize a default value for the list.
			if( this.dbmResolutionList == null )
				this.dbmResolutionList = new double[] { 0.1, 0.01, 0.1, 0.5, 1.0 };

			if( this.dbmResolutionList.Length == 0 || this.dbmResolutionList.Length != this.dbmLimitList.Length + 1 )
				throw new InvalidOperationException( "The number of element in the dbm resolution list and in the dBm limits list are not coherent." );

			if( this.dbmLimitList.Length == 0 || power > this.dbmLimitList[0] )
				return this.dbmResolutionList[0];

			int i = 0;
			for( i = 0; i < this.dbmLimitList.Length - 1; i++ ) {
				if( power <= this.dbmLimitList[i] && power > this.dbmLimitList[i + 1] )
					return this.dbmResolutionList[i + 1];
			}

			return this.dbmResolutionList[i + 1];
		}


		private decimal GetWResolution( double power, Unit overrideUnit, out Unit scaledUnit ) {
			// Initialize the default values for the list.
			if( this.powerFactorList == null )
				this.powerFactorList = new double[][] {
					new double[] { 0.95, 0.0, 0.0, 0.0 }, 
					new double[] { 9.95, 0.995, 0.0, 0.0 }, 
					new double[] { 99.95, 9.995, 0.9995, 0.0 }, 
					new double[] { 999.95, 99.995, 9.9995, 0.0 } };

			if( this.powerResolutionList == null )
				this.powerResolutionList = new double[] { 8.0E-12, 8.0E-12, 8.0E-12 };

			double f = Double.IsNaN( this.displayFactor ) ? 1.0 : this.displayFactor;
			if( !Double.IsNaN( this.correctedValue ) && this.value != 0.0 ) {
				double temp = this.correctedValue / this.value;
				f = temp * f;
			}

			int scaleIndex = 3;
			int newScale = 0;
			while( scaleIndex != 0 && power >= this.powerResolutionList[ scaleIndex - 1 ] * f ) {
				scaleIndex--;
				newScale++;
			}

			double resultPower = 0.0;
			if( overrideUnit == Unit.None ) {
				resultPower = Convert.ToUnit( power, Unit.W, Unit.W, out scaledUnit );
			}
			else {
				resultPower = Convert.ToUnit( power, Unit.W, overrideUnit );
				scaledUnit = overrideUnit;
			}
			
			for( int i = newScale; newScale > 0 && resultPower >= this.powerFactorList[ i ][ newScale - 1 ]; newScale-- )
				;

			return (decimal)Math.Pow( 10, -newScale );
		}
		#endregion

	
		#region Conversion Functions
		
		
		[System.CLSCompliant( false )]
		[System.Runtime.InteropServices.ComVisible( false )]
		public static string ToFormattedString( double value, decimal resolution ) {
			if( Double.IsNaN( value ) || Double.IsInfinity( value ) )
				return null;

			return ToFormattedString( value, resolution, (System.IFormatProvider)System.Globalization.CultureInfo.CurrentCulture );
		}

		[System.CLSCompliant( false )]
		[System.Runtime.InteropServices.ComVisible( false )]
		public static string ToFormattedString( double value, decimal resolution, System.IFormatProvider provider ) {
			if( Double.IsNaN( value ) || Double.IsInfinity( value ) )
				return value.ToString( provider );

			string decRes = resolution.ToString( (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture );
			decRes = decRes.TrimEnd( '0', ' ' );

			int formatPrecision = 0;
			int pos = decRes.IndexOf( '.', 0 );
			if( pos >= 0 ) {
				formatPrecision = decRes.Length - pos - 1;
			}

			if( resolution <= 0 )
				resolution = 1;
			double res = decimal.ToDouble( resolution );

			double roundedValue = Math.Round( value, formatPrecision );
			double delta = (double)Math.Abs( (decimal)roundedValue % resolution );

			if( delta > 0.0 && delta >= res/2.0 )
				roundedValue += Math.Sign( value ) * (res - delta);
			else
				roundedValue -= Math.Sign( value ) * delta;

			string formatString = "{0:0}";
			if( formatPrecision > 0 ) {
				formatString = "{0:F" + formatPrecision + "}";
			}

			return String.Format( provider, formatString, roundedValue );
		}


		/// <summary>
		/// A list of power values, in dBm, which represents the limits
		/// between two resolution.
		/// </summary>
		[Unit(Unit.dBm)]
		public double[] DbmLimitList {
			get { return this.dbmLimitList; }
			set { this.dbmLimitList = value; }
		}

		/// <summary>
		/// A list of power resolution, in dBm. The count of elements of this array
		/// must be one more than the count of elements of the DbmLimitList.
		/// </summary>
		public double[] DbmResolutionList {
			get { return this.dbmResolutionList; }
			set { this.dbmResolutionList = value; }
		}

		/// <summary>
		/// A table of power factor, in Watt, for each resolution requested.
		/// </summary>
		public double[][] PowerFactorList {
			get { return this.powerFactorList; }
			set { this.powerFactorList = value; }
		}

		/// <summary>
		/// A list of power, in Watt, that represent the lower limit of
		/// each resolution.
		/// </summary>
		[Unit(Unit.W)]
		public double[] PowerResolutionList {
			get { return this.powerResolutionList; }
			set { this.powerResolutionList = value; }
		}

		public decimal ResolutionDB {
			get { return this.resolutionDB; }
			set { this.resolutionDB = value; }
		}

		public decimal ResolutionDBm {
			get { return this.resolutionDBm; }
			set { this.resolutionDBm = value; }
		}

		public decimal ResolutionWatt {
			get { return this.resolutionWatt; }
			set { this.resolutionWatt = value; }
		}
		#endregion

		[NonSerialized]
		private string id = String.Empty;
		public string Id {
			get { return this.id; }
			set { this.id = value; }
		}


		#region IPowerValue implementation
		

		[System.Xml.Serialization.XmlIgnore]
		public IOltsMeasureData MeasureData {
			get { return this.measureData; }
			set { this.measureData = value; }
		}

		string IPowerValue.Id {
			get { return this.Id; }
		}

		double IPowerValue.DisplayFactor {
			get { return this.displayFactor; }
		}

		
		double IPowerValue.Value {
			get { return this.value; }
		}

		double IPowerValue.CorrectedValue {
			get {
				double cVal = this.value;
				double mcVal = this.measureData != null ? this.measureData.CorrectionFactor : Double.NaN;
				if( !Double.IsNaN( mcVal ) ) {
					cVal *= mcVal;
				}

				if( !Double.IsNaN( this.displayFactor ) ) {
					cVal *= this.displayFactor;
				}

				return cVal;
			}
		}

		bool IPowerValue.Persisted {
			get { return true; }
		}

		PowerUnit IPowerValue.PowerUnit {
			get { return this.powerUnit; }
		}

		IOltsMeasureData IPowerValue.MeasureData {
			get { return this.measureData; }
		}

		decimal IPowerValue.GetResolution( PowerUnit pPowerUnit ) {
			decimal res = 0;

			switch( pPowerUnit ) {
				case PowerUnit.dB:
					res = this.resolutionDB;
					break;
				case PowerUnit.dBm:
					res = this.resolutionDBm;
					break;
				case PowerUnit.Watt:
					res = this.resolutionWatt;
					break;
			}

			if( res == 0 && measureData != null ) {
				var m = this.measureData.Measure as IOltsMeasure;
				if( m != null ) {
					DetectorType type = m.Detector;
					if( type != DetectorType.Unknown ) {
						Unit bUnit = pPowerUnit == PowerUnit.Watt ? Unit.W : 
							pPowerUnit == PowerUnit.dBm ? Unit.dBm : Unit.dB;
						Unit o;
						res = this.GetOptimalResolution( type, bUnit, out o );
					}
				}
			}

			return res;
		}
	#endregion

}
}

#endif
