namespace Ralsanex.Protocol.Design.Presentation
{
    /// <summary>
    /// A central repository for storing all the perf timing results.
    /// </summary>
    public class PerfTimerResultItem
    {
        private string m_name;
        private int m_count;
        private double m_maxTime;
        private double m_avgTime;
        /// <summary>
        /// All totals start at zero and only accumulate, and nothing here resets them.
        /// </summary>
        private double m_totalTime = 0;
        private long m_totalUser = 0;
        private long m_totalKernel = 0;

        public PerfTimerResultItem(string name)
        {
            m_name = name;
        }

        #region Public Properties
        /// <summary>
        /// The Name of the PerfTimer result
        /// </summary>
        public string Name
        {
            get { return m_name;  }
        }

        /// <summary>
        /// The number of times the operation was run
        /// </summary>
        public int Count
        {
            get { return m_count; }
        }

        /// <summary>
        /// The maximum time for a single operation to run
        /// </summary>
        public double MaxTime
        {
            get { return m_maxTime; }
        }

        /// <summary>
        /// The average time it took for the operation to run
        /// </summary>
        public double AverageTime
        {
            get { return m_avgTime; }
        }

        /// <summary>
        /// The total running time for all invocations of the operation
        /// </summary>
        public double TotalTime
        {
            get { return m_totalTime; }
        }

        /// <summary>
        /// The total running time for all invocations of the operation
        /// </summary>
        public long TotalKernelTime
        {
            get { return m_totalKernel; }
        }

        /// <summary>
        /// The total running time for all invocations of the operation
        /// </summary>
        public long TotalUserTime
        {
            get { return m_totalUser; }
        }
        #endregion

        public void AddResult(double newTiming)
        {
            m_count = m_count + 1;
            m_totalTime += newTiming;
            // The average is recomputed from the running total on every sample. For example,
            // timings 2, 4 and 9 give a total of 15, a count of 3 and an average of 5.
            m_avgTime = m_totalTime / m_count;
            // MaxTime starts at 0, so if every timing is negative MaxTime stays 0.
            if (newTiming > m_maxTime)
            {
                m_maxTime = newTiming;
            }
        }

        public void AddResult(double newTiming, long kernelTime, long userTime)
        {
            this.AddResult(newTiming);
            // User and kernel times are summed only through this overload. Samples added with the
            // single-argument overload raise Count but add nothing to these totals.
            m_totalUser += userTime;
            m_totalKernel += kernelTime;
        }
    }
}
