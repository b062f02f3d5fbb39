/*
 * Declares one factory method per pattern-configuration setting; each takes the new value and
 * returns an ISerializedCommand, so a caller builds a command object instead of writing the
 * setting itself.
 */
using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFPatternTypes;

namespace Ralsanex.Protocol.Instrument.TFPattern
{
    public interface IDbPatternConfigurationCoupledCommand
    {
        ISerializedCommand CreatePatternCommand(PatternID pattern);
        ISerializedCommand CreateInvertedPatternStatusCommand(bool invertedPatternStatus);
        ISerializedCommand CreateCurrentUserPatternValueCommand(uint currentUserPatternValue);
        ISerializedCommand CreateCoupledStatusCommand(bool coupledStatus);
        ISerializedCommand CreateSquareWaveLengthCommand(byte squareWaveLength);
    }
}
