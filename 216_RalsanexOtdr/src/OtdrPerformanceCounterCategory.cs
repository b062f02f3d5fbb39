using Microsoft.Win32;

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;

namespace Ralsanex.Otdr
{
    /// <summary>
    /// Wrapper around performance counter category installation and container object.
    /// </summary>
    public class OtdrPerformanceCounterCategory : IDisposable
    {
        /// <summary>
        /// Counter category name.
        /// </summary>
        public static readonly string CategoryName = "DORLEREX OTDR";
        /// <summary>
        /// Counter category name (IOLM).
        /// </summary>
        public static readonly string OlmCategoryName = "DORLEREX iOLM";
        /// <summary>
        /// Use registry to store configuration.
        /// </summary>
        public static readonly string RegistryPathPerformanceCounter = @"Software\Ralsanex\OtdrPerformanceCounter";
        /// <summary>
        /// Use registry to store configuration (IOLM).
        /// </summary>
        public static readonly string OlmRegistryPathPerformanceCounter = @"Software\Ralsanex\OlmPerformanceCounter";
        /// <summary>
        /// Counter for median filter time.
        /// </summary>
        public static readonly string MedianFilterTimeName = "Median Filter Time";
        /// <summary>
        /// Counter for remove noised section time.
        /// </summary>
        public static readonly string RemoveNoiseSectionsTimeName = "SAD_part RemoveNoiseSections Time";
        /// <summary>
        /// Counter for generate trace error time.
        /// </summary>
        public static readonly string GenerateTraceErrorsTimeName = "SAD_part GenerateTraceErrors Time";
        /// <summary>
        /// Counter for trim tailing time.
        /// </summary>
        public static readonly string TrimTailingTimeName = "SAD_part TrimTailing Time";
        /// <summary>
        /// Counter for pipeline wait time.
        /// </summary>
        public static readonly string PipelineResultsWaitTimeName = "PipelineResults wait time";
        /// <summary>
        /// Counter for pipeline idle time.
        /// </summary>
        public static readonly string PipelineIdleTimeName = "Pipeline idle time";
        /// <summary>
        /// Counter for pipeline acquisition time.
        /// </summary>
        public static readonly string OtdrAcquisitionTimeName = "OTDR Acquisition time";

        /// <summary>
        /// OTDR service process' instance name.
        /// </summary>
		private readonly string instanceName = null;

        /// <summary>
        /// OTDR service process' performance counter instance.
        /// </summary>
        private static OtdrPerformanceCounterCategory processPerfCount;

        /// <summary>
        /// Counters for analysis.
        /// </summary>
        private readonly OtdrPerformanceCounter[] counters = null;
        /// <summary>
        /// Counter for median filter time.
        /// </summary>
        private OtdrPerformanceCounter medianFilterTime;
        /// <summary>
        /// Counter for remove noised section time.
        /// </summary>
        private OtdrPerformanceCounter removeNoiseSectionsTime;
        /// <summary>
        /// Counter for generate trace error time.
        /// </summary>
        private OtdrPerformanceCounter generateTraceErrorsTime;
        /// <summary>
        /// Counter for trim tailing time.
        /// </summary>
        private OtdrPerformanceCounter trimTailingTime;
        /// <summary>
        /// Counter for pipeline wait time.
        /// </summary>
        private OtdrPerformanceCounter pipelineResultsWaitTime;
        /// <summary>
        /// Counter for pipeline idle time.
        /// </summary>
        private OtdrPerformanceCounter pipelineIdleTime;
        /// <summary>
        /// Counter for OTDR acquisition time.
        /// </summary>
        private OtdrPerformanceCounter otdrAcquisitionTime;

