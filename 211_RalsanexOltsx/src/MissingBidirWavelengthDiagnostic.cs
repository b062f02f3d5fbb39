/*
 * Returns the MissingWvlOnRemoteDiagHdr header, the same one MissingRemoteWavelengthDiagnostic
 * uses, and a two-line description. It holds no data of its own.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of MissingBidirWavelengthDiagnostic.
	/// </summary>
	[Serializable]
	public class MissingBidirWavelengthDiagnostic : Diagnostic
	{
		public MissingBidirWavelengthDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected MissingBidirWavelengthDiagnostic(ISerializationInfo info, StreamingContext context)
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
			// Only the first line distinguishes it from MissingRemoteWavelengthDiagnostic, because
			// TryUseSameModel is the shared second line.
			get { return string.Format("{0};{1}", Resources.MissingBidirWvlDiag1, Resources.TryUseSameModel); }
		}
	}
}
