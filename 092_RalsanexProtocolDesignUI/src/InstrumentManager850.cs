using System;
using System.Threading;
using Ralsanex.Kernos.IO.RalleLix;
using Ralsanex.Protocol.Design.Instrument;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.NetBlazer8xx.Datacom
{
    /// <summary>
    /// The datacom instrument manager of the FTB-86x/880 applications: it creates the 8500G2axs instrument
    /// (Instrument850) on a worker thread, in demo mode for a module manifest without an address, else at the
    /// module's address, and reports Ready, or Defective when the instrument fails to start.
    /// </summary>
    public sealed class InstrumentManager850 : InstrumentManager<ProtocolInstrument>, IProtocolInstrumentManager
    {
        private readonly ManualResetEvent m_initializationCompleted = new ManualResetEvent(false);

        public override void Initialize(IProtocolModuleManifest moduleManifest, bool resetToFactoryDefault)
        {
            UpdateInstrumentStatus(InstrumentState.Initializing);
            ThreadPool.QueueUserWorkItem(delegate
            {
                try
                {
                    var instrument = new Instrument850(resetToFactoryDefault);
                    if (moduleManifest.Address == null)
                    {
                        instrument.InitializeDemo();
                    }
                    else
                    {
                        instrument.Initialize((Address)moduleManifest.Address);
                    }
                    m_instrument = instrument;
                    UpdateInstrumentStatus(InstrumentState.Ready);
                }
                catch (Exception)
                {
                    UpdateInstrumentStatus(InstrumentState.Defective);
                }
                m_initializationCompleted.Set();
                OnInitializationComplete(EventArgs.Empty);
            });
        }

        public override void WaitForInitializationCompleted()
        {
            m_initializationCompleted.WaitOne();
        }

        public void Suspend()
        {
            m_instrument.Suspend();
        }

        public void Resume()
        {
            m_instrument.Resume();
        }

        public override void Dispose()
        {
            if (m_instrument != null)
            {
                UpdateInstrumentStatus(InstrumentState.Disconnecting);
                m_instrument.Dispose();
                m_instrument = null;
            }
        }
    }
}
