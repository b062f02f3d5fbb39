using Castle.DynamicProxy;

using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

using Ralsanex.Kernos.Instrument;
using Ralsanex.Kernos.Framework.Core;


namespace Ralsanex.Protocol.Instrument.Framework.Database
{
    /// <summary>
    /// Castle interceptor that rejects every intercepted call while the instrument is in the
    /// Defective state.
    /// </summary>
    public class InstrumentStateValidatorInterceptor : StandardInterceptor
    {
        private readonly ProtocolInstrument m_protocolInstrument;

        public InstrumentStateValidatorInterceptor(IProtocolInstrument protocolInstrument)
        {
            // The cast requires the concrete ProtocolInstrument, which exposes IsDisposing; any
            // other implementation throws InvalidCastException.
            m_protocolInstrument = (ProtocolInstrument)protocolInstrument;
        }

        protected override void PerformProceed(IInvocation invocation)
        {
            // If the instrument is defective then no operation can happen (reboot required)
            // exception made for closing since it need to access the cartridges
            if (m_protocolInstrument.State == State.Defective && !m_protocolInstrument.IsDisposing)
            {
                // Throws before base.PerformProceed, so the target method never runs.
                Guard.Throw(new InstrumentNotInAValidStateException("Forbidden operation, instrument is defective"));
            }

            // if the instrument is not defective then we proceed this operation (including closing)
            base.PerformProceed(invocation);
        }
    }
}
