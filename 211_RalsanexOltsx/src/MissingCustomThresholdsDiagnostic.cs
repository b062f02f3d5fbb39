/*
 * Produces a fixed header and two description lines from resources. Nothing is placed in Data, so
 * a round trip through serialization restores only the time, visibility and type name.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	          using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of MissingCustomThresholdsDiagnostic.
	/// </summary>
	[Serializable]
	public class MissingCustomThresholdsDiagnostic : Diagnostic
	{
		          public MissingCustomThresholdsDiagnostic()
			:
			base()
		          {
		          }
		
		          [CLSCompliant(false)]
		  protected MissingCustomThresholdsDiagnostic(ISerializationInfo info, StreamingContext context)
			:
			base(info, context)
		          {
		          }
		
		
		          [CLSCompliant(false)]
		  public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		          {
			base.GetObjectData(info, context);
		          }

		public override string Title {
			get { return Resources.MissingCustomThreshDiagHdr; }
		}

		public override string Description {
			// Two strings joined by ';' give two Common lines when Diagnostic.ToDiagnosticLines
			// runs with deep set to true. With deep false, only the header is produced.
			get { return string.Format("{0};{1}", Resources.MissingCustomThreshDiag1, Resources.MissingCustomThreshDiag2); }
		}
	}
}
