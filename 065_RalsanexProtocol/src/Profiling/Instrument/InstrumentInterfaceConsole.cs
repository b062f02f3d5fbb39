using System;

using Ralsanex.Protocol.Instrument.Interop;
using Ralsanex.Protocol.Design.Instrument;

namespace Ralsanex.Protocol.Profiling.Instrument
{
    /// <summary>
    /// Console variant of InstrumentInterface; its Request methods hide the base ones so that
    /// results come back already typed as this class.
    /// </summary>
    public class InstrumentInterfaceConsole : InstrumentInterface
    {
        public InstrumentInterfaceConsole()
        {
        }

        /// <summary>
        /// The cast throws if the base Request gives back an object that is not an
        /// InstrumentInterfaceConsole.
        /// </summary>
        public new static InstrumentInterfaceConsole Request(ProtocolInstrument instrumentInstance, string path, bool addToNotificationManager)
        {
            return (InstrumentInterfaceConsole)InstrumentInterface.Request(instrumentInstance, path, addToNotificationManager, typeof(InstrumentInterfaceConsole));
        }

        /// <summary>
        /// Gets an instrument interface instance using the wrapper that inherits from the given wrapper
        /// </summary>
        /// <param name="instrumentInstance">Instrument to get the interface from</param>
        /// <param name="path">The path of the object from IxD</param>
        /// <param name="typeofWrapper">The wrapper derived from the given wrapper</param>
        /// <returns>Object referencing the instrument interface</returns>
        public static InstrumentInterface Request(ProtocolInstrument instrumentInstance, string path, Type typeofWrapper)
        {
            // Always adds the object to the notification manager and names this class as the base
            // of typeofWrapper.
            return InstrumentInterface.Request(instrumentInstance, path, true, typeof(InstrumentInterfaceConsole), typeofWrapper);
        }

        /// <summary>
        /// Gets an object corresponding to the Instrument Interface in the
        /// given IxD object path on the given instrument and sets the safe
        /// object to the notification list.
        /// </summary>
        public new static InstrumentInterfaceConsole Request(ProtocolInstrument instrumentInstance, string path)
        {
            // Uses true, so the requested object is always added to the notification manager.
            return Request(instrumentInstance, path, true);
        }
    }
}
