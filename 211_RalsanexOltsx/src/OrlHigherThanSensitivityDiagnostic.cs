/*
 * Stores a sensitivity and a wavelength string under "sen" and "wvl" in Data. Both are substituted
 * into the title rather than the description, and they survive serialization through the base
 * keys/values arrays.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	using Properties;

	
	/// <summary>
	/// Description of OrlHigherThanSensitivityDiagnostic.
	/// </summary>
	[Serializable]
	public class OrlHigherThanSensitivityDiagnostic : Diagnostic
	{
		public OrlHigherThanSensitivityDiagnostic(string sensitivity, string wavelength)
			:
			base()
		{
			this.Data = new DiagnosticData();
			this.Data.Add("sen", sensitivity);
			this.Data.Add("wvl", wavelength);
		}
		
		[CLSCompliant(false)]
		  protected OrlHigherThanSensitivityDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { 
				object sen;
				this.Data.TryGetValue("sen", out sen);
				object wvl;
				this.Data.TryGetValue("wvl", out wvl);
				// A missing key leaves its argument null, which string.Format renders as empty.
				// The resource format must use the placeholders {0} and {1}, for sensitivity and
				// wavelength in that order.
				return string.Format(Resources.OrlHigherThanSensDiagHdr, sen, wvl); 
			}
		}
		
		public override string Description {
			get { return string.Format("{0};{1};{2}", Resources.MaybeNewRef, Resources.InspectCleanTestCords, Resources.OrlHigherThanSensDiag3); }
		}
	}
}
