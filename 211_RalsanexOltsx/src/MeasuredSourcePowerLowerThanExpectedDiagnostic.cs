/*
 * Pairs the SourcePowerLowerHdr header with three advice strings. There is no per-instance data,
 * and both serialization members simply defer to the base class.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of MeasuredSourcePowerLowerThanExpectedDiagnostic.
	/// </summary>
	[Serializable]
	public class MeasuredSourcePowerLowerThanExpectedDiagnostic : Diagnostic
	{
		public MeasuredSourcePowerLowerThanExpectedDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected MeasuredSourcePowerLowerThanExpectedDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.SourcePowerLowerHdr; }
		}
		
		public override string Description
		{
			// InspectCleanTestCords and MaybeReplaceTestCords are shared with several other
			// diagnostics. Here they frame MaybeCleanSourcePortDiag, giving three lines.
			get { return string.Format("{0};{1};{2}", Resources.InspectCleanTestCords,Resources.MaybeCleanSourcePortDiag, Resources.MaybeReplaceTestCords); }
		}
	}
}
