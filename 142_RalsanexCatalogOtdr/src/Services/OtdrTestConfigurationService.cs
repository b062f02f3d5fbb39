/*
 * Keeps one OTDR test configuration and keeps its OTDR data in step with the active traces file
 * held by the TraceManagerService taken from Context. UpdateTraceFile copies a collection of PM
 * measures into that file's OTDR data, first giving the file the configuration's data if it has
 * none, then points the configuration back at the file's data and raises
 * CurrentConfigurationChanged. The same event is also raised whenever the configuration reports
 * its own OTDR data config change.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr;
using System;

namespace Ralsanex.Catalog.Otdr.Services
{
    public class OtdrTestConfigurationService
    {
        #region Fields

        private OtdrTestConfiguration otdrTestConfiguration;
        private readonly TraceManagerService traceManagerService;

        #endregion Fields

        #region Events

        public event EventHandler CurrentConfigurationChanged;

        #endregion Events

        #region Constructors

        public OtdrTestConfigurationService()
        {
            otdrTestConfiguration = new OtdrTestConfiguration();
            otdrTestConfiguration.OtdrDataConfigChanged += new EventHandler(OtdrTestConfiguration_OtdrDataConfigChanged);
            // The trace manager is looked up once here and kept in a readonly field, so this
            // service keeps using that one instance.
            this.traceManagerService = Context.Get<TraceManagerService>();
        }

        #endregion Constructors

        #region Properties

        /// <summary>
        /// Independent of CurrentConfiguration: nothing in this class reads it, sets it or raises
        /// an event for it.
        /// </summary>
        public OtdrTestConfiguration CurrentConfigurationInEdition { get; set; }

        public OtdrTestConfiguration CurrentConfiguration
        {
            get { return otdrTestConfiguration; }
        }

        #endregion Properties

        #region Methods

        public void UpdateTraceFile(PMMeasureCollection opmData)
        {
            // With no active traces file the whole call does nothing, and no change event fires.
            if (traceManagerService.ActiveTracesFile != null)
            {
                EnsureOtdrDataExists();
                ClearAndUpdatePMMeasures(opmData);
                SyncOtdrDataWithActiveTrace();
            }
        }

        private void EnsureOtdrDataExists()
        {
            if (this.traceManagerService.ActiveTracesFile.OtdrData == null)
            {
                // Must run before the measure copy, which reads OtdrData from the file and would
                // otherwise find it null.
                this.traceManagerService.ActiveTracesFile.OtdrData = this.otdrTestConfiguration.OtdrData;
            }
        }

        private void ClearAndUpdatePMMeasures(PMMeasureCollection opmData)
        {
            OtdrData data = this.traceManagerService.ActiveTracesFile.OtdrData;
            // Replaces rather than merges: existing measures are dropped and the given ones added
            // in order, so an empty collection leaves none.
            data.PMMeasures.Clear();
            foreach (PMMeasure measure in opmData)
            {
                data.PMMeasures.Add(measure);
            }
        }

        private void SyncOtdrDataWithActiveTrace()
        {
            this.otdrTestConfiguration.OtdrData = this.traceManagerService.ActiveTracesFile.OtdrData;
            // Raised on every successful update, even if the file's data object was already the
            // configuration's.
            FireCurrentConfigurationChanged();
        }

        //otdrTestConfiguration_OtdrDataConfigChanged
        private void OtdrTestConfiguration_OtdrDataConfigChanged(object sender, EventArgs e)
        {
            FireCurrentConfigurationChanged();
        }

        protected void FireCurrentConfigurationChanged()
        {
            if (CurrentConfigurationChanged != null)
            {
                CurrentConfigurationChanged(this, EventArgs.Empty);
            }
        }

        #endregion Methods
    }
}
