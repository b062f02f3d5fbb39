/*
 * Creates a protocol instrument of the requested class by reflection and picks the constructor
 * arguments from the application's mode. Each call passes four values: an address, the manifest
 * cast to the platform's ModuleManifest, a boolean, and restoreToDefault. Demo mode passes a null
 * address and true, target simulation passes the manifest address and true, and any other mode
 * passes the manifest address and false.
 */
#region

using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.DetectionTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;

#endregion

namespace Ralsanex.Protocol.Application.Core
{
    public class LocalInProcInstrumentCreator : InstrumentCreator<ILocalInProcClientApplicationInfo>
    {
        protected override IProtocolInstrument OnCreateInstrument<TInstrumentClass>(
            ILocalInProcClientApplicationInfo applicationInfo,
            IProtocolModuleManifest moduleManifest,
            bool restoreToDefault)
        {
            // Demo mode is checked first, so when both flags are set the demo arguments win.
            if (applicationInfo.IsDemoModeEnabled)
            {
                // CreateInstance binds to the TInstrumentClass constructor that fits these four
                // values and throws MissingMethodException if none fits; an exception thrown
                // inside the constructor arrives wrapped in TargetInvocationException. The cast
                // fails when the manifest is not a ModuleManifest.
                return (IProtocolInstrument) System.Activator.CreateInstance(typeof(TInstrumentClass), new object[]
                                                               {
                                                                       null,
                                                                       (Kernos.Platform.Detection.ModuleManifest) moduleManifest,
                                                                       true,
                                                                       restoreToDefault
                                                               });
            }
            // Target simulation keeps the real address but passes true as the third value, the
            // same as demo mode.
            if (applicationInfo.IsTargetSimulationEnabled)
            {
                return (IProtocolInstrument) System.Activator.CreateInstance(typeof(TInstrumentClass),
                                               new object[]
                                                              {
                                                                      moduleManifest.Address,
                                                                      (Kernos.Platform.Detection.ModuleManifest) moduleManifest,
                                                                      true, restoreToDefault
                                                              });
            }
            else
            {
                // Any other mode passes the real address with the third value false.
                return (IProtocolInstrument) System.Activator.CreateInstance(typeof(TInstrumentClass),
                                               new object[]
                                                              {
                                                                      moduleManifest.Address,
                                                                      (Kernos.Platform.Detection.ModuleManifest) moduleManifest,
                                                                      false, restoreToDefault
                                                              });
            }
        }
    }
}
