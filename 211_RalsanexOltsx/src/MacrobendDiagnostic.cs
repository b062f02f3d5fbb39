/*
 * Returns the fixed resource MacrobendDiagHdr as its title and a two-part description. It holds no
 * data, so serialization adds nothing beyond the base fields.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of MacrobendDiagnostic.
	/// </summary>
	[Serializable]
	public class MacrobendDiagnostic : Diagnostic
	{
		          public MacrobendDiagnostic()
			:
			base()
		          {
		          }
		
		          [CLSCompliant(false)]
		  protected MacrobendDiagnostic(ISerializationInfo info, StreamingContext context)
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
				get { return Resources.MacrobendDiagHdr; }
		          }

		public override string Description
		          {
				// The two resource strings are joined with ';' so that the detailed listing shows
				// each one on its own line.
				get { return string.Format("{0};{1}", Resources.InspectExcessBend, Resources.UseOtdrForMacrobend); }
		          }
	}
}
