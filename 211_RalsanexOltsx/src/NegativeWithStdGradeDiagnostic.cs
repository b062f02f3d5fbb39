/*
 * Returns the shared NegLossDiagHdr header and a six-part description. No values are stored, so
 * serialization goes entirely through Diagnostic.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of NegativeWithStdGradeDiagnostic.
	/// </summary>
	[Serializable]
	public class NegativeWithStdGradeDiagnostic : Diagnostic
	{
		public NegativeWithStdGradeDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected NegativeWithStdGradeDiagnostic(ISerializationInfo info, StreamingContext context)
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
			// Six ';'-separated parts make six Common lines. MaybeNewRef is inserted between the
			// specific first line and the usual test-cord advice.
			get { return string.Format("{0};{1};{2};{3};{4};{5}", Resources.NegLossWithStdGradeDiag1, Resources.MaybeNewRef, Resources.InspectCleanTestCords, Resources.MaybeDamagedTestCords, Resources.MaybeExcessBendingInRefStep, Resources.MaybeReplaceTestCords); }
		}
	}
}
