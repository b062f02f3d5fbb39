using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    /// <summary>
    /// Write side of the pattern setup.
    /// </summary>
    public interface IDbPatternSetupCtrl : IDbObjectController
    {
        int NumLanes { set; }
        PatternType CurrentPatternType { set; }
    }
}
