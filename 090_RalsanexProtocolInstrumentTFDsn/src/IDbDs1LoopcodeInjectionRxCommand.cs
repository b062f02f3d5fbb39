/*
 * Declares factory methods for receive-side Ds1 loopcode commands: loopcode type and id, loopback
 * type, auto-configuration and active flags. Forced loopback release is the one method that takes
 * no parameter.
 */
#region UnavailableNamespaces

using Ralsanex.Protocol.Instrument.Framework.Database;
using Ralsanex.Protocol.Instrument.TFDsnTypes;

#endregion

namespace Ralsanex.Protocol.Instrument.TFDsn
{
    public interface IDbDs1LoopcodeInjectionRxCommand
    {
        ISerializedCommand CreateLoopcodeTypeCommand(LoopcodeType loopcodeType);
        ISerializedCommand CreateLoopbackAutoConfigurationEnableCommand(bool loopbackAutoConfigurationEnable);
        ISerializedCommand CreateLoopcodeIdCommand(LoopcodeId loopcodeId);
        ISerializedCommand CreateLoopbackTypeCommand(LoopbackType loopbackType);
        ISerializedCommand CreateLoopbackActiveCommand(bool loopbackActive);
        ISerializedCommand CreateForcedLoopbackReleaseCommand();
    }
}
