/*
 * Software option that ModuleManifest.ValidateOptions removes unless the sources cover both
 * single-mode and multi-mode fiber. Its status comes from one bit of the module's option bytes,
 * read through OptionsInformation.IsOptionActivatedBytes.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Oltsx.Detection
{
	[Serializable]
	public class QuadOption : Option
	{
		private bool status;

		//constructor used in module detection
		internal QuadOption(byte[] softwareOptions)
		{
			//the default is to assume activated on failures since certificate file is optional
			this.status = true;
			// With OptionIndex 1, the check reads byte 0 under mask 0x02; a null or empty option
			// array leaves the status true.
			this.status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, this.OptionIndex);
		}

		[CLSCompliant(false)]
		protected QuadOption(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null) throw new ArgumentNullException("info");

			try
			{
				// A stream without "status" leaves the option inactive, since the field keeps its
				// default of false.
				this.status = info.GetBoolean("status");
			}
			catch (System.Runtime.Serialization.SerializationException)
			{
			}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("status", this.status);
		}

		#region base properties implementations
		public override string Description
		{
			get { return Ralsanex.Oltsx.Properties.Resources.QuadOptionDescription; }
		}
		public override string Name
		{
			get { return "QUAD"; }
		}
		public override string ID
		{
			get { return "QUAD"; }
		}
		/// <summary>
		/// Activate sends this option as "QUAD@1" in its comma-separated list.
		/// </summary>
		public override int OptionIndex
		{
			get { return 1; }
		}

		public override bool Status
		{
			get { return this.status; }
		}
		#endregion

		internal void SetStatus(bool value)
		{
			this.status = value;
		}

		public override void UpdateStatus()
		{
		}
	}
}
