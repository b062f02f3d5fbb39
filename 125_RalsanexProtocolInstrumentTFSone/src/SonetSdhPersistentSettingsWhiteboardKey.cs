using Ralsanex.Protocol.Instrument.Framework.BaseApplication;

namespace Ralsanex.Protocol.Instrument.TFSonetSdh
{
    /// <summary>
    /// Single whiteboard key under which the SONET/SDH persistent settings are kept while the
    /// applications are switched.
    /// </summary>
    public class SonetSdhPersistentSettingsWhiteboardKey : IWhiteboardKey
    {
        public bool Equals(IWhiteboardKey other)
        {
            return other is SonetSdhPersistentSettingsWhiteboardKey;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as IWhiteboardKey);
        }

        public override int GetHashCode()
        {
            return typeof(SonetSdhPersistentSettingsWhiteboardKey).GetHashCode();
        }
    }
}
