/*
 * Holds the string details of a cable element: manufacturer, id, comment, type, and two
 * custom-field title/value pairs. Setters and OnDeserialized keep every string field non-null by
 * turning null into String.Empty. Through ICustomFields it exposes two CF objects whose delegates
 * read and write this instance's own fields live. That list is not serialized, so the constructors
 * and cloning rebuild it. Serialization forwards through SerializationInfoWrapper, and reading
 * tolerates streams that lack the five later keys.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Security.Principal;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using Ralsanex.Umm;

namespace Ralsanex.Kernos.Optical
{
	// <summary>
	// A Cable Jumper or permanent element of an optical model
	// </summary>
	[Serializable]
	[DataContract]
	[ComVisible( true )]
	[Guid("E8F29090-6F92-487D-872A-CE4C0B4BF4C3")]
	public class CableInformation : ICloneable, ISerializableInfo, Ralsanex.Umm.ICableInformation, Ralsanex.Umm.IOpticalElement, Ralsanex.Umm.ICustomFields, ISerializable{
		// <summary>
		// Gets or sets the manufacturer of this cable
		// </summary>
		public String Manufacturer {
			get{
				return this.manufacturer;
			}
			set{
				// Null and empty both become String.Empty, so the getter never returns null after
				// a set. The other string properties follow the same rule.
				if( String.IsNullOrEmpty( value ) ){
					this.manufacturer = String.Empty;
				}else{
					this.manufacturer = value;
				}
			}
		}

		// <summary>
		// Gets or sets the unique label assigned to this jumper
		// </summary>
		[DataMember( IsRequired=false )]
		public String Id {
			get{
				return this.id;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.id = String.Empty;
				}else{
					this.id = value;
				}
			}
		}

		// <summary>
		// Gets or sets the comment assigned to this jumper
		// </summary>
		public String Comment {
			get{
				return this.comment;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.comment = String.Empty;
				}else{
					this.comment = value;
				}
			}
		}

		// <summary>
		// Gets or sets the cable type
		// </summary>
		[DataMember( IsRequired=false )]
		public String Type {
			get{
				return this.type;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.type = String.Empty;
				}else{
					this.type = value;
				}
			}
		}

		// <summary>
		// Gets or sets the title of the 1st custom field
		// </summary>
		public String CustomFieldTitle1 {
			get{
				return this.customFieldTitle1;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.customFieldTitle1 = String.Empty;
				}else{
					this.customFieldTitle1 = value;
				}
			}
		}

		// <summary>
		// Gets or sets the title of the 2nd custom field
		// </summary>
		public String CustomFieldTitle2 {
			get{
				return this.customFieldTitle2;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.customFieldTitle2 = String.Empty;
				}else{
					this.customFieldTitle2 = value;
				}
			}
		}

		// <summary>
		// Gets or sets the value of the 1st custom field
		// </summary>
		public String CustomFieldValue1 {
			get{
				return this.customFieldValue1;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.customFieldValue1 = String.Empty;
				}else{
					this.customFieldValue1 = value;
				}
			}
		}

		// <summary>
		// Gets or sets the value of the 2nd custom field
		// </summary>
		public String CustomFieldValue2 {
			get{
				return this.customFieldValue2;
			}
			set{
				if( String.IsNullOrEmpty( value ) ){
					this.customFieldValue2 = String.Empty;
				}else{
					this.customFieldValue2 = value;
				}
			}
		}

		void Ralsanex.Umm.IOpticalElement.Accept( Ralsanex.Umm.IOpticalVisitor pVisitor ){
			// The cast picks the visitor's ICableInformation overload, and a null visitor throws
			// NullReferenceException.
			pVisitor.Visit( (Ralsanex.Umm.ICableInformation) this );
		}

		ReadOnlyCollection<Ralsanex.Umm.ICustomField> Ralsanex.Umm.ICustomFields.Fields { 
			get {
				// Each call returns a new read-only view over the same list. Its CF elements still
				// write through to this instance.
				return new ReadOnlyCollection<Ralsanex.Umm.ICustomField>( this.customFields );
			} 
		}

		public CableInformation() {
			// The list holds delegates bound to this instance, so every construction path must
			// build it.
			this.customFields = SetupCustomFields();
		}

		private CableInformation( SerializationInfo info, StreamingContext context ) 
			: this( (ISerializationInfo) (new SerializationInfoWrapper( info ) ), context ) {}
		[SecurityPermission( SecurityAction.Demand, SerializationFormatter=true )]
		public virtual void GetObjectData( SerializationInfo info, StreamingContext context ) {
			GetObjectData( (ISerializationInfo) new SerializationInfoWrapper( info ), context );
		}

		[CLSCompliant( false )]
		protected CableInformation( ISerializationInfo info, StreamingContext context ) {
			if( info == null ){
				throw new ArgumentNullException( "info" );
			}

			// Only the later five keys are inside the try, so a SerializationException on any of
			// these first three propagates to the caller.
			this.manufacturer = (String) info.GetString( "manufacturer" );
			this.id = (String) info.GetString( "id" );
			this.comment = (String) info.GetString( "comment" );

			// Catch old versions of the serialization format where these
			//  items weren't serialized
			try {
				// These reads run in order, so the first missing key leaves that field and every
				// field after it at its initializer, String.Empty. For example, a stream with
				// "type" but no "customFieldTitle1" keeps the type and leaves all four custom
				// strings empty.
				this.type = (String) info.GetString( "type" );
				this.customFieldTitle1 = (String) info.GetString( "customFieldTitle1" );
				this.customFieldTitle2 = (String) info.GetString( "customFieldTitle2" );
				this.customFieldValue1 = (String) info.GetString( "customFieldValue1" );
				this.customFieldValue2 = (String) info.GetString( "customFieldValue2" );
			}catch( SerializationException ){}

			// This is built after the fields are read, but the delegates read the fields lazily,
			// so the order only matters for having a list at all.
			this.customFields = SetupCustomFields();
		}

		[CLSCompliant( false )]
		public virtual void GetObjectData( ISerializationInfo info, StreamingContext context ) {
			if( info == null ){
				throw new ArgumentNullException( "info" );
			}

			// All eight keys are written, so data written by this method never reaches the catch
			// above. A null field is written as null, and OnDeserialized repairs it.
			info.AddValue( "manufacturer", (Object) this.manufacturer );
			info.AddValue( "id", (Object) this.id );
			info.AddValue( "comment", (Object) this.comment );
			info.AddValue( "type", (Object) this.type );
			info.AddValue( "customFieldTitle1", (Object) this.customFieldTitle1 );
			info.AddValue( "customFieldTitle2", (Object) this.customFieldTitle2 );
			info.AddValue( "customFieldValue1", (Object) this.customFieldValue1 );
			info.AddValue( "customFieldValue2", (Object) this.customFieldValue2 );
		}

		[OnDeserialized]
		[EditorBrowsable( EditorBrowsableState.Never )]
		internal void OnDeserialized( StreamingContext context ) {
			// Runs after deserialization and replaces any null with String.Empty, whether it came
			// from a stored null or from deserialization that bypassed the constructors and field
			// initializers.
			if( this.manufacturer == null ){
				this.manufacturer = String.Empty;
			}
			if( this.id == null ){
				this.id = String.Empty;
			}
			if( this.comment == null ){
				this.comment = String.Empty;
			}
			if( this.type == null ){
				this.type = String.Empty;
			}
			if( this.customFieldTitle1 == null ){
				this.customFieldTitle1 = String.Empty;
			}
			if( this.customFieldTitle2 == null ){
				this.customFieldTitle2 = String.Empty;
			}
			if( this.customFieldValue1 == null ){
				this.customFieldValue1 = String.Empty;
			}
			if( this.customFieldValue2 == null ){
				this.customFieldValue2 = String.Empty;
			}
		}

		[return: MarshalAs( UnmanagedType.IDispatch )]
		public virtual Object Clone(){
			// Strings are immutable, so sharing them is fine, but the copied customFields
			// delegates are bound to the original. CloneReferenceMembers replaces them with
			// delegates bound to the clone.
			CableInformation aClone = (CableInformation) this.MemberwiseClone();
			aClone.CloneReferenceMembers();
			return aClone;
		}

		protected virtual void CloneReferenceMembers(){
			this.customFields = this.SetupCustomFields();
		}

		/// <summary>
		/// The anonymous delegates capture this, so each CF sees current field values rather than a
		/// snapshot. Titles get no setter, so they are read-only through ICustomField.
		/// </summary>
		private IList<Ralsanex.Umm.ICustomField> SetupCustomFields(){
			CF CF1 = new CF( 
				delegate(){ return this.customFieldTitle1; },
				delegate(){ return this.customFieldValue1; },
				delegate( String pVal ){ this.customFieldValue1 = pVal; } );
			CF CF2 = new CF( 
				delegate(){ return this.customFieldTitle2; },
				delegate(){ return this.customFieldValue2; },
				delegate( String pVal ){ this.customFieldValue2 = pVal; } );
			// Index 0 is custom field 1 and index 1 is custom field 2.
			IList<Ralsanex.Umm.ICustomField> aFields = new List<Ralsanex.Umm.ICustomField>( 2 );
			aFields.Add( CF1 );
			aFields.Add( CF2 );
			return aFields;
		}

		/// <summary>
		/// The list is NonSerialized because its delegates are bound to a specific instance, and it
		/// is rebuilt instead of stored.
		/// </summary>
		[NonSerialized]
		private IList<Ralsanex.Umm.ICustomField> customFields;
		private String manufacturer = String.Empty;
		private String id = String.Empty;
		private String comment = String.Empty;
		private String type = String.Empty;
		private String customFieldTitle1 = String.Empty;
		private String customFieldTitle2 = String.Empty;
		private String customFieldValue1 = String.Empty;
		private String customFieldValue2 = String.Empty;

		/// <summary>
		/// Adapts the getter and setter delegates to ICustomField, so the object owns no data of
		/// its own.
		/// </summary>
		internal class CF : Ralsanex.Umm.ICustomField {
			public delegate String StringGetter();

			public delegate void StringSetter( String pVal );

			internal CF( 
				StringGetter pTitle, 
				StringGetter pValue,
				StringSetter pSetValue ){
				// The delegates are not null-checked here, so a null one fails only when its
				// member is first used.
				this.title = pTitle;
				this.value = pValue;
				this.setValue = pSetValue;
			}

			String Ralsanex.Umm.ICustomField.Name { 
				get{ return this.title(); } 
			}
			String Ralsanex.Umm.ICustomField.Value { 
				get{ return this.value(); } 
				// The value goes straight into the owner's field and skips the property setter, so
				// a null written here is turned into String.Empty first.
				set{ this.setValue( value ?? String.Empty ); }
			}

			private StringGetter title;
			private StringGetter value;
			private StringSetter setValue;
		}
	}
}
