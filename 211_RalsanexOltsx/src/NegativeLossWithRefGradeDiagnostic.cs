/*
 * Uses the NegLossDiagHdr header, which three other negative-loss diagnostics also use. The first
 * description line is specific to this class, and it stores no data.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of NegativeLossWithRefGradeDiagnostic.
	/// </summary>
	[Serializable]
	public class NegativeLossWithRefGradeDiagnostic : Diagnostic
	{
		public NegativeLossWithRefGradeDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected NegativeLossWithRefGradeDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.NegLossDiagHdr; }
		}

		public override string Description
		{
			// After the first line, the four remaining strings match, in the same order, the last
			// four of NegativeLossReferenceOrTcVerifDiagnostic.
			get { return string.Format("{0};{1};{2};{3};{4}", Resources.NegLossWithRefGradeDiag1, Resources.InspectCleanTestCords, Resources.MaybeDamagedTestCords, Resources.MaybeExcessBendingInRefStep, Resources.MaybeReplaceTestCords); }
		}
	}
}
