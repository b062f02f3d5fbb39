/*
 * One loop code value, given both as a BinaryString and as a numeric Value with a Size. CodeMin
 * and CodeMax are held as strings.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ILoopCodeValue
    {
        #region Properties

        string BinaryString { get; }

        string CodeMin { get; }

        string CodeMax { get; }

        ushort Value { get; }

        ushort Size { get; }
        #endregion
    }

}
