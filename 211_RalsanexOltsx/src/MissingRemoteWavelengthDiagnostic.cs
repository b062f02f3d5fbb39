/*
 * Shares its title resource and its TryUseSameModel second line with
 * MissingBidirWavelengthDiagnostic. Only MissingRemoteWvlDiag1 sets it apart, and it carries no
 * Data.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of MissingRemoteWavelengthDiagnostic.
	/// </summary>
	[Serializable]
	public class MissingRemoteWavelengthDiagnostic : Diagnostic
	{
		public MissingRemoteWavelengthDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected MissingRemoteWavelengthDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.MissingWvlOnRemoteDiagHdr; }
		}
		
		
		public override string Description {
			// Splitting on ';' in ToDiagnosticLines yields the remote-specific line first, then
			// the shared advice.
			get { return string.Format("{0};{1}", Resources.MissingRemoteWvlDiag1, Resources.TryUseSameModel); }
		}
	}
}
