/*
 * Holds string-keyed values for a diagnostic. The copying constructor turns a null dictionary into
 * an empty one instead of throwing.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.Collections.Generic;

	
	/// <summary>
	/// Link report dictionary implementation.
	/// </summary>
	[Serializable]
	          public class DiagnosticData : Dictionary<string, object>
	{
		          public DiagnosticData()
			:
			base()
		          {
		          }
		          public DiagnosticData(IDictionary<string, object> dictionary)
			:
			base(dictionary ?? new Dictionary<string, object>())
		          {
		          }
	}
}
