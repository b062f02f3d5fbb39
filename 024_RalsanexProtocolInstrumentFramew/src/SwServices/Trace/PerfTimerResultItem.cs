/*
 * Accumulates repeated timings for one named trace: count, total, running average, maximum, and
 * summed kernel and user times.
 */
namespace Ralsanex.Protocol.Instrument.Framework.SwServices.Trace
{
    public class PerfTimerResultItem
    {
        private readonly string m_name;
        private int m_count;
        /// <summary>
        /// Starts at 0, so only positive timings can become the maximum; for example, 0.2 then 0.4
        /// leaves 0.4.
        /// </summary>
        private double m_maxTime;
        private double m_avgTime;
        private double m_totalTime;

        private long m_totalUser;
        private long m_totalKernel;

        public PerfTimerResultItem(string name)
        {
            m_name = name;
        }

        public string Name
        {
            get
            {
                return m_name;
            }
        }

        public int Count
        {
            get
            {
                return m_count;
            }
        }

        public double MaxTime
        {
            get
            {
                return m_maxTime;
            }
        }

        public double AverageTime
        {
            get
            {
                return m_avgTime;
            }
        }

        public double TotalTime
        {
            get
            {
                return m_totalTime;
            }
        }

        public long TotalKernelTime
        {
            get { return m_totalKernel; }
        }

        public long TotalUserTime
        {
            get { return m_totalUser; }
        }

        /// <summary>
        /// Count is incremented before dividing, so the average never divides by zero. For example,
        /// 0.2 then 0.4 gives count 2, total 0.6, average 0.3 and max 0.4.
        /// </summary>
        public void AddResult(double newTiming)
        {
            ++m_count;
            
            m_totalTime += newTiming;
            m_avgTime = m_totalTime / m_count;

            if (newTiming > m_maxTime)
            {
                m_maxTime = newTiming;
            }
        }

        /// <summary>
        /// Kernel and user times are summed as given, with no average or maximum kept for them.
        /// </summary>
        public void AddResult(double newTiming, long kernelTime, long userTime)
        {
            AddResult(newTiming);

            m_totalUser += userTime;
            m_totalKernel += kernelTime;
        }
    }
}
