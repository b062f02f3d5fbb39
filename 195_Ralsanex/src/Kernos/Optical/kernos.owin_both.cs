#if (Windows)

using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Ralsanex.Kernos.Optical {
	[Serializable]
	[System.Runtime.InteropServices.ComVisible( true )]
	[System.Runtime.InteropServices.Guid( "AEBE9511-CDB4-4F03-9C0C-44E443AEE870" )]
	public class RgdData : ICloneable, ISerializableInfo, ISerializable {
		private MeasureValue relativeGroupDelay;
		private MeasureValue fittedRelativeGroupDelay;
		private MeasureValue dispersion;
		private RgdState state;
		private double snr;
		private double wavelength;

		public RgdData() {
			this.relativeGroupDelay = new MeasureValue();
			this.fittedRelativeGroupDelay = new MeasureValue();
			this.dispersion = new MeasureValue();
		}

		#region ISerializable implementation

		[System.CLSCompliant(false)]
		protected RgdData( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			this.relativeGroupDelay = (MeasureValue)info.GetValue( "relativeGroupDelay", typeof( MeasureValue ) );
			this.fittedRelativeGroupDelay = (MeasureValue)info.GetValue( "fittedRelativeGroupDelay", typeof( MeasureValue ) );
			this.dispersion = (MeasureValue)info.GetValue( "dispersion", typeof( MeasureValue ) );
			this.state = (RgdState)info.GetInt32( "state" );
			this.snr = info.GetDouble( "snr" );
			this.wavelength = info.GetDouble( "wavelength" );
		}

		[System.CLSCompliant(false)]
		public virtual void GetObjectData( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			info.AddValue( "relativeGroupDelay", this.relativeGroupDelay );
			info.AddValue( "fittedRelativeGroupDelay", this.fittedRelativeGroupDelay );
			info.AddValue( "dispersion", this.dispersion );
			info.AddValue( "state", (int)this.state );
			info.AddValue( "snr", this.snr );
			info.AddValue( "wavelength", this.wavelength );
		}

		protected RgdData( SerializationInfo info, StreamingContext context )
			: this( new SerializationInfoWrapper( info ), context ) {
		}

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) {
			GetObjectData( new SerializationInfoWrapper( info ), context );
		}
		#endregion

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
		public virtual object Clone() {
			RgdData temp = (RgdData)MemberwiseClone();
			temp.CloneReferenceMembers();
			return temp;
		}

		protected virtual void CloneReferenceMembers() {
			ICloneable rec;

			rec = this.relativeGroupDelay;
			if( rec != null ) {
				this.relativeGroupDelay = (MeasureValue)rec.Clone();
			}

			rec = this.fittedRelativeGroupDelay;
			if( rec != null ) {
				this.fittedRelativeGroupDelay = (MeasureValue)rec.Clone();
			}

			rec = this.dispersion;
			if( rec != null ) {
				this.dispersion = (MeasureValue)rec.Clone();
			}
		}

		[Unit(Unit.s)]
		public MeasureValue RelativeGroupDelay {
			get { return this.relativeGroupDelay; }
			set {
				if( value == null )
					throw new ArgumentNullException();
				this.relativeGroupDelay = value;
			}
		}

		[Unit(Unit.s)]
		public MeasureValue FittedRelativeGroupDelay {
			get { return this.fittedRelativeGroupDelay; }
			set {
				if( value == null )
					throw new ArgumentNullException();
				this.fittedRelativeGroupDelay = value;
			}
		}

		public MeasureValue Dispersion {
			get { return this.dispersion; }
			set {
				if( value == null )
					throw new ArgumentNullException();
				this.dispersion = value;
			}
		}

		public RgdState State {
			get { return this.state; }
			set { this.state = value; }
		}

		[Unit(Unit.dB)]
		public double Snr {
			get { return this.snr; }
			set { this.snr = value; }
		}

		[Unit(Unit.m)]
		public double Wavelength {
			get { return this.wavelength; }
			set { this.wavelength = value; }
		}
	}


	[Serializable]
	[System.Runtime.InteropServices.ComDefaultInterface(typeof(IRgdDataCollectionCom))]
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.Guid( "37126391-607E-4015-A88C-464A29965207" )]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
	public class RgdDataCollection : System.Collections.ObjectModel.Collection<RgdData>, ICloneable, ISerializableInfo, System.Runtime.Serialization.IDeserializationCallback, IRgdDataCollectionCom, ISerializable {
		public RgdDataCollection() {
		}

		public RgdDataCollection( IList<RgdData> list )
			: base( list ) {
			// Empty.
		}
		#region ISerializable and IDeserializationCallback implementations

		private RgdData[] loadedItems = null;

		[System.CLSCompliant(false)]
		protected RgdDataCollection( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			this.loadedItems = (RgdData[])info.GetValue( "items", typeof( RgdData[] ) );
		}

		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public virtual void OnDeserialization( object sender ) {
			if( this.loadedItems != null ) {
				foreach( RgdData item in this.loadedItems )
					this.Add( item );

				this.loadedItems = null;
			}
		}


		[System.CLSCompliant(false)]
		public virtual void GetObjectData( ISerializationInfo info, StreamingContext context ) {
			if( info == null )
				throw new ArgumentNullException( "info" );

			RgdData[] itemList = new RgdData[this.Count];
			this.CopyTo( itemList, 0 );
			info.AddValue( "items", itemList );
		}

		protected RgdDataCollection( SerializationInfo info, StreamingContext context )
			: this( new SerializationInfoWrapper( info ), context ) {
		}

		[System.Security.Permissions.SecurityPermission( System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) {
			GetObjectData( new SerializationInfoWrapper( info ), context );
		}
		#endregion

		public virtual object Clone() {
			RgdDataCollection temp = new RgdDataCollection();
			foreach( RgdData v in this.Items ) {
				ICloneable c = v as ICloneable;
				if( c != null ) {
					temp.Add( (RgdData)c.Clone() );
				}
				else {
					temp.Add( v );
				}
			}
			return temp;
		}

		public double[] RelativeGroupDelay {
			get {
				double[] temp = new double[this.Count];
				for( int i = 0; i < this.Count; i++ ) {
					temp[i] = this[i].RelativeGroupDelay.Value;
				}
				return temp;
			}
		}

		public double[] FittedRelativeGroupDelay {
			get {
				double[] temp = new double[this.Count];
				for( int i = 0; i < this.Count; i++ ) {
					temp[i] = this[i].FittedRelativeGroupDelay.Value;
				}
				return temp;
			}
		}

		public double[] Wavelengths {
			get {
				double[] temp = new double[this.Count];
				for( int i = 0; i < this.Count; i++ ) {
					temp[i] = this[i].Wavelength;
				}
				return temp;
			}
		}

		public double[] Snr {
			get {
				double[] temp = new double[this.Count];
				for( int i = 0; i < this.Count; i++ ) {
					temp[i] = this[i].Snr;
				}
				return temp;
			}
		}

		System.Collections.IEnumerator IRgdDataCollectionCom.GetEnumerator() {
			return base.GetEnumerator();
		}
	}
}
#endif
