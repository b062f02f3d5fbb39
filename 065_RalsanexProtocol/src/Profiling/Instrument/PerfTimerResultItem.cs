/*
 * Accumulates repeated timing samples under one name. Each AddResult call increments the count,
 * adds to the running total and recomputes the average from those two values. Only the
 * three-argument overload also sums kernel and user times; the one-argument form leaves them
 * untouched. Before any sample, every figure reads zero.
 */
namespace Ralsanex.Protocol.Profiling.Instrument
{
    public class PerfTimerResultItem
    {
        private string m_name;
        private int m_count;
        private double m_maxTime;
        private double m_avgTime;
        private double m_totalTime = 0.0;
        private long m_totalUser = 0;
        private long m_totalKernel = 0;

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
            get
            {
                return m_totalKernel;
            }
        }

        public long TotalUserTime
        {
            get
            {
                return m_totalUser;
            }
        }

        public void AddResult(double newTiming)
        {
            this.m_count++;

            m_totalTime += newTiming;

            // Count is incremented first, so this never divides by zero; samples 2.0 then 4.0 give
            // total 6.0, count 2 and average 3.0.
            m_avgTime = m_totalTime / m_count;

            // The maximum starts at 0.0, so if every sample is zero or negative, MaxTime stays
            // 0.0.
            if (newTiming > m_maxTime)
                m_maxTime = newTiming;
        }

        public void AddResult(double newTiming, long kernelTime, long userTime)
        {
            this.AddResult(newTiming);
            m_totalUser += userTime;
            m_totalKernel += kernelTime;
        }

    } // End of PerfTimerResultItem Class
} // End of Ralsanex.Protocol.Profiling.Instrument Namespace
