/*
 * Supplies Resources.FailedUnidirLossDiagHdr as its title and two resource strings as its
 * description. It stores nothing in Data, so serialization writes only the base Diagnostic fields.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of FailUnidirLossDiagnostic.
	/// </summary>
	[Serializable]
	public class FailUnidirLossDiagnostic : Diagnostic
	{
		          public FailUnidirLossDiagnostic()
			:
			base()
		          {
		          }
		
		          [CLSCompliant(false)]
		  protected FailUnidirLossDiagnostic(ISerializationInfo info, StreamingContext context)
			:
			base(info, context)
		          {
		          }
		
		          [CLSCompliant(false)]
		  public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		          {
			base.GetObjectData(info, context);
		          }

		public override string Title
		          {
				get { return Resources.FailedUnidirLossDiagHdr; }
		          }

		public override string Description
		          {
				// The ';' between the two strings makes Diagnostic.ToDiagnosticLines emit them as
				// two separate Common lines. A ';' inside either resource would split it further.
				get { return string.Format("{0};{1}", Resources.FailedUnidirLossDiag1, Resources.FailedUnidirLossDiag2); }
		          }
	}
}
