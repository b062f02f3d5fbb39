/*
 * Reports with the NegLossDiagHdr header and five advice strings. Nothing is stored in Data, and
 * the serialization overrides add nothing.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of VerificationNegativeLossValueDiagnostic.
	/// </summary>
	[Serializable]
	public class VerificationNegativeLossValueDiagnostic : Diagnostic
	{
		public VerificationNegativeLossValueDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected VerificationNegativeLossValueDiagnostic(ISerializationInfo info, StreamingContext context)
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
			// The same five strings appear in NegativeLossReferenceOrTcVerifDiagnostic, but in a
			// different order. Here MaybeExcessBendingInRefStep comes second and
			// InspectCleanTestCords fourth.
			get { return string.Format("{0};{1};{2};{3};{4}", Resources.NewRefToAvoidInvalidResultsDiag, Resources.MaybeExcessBendingInRefStep, Resources.MaybeDamagedTestCords, Resources.InspectCleanTestCords, Resources.MaybeReplaceTestCords); }
		}
	}
}
