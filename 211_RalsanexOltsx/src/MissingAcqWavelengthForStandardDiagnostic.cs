/*
 * Records one wavelength string under the "wvl" key of Data, which the base class serializes as
 * keys/values arrays. That string is substituted into the first description line, while the title
 * stays a fixed resource.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of MissingAcqWavelengthForStandardDiagnostic.
	/// </summary>
	[Serializable]
	public class MissingAcqWavelengthForStandardDiagnostic : Diagnostic
	{
		          public MissingAcqWavelengthForStandardDiagnostic(string wavelength)
			:
			base()
		          {
			this.Data = new DiagnosticData();
			this.Data.Add("wvl", wavelength);
		          }
		
		          [CLSCompliant(false)]
		  protected MissingAcqWavelengthForStandardDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.MissingAcqWvlForStdDiagHdr; }
		}
		
		
		public override string Description {
			get
			{
				object v;
				this.Data.TryGetValue("wvl", out v);
				// If "wvl" is absent, v stays null and string.Format renders it as empty text in
				// MissingAcqWvlForStdDiag1. The second line is used unchanged.
				return string.Format("{0};{1}", string.Format(Resources.MissingAcqWvlForStdDiag1, v), Resources.MissingAcqWvlForStdDiag2);
			}
		}
	}
}
