using Ralsanex.Kernos.Instrument;
using ProtocolBaseApp       = Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using ProtocolCapMan        = Ralsanex.Protocol.ModuleCapabilitiesManagerTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument
{
    // Provides read access to most of the instrument defined or embedded type.
    // Public exposure is not intended at least for some of these interface.
    public interface IProtocolInstrument : IModuleInstrument 
    {
        #region properties
        /// <summary>
        /// Portal for test control, module capabilities, firmware update, suspend and resume, and
        /// failure notification.
        /// </summary>
        ProtocolBaseApp.ICtrlTestPortal                CtrlTestPortal { get; }
        ProtocolCapMan.IProtocolModuleCapabilitiesManager   ModuleCapabilitiesManager { get; }
        ProtocolBaseApp.IFirmwareUpdateNotifier            FirmwareUpdateNotifier { get; }
        ProtocolBaseApp.ISuspendResumeNotifier             SuspendResumeNotifier { get; }
        ProtocolBaseApp.IInstrumentFailureNotifier         InstrumentFailureNotifier { get;}
        IProtocolInstrumentTestPortal                      ProtocolInstrumentTestPortal { get; }
        Ralsanex.Protocol.Instrument.Def.Interop.IComProtocolInstrument ComInstrument { get; }
        #endregion properties

        #region methods
        /// <summary>
        /// The suspend and resume phases reach listeners through SuspendResumeNotifier.
        /// </summary>
        void Suspend();
        void Resume();
        #endregion methods
    }
}
