/*
 * Wraps a performance counter and an optional base counter from the test set's category. With an
 * empty instance name no counters are created, and every member does nothing and returns a fixed
 * value. For timing, BeginTime starts a Stopwatch and sets the base counter to Stopwatch.Frequency
 * the first time; EndTime and UpdateTime then write elapsed ticks divided by 100 into the main
 * counter. BeginTime must run before EndTime or UpdateTime, which do nothing while no Stopwatch
 * exists.
 */
namespace Ralsanex.Oltsx
{
	using System.Diagnostics;

	/// <summary>
	/// Provides utility functions for interfacing with the performance counter of the test set.
	/// </summary>
	public class OltsPerformanceCounter : System.IDisposable
	{
		#region Fields

		private readonly PerformanceCounter counter;
		private readonly PerformanceCounter counterBase;
		private Stopwatch stopWatch;

		#endregion

		#region Constructor

		public OltsPerformanceCounter(string counterName, string counterBaseName, string instanceName, bool readOnly)
		{
			if (!string.IsNullOrEmpty(instanceName))
			{
				this.counter = new PerformanceCounter { CategoryName = OltsPerformanceCounterCategory.CategoryName, CounterName = counterName, InstanceName = instanceName, ReadOnly = readOnly };

				// Writable counters start at zero on creation; read-only counters are left at
				// their current value.
				if (!readOnly)
				{
					this.counter.RawValue = 0;
				}

				// The base counter is optional and made only when a base name is given.
				if (!string.IsNullOrEmpty(counterBaseName))
				{
					this.counterBase = new PerformanceCounter { CategoryName = OltsPerformanceCounterCategory.CategoryName, CounterName = counterBaseName, InstanceName = instanceName, ReadOnly = readOnly };

					if (!readOnly)
					{
						this.counterBase.RawValue = 0;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// Closes the main counter and the base counter.
		/// </summary>
		public void Dispose()
		{
			if (this.counter != null)
			{
				this.counter.Close();
			}

			if (this.counterBase != null)
			{
				this.counterBase.Close();
			}
		}

		#region Properties

		public string Name
		{
			get
			{
				if(this.counter == null)
				{
					return string.Empty;
				}

				return this.counter.CounterName;
			}
		}

		public string NameBase
		{
			get
			{
				if (this.counterBase == null)
				{
					return string.Empty;
				}

				return this.counterBase.CounterName;
			}
		}

		public long RawValue
		{
			get
			{
				if (this.counter == null)
				{
					return 0;
				}

				return this.counter.RawValue;
			}
			set
			{
				if (this.counter != null)
				{
					this.counter.RawValue = value;
				}
			}
		}

		public long RawValueBase
		{
			get
			{
				if (this.counterBase == null)
				{
					return 0;
				}

				return this.counterBase.RawValue;
			}
			set
			{
				if (this.counterBase != null)
				{
					this.counterBase.RawValue = value;
				}
			}
		}
		#endregion

		#region Methods

		public long Increment()
		{
			if (this.counter != null)
			{
				return this.counter.Increment();
			}

			return 1;
		}

		public long IncrementBy(long value)
		{
			if (this.counter != null)
			{
				return this.counter.IncrementBy(value);
			}

			return value;
		}

		public long Decrement()
		{
			if (this.counter != null)
			{
				return this.counter.Decrement();
			}

			return 0;
		}

		public void ResetTime()
		{
			if (this.counter != null)
			{
				// Zeroes both the stopwatch and the counter; the base counter is left as it is.
				if (stopWatch != null)
				{
					this.stopWatch.Reset();
				}

				this.counter.RawValue = 0;
			}
		}

		public void BeginTime()
		{
			BeginTime(false);
		}
		
		public void BeginTime(bool resetTime)
		{
			if (this.counter != null)
			{
				if(this.stopWatch == null)
				{
					this.stopWatch = new Stopwatch();

					if (this.counterBase != null)
					{
						// The base counter is set only when the stopwatch is first created.
						this.counterBase.RawValue = Stopwatch.Frequency;
					}
				}

				if (resetTime)
				{
					this.stopWatch.Reset();
					this.counter.RawValue = 0;
				}

				// Start resumes the stopwatch, so without a reset the time of several Begin/End
				// pairs adds up.
				this.stopWatch.Start();
			}
		}

		public void EndTime()
		{
			if (this.counter != null && this.stopWatch != null)
			{
				this.stopWatch.Stop();
				// Integer division: with a frequency of 10,000,000 and one second elapsed, 100,000
				// is written.
				this.counter.RawValue = this.stopWatch.ElapsedTicks / 100;				
			}
		}

		public void UpdateTime()
		{
			if (this.counter != null && this.stopWatch != null)
			{
				// Writes the current elapsed time without stopping, for use while a timed step is
				// still running.
				this.counter.RawValue = this.stopWatch.ElapsedTicks / 100;
			}
		}

		#endregion
	}
}
