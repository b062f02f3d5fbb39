/*
 * Both translators build a T50 string container the same way, passing the trace format, the
 * unpadded string and the padding character to StringT50SonetUtil. They differ only when turning a
 * padded string back into text, where the received-label translator adds a marker that depends on
 * the trace format.
 */
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using System.Text;

namespace Ralsanex.Protocol.Client.SonetSdh
{
	#region Sonet-Sdh CRC-7 Translator

	internal class SonetSdhT50ValueTranslator : T50ValueTranslator<IStringContainerT50>
	{
		public override IStringContainerT50 OnStringToValue(string unpaddedString)
		{
			StringT50SonetUtil util = 
				new StringT50SonetUtil(TraceFormat, unpaddedString, GetPaddingChar());

			return util.StringContainerT50;
		}

		public override string OnValueToString(StringBuilder paddedT50String)
		{
			// The padded text is returned as is, with no format marker.
			return paddedT50String.ToString();
		}
	}

	internal class SonetSdhT50ReceivedTraceLabelValueTranslator : T50ValueTranslator<IStringContainerT50>
	{
		public override IStringContainerT50 OnStringToValue(string unpaddedString)
		{
			StringT50SonetUtil util =
				new StringT50SonetUtil(TraceFormat, unpaddedString, GetPaddingChar());

			return util.StringContainerT50;
		}

		public override string OnValueToString(StringBuilder paddedT50String)
		{
			switch (TraceFormat)
			{
				case TraceFormat._16Bytes:
					// Insert changes the caller's StringBuilder, so the marker is still in it
					// after this returns.
					paddedT50String.Insert(0, @"<crc7>");
					return paddedT50String.ToString();

				case TraceFormat._64Bytes:
					paddedT50String.Append(@"<cr><lf>");
					return paddedT50String.ToString();

				case TraceFormat._1Byte:
					return paddedT50String.ToString();

				// Any format other than the three above throws instead of returning unmarked text.
				default:
					throw new System.ApplicationException("Cannot evaluate the Trace Format value because it's not supported.");
			}
		}
	}
	#endregion
}
