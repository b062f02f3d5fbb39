/*
 * Identifies a test canvas node by its DsnPdh mapping alone: two ids are equal only when the other
 * is also this type and has the same mapping.
 */
using System.Text;
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class DsnPdhTestCanvasNodeId : TestCanvasNodeId
    {
        public DsnPdhMapping Mapping { get; private set; }

        public DsnPdhTestCanvasNodeId(DsnPdhMapping mapping)
        {
            Mapping = mapping;
        }

        protected override bool ValueEquals(TestCanvasNodeId other)
        {
            var otherAsPositionId = other as DsnPdhTestCanvasNodeId;
            return
                otherAsPositionId != null &&
                Mapping.Equals(otherAsPositionId.Mapping);
        }

        public override void DumpToString(StringBuilder outputStringBuilder)
        {
            // Pads to 10 characters, so E4 prints as E4 followed by eight spaces.
            outputStringBuilder.Append(Mapping.ToString().PadRight(10));
        }
    }
}
