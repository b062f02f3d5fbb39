/*
 * Holds one shared instance per process that reports whether the OLM option is usable, caching the
 * instrument manager's activation flag and the first trial state read. IsOlmOptionActivated is
 * true if the option is active, or otherwise if that cached trial state is DaysCounting.
 * ResetIndicators clears the caches so the next read queries again.
 */
namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    using System;
    using Ralsanex.Kernos.Framework.Core;
    using Ralsanex.Kernos.Trial;

    public class OlmOptionService : IOlmOptionService
    {
        #region Static and Constants
        private static OlmOptionService instance;
        private static object syncRoot = new Object();
        #endregion

        #region Members
        private IWorkContext context;
        /// <summary>
        /// Null means not read yet; filled on the first IsOlmOptionActivatedNoTrial read.
        /// </summary>
        private bool? olmOptionActivated;
        /// <summary>
        /// Null means not read yet; filled on the first fallback to trial mode.
        /// </summary>
        private TrialState? initialTrialState;
        #endregion

        #region Constructors
        private OlmOptionService(IWorkContext context)
        {
            this.context = context;
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Only the first call's context is kept; the context passed in any later call is ignored.
        /// </summary>
        public static OlmOptionService GetInstance(IWorkContext context)
        {
            lock (OlmOptionService.syncRoot)
            {
                if (instance == null)
                {
                    instance = new OlmOptionService(context);
                }
            }

            return instance;
        }
        #endregion

        #region Properties

        public bool IsOlmOptionActivated
        {
            get
            {
                if (this.IsOlmOptionActivatedNoTrial)
                {
                    return true;
                }

                // The trial state is read once and then reused until ResetIndicators(true) clears
                // it.
                if (!this.initialTrialState.HasValue)
                {
                    this.initialTrialState = TrialMode.GetTrialInformation(TrialModeService.UniqueName, true).TrialState;
                }

                // we might be in trial mode if the option is not activated
                return this.initialTrialState == TrialState.DaysCounting;
            }
        }
        
        public bool IsOlmOptionActivatedNoTrial
        {
            get
            {
                // This shares syncRoot with GetInstance, so the first activation query runs only
                // once even when called concurrently.
                lock (OlmOptionService.syncRoot)
                {
                    if (!this.olmOptionActivated.HasValue)
                    {
                        this.olmOptionActivated = this.IsOptionActivated();
                    }
                } 

                return this.olmOptionActivated.Value;
            }
        }
        #endregion

        #region Internal Methods
        /// <summary>
        /// The activation flag is always cleared, but the trial state is cleared only when
        /// resetInitialTrialState is true.
        /// </summary>
        internal void ResetIndicators(bool resetInitialTrialState)
        {
            this.olmOptionActivated = null;

            if (resetInitialTrialState)
            {
                this.initialTrialState = null;
            }
        }
        #endregion

        #region Private methods
        private bool IsOptionActivated()
        {
            return this.context.Services.GetService<IInstrumentManager>().IsOlmOptionActivated;
        }
        #endregion
    }
}
