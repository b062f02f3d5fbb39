using System.Linq;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.SonetSdh;
using Ralsanex.Protocol.Client.SonetSdh.Properties;
using Ralsanex.Protocol.Instrument.TFSonetSdhTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The SONET/SDH client (107): the signal label lists of its trace and label setup, and the way it shows a
    /// received trace in the results and the report.
    /// </summary>
    public class SonetSdhClientTests
    {
        [Fact]
        public void SignalLabelListsSendTheCodeTheirTextNames()
        {
            // Each C2 (HOP) and V5 (LOP) choice is sent as the label value; its text is the resource of that
            // very code, in both modes.
            foreach (var mode in new[] { SonetSdhMode.Sonet, SonetSdhMode.Sdh })
            {
                string prefix = mode == SonetSdhMode.Sonet ? "Sonet" : "Sdh";
                var c2 = new ValidListReferencePathSignalLabel(mode).ReferenceList.ToList();
                Assert.Equal(50, c2.Count);
                foreach (var entry in c2)
                {
                    Assert.Equal(LanguageResources.ResourceManager.GetString(prefix + "TxHOP_C2_0x" + ((int)entry.Key).ToString("X2")), entry.Value);
                }

                var v5 = new ValidListReferenceVtSignalLabel(mode).ReferenceList.ToList();
                Assert.Equal(8, v5.Count);
                foreach (var entry in v5)
                {
                    Assert.Equal(LanguageResources.ResourceManager.GetString(prefix + "TxLOP_V5_0x" + ((int)entry.Key).ToString("X2")), entry.Value);
                }
            }
        }

        [Fact]
        public void ReceivedTraceIsMarkedWithItsFormat()
        {
            var translator = new SonetSdhT50ReceivedTraceLabelValueTranslator { Padding = T50Padding.Space };

            // A 16-byte trace carries a CRC-7 and is shown with a leading tag, padded to its 15 characters.
            translator.TraceFormat = TraceFormat._16Bytes;
            Assert.Equal("<crc7>ABC" + new string(' ', 12), translator.ValueToString(translator.StringToValue("ABC")));

            // A 64-byte trace ends in CR LF and is shown with a trailing tag, padded to its 62 characters.
            translator.TraceFormat = TraceFormat._64Bytes;
            Assert.Equal("ABC" + new string(' ', 59) + "<cr><lf>", translator.ValueToString(translator.StringToValue("ABC")));
        }
    }
}