        /// <summary>
        /// Default contructor, for external use.
        /// </summary>
        /// <param name="instanceName">Name of the instance.</param>
        public OtdrPerformanceCounterCategory(string instanceName)
        {
			// A null or empty name leaves every counter field null and counters null. Every
			// operation below then does nothing, and Counters returns an empty array.
			this.instanceName = instanceName;

			if (!string.IsNullOrEmpty(instanceName))
			{
				// Every counter is opened writable, which resets its raw value and its base to
				// zero for this instance.
				this.medianFilterTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.MedianFilterTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.MedianFilterTimeName), instanceName, false);
				this.removeNoiseSectionsTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.RemoveNoiseSectionsTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.RemoveNoiseSectionsTimeName), instanceName, false);
				this.generateTraceErrorsTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.GenerateTraceErrorsTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.GenerateTraceErrorsTimeName), instanceName, false);
				this.trimTailingTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.TrimTailingTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.TrimTailingTimeName), instanceName, false);
				this.pipelineResultsWaitTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.PipelineResultsWaitTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.PipelineResultsWaitTimeName), instanceName, false);
				this.pipelineIdleTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.PipelineIdleTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.PipelineIdleTimeName), instanceName, false);
				this.otdrAcquisitionTime = new OtdrPerformanceCounter(OtdrPerformanceCounterCategory.OtdrAcquisitionTimeName, OtdrPerformanceCounterCategory.GetCounterBaseName(OtdrPerformanceCounterCategory.OtdrAcquisitionTimeName), instanceName, false);

				// This array is what Dispose iterates and what Counters exposes. A counter added
				// above must also be listed here, or it will not be closed.
				this.counters = new OtdrPerformanceCounter[] { this.medianFilterTime, this.removeNoiseSectionsTime, this.generateTraceErrorsTime, this.trimTailingTime, this.pipelineResultsWaitTime, this.pipelineIdleTime, this.otdrAcquisitionTime };
			}
        }

        /// <summary>
        /// Return counter base name.
        /// </summary>
        /// <param name="name">Name of counter to return base name.</param>
        /// <returns>Counter base name.</returns>
        private static string GetCounterBaseName(string name)
        {
            // Base counters follow this naming rule, for example "Median Filter Time" becomes
            // "Median Filter Time Base". The installed category must use the same names.
            return name + " Base";
        }

        /// <summary>
        /// Just installing, without debug verbose output.
        /// </summary>
        public static void Install()
        {
            Install(false);
        }

        /// <summary>
        /// Cleanup instance.
        /// </summary>
        public void Dispose()
        {
            // A null counters field means no counters were created, so there is nothing to close.
            if (this.counters != null)
            {
                // Close all counters.
                foreach (OtdrPerformanceCounter counter in this.counters)
                {
                    counter.Dispose();
                }
                this.RemoveInstance();
            }
        }

        /// <summary>
        /// Retrieve instance that is customized to the executing process.
        /// </summary>
        public static OtdrPerformanceCounterCategory Current
        {
            get
            {
                if (processPerfCount == null)
                {
                    // The lock uses a shared static string as its monitor. Any other code that
                    // locks the same string object contends with this lock.
                    lock (OtdrPerformanceCounterCategory.CategoryName) // avoid multiple thread creating the object
                    {
                        // Without this second check, two threads that both passed the first check
                        // would each create an instance.
                        if (processPerfCount == null) // re-test once lock is acquired
                        {
                            // Create the process object if it has not been created
                            CreateProcessInstance();
                        }
                    }
                }
                return processPerfCount;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException();
                }
                // A caller can replace the process-wide instance. Null is rejected, because a null
                // would make Current build a new instance again.
                processPerfCount = value;
            }
        }

        /// <summary>
        /// Access to all counters.
        /// </summary>
        public OtdrPerformanceCounter[] Counters
        {
            get
            {
                if (this.counters != null)
                {
                    return this.counters;
                }
                // Else return empty array
                return new OtdrPerformanceCounter[0];
            }
        }

        #region Operations
        /// <summary>
        /// Begin pipeline acquisition.
        /// </summary>
        public void PipelineAcquisitionBegin()
        {
            // Reset all timers
            if (this.medianFilterTime != null)
            {
                // Timers are reset at the start of each acquisition, so the phase timings cover
                // only that acquisition.
                this.medianFilterTime.ResetTime();
            }
            if (this.removeNoiseSectionsTime != null)
            {
                this.removeNoiseSectionsTime.ResetTime();
            }
            if (this.generateTraceErrorsTime != null)
            {
                this.generateTraceErrorsTime.ResetTime();
            }
            if (this.trimTailingTime != null)
            {
                this.trimTailingTime.ResetTime();
            }
            if (this.pipelineResultsWaitTime != null)
            {
                this.pipelineResultsWaitTime.ResetTime();
            }
            if (this.pipelineIdleTime != null)
            {
                this.pipelineIdleTime.ResetTime();
            }
            if (this.otdrAcquisitionTime != null)
            {
                // this counter is not a timer
                this.otdrAcquisitionTime.RawValue = 0;
            }
        }

        /// <summary>
        /// End pipeline acquisition.
        /// </summary>
        public void PipelineAcquisitionEnd()
        {
        }

        /// <summary>
        /// Begin median filter.
        /// </summary>
        public void FastMedianSlidingBegin()
        {
            if (this.medianFilterTime != null)
            {
                this.medianFilterTime.BeginTime();
            }
        }
        /// <summary>
        /// End median filter.
        /// </summary>
        public void FastMedianSlidingEnd()
        {
            if (this.medianFilterTime != null)
            {
                this.medianFilterTime.EndTime();
            }
        }

        /// <summary>
        /// Begin remove noise sections.
        /// </summary>
        public void RemoveNoiseSectionsBegin()
        {
            if (this.removeNoiseSectionsTime != null)
            {
                this.removeNoiseSectionsTime.BeginTime();
            }
        }

        /// <summary>
        /// End remove noise sections.
        /// </summary>
        public void RemoveNoiseSectionsEnd()
        {
            if (this.removeNoiseSectionsTime != null)
            {
                this.removeNoiseSectionsTime.EndTime();
            }
        }

        /// <summary>
        /// Begin generate trace errors.
        /// </summary>
        public void GenerateTraceErrorsBegin()
        {
            if (this.generateTraceErrorsTime != null)
            {
                this.generateTraceErrorsTime.BeginTime();
            }
        }

        /// <summary>
        /// End generate trace errors.
        /// </summary>
        public void GenerateTraceErrorsEnd()
        {
            if (this.generateTraceErrorsTime != null)
            {
                this.generateTraceErrorsTime.EndTime();
            }
        }

        /// <summary>
        /// Begin trim tailing.
        /// </summary>
        public void TrimTailingBegin()
        {
            if (this.trimTailingTime != null)
            {
                this.trimTailingTime.BeginTime();
            }
        }
        /// <summary>
        /// End trim tailing.
        /// </summary>
        public void TrimTailingEnd()
        {
            if (this.trimTailingTime != null)
            {
                this.trimTailingTime.EndTime();
            }
        }

        /// <summary>
        /// Begin pipeline results wait time.
        /// </summary>
        public void PipelineResultsWaitBegin()
        {
            if (this.pipelineResultsWaitTime != null)
            {
                this.pipelineResultsWaitTime.BeginTime();
            }
        }

        /// <summary>
        /// End pipeline results wait time.
        /// </summary>
        public void PipelineResultsWaitEnd()
        {
            if (this.pipelineResultsWaitTime != null)
            {
                this.pipelineResultsWaitTime.EndTime();
            }
        }

        /// <summary>
        /// Begin pipeline idle time.
        /// </summary>
        public void PipelineIdleTimeBegin()
        {
            if (this.pipelineIdleTime != null)
            {
                this.pipelineIdleTime.BeginTime();
            }
        }

        /// <summary>
        /// End pipeline idle time.
        /// </summary>
        public void PipelineIdleTimeEnd()
        {
            if (this.pipelineIdleTime != null)
            {
                this.pipelineIdleTime.EndTime();
            }
        }

        /// <summary>
        /// Add to OTDR acquisition time.
        /// </summary>
        /// <param name="timeInMiliSeconds">Time (in miliseconds) to add to OTDR acquisition time counter.</param>
        public void OtdrAcquisitionTimeAdd(long timeInMiliSeconds)
        {
			if (this.otdrAcquisitionTime != null)
			{
				// The value accumulates across calls until PipelineAcquisitionBegin clears it. The
				// base is fixed at 100 * 1000 = 100000 on every call.
				this.otdrAcquisitionTime.RawValue += timeInMiliSeconds;
                this.otdrAcquisitionTime.RawValueBase = 100 * 1000;
			}
        }

        /// <summary>
        /// The actual install procedure.
        /// </summary>
        /// <param name="forceInstall">Remove existing category and all its instances before installing new one.</param>
        public static void Install(bool forceInstall)
        {
        }

        /// <summary>
        /// Remove all of our performance counter categories including any custom types that might have been created as a result.
        /// </summary>
        public static void Uninstall()
        {
        }

        /// <summary>
        /// Registry configuration option.
        /// </summary>
        public static bool CheckIsInstalled = true;

        /// <summary>
        /// Checks if the performance counter category is installed on the machine.
        /// </summary>
        /// <returns>True if present.</returns>
        public static bool IsInstalled
        {
            get
            {
                bool result;
                try
                {
                    result = PerformanceCounterCategory.Exists(OtdrPerformanceCounterCategory.CategoryName);
                }
                catch (Exception)
                {
                    result = false;
                }
                // Reading this property also refreshes the cached flag. That changes whether
                // counters created later open the OTDR category.
                OtdrPerformanceCounter.OtdrCategoryPresent = result;
                return result;
            }
        }
        /// <summary>
        /// Checks if the performance counter category is installed on the machine.
        /// </summary>
        /// <returns>True if present.</returns>
        public static bool IsOlmInstalled
        {
            get
            {
                bool result;
                try
                {
                    result = PerformanceCounterCategory.Exists(OtdrPerformanceCounterCategory.OlmCategoryName);
                }
                catch (Exception)
                {
                    result = false;
                }
                // Reading this property also refreshes the cached OLM flag used by counters
                // created later.
                OtdrPerformanceCounter.OlmCategoryPresent = result;
                return result;
            }
        }

        /// <summary>
        /// Need to produce an instance that is distinct for each process.  Only do in installed.
        /// </summary>
        private static void CreateProcessInstance()
        {
            try
            {
                // Only unset flags are probed. Values already set by IsInstalled, IsOlmInstalled
                // or an earlier failure are kept.
                if (!OtdrPerformanceCounter.OtdrCategoryPresent.HasValue)
                {
                    // With CheckIsInstalled false, both categories are treated as absent without
                    // querying the system, so every counter stays inert.
                    if (OtdrPerformanceCounterCategory.CheckIsInstalled)
                    {
                        OtdrPerformanceCounter.OtdrCategoryPresent = PerformanceCounterCategory.Exists(OtdrPerformanceCounterCategory.CategoryName);
                    }
                    else
                    {
                        OtdrPerformanceCounter.OtdrCategoryPresent = false;
                    }
                }
                if (!OtdrPerformanceCounter.OlmCategoryPresent.HasValue)
                {
                    if (OtdrPerformanceCounterCategory.CheckIsInstalled)
                    {
                        OtdrPerformanceCounter.OlmCategoryPresent = PerformanceCounterCategory.Exists(OtdrPerformanceCounterCategory.OlmCategoryName);
                    }
                    else
                    {
                        OtdrPerformanceCounter.OlmCategoryPresent = false;
                    }
                }
                // A named instance is built only when the OTDR category is present. This means the
                // OLM counters are also never opened when only the OLM category exists.
                if (OtdrPerformanceCounter.OtdrCategoryPresent == true)
                {
                    string processName = Process.GetCurrentProcess().ProcessName;
                    // figure out the process name..
                    try
                    {
                        // The entry assembly name is preferred over the process name, so the
                        // instance name matches the application. The entry assembly can be null,
                        // for example under some hosts.
                        Assembly entryAssembly = Assembly.GetEntryAssembly();
                        if (entryAssembly != null)
                        {
                            processName = entryAssembly.GetName().Name;
                        }
                    }
                    catch (Exception)
                    {
                        // we don't want to fail if somehow this fails..
                    }
                    // The flags must be set before this call, because the counter constructors
                    // read them.
                    processPerfCount = new OtdrPerformanceCounterCategory(processName);
                }
                else
                {
                    // Fail gracefully, performance counter will configure internally to fail gracefully
                    processPerfCount = new OtdrPerformanceCounterCategory(null);
                }
            }
            catch (Exception)
            {
                // Fail gracefully, performance counter will configure internally to fail gracefully

                // need this no matter what, so our counters won't do anything
                OtdrPerformanceCounter.OtdrCategoryPresent = false;
                // Both flags are forced to false so that no counter created later tries to open
                // either category.
                OtdrPerformanceCounter.OlmCategoryPresent = false;
                processPerfCount = new OtdrPerformanceCounterCategory(null);
            }
            // When neither category is usable, the shared performance counter resources are
            // released, because no counter will use them.
            if (!OtdrPerformanceCounter.OtdrCategoryPresent.GetValueOrDefault() && !OtdrPerformanceCounter.OlmCategoryPresent.GetValueOrDefault())
            {
                PerformanceCounter.CloseSharedResources();
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Remove process instance for performance counters.
        /// </summary>
        private void RemoveInstance()
        {
        }
        #endregion
    }
}
