/*
 * Holds one or two positions for a DsnPdh blueprint element; the second is set to -1 when only one
 * is given.
 */
using Ralsanex.Protocol.Instrument.Framework.TestSetup;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public class TFDsnPdhPositionInfo : Info
    {
        public int Position { get; private set; }
        public int Position2 { get; private set; }

        public TFDsnPdhPositionInfo(int position)
            : this(position, -1)
        {
        }

        public TFDsnPdhPositionInfo(int position, int position2)
        {
            Position = position;
            Position2 = position2;
        }


        protected override IInfo DoClone()
        {
            // The clone copies both positions and the ParentId into a new instance.
            var result = new TFDsnPdhPositionInfo(Position, Position2) { ParentId = this.ParentId };
            return result;
        }
    }
}
