/*
 * Director resources that add acquire and release pairs for the protocol instrument and the
 * capability catalog. It also adds two events, raised when an instrument is added and when one is
 * being removed.
 */
using System;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Capability.FrameworkTypes;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public interface ICompatibilityAppDirectorResources : IBaseApplicationCoreDirectorResources
    {
        ProtocolInstrument AcquireInstrument();
        void ReleaseInstrument();
        event EventHandler InstrumentAdded;
        event EventHandler RemovingInstrument;
        ICapabilityCatalog AcquireCapabilityCatalog();
        void ReleaseCapabilityCatalog();       
    }
}
