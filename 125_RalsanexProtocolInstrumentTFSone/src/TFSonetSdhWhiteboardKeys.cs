/*
 * Defines two whiteboard keys, one for transmit and one for receive data. Every instance of a key
 * type equals every other instance of that type and hashes by the type alone, so each type acts as
 * a single key no matter how many instances are created.
 */
using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    public class SonetSdhTxWhiteboardKey : IWhiteboardKey
    {
        #region IWhiteboardKey Members

        public bool Equals(IWhiteboardKey other)
        {
            return other is SonetSdhTxWhiteboardKey;
        }

        public override bool Equals(object obj)
        {
            // A null argument casts to null and compares unequal.
            return Equals((IWhiteboardKey)obj);
        }

        public override int GetHashCode()
        {
            return typeof(SonetSdhTxWhiteboardKey).GetHashCode();
        }

        #endregion
    }

    public class SonetSdhRxWhiteboardKey : IWhiteboardKey
    {
        #region IWhiteboardKey Members

        public bool Equals(IWhiteboardKey other)
        {
            return other is SonetSdhRxWhiteboardKey;
        }

        public override bool Equals(object obj)
        {
            return Equals((IWhiteboardKey)obj);
        }

        public override int GetHashCode()
        {
            return typeof(SonetSdhRxWhiteboardKey).GetHashCode();
        }

        #endregion
    }
}
