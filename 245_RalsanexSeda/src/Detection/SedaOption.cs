using System;
using System.Diagnostics;
using System.Runtime.Serialization;

using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

using Ralsanex.Seda.Properties;

namespace Ralsanex.Seda.Detection
{
	/// <summary>
	/// Represents the option that makes the CD/PMD measurement available on the module. Its status
	/// is read once from the module's option bytes; ModuleManifest.ValidateOptions sets advanced
	/// for modular casings and removes the option when the module marks it not valid.
	/// </summary>
	[Serializable]
	public class SedaOption : Ralsanex.Kernos.Platform.Option
	{
		#region Construction

		internal SedaOption(object address, byte[] softwareOptions)
		{
			this.address = address;
			this.status = OptionsInformation.IsOptionActivatedBytes(softwareOptions, this.OptionIndex);
		}

		[CLSCompliant(false)]
		[DebuggerNonUserCode]
		protected SedaOption(ISerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			if (info == null)
				throw new ArgumentNullException("info");

			try
			{
				this.status = info.GetBoolean("status");
			}
			catch (SerializationException)
			{
			}
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("status", this.status);
		}

		protected override void CloneReferenceMembers()
		{
			base.CloneReferenceMembers();
			if (address is ICloneable)
				address = ((ICloneable)address).Clone();
		}

		#endregion

		#region Properties

		public override string Description
		{
			get
			{
				if (advanced)
					return Resources.OtdrOptionDescription;
				else if (full)
					return Resources.OtdrOptionDescriptionFull;
				else
					return Resources.OtdrOptionDescriptionAlone;
			}
		}

		public override string Name
		{
			get { return "SEDA"; }
		}

		public override string ID
		{
			get { return "SEDA"; }
		}

		public override int OptionIndex
		{
			get { return 3; }
		}

		public override bool Status
		{
			get { return this.status; }
		}

		#endregion

		#region Methods

		public override void UpdateStatus()
		{
		}

		#endregion

		[NonSerialized]
		private object address;

		[NonSerialized]
		internal bool full;

		[NonSerialized]
		internal bool advanced;

		private bool status;
	}
}
