/*
 * Measures the wall-clock duration of a code span with the Windows performance counter, together
 * with the calling thread's kernel and user time, and reports each measurement to PerfTraceCommand
 * under a message name. Trace or ScopedTrace creates and starts an instance when the category is
 * enabled; otherwise it hands back a shared instance that records nothing. Stop, which Dispose
 * also runs, reads the counters again and adds the differences to the table. Whether a new
 * instance measures anything is fixed at construction from PerfTraceCommand's enabled switch.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;

using Ralsanex.Protocol.Instrument.Framework.SwServices.Console;

using Thread = System.Threading.Thread;


namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Trace
{
    public class PerfTraces
    {
        public static PerfTrace NodeSelectorClickTrace;
    }

    public class PerfTrace : IDisposable
    {
        private static readonly NotRunningPerfTrace s_notRunningPerfTrace = new NotRunningPerfTrace();

        private long m_startTime;
        private long m_stopTime;
        private readonly long m_frequency;
        private string m_message;

        private long m_startKernelTime;
        private long m_startUserTime;

        /// <summary>
        /// Read once from PerfTraceCommand at construction; later enable or disable commands do not
        /// affect this instance.
        /// </summary>
        private readonly bool m_isEnabled;

        [DllImport("Kernel32.dll", PreserveSig = true)]
        private static extern bool QueryPerformanceCounter
                (out long lpPerformanceCount);

        [DllImport("Kernel32.dll", PreserveSig = true)]
        private static extern bool QueryPerformanceFrequency
                (out long lpFrequency);

        [DllImport("Kernel32.dll", PreserveSig = true)]
        private static extern bool GetThreadTimes(IntPtr hThread, out long lpCreationTime, out long lpExitTime,
            out long lpKernelTime, out long lpUserTime);

        [DllImport("Kernel32.dll", PreserveSig = true)]
        private static extern IntPtr GetCurrentThread();

        private PerfTrace()
            : this(PerfTraceCommand.Instance.IsEnabled)
        {
            m_isEnabled = PerfTraceCommand.Instance.IsEnabled;
            if (m_isEnabled)
            {
                if (!QueryPerformanceFrequency(out m_frequency))
                {
                    throw new Win32Exception();
                }
            }
        }

        private PerfTrace(bool isEnabled)
        {
            m_isEnabled = isEnabled;
            if (m_isEnabled)
            {
                // The frequency is queried only for an enabled instance; a failed query throws
                // Win32Exception.
                if (!QueryPerformanceFrequency(out m_frequency))
                {
                    throw new Win32Exception();
                }
            }
        }

        public static PerfTrace ScopedTrace(string traceMsg)
        {
            return Trace(traceMsg, TraceCategory.NotCategorized);
        }

        public static PerfTrace ScopedTrace(string traceMsg, TraceCategory category)
        {
            return Trace(traceMsg, category);
        }

        public static PerfTrace Trace(string traceMsg)
        {
            return Trace(traceMsg, TraceCategory.NotCategorized);
        }
        
        public static PerfTrace Trace(string traceMsg, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category))
            {
                PerfTrace pt = new PerfTrace();
                pt.Start(traceMsg, category);
                return pt;
            }
            else
            {
                return s_notRunningPerfTrace;
            }
        }

        public void Start(string traceMsg)
        {
            Start(traceMsg, TraceCategory.NotCategorized);
        }

        public void Start(string traceMsg, TraceCategory category)
        {
            if (TraceCategoryLoader.IsCategoryEnabled(category) && m_isEnabled)
            {
                // Yields the rest of the time slice before the counters are sampled.
                System.Threading.Thread.Sleep(0);

                m_message = traceMsg;

                m_startTime = 0;
                m_stopTime = 0;

                QueryPerformanceCounter(out m_startTime);

                m_startKernelTime = 0;
                m_startUserTime = 0;
                long lpCreationTime, lpExitTime;
                // Thread times are in 100-nanosecond units; only the kernel and user totals are
                // kept as the starting point.
                GetThreadTimes(GetCurrentThread(), out lpCreationTime, out lpExitTime, out m_startKernelTime, out m_startUserTime);
            }
        }

        public void Stop()
        {
            if (m_isEnabled)
            {
                QueryPerformanceCounter(out m_stopTime);

                long lpCreationTime, lpExitTime, lpKernelTime, lpUserTime;
                GetThreadTimes(GetCurrentThread(), out lpCreationTime, out lpExitTime, out lpKernelTime, out lpUserTime);

                // Differences over the span, still in 100-nanosecond units; PerfTraceCommand
                // divides them by 10 when printing.
                long kernelTime = lpKernelTime - m_startKernelTime;
                long userTime = lpUserTime - m_startUserTime;

                PerfTraceCommand.Instance.AddEntry(m_message, Duration, kernelTime, userTime);
            }
        }

        private double Duration
        {
            get
            {
                if (m_isEnabled)
                {
                    // Seconds between start and stop: 3,000,000 ticks at a 10,000,000 Hz frequency
                    // give 0.3.
                    return (double)(m_stopTime - m_startTime) / (double)m_frequency;
                }

                return 0f;
            }
        }

        public class NotRunningPerfTrace : PerfTrace
        {
            /// <summary>
            /// base(false) skips the frequency query, so this instance never touches the counters.
            /// </summary>
            public NotRunningPerfTrace()
                : base(false)
            {

            }

            public override void Dispose()
            {
            }
        }

        public virtual void Dispose()
        {
            // A using block therefore records one entry on exit; calling Stop again adds a second
            // entry with a new stop time.
            Stop();
        }
    }
}
