using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Platform;

namespace Ralsanex.Oltsx.Detection
{
	[Serializable]
	public class OptionsInformation : Kernos.Platform.OptionsInformation
	{
		//constructor used in instrument mode
		public OptionsInformation(byte[] softwareOptions)
		{
			//The order of adding options reflects how the options are placed in the list
			this.Options.Add(new CertOption(softwareOptions));
			this.Options.Add(new QuadOption(softwareOptions));
		}

		[CLSCompliant(false)]
		protected OptionsInformation(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			if (info == null) throw new ArgumentNullException("info");
			//If you add more defined options here be sure to call them in getobjectdata as well
		}

		[CLSCompliant(false)]
		public override void GetObjectData(ISerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
		}

		/// <summary>
		/// Builds "ID@index" pairs joined by commas in list order, for example "CERT@0,QUAD@1" when
		/// the cert option index is 0.
		/// </summary>
		public override bool Activate(string keyFilePath, object address)
		{
			//1st - create the options comma-delimited string for the instrument
			string enabledOptions = string.Empty;
			for (int i = 0; i < this.Options.Count; i++)
			{
				enabledOptions += this.Options[i].ID;
				enabledOptions += "@";
				enabledOptions += this.Options[i].OptionIndex;
				
				if (i != this.Options.Count - 1)
				{
					enabledOptions += ",";
				}
			}

			//2nd - send the options data to the instrument
			return ActivateOption(address, keyFilePath, enabledOptions);
		}

		/// <summary>
		/// Bit optionIndex%8 of byte optionIndex/8, least significant bit first; index 1 tests byte
		/// 0 mask 0x02.
		/// </summary>
		internal static bool IsOptionActivatedBytes(byte[] softwareOptions, int optionIndex)
		{
			// A null array or an index past its end counts as activated.
			bool status = true;   // the default is to assume activated since certificate file is optional
			if (softwareOptions != null)
			{
				int byteIndex = optionIndex / 8;
				if (byteIndex < softwareOptions.Length)
				{
					status = ((softwareOptions[byteIndex] & (1 << (optionIndex % 8))) != 0);
				}
			}
			return status;
		}
	}
}
