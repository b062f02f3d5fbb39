/*
 * Shares the NegLossDiagHdr title with the other negative-loss diagnostics. It gives five
 * description lines and carries no serialized state of its own.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of NegativeLossWithoutTcVerifDiagnostic.
	/// </summary>
	[Serializable]
	public class NegativeLossWithoutTcVerifDiagnostic : Diagnostic
	{
		public NegativeLossWithoutTcVerifDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected NegativeLossWithoutTcVerifDiagnostic(ISerializationInfo info, StreamingContext context)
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
			// The first and last parts are specific to this class. The last one,
			// NegLossWithoutTcVerifDiag5, takes the place where similar diagnostics put
			// MaybeReplaceTestCords.
			get { return string.Format("{0};{1};{2};{3};{4}", Resources.NegLossWithoutTcVerifDiag1, Resources.InspectCleanTestCords, Resources.MaybeDamagedTestCords, Resources.MaybeExcessBendingInRefStep, Resources.NegLossWithoutTcVerifDiag5); }
		}
	}
}
