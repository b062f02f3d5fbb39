using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

namespace Ralsanex.Seda
{
	/// <summary>
	/// Site description and comment. Setters store null or empty as string.Empty.
	/// </summary>
	public class LocationInformation : ICloneable
	{
		[DataMember(IsRequired = false)]
		public string Description
		{
			get
			{
                return description;
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					description = string.Empty;
				}
				else
				{
					description = value;
				}
			}
		}

		[DataMember(IsRequired = false)]
		public string Comment
		{
			get
			{ 
                return comment;
			}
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

		private string description = string.Empty;
		private string comment = string.Empty;

		/// <summary>
		/// Initializes a new instance of the LocationInformation class.
		/// </summary>
		public LocationInformation()
		{
		}

		/// <summary>
		/// Makes a deep copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.IDispatch)]
		public virtual object Clone()
		{
			// Both fields are immutable strings, so the shallow copy already holds everything. The
			// hook exists for subclasses.
			LocationInformation info = (LocationInformation)this.MemberwiseClone();
			
			info.CloneReferenceMembers();
			
			return info;
		}
		
		/// <summary>
		/// Clones all members that are reference types.
		/// </summary>
		protected virtual void CloneReferenceMembers()
		{
		}
	}
}
