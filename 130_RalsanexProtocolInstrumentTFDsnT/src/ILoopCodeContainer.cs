/*
 * Describes one loop code: a user-defined name, its LoopcodeType, and separate ILoopCodeValue
 * entries for the loop-up and loop-down codes.
 */
namespace Ralsanex.Protocol.Instrument.TFDsnTypes
{
    public interface ILoopCodeContainer
    {
        #region Properties

        string UserDefinedLoopcodeName { get; }

        LoopcodeType LoopcodeType { get; }

        ILoopCodeValue LoopUpCodeValue { get; }

        ILoopCodeValue LoopDownCodeValue { get; }
        #endregion

    }

}
