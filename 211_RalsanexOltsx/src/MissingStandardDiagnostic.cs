/*
 * Returns a fixed header and one description resource. It keeps no data, and its serialization
 * members only forward to Diagnostic.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of MissingStandardDiagnostic.
	/// </summary>
	[Serializable]
	public class MissingStandardDiagnostic : Diagnostic
	{
		public MissingStandardDiagnostic()
			:
			base()
		{
		}
		
		[CLSCompliant(false)]
		  protected MissingStandardDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.MissingStdDiagHdr; }
		}

		
		public override string Description
		{
			// No ';' join is done here, so the description gives a single Common line, unless the
			// resource text itself contains ';'.
			get { return Resources.MissingStdDiag; }
		}
	}
}
