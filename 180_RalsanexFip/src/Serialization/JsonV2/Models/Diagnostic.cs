using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Information from the fip about the fiber analysis
	/// </summary>
	[DataContract(Name = "Diagnostic")]
	[Serializable]
	public class Diagnostic 
	{
		/// <summary>
		/// A diagnostic of type Undetermined implies InspectionVerdict is Undetermined as well;
		/// keep the two consistent when producing reports.
		/// </summary>
		private Enums.DiagnosticType _type;
		
		/// <summary>
		/// Diagnostic type
		/// 
		/// The type of diagnostic. Used to provide broad classifications of
		/// diagnostic types.
		/// 
		/// This can be used to provide slightly more information or an alternate
		/// visualization of measurements that fail due to "Undetermined" reasons.
		/// 
		/// Any time a diagnostic that is "Undetermined" exists, the "InspectionVerdict" is
		/// also "Undetermined".
		/// </summary>
		[DataMember(IsRequired = true)]
		public Enums.DiagnosticType Type 
		{
			get { return _type; }
			set { _type = value; }
		}
		
		private Enums.DiagnosticSubtype _subtype;
		
		/// <summary>
		/// Diagnostic Subtype
		/// 
		/// Subtype of the diagnostic. Subtypes are more detailed and specific information
		/// about how the diagnostic arose.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Enums.DiagnosticSubtype Subtype 
		{
			get { return _subtype; }
			set { _subtype = value; }
		}
		
		private Enums.DiagnosticApplicability _applicability;
		
		/// <summary>
		/// Diagnostic Applicability
		/// 
		/// Describes whether the diagnostic applies specifically to a fiber or is global to all fibers.
		/// </summary>
		[DataMember(IsRequired = true)]
		public Enums.DiagnosticApplicability Applicability 
		{
			get { return _applicability; }
			set { _applicability = value; }
		}
		
		/// <summary>
		/// Zero is the default and means the diagnostic applies to every fiber, so fiber-specific
		/// diagnostics must use a nonzero number.
		/// </summary>
		private Int32 _fiberNumber;
		
		/// <summary>
		/// Fiber Number
		/// 
		/// Specific fiber to which the diagnostic applies.
		/// 
		/// These correspond to the fibers that can be analyzed by zones.
		/// 
		/// A value of 0 that applicability is global and should be applied to all the fibers.
		/// </summary>
		[DataMember(IsRequired = false)]
		[DefaultValue(0)]
		public Int32 FiberNumber 
		{
			get { return _fiberNumber; }
			set { _fiberNumber = value; }
		}
		
		/// <summary>
		/// Optional and may be null, so readers must check before iterating.
		/// </summary>
		private IEnumerable<KeyValuePair<String, String>> _arguments;
		
		/// <summary>
		/// Arguments
		/// 
		/// Extra information identifying the problem.
		/// 
		/// May be null.
		/// 
		/// Used for more detailed information about the problem.
		/// Provides space for future expansion without creating or
		/// modifying the current enums.
		/// 
		/// A human readable version of the arguments should be available
		/// as a translated text to be presented to the user.
		/// </summary>
		[DataMember(IsRequired = false)]
		public IEnumerable<KeyValuePair<String, String>> Arguments 
		{
			get { return _arguments; }
			set { _arguments = value; }
		}
	}
}
