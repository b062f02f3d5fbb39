/*
 * Gives a fixed resource header and a five-part advice text. It keeps no Data entries, so its
 * serialization overrides only defer to Diagnostic.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of HighLossOnRefOrTcVerifDiagnostic.
	/// </summary>
	[Serializable]
	public class HighLossOnRefOrTcVerifDiagnostic : Diagnostic
	{
		          public HighLossOnRefOrTcVerifDiagnostic()
			:
			base()
		          {
		          }
		
		          [CLSCompliant(false)]
		  protected HighLossOnRefOrTcVerifDiagnostic(ISerializationInfo info, StreamingContext context)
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
				get { return Resources.HighLossOnRefOrTcVerifDiagHdr; }
		          }

		public override string Description
		          {
				// When deep output is requested, the five ';'-joined strings become five Common
				// lines under the header. NegativeLossReferenceOrTcVerifDiagnostic uses exactly
				// the same five strings in the same order.
				get { return string.Format("{0};{1};{2};{3};{4}", Resources.NewRefToAvoidInvalidResultsDiag, Resources.InspectCleanTestCords, Resources.MaybeDamagedTestCords, Resources.MaybeExcessBendingInRefStep, Resources.MaybeReplaceTestCords); }
		          }
	}
}
