using System;

namespace Ralsanex.Fip.Serialization.JsonV2.Models
{
	using System.Runtime.Serialization;
	using Ralsanex.Fip.Serialization;
	
	/// <summary>
	/// Result of attenuation along the link
	/// </summary>
	[Serializable]
	public class LinkResults 
	{
		/// <summary>
		/// One entry per wavelength; required even when it is empty.
		/// </summary>
		private LinkResult[] _results;
		
		/// <summary>
		/// Results
		/// Collection of result per wavelength
		/// </summary>
		[DataMember(IsRequired = true)]
		public LinkResult[] Results 
		{
			get { return _results; }
			set { _results = value; }
		}
		
		/// <summary>
		/// Optional string giving the end-to-end length measured in the field.
		/// </summary>
		private String _length;
		
		/// <summary>
		/// Length
		/// The distance of the cable, from end to end, measured in the field
		/// </summary>
		[DataMember(IsRequired = false)]
		public String Length 
		{
			get { return _length; }
			set { _length = value; }
		}
		
		private Enums.Verdict _lengthVerdict;
		
		/// <summary>
		/// Length Pass / Fail
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Enums.Verdict LengthVerdict 
		{
			get { return _lengthVerdict; }
			set { _lengthVerdict = value; }
		}
		
		/// <summary>
		/// Optional; when absent it reads as NotDone.
		/// </summary>
		private Enums.CompletionStatus _completionStatus;
		
		/// <summary>
		/// Status
		/// Marked as optional.
		/// </summary>
		[DataMember(IsRequired = false)]
		public Enums.CompletionStatus CompletionStatus 
		{
			get { return _completionStatus; }
			set { _completionStatus = value; }
		}
	}
}
