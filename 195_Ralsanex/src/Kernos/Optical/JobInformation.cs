using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Security;
using System.Diagnostics.CodeAnalysis;
using Ralsanex.Umm;

namespace Ralsanex.Kernos.Optical
{
	/// <summary>The JobInformation class defines additional information about the job,
	///          for that the cable was measured.
	/// </summary>
    
    [Serializable()]
	[ComVisible(true)]
	[Guid("ED9A9A8C-A4AD-4781-809A-264F0F621CDD")]
	[DataContract]
    public class JobInformation
        : ICloneable, ISerializable, ISerializableInfo
        , IJobInformation, ICustomFields
	{
        private string comment = String.Empty;
		private string companyName = String.Empty;
		private string customerName = String.Empty;
		private string id = String.Empty;
		private string maintenanceReason = String.Empty;
		private string customFieldTitle1 = String.Empty;
		private string customFieldTitle2 = String.Empty;
		private string customFieldValue1 = String.Empty;
		/// <summary>
		/// All fields start empty, and the setters turn null into empty, so the getters never
		/// return null.
		/// </summary>
		private string customFieldValue2 = String.Empty;

		/// <summary>
		/// Not serialized because the entries are lambdas bound to this instance. They are built
		/// again in every constructor and in CloneReferenceMembers.
		/// </summary>
		[NonSerialized()]
		private
			IList<ICustomField> customFields;

        

		#region Constructor

		/// <summary>Constructor of the JobInformation class.</summary>
        public JobInformation()
		{
			// Both fields are ready right after construction, so Fields always has exactly two
			// entries.
			customFields = SetupCustomFields();
		}

		// The special constructor is used to deserialize values.
		[SuppressMessage("Microsoft.Reliability", "CA2001:AvoidCallingProblematicMethods", MessageId = "System.Runtime.Serialization.SerializationInfo.GetValue(System.String,System.Type)")]
        [CLSCompliant(false)]
        protected JobInformation(ISerializationInfo info, StreamingContext context)
        {
            if (info == null)
                throw new ArgumentNullException("info");
			// These five keys are read with no fallback, so a file without any one of them fails
			// to load.
			comment = info.GetString("comment");
			companyName = info.GetString("companyName");
            customerName = info.GetString("customerName");
            id = info.GetString("id");
            maintenanceReason = info.GetString("maintenanceReason");
            //below are new with version 3.0
            try
            {
                // The try block is for files written before these keys existed. If the first key
                // is missing, all four keep their empty defaults.
                customFieldTitle1 = info.GetString("customFieldTitle1");
                customFieldTitle2 = info.GetString("customFieldTitle2");
                customFieldValue1 = info.GetString("customFieldValue1");
                customFieldValue2 = info.GetString("customFieldValue2");
            }
            //if a value was not found, ignore that error because we are runder the assumption that the
            //written file is newer than the file we read (the file was written with a more recent program).
            //We keep the default value of that information.
            catch (SerializationException)
            { }

			// Built after the fields are read. The lambdas read the fields live anyway, so this
			// order does not change the values they return.
			customFields = SetupCustomFields();
		}

		// The special constructor is used to deserialize values.
		private JobInformation(SerializationInfo info,
							   StreamingContext context)
			: this(new SerializationInfoWrapper(info), context)
		{
		}
		#endregion Constructor

		#region ISerializable implementation
		/// <summary>The GetObjectData function gets the object data of this class that is
		///          used for serialization.
		/// </summary>
		/// <param name="info">The SerializationInfo object.</param>
		/// <param name="context">The StreamingContext.</param>
		/// <exception cref="T:System.ArgumentNullException">info is null.</exception>
		/// <exception cref="T:System.Security.SecurityException">The caller does not have the required permission.</exception>
		[CLSCompliant(false)]
		public virtual void GetObjectData(ISerializationInfo info,
										  StreamingContext context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			info.AddValue("comment", comment);
			info.AddValue("companyName", companyName);
			info.AddValue("customerName", customerName);
			info.AddValue("id", id);
			info.AddValue("maintenanceReason", maintenanceReason);
			// Always written, so files saved by this code include the custom fields.
			info.AddValue("customFieldTitle1", customFieldTitle1);
			info.AddValue("customFieldTitle2", customFieldTitle2);
			info.AddValue("customFieldValue1", customFieldValue1);
			info.AddValue("customFieldValue2", customFieldValue2);
		}

		/// <summary>The GetObjectData function fills a SerializationInfo with this object's serializable
		///          information.
		/// </summary>
		/// <param name="info">The SerializationInfo object.</param>
		/// <param name="context">The StreamingContext.</param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
		public virtual void GetObjectData(SerializationInfo info,
										  StreamingContext context)
		{
			GetObjectData(new SerializationInfoWrapper(info), context);
		}

		/// <summary>The OnDeserialized function is called after this class is deserialized. You
		///          can use this function to repair all references that are null (for example
		///          strings)
		/// </summary>
		/// <param name="context">The StreamingContext that contains contextual information
		///          about the source or destination.</param>
		[OnDeserialized()]
		[EditorBrowsable(EditorBrowsableState.Never)]
        internal void OnDeserialized(StreamingContext context)
		{
			// Deserialization does not call the setters, so a null stored string is turned into
			// empty here.
			if (comment == null)
			{
				comment = String.Empty;
			}
			if (companyName == null)
			{
				companyName = String.Empty;
			}
			if (customerName == null)
			{
				customerName = String.Empty;
			}
			if (id == null)
			{
				id = String.Empty;
			}
			if (maintenanceReason == null)
			{
				maintenanceReason = String.Empty;
			}
			if (customFieldTitle1 == null)
			{
				customFieldTitle1 = String.Empty;
			}
			if (customFieldTitle2 == null)
			{
				customFieldTitle2 = String.Empty;
			}
			if (customFieldValue1 == null)
			{
				customFieldValue1 = String.Empty;
			}
			if (customFieldValue2 == null)
			{
				customFieldValue2 = String.Empty;
			}

			customFields = SetupCustomFields();
		}
		#endregion ISerializable implementation

		#region ICloneable Members

		/// <summary>The Clone function gets a deep copy of this instance of the object
		///          JobInformation.
		/// </summary>
		/// <returns>Returns a deep copy of this class.</returns>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual object Clone()
		{
			// MemberwiseClone copies the customFields list reference, and its lambdas still point
			// at the original object.
			JobInformation result = (JobInformation)(MemberwiseClone());
			result.CloneReferenceMembers();
			return result;
		}

		/// <summary>The CloneReferenceMembers function clones all references to this
		///          class.
		/// </summary>
		protected
			virtual void CloneReferenceMembers()
		{
			// Builds the list again so the copy's custom fields read and write the copy's own
			// fields, not the original's.
			customFields = SetupCustomFields();
		}
		#endregion ICloneable members

        /// <summary>Gets or sets the Comment of the job.</summary>
        [DataMember(IsRequired = false)]
		public string Comment
		{
			get { return comment; }
			set { if (String.IsNullOrEmpty(value)) { comment = String.Empty; } else { comment = value; } }
		}

        /// <summary>Gets or sets the CompanyName of the job.</summary>
        [DataMember(IsRequired = false, Name = "Contractor")]
		public string CompanyName
		{
			get { return companyName; }
			set { if (String.IsNullOrEmpty(value)) { companyName = String.Empty; } else { companyName = value; } }
		}

		/// <summary>Gets or sets the CustomerName of the job.</summary>
		[DataMember(IsRequired = false, Name = "Customer")]
		public string CustomerName
		{
			get { return customerName; }
			set { if (String.IsNullOrEmpty(value)) { customerName = String.Empty; } else { customerName = value; } }
		}

		/// <summary>Gets or sets the Id of the job.</summary>
		[DataMember(IsRequired = false)]
		public string Id
		{
			get { return id; }
			set { if (String.IsNullOrEmpty(value)) { id = String.Empty; } else { id = value; } }
		}

        /// <summary>Gets or sets the MaintenanceReason of the job.</summary>
        [DataMember(IsRequired = false, Name = "Reason")]
        public string MaintenanceReason
		{
			get { return maintenanceReason; }
			set { if (String.IsNullOrEmpty(value)) { maintenanceReason = String.Empty; } else { maintenanceReason = value; } }
		}

		/// <summary>Gets or sets the customer field 1 title.</summary>
		public string CustomFieldTitle1
		{
			get { return customFieldTitle1; }
			set { if (String.IsNullOrEmpty(value)) { customFieldTitle1 = String.Empty; } else { customFieldTitle1 = value; } }
		}

		/// <summary>Gets or sets the customer field 2 title.</summary>
		public string CustomFieldTitle2
		{
			get { return customFieldTitle2; }
			set { if (String.IsNullOrEmpty(value)) { customFieldTitle2 = String.Empty; } else { customFieldTitle2 = value; } }
		}

		/// <summary>Gets or sets the value for customer field 1.</summary>
		public string CustomFieldValue1
		{
			get { return customFieldValue1; }
			set { if (String.IsNullOrEmpty(value)) { customFieldValue1 = String.Empty; } else { customFieldValue1 = value; } }
		}

		/// <summary>Gets or sets the value for customer field 2.</summary>
		public string CustomFieldValue2
		{
			get { return customFieldValue2; }
			set { if (String.IsNullOrEmpty(value)) { customFieldValue2 = String.Empty; } else { customFieldValue2 = value; } }
		}


        void IOpticalElement.Accept(IOpticalVisitor pVisitor)
		{
			pVisitor.Visit(this);
		}

		#region ICustomFields implementation

		/// <summary>
		/// Adapts a getter and setter pair into ICustomField. The name has no setter, so titles can
		/// only change through the CustomFieldTitle properties.
		/// </summary>
		internal class CF
            : ICustomField
        {
            public delegate string StringGetter();
            public delegate void StringSetter(string pVal);

            internal CF(StringGetter pTitle, StringGetter pValue, StringSetter pSetValue)
            {
                title = pTitle;
                value = pValue;
                setValue = pSetValue;
            }

            string ICustomField.Name
            {
                get { return title(); }
            }

            string ICustomField.Value
            {
                get { return value(); }
                // Goes through the property setter, so null is stored as empty.
                set { setValue(value); }
            }

            private StringGetter title;
            private StringGetter value;
            private StringSetter setValue;
        }

		ReadOnlyCollection<ICustomField> ICustomFields.Fields
		{
            // Wraps the live list without copying it, so callers cannot add or remove fields, but
            // value changes show up at once.
            get { return new ReadOnlyCollection<ICustomField>(customFields); }
		}

        /// <summary>
        /// Each entry holds closures over this instance's fields, which is why every copy or loaded
        /// instance has to call this again.
        /// </summary>
        private IList<ICustomField> SetupCustomFields()
        {
            CF field1 = 
                new CF(
                () => {return customFieldTitle1;},
                () => {return customFieldValue1;},
                (string pVal) => {CustomFieldValue1 = pVal;}
                );

            CF field2 = 
                new CF(
                () => {return customFieldTitle2;},
                () => {return customFieldValue2;},
                (string pVal) => {CustomFieldValue2 = pVal;}
                );

            // Capacity 2 matches the fixed two custom fields.
            List<ICustomField> fields = new List<ICustomField>(2);
            fields.Add(field1);
            fields.Add(field2);
            return fields;
        }
		#endregion ICustomFields implementation

	}
}
