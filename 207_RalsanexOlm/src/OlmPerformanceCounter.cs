/*
 * Wraps a main Windows performance counter and an optional base counter in the category named by
 * OlmPerformanceCounterCategory.CategoryName. Counters are created only when an instance name is
 * given and the shared CategoryPresent flag is true; otherwise both stay null and every member
 * does nothing or returns a fixed value. BeginTime, EndTime and UpdateTime turn a Stopwatch into a
 * time counter: the first BeginTime creates the stopwatch and writes Stopwatch.Frequency to the
 * base counter, and EndTime and UpdateTime write elapsed ticks divided by 100 to the main counter.
 */
using System;
using System.Diagnostics;


namespace Ralsanex.Olm
{
    public class OlmPerformanceCounter : IDisposable
    {

        /// <summary>
        /// Shared by all instances; null and false both skip counter creation, and a failed lookup
        /// sets it to false, so later instances no longer call CounterExists.
        /// </summary>
        internal static bool? CategoryPresent;


        private readonly PerformanceCounter counter;
        private readonly PerformanceCounter counterBase;
        /// <summary>
        /// Created by the first BeginTime; until then EndTime and UpdateTime do nothing.
        /// </summary>
        private Stopwatch stopWatch;


        public OlmPerformanceCounter(string counterName, string counterBaseName,
            string instanceName, bool readOnly)
        {
            if (!String.IsNullOrEmpty(instanceName))
            {
                // There may be a race condition where the service registers
                // the categories and creates the counters, but some processes
                // such as the cable measurement controller might be started
                // before the service is started.
                try
                {
                    // On a bool? the test == true is false for null, so the counters are only
                    // looked up once the flag has been set to true.
                    if (CategoryPresent == true &&
                        PerformanceCounterCategory.CounterExists(counterName,
                            OlmPerformanceCounterCategory.CategoryName))
                    {
                        counter = new PerformanceCounter
                        {
                            CategoryName = OlmPerformanceCounterCategory.CategoryName,
                            CounterName = counterName,
                            InstanceName = instanceName,
                            ReadOnly = readOnly
                        };
                        // A writable counter is reset to zero on creation, while a read-only one
                        // keeps showing its current value.
                        if (!readOnly)
                        {
                            counter.RawValue = 0;
                        }
                        if (!String.IsNullOrEmpty(counterBaseName))
                        {
                            counterBase = new PerformanceCounter
                            {
                                CategoryName = OlmPerformanceCounterCategory.CategoryName,
                                CounterName = counterBaseName,
                                InstanceName = instanceName,
                                ReadOnly = readOnly
                            };
                            if (!readOnly)
                            {
                                counterBase.RawValue = 0;
                            }
                        }
                    }
                }
                catch (InvalidOperationException)
                {
                    // The categories have not been registered yet so we don't
                    // use the counters. We also mark them to be not present 
                    // so that we do not rethrow the exception in subsequent
                    // operations
                    CategoryPresent = false;
                }
            }
        }

        /// <summary>
        /// Closes the main counter and the base counter.
        /// </summary>
        public void Dispose()
        {
            if (counter != null)
                counter.Close();
            if (counterBase != null)
                counterBase.Close();
        }

        public string Name
        {
            get
            {
                if (counter == null)
                {
                    return String.Empty;
                }
                return counter.CounterName;
            }
        }

        public string NameBase
        {
            get
            {
                if (counterBase == null)
                {
                    return String.Empty;
                }
                return counterBase.CounterName;
            }
        }

        public long RawValue
        {
            get
            {
                if (counter == null)
                    return 0;
                return counter.RawValue;
            }
            set
            {
                if (counter != null)
                {
                    counter.RawValue = value;
                }
            }
        }

        public long RawValueBase
        {
            get
            {
                if (counterBase == null)
                    return 0;
                return counterBase.RawValue;
            }
            set
            {
                if (counterBase != null)
                {
                    counterBase.RawValue = value;
                }
            }
        }

        public long Increment()
        {
            if (counter != null)
            {
                return counter.Increment();
            }
            // Without a counter the return values act as if the counter were at zero: Increment
            // returns 1, IncrementBy(5) returns 5, and Decrement below returns 0.
            return 1;
        }

        public long IncrementBy(long value)
        {
            if (counter != null)
            {
                return counter.IncrementBy(value);
            }
            return value;
        }

        public long Decrement()
        {
            if (counter != null)
            {
                return counter.Decrement();
            }
            return 0;
        }

        /// <summary>
        /// Stopwatch.Reset also stops the stopwatch, so after ResetTime a call to EndTime writes 0
        /// until BeginTime starts it again.
        /// </summary>
        public void ResetTime()
        {
            if (counter != null)
            {
                if (stopWatch != null)
                {
                    stopWatch.Reset();
                }
                counter.RawValue = 0;
            }
        }

        public void BeginTime()
        {
            BeginTime(false);
        }

        public void BeginTime(bool resetTime)
        {
            if (counter != null)
            {
                if (stopWatch == null)
                {
                    stopWatch = new Stopwatch();
                    if (counterBase != null)
                    {
                        // The base counter receives ticks per second; for example, with a
                        // Frequency of 10,000,000 and 2,500,000 elapsed ticks (0.25 s), EndTime
                        // writes 25,000, and 25,000 / 10,000,000 = 0.0025, the seconds divided by
                        // 100.
                        counterBase.RawValue = Stopwatch.Frequency;
                    }
                }
                // With resetTime true the interval starts again from zero; with false a stopped
                // stopwatch resumes and adds to its earlier elapsed time.
                if (resetTime)
                {
                    stopWatch.Reset();
                    counter.RawValue = 0;
                }
                stopWatch.Start();
            }
        }

        public void EndTime()
        {
            if (counter != null && stopWatch != null)
            {
                stopWatch.Stop();
                // Integer division by 100 drops the remainder, so an interval under 100 ticks
                // reads 0.
                counter.RawValue = stopWatch.ElapsedTicks / 100;
            }
        }

        public void UpdateTime()
        {
            if (counter != null && stopWatch != null)
            {
                // Unlike EndTime this leaves the stopwatch running, so it gives an interim value
                // during a long operation.
                counter.RawValue = stopWatch.ElapsedTicks / 100;
            }
        }
    }
}
