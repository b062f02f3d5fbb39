using System;
using System.Diagnostics;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Wrapper around performance counter.  Allows for making performance counters optionally configured to not break the acquisition processing.
    /// </summary>
    public class OtdrPerformanceCounter : IDisposable
    {
        /// <summary>
        /// Three-state flag shared by every counter in the process: null means not yet checked,
        /// true means the category exists, false means it is absent or failed to open. Only a value
        /// of true lets the constructor open OTDR counters, so a counter created before the flag is
        /// set stays inert.
        /// </summary>
        internal static bool? OtdrCategoryPresent;
        internal static bool? OlmCategoryPresent;

        /// <summary>
        /// Raw performance counter.  Can be null if not present on system.
        /// </summary>
        private PerformanceCounter counter;
        /// <summary>
        /// Base performance counter.  Can be null if not defined.  Used for calculations on performance counters (e.g. calculating rate).
        /// </summary>
        private PerformanceCounter counterBase;

        /// <summary>
        /// Raw performance counter.  Can be null if not present on system.
        /// </summary>
        private PerformanceCounter olmCounter;
        /// <summary>
        /// Base performance counter.  Can be null if not defined.  Used for calculations on performance counters (e.g. calculating rate).
        /// </summary>
        private PerformanceCounter olmCounterBase;
        /// <summary>
        /// Stop watch for timed counters.
        /// </summary>
        private Stopwatch stopWatch;

        /// <summary>
        /// Constructor to wrapper raw performance counter object.  Can instantiate object to be safe on non-configured systems.
        /// </summary>
        /// <param name="counterName">Name of counter.</param>
        /// <param name="counterBaseName">Name of counter base.</param>
        /// <param name="instanceName">Instance name).</param>
        /// <param name="readOnly">True to open the counter object in read-only mode.</param>
        public OtdrPerformanceCounter(string counterName, string counterBaseName, string instanceName, bool readOnly)
        {
			// A null or empty instance name yields a counter with every underlying counter null,
			// so every operation becomes a no-op that returns a default value.
			if (!string.IsNullOrEmpty(instanceName))
			{
				// OTDR category
				try
				{
					// CounterExists is queried only after the cached flag is true. This skips a
					// registry lookup on machines where the category is known to be missing.
					if (OtdrPerformanceCounter.OtdrCategoryPresent == true && PerformanceCounterCategory.CounterExists(counterName, OtdrPerformanceCounterCategory.CategoryName))
					{
						this.counter = new PerformanceCounter();
						this.counter.CategoryName = OtdrPerformanceCounterCategory.CategoryName;
						this.counter.CounterName = counterName;
						this.counter.InstanceName = instanceName;
						this.counter.ReadOnly = readOnly;
						if (!readOnly)
						{
							// A writable counter starts at zero so that values left by an earlier
							// process using the same instance name do not leak into this run.
							this.counter.RawValue = 0;
						}
						if (!string.IsNullOrEmpty(counterBaseName))
						{
							this.counterBase = new PerformanceCounter();
							this.counterBase.CategoryName = OtdrPerformanceCounterCategory.CategoryName;
							this.counterBase.CounterName = counterBaseName;
							this.counterBase.InstanceName = instanceName;
							this.counterBase.ReadOnly = readOnly;
							if (!readOnly)
							{
								this.counterBase.RawValue = 0;
							}
						}
					}
				}
				catch (InvalidOperationException)
				{
					// Any failure here disables OTDR counters for every instance created
					// afterwards. Instances that were already built keep their counters.
					OtdrPerformanceCounter.OtdrCategoryPresent = false;
				}

				// OLM category
				try
				{
					// Checked and opened on its own, so a missing or broken OLM category never
					// stops the OTDR counter from being used, and the reverse also holds.
					if (OtdrPerformanceCounter.OlmCategoryPresent == true && PerformanceCounterCategory.CounterExists(counterName, OtdrPerformanceCounterCategory.OlmCategoryName))
					{
						this.olmCounter = new PerformanceCounter();
						this.olmCounter.CategoryName = OtdrPerformanceCounterCategory.OlmCategoryName;
						this.olmCounter.CounterName = counterName;
						this.olmCounter.InstanceName = instanceName;
						this.olmCounter.ReadOnly = readOnly;
						if (!readOnly)
						{
							this.olmCounter.RawValue = 0;
						}
						if (!string.IsNullOrEmpty(counterBaseName))
						{
							this.olmCounterBase = new PerformanceCounter();
							this.olmCounterBase.CategoryName = OtdrPerformanceCounterCategory.OlmCategoryName;
							this.olmCounterBase.CounterName = counterBaseName;
							this.olmCounterBase.InstanceName = instanceName;
							this.olmCounterBase.ReadOnly = readOnly;
							if (!readOnly)
							{
								this.olmCounterBase.RawValue = 0;
							}
						}
					}
				}
				catch (InvalidOperationException)
				{
					// Any failure here disables OLM counters for every instance created
					// afterwards.
					OtdrPerformanceCounter.OlmCategoryPresent = false;
				}
			}
        }

        /// <summary>
        /// Close all counters.
        /// </summary>
        public void Dispose()
        {
            // Each counter is checked for null because either category, or the base counter, may
            // never have been opened.
            if (this.counter != null)
            {
                this.counter.Close();
            }
            if (this.counterBase != null)
            {
                this.counterBase.Close();
            }
            if (this.olmCounter != null)
            {
                this.olmCounter.Close();
            }
            if (this.olmCounterBase != null)
            {
                this.olmCounterBase.Close();
            }
        }

        #region Properties
        /// <summary>
        /// Name of counter.
        /// </summary>
        public string Name
        {
            get
            {
                // When both categories are present, the OTDR counter takes priority. The OLM
                // counter's name is returned only when the OTDR counter is absent.
                if (this.counter != null)
                {
                    return this.counter.CounterName;
                }
                else if (this.olmCounter != null)
                {
                    return this.olmCounter.CounterName;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Name of counter base.
        /// </summary>
        public string NameBase
        {
            get
            {
                if (this.counterBase != null)
                {
                    return this.counterBase.CounterName;
                }
                else if (this.olmCounterBase != null)
                {
                    return this.olmCounterBase.CounterName;
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Raw counter value.
        /// </summary>
        public long RawValue
        {
            get
            {
                if (this.counter != null)
                {
                    return this.counter.RawValue;
                }
                else if (this.olmCounter != null)
                {
                    return this.olmCounter.RawValue;
                }
                // Zero is returned when neither category is present.
                return 0;
            }
            set
            {
                // Writes go to both categories, but reads come only from the first one present.
                if (this.counter != null)
                {
                    this.counter.RawValue = value;
                }
                if (this.olmCounter != null)
                {
                    this.olmCounter.RawValue = value;
                }
            }
        }
        /// <summary>
        /// Raw counter base value.
        /// </summary>
        public long RawValueBase
        {
            get
            {
                if (this.counterBase != null)
                {
                    return this.counterBase.RawValue;
                }
                else if (this.olmCounterBase != null)
                {
                    return this.olmCounterBase.RawValue;
                }
                return 0;
            }
            set
            {
                if (this.counterBase != null)
                {
                    this.counterBase.RawValue = value;
                }
                if (this.olmCounterBase != null)
                {
                    this.olmCounterBase.RawValue = value;
                }
            }
        }
        #endregion
        #region Operations (Counter)
        
        /// <summary>
        /// Increments by one counter.
        /// </summary>
        /// <returns>New counter value.</returns>
        public long Increment()
        {
            // If neither counter exists, the result is 1, which matches a counter that started at
            // zero. When both exist, the OLM result is returned.
            long newValue = 1;
            if (this.counter != null)
            {
                newValue = this.counter.Increment();
            }
            if (this.olmCounter != null)
            {
                newValue = this.olmCounter.Increment();
            }
            return newValue;
        }
        
        /// <summary>
        /// Increments by value.
        /// </summary>
        /// <param name="value">Value to increment by.</param>
        /// <returns>New counter value.</returns>
        public long IncrementBy(long value)
        {
            // With no counters, the increment itself is returned, as if the counter had started at
            // zero.
            long newValue = value;
            if (this.counter != null)
            {
                newValue = this.counter.IncrementBy(value);
            }
            if (this.olmCounter != null)
            {
                newValue = this.olmCounter.IncrementBy(value);
            }
            return newValue;
        }

        /// <summary>
        /// Decrements by one counter.
        /// </summary>
        /// <returns>New counter value.</returns>
        public long Decrement()
        {
            long newValue = 0;
            if (this.counter != null)
            {
                newValue = this.counter.Decrement();
            }
            if (this.olmCounter != null)
            {
                newValue = this.olmCounter.Decrement();
            }
            return newValue;
        }

        /// <summary>
        /// Operate using counter as a timer.
        /// </summary>
        public void ResetTime()
        {
            if (this.counter != null)
            {
                // The stopwatch is created lazily by BeginTime, so it may still be null here.
                // Resetting it a second time when both counters exist does no harm.
                if (this.stopWatch != null)
                {
                    this.stopWatch.Reset();
                }
                this.counter.RawValue = 0;
            }
            if (this.olmCounter != null)
            {
                if (this.stopWatch != null)
                {
                    this.stopWatch.Reset();
                }
                this.olmCounter.RawValue = 0;
            }
        }
        /// <summary>
        /// Begin timing (timed counters only).
        /// </summary>
        public void BeginTime()
        {
            BeginTime(false);
        }
        /// <summary>
        /// Begin timing (timed counters only).
        /// </summary>
        /// <param name="resetTime">Reset (zero) time already accumulated if true, add to existing time accumulated if false.</param>
        public void BeginTime(bool resetTime)
        {
            // The stopwatch is created only when at least one real counter exists, so inert
            // counters never allocate one.
            if (this.counter != null || this.olmCounter != null)
            {
                if (this.stopWatch == null)
                {
                    this.stopWatch = new Stopwatch();
                    // Set base value to frequency of timer
                    if (this.counterBase != null)
                    {
                        // The base counter holds ticks per second, so a consumer can turn the raw
                        // tick value into seconds. This is set once, when the stopwatch is first
                        // created.
                        this.counterBase.RawValue = Stopwatch.Frequency;
                    }
                    if (this.olmCounterBase != null)
                    {
                        this.olmCounterBase.RawValue = Stopwatch.Frequency;
                    }
                }
                if (resetTime)
                {
                    // When resetTime is false, the stopwatch keeps its elapsed ticks, so repeated
                    // Begin/End pairs add up into one total.
                    this.stopWatch.Reset();
                    if (this.counter != null)
                    {
                        this.counter.RawValue = 0;
                    }
                    if (this.olmCounter != null)
                    {
                        this.olmCounter.RawValue = 0;
                    }
                }
                this.stopWatch.Start();
            }
        }
        /// <summary>
        /// End timing (timed counters only).  Counter value will be total accumulated time of BeginTime and EndTime intervals.
        /// </summary>
        public void EndTime()
        {
            if (this.counter != null || this.olmCounter != null)
            {
                // Calling EndTime without an earlier BeginTime leaves the counter unchanged.
                if (this.stopWatch != null)
                {
                    this.stopWatch.Stop();
                    if (this.counter != null)
                    {
                        // The counter is overwritten with the accumulated total rather than
                        // incremented, so it always shows the full total since the last reset. The
                        // total is divided by 100; for example, 250000 ticks becomes 2500.
                        this.counter.RawValue = this.stopWatch.ElapsedTicks / 100;
                    }
                    if (this.olmCounter != null)
                    {
                        this.olmCounter.RawValue = this.stopWatch.ElapsedTicks / 100;
                    }
                }
            }
        }
        #endregion
    }
}
