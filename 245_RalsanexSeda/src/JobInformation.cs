/*
 * Holds free-text job details (comment, company, customer, id, reason) plus two title/value pairs,
 * and exposes those pairs through ICustomFields as CF objects. Every string setter turns null or
 * empty input into string.Empty, and the fields start empty, so the getters never return null.
 * Each CF reads the owning instance's title and value fields through delegates and writes through
 * the matching value property. A CF is therefore a live view bound to one JobInformation, not a
 * copy of its values. Because of that, Clone must rebuild the CF list on the copy, or the copy's
 * custom fields would be served by delegates bound to the original.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using Ralsanex.Umm;

namespace Ralsanex.Seda
{
	public class JobInformation
		: ICloneable, ICustomFields
	{
		private String comment = string.Empty;
		private String companyName = string.Empty;
		private String customerName = string.Empty;
		private String id = string.Empty;
		private String maintenanceReason = string.Empty;
		private String customFieldTitle1 = string.Empty;
		private String customFieldTitle2 = string.Empty;
		private String customFieldValue1 = string.Empty;
		private String customFieldValue2 = string.Empty;
		/// <summary>
		/// Built in the constructor and rebuilt in CloneReferenceMembers; it holds CF1 and CF2 in
		/// that order.
		/// </summary>
		[NonSerialized]
		private IList<ICustomField> customFields;

		[DataMember(IsRequired = false)]
		public String Comment
		{
			get
			{ return comment; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					comment = string.Empty;
				}
				else
				{
					comment = value;
				}
			}
		}
		
		/// <summary>
		/// Serialized under the name Contractor rather than CompanyName; CustomerName and
		/// MaintenanceReason are renamed the same way (Customer, Reason).
		/// </summary>
		[DataMember(Name = "Contractor", IsRequired = false)]
		public String CompanyName
		{
			get
			{ return companyName; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					companyName = string.Empty;
				}
				else
				{
					companyName = value;
				}
			}
		}

		[DataMember(Name = "Customer", IsRequired = false)]
		public String CustomerName
		{
			get
			{ return customerName; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					customerName = string.Empty;
				}
				else
				{
					customerName = value;
				}
			}
		}

		[DataMember(IsRequired = false)]
		public String Id
		{
			get
			{ return id; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					id = string.Empty;
				}
				else
				{
					id = value;
				}
			}
		}
		
		[DataMember(Name = "Reason", IsRequired = false)]
		public String MaintenanceReason
		{
			get
			{ return maintenanceReason; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					maintenanceReason = string.Empty;
				}
				else
				{
					maintenanceReason = value;
				}
			}
		}

		public String CustomFieldTitle1
		{
			get
			{ return customFieldTitle1; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					customFieldTitle1 = string.Empty;
				}
				else
				{
					customFieldTitle1 = value;
				}
			}
		}

		public String CustomFieldTitle2
		{
			get
			{ return customFieldTitle2; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					customFieldTitle2 = string.Empty;
				}
				else
				{
					customFieldTitle2 = value;
				}
			}
		}

		public String CustomFieldValue1
		{
			get
			{ return customFieldValue1; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					customFieldValue1 = string.Empty;
				}
				else
				{
					customFieldValue1 = value;
				}
			}
		}

		public String CustomFieldValue2
		{
			get
			{ return customFieldValue2; }
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					customFieldValue2 = string.Empty;
				}
				else
				{
					customFieldValue2 = value;
				}
			}
		}

		/// <summary>
		/// Wraps the live list instead of copying it, so callers see the same two CF objects but
		/// cannot add or remove entries.
		/// </summary>
		ReadOnlyCollection<ICustomField> ICustomFields.Fields
		{
			get
			{ return new ReadOnlyCollection<ICustomField>(customFields); }
		}

		public JobInformation()
		{
			customFields = SetupCustomFields();
		}
		
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual Object Clone()
		{
			// MemberwiseClone copies the customFields reference, whose delegates still capture
			// this instance; the next call replaces it on the copy.
			JobInformation info = (JobInformation)this.MemberwiseClone();
			
			info.CloneReferenceMembers();
			
			return info;
		}
		
		/// <summary>
		/// Runs on the copy, so SetupCustomFields captures the copy and its CF entries read and
		/// write the copy's own fields.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
			customFields = SetupCustomFields();
		}
				
		/// <summary>
		/// Titles are read-only through CF: Name only reads customFieldTitle1 or customFieldTitle2,
		/// which change only through the public title properties.
		/// </summary>
		private IList<ICustomField> SetupCustomFields()
		{
			// The setter goes through the property, so a null value is stored as empty.
			CF CF1 = new CF (
				delegate() { return customFieldTitle1; },
				delegate() { return customFieldValue1; },
				delegate(String pVal) { CustomFieldValue1 = pVal; });
			CF CF2 = new CF (
				delegate() { return customFieldTitle2; },
				delegate() { return customFieldValue2; },
				delegate(String pVal) { CustomFieldValue2 = pVal; });
			return new List<ICustomField>(2) { CF1, CF2 };
		}
		
		[Serializable]
		internal class CF
			: ICustomField
		{
			public delegate String StringGetter();
			public delegate void StringSetter(String pVal);

			private StringGetter title;
			private StringGetter value;
			private StringSetter setValue;
			
			String ICustomField.Name
			{
				get
				{ return title(); }
			}
			
			String ICustomField.Value
			{
				get
				{ return value(); }
				set
				{ setValue(value); }
			}
						
			/// <summary>
			/// Stores the three delegates as given; the CF then forwards Name and Value to
			/// whichever instance those delegates captured.
			/// </summary>
			internal CF(StringGetter pTitle, StringGetter pValue, StringSetter pSetValue)
			{
				title = pTitle;
				this.value = pValue;
				setValue = pSetValue;
			}
		}
	}
}
