/*
 * Reports with the fixed SourcePowerHigherHdr header and two advice strings. It stores nothing in
 * Data, so its serialization constructor and GetObjectData just forward to Diagnostic.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of MeasuredSourcePowerHigherThanExpectedDiagnostic.
	/// </summary>
	[Serializable]
	public class MeasuredSourcePowerHigherThanExpectedDiagnostic : Diagnostic
	{
		          public MeasuredSourcePowerHigherThanExpectedDiagnostic()
			:
			base()
		          {
		          }
		
		          [CLSCompliant(false)]
		  protected MeasuredSourcePowerHigherThanExpectedDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.SourcePowerHigherHdr; }
		}
		
		public override string Description {
			// The ';' separator is what Diagnostic.ToDiagnosticLines splits on, so the result
			// becomes two Common lines, in this order.
			get { return string.Format("{0};{1}", Resources.MaybeWrongTestCordsDiag, Resources.MaybeCalibDueDiag); }
		}
	}
}
