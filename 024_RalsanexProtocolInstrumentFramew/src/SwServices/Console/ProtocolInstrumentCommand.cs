/*
 * Console command 'protocolinstrument' that reads its sub-command from args[1]. It suspends or
 * resumes the instrument, or registers a test failure listener that disposes the instrument when
 * notified. Fewer than two arguments, or 'help'/'h', return the help text.
 */
using System.Text;
using System.Threading;
using Ralsanex.Protocol.Instrument.Framework.Instrument;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Protocol.Instrument.FrameworkTypes.Instrument;

namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Console
{
    public class ProtocolInstrumentCommand : ConsoleCommand
    {
        private readonly IProtocolInstrument m_instrument;

        public ProtocolInstrumentCommand(IProtocolInstrument instrument)
            : base("protocolinstrument") 
        {
            m_instrument = instrument;
        }

        /// <summary>
        /// Test listener whose Notify disposes the instrument, either on the notifying thread or on
        /// a new thread that the notifier waits for with Join. The registration callbacks do
        /// nothing.
        /// </summary>
        private class InstrumentFailureListenerForTest : IInstrumentFailureListener
        {
            private readonly ProtocolInstrument m_protocolInstrument;
            private readonly bool m_disposeUsingAThread;

            public InstrumentFailureListenerForTest(ProtocolInstrument protocolInstrument, bool disposeUsingAThread)
            {
                m_protocolInstrument = protocolInstrument;
                m_disposeUsingAThread = disposeUsingAThread;
            }

            public void RegistrationConfirmation()
            {
            }

            public void UnregistrationConfirmation()
            {
            }

            /// <summary>
            /// Dispose triggers the instrument's disposal, including its OnDisposed, on whichever
            /// thread is chosen here.
            /// </summary>
            public void Notify(InstrumentFailureReason failureReason)
            {
                if (m_disposeUsingAThread)
                {
                    var thread = new Thread(DisposeThread);
                    thread.Name = "InstrumentFailureListenerForTest Dispose Thread";
                    thread.Start();
                    thread.Join();
                }
                else
                {
                    m_protocolInstrument.Dispose();
                }
            }

            private void DisposeThread()
            {
                m_protocolInstrument.Dispose();
            }
        }

        /// <summary>
        /// Each help line ends in CRLF, like the other replies from Execute.
        /// </summary>
        private static string HelpString
        {
            get
            {
                var sb = new StringBuilder();


                sb.Append(
                              "protocolinstrument suspend                       - Suspend a previously opened connection\r\n");
                sb.Append(
                              "protocolinstrument resume                        - Resume a previously suspended connection\r\n");
                sb.Append(
                              "protocolinstrument testinstfaillist              - Creates a non-threaded instrument failure listener, to dispose the instrument\r\n");
                sb.Append(
                              "protocolinstrument testthreadinstfaillist        - Creates a threaded instrument failure listener, to dispose the instrument\r\n");
                return sb.ToString();
            }
        }

        public override string Execute(string[] args)
        {
            // args[0] is expected to hold the command name. args[1] is trimmed before each
            // comparison, and comparisons are case-sensitive, so 'Suspend' gets 'Invalid
            // command.'.
            if (args.Length > 1 && args[1].Trim() != "help" && args[1].Trim() != "h")
            {
                if (args[1].Trim() == "suspend")
                {
                    // Suspend and Resume block until their worker threads finish, so the reply
                    // comes afterwards. A suspend failure propagates out of Execute, while a
                    // resume failure is only traced.
                    m_instrument.Suspend();
                    return "The instrument is now suspended.\r\n";
                }
                if (args[1].Trim() == "resume")
                {
                    m_instrument.Resume();
                    return "The instrument is now resumed.\r\n";
                }
                if (args[1].Trim() == "testinstfaillist")
                {
                    // The cast requires the instrument to be a ProtocolInstrument and throws
                    // InvalidCastException otherwise.
                    m_instrument.InstrumentFailureNotifier.Register(new InstrumentFailureListenerForTest((ProtocolInstrument)m_instrument, false));
                    return "The non-threaded instrument failure listener is registered.\r\n";
                }
                if (args[1].Trim() == "testthreadinstfaillist")
                {
                    m_instrument.InstrumentFailureNotifier.Register(new InstrumentFailureListenerForTest((ProtocolInstrument)m_instrument, true));
                    return "The threaded instrument failure listener is registered.\r\n";
                }
                return "Invalid command.\r\n";
            }
            else
            {
                return HelpString;
            }
        }


    }
}
