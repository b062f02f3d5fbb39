/*
 * Generic instrument creator. The caller names the concrete instrument class as a type argument
 * and passes application info, the module manifest and a restore-to-default flag.
 */
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;



namespace Ralsanex.Protocol.Application.Core

{
    public interface IInstrumentCreator<TAppInfo>

        where TAppInfo : IClientApplicationInfo

    {

        IProtocolInstrument CreateInstrument<TInstrumentClass>(TAppInfo applicationInfo, IProtocolModuleManifest moduleManifest, bool restoreToDefault)

            where TInstrumentClass : class, IProtocolInstrument;

    }

}
