/*
 * Supplies the NegLenDiagHdr title and a four-part description from resources. No Data entries are
 * set, so base serialization covers everything.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of NegativeLengthDiagnostic.
	/// </summary>
	[Serializable]
	public class NegativeLengthDiagnostic : Diagnostic
	{
		public NegativeLengthDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected NegativeLengthDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.NegLenDiagHdr; }
		}

		
		public override string Description
		{
			// The four strings are joined with ';' and come back out as four lines, in the order
			// NegLenDiag1 through NegLenDiag4.
			get { return string.Format("{0};{1};{2};{3}", Resources.NegLenDiag1, Resources.NegLenDiag2, Resources.NegLenDiag3, Resources.NegLenDiag4); }
		}
	}
}
