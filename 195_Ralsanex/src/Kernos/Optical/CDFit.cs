/*
 * Holds one fit result: an equation type, an array of coefficients and an RMS error, with cloning
 * and custom serialization. Both serialization entry points that take the standard
 * SerializationInfo wrap it in SerializationInfoWrapper and forward to the ISerializationInfo
 * overloads. Reading and writing therefore share the keys "type", "coefficients" and "rmsError".
 * The enum is stored as an int.
 */
using System;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Umm;

namespace Ralsanex.Kernos.Optical
{
	// <summary>
	// Defines the fibers chromatic dispersion
	// </summary>
	[Serializable]
	[Guid("E83B59C8-11C5-4420-9C29-2BC971C8E8ED")]
	[ComVisible( true )]
	public class CDFit : ICloneable, ISerializableInfo, ISerializable{
		// <summary>
		// Gets or sets the equation type used in this fit
		// </summary>
		public CDEquationFit Type {
			get{
				return this.type;
			}
			set{
				this.type = value;
			}
		}

		// <summary>
		// Gets or sets the fits coefficients
		// </summary>
		public double[] Coefficients {
			get{
				return this.coefficients;
			}
			set{
				this.coefficients = value;
			}
		}

		// <summary>
		// Gets or sets the fits RMS error
		// </summary>
		public double RmsError {
			get{
				return this.rmsError;
			}
			set{
				this.rmsError = value;
			}
		}
		
		public CDFit() {

		}

		/// <summary>
		/// The runtime calls this constructor during ISerializable deserialization, and it forwards
		/// to the ISerializationInfo overload so there is a single reading path.
		/// </summary>
		protected CDFit( SerializationInfo info, StreamingContext context ) 
			: this( (ISerializationInfo) new SerializationInfoWrapper( info ), context ) {}
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) {
			GetObjectData( (ISerializationInfo) new SerializationInfoWrapper( info ), context );
		}

		[CLSCompliant( false )]
		protected CDFit( ISerializationInfo info, StreamingContext context ) {
			if( info == null ){
				throw new ArgumentNullException( "info" );
			}
			// GetObjectData writes the enum as an int, so it is cast back here, and the key names
			// must match the ones written there.
			this.type = (CDEquationFit) info.GetInt32( "type" );
			this.coefficients = (double[]) info.GetValue( "coefficients", typeof( double[] ) );
			this.rmsError = info.GetDouble( "rmsError" );
		}

		[CLSCompliant( false )]
		public virtual void GetObjectData( ISerializationInfo info, StreamingContext context ) {
			if( info == null ){
				throw new ArgumentNullException( "info" );
			}
			info.AddValue( "type", (int) this.type );
			info.AddValue( "coefficients", (Object) this.coefficients );
			info.AddValue( "rmsError", this.rmsError );
		}

		public virtual Object Clone(){
			// MemberwiseClone copies the array reference, so the clone shares the same
			// coefficients until CloneReferenceMembers runs on it.
			CDFit aClone = (CDFit) this.MemberwiseClone();
			aClone.CloneReferenceMembers();
			return aClone;
		}

		protected virtual void CloneReferenceMembers(){
			// Arrays implement ICloneable, so this is null only when coefficients is null, and
			// then the clone keeps null. Cloning a double[] gives an independent copy because its
			// elements are values.
			ICloneable aCloneableCoefficients = this.coefficients as ICloneable;
			if( aCloneableCoefficients != null ){
				this.coefficients = (double[]) aCloneableCoefficients.Clone();
			}
		}

		private CDEquationFit type;
		private double[] coefficients;
		private double rmsError;
	}
}
