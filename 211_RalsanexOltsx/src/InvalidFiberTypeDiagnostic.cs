/*
 * Carries one FiberTypes value, stored under the "ft" key of Data so that it travels through the
 * base keys/values serialization. A two-line description is built from that value, while the title
 * is a fixed resource.
 */
namespace Ralsanex.Oltsx
{
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;
	using Kernos;
	          using Properties;

	
	/// <summary>
	/// Description of InvalidFiberTypeDiagnostic.
	/// </summary>
	[Serializable]
	public class InvalidFiberTypeDiagnostic : Diagnostic
	{
		          public InvalidFiberTypeDiagnostic(FiberTypes fiberTypes)
			:
			base()
		          {
			this.Data = new DiagnosticData();
			this.Data.Add("ft", fiberTypes);
		          }
		
		          [CLSCompliant(false)]
		  protected InvalidFiberTypeDiagnostic(ISerializationInfo info, StreamingContext context)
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
			get { return Resources.InvalidFiberTypeDiagHdr; }
		}
		
		
		public override string Description {
			get
			{
				object v;
				this.Data.TryGetValue("ft", out v);
				// A missing or null "ft" entry falls back to FiberTypes.None. The value is
				// displayed through GetStringValue, so a StringValueAttribute on the member
				// replaces its plain name.
				FiberTypes ft = FiberTypes.None;
				if(v != null)
				{
					ft = (FiberTypes)v;
				}
				return string.Format("{0};{1}", string.Format(Resources.InvalidFiberTypeDiag1,ft.GetStringValue()), Resources.InvalidFiberTypeDiag2);
			}
		}

	}
}
