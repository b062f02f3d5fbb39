namespace Ralsanex.Otdr.PowerMeter.Cuif.Model
{
    using System;
    using Ralsanex.Kernos;
    using Ralsanex.Umm;
    using OLM.Framework;
    using Ralsanex.Kernos.UI.Plugin;

    /// <summary>
    /// Class to hold all the PM Measure Related data and responsible for the updation of the measure.
    /// </summary>
    public class PMMeasureModel : IDisposable
    {
        #region Private Member Variables..

        private bool isPmMeasureDataObjectModified = false;
        #endregion

        #region Public Events
        /// <summary>
        /// This event is fired when any of the model properites value is changed.
        /// </summary>
        public event EventHandler PmMeasureUpdated;
        #endregion

        #region Public Properites...
        /// <summary>
        /// Gets or Sets the Original Pm Measure Object.
        /// </summary>
        public IMeasure OriginalPMMeasure
        {
            get { return this.originalPMMeasure; }
            set { this.originalPMMeasure = value; }
        }
        /// <summary>
        /// gets or sets current selected wavelength
        /// </summary>
        public double CurrentSelectedWavelength
        {
            get { return this.selectedWavelength; }
            set { this.selectedWavelength = value; }
        }
        /// <summary>
        /// Gets or Sets the flag to denote whether the defaults are Restored or not
        /// </summary>
        public bool DefaultsRestored
        {
            get { return this.restoreDefaults; }
            set { this.restoreDefaults = value; }
        }
       /// <summary>
       /// Gets the flag to denote whether the values of original PM Measure object Modified or not.
       /// </summary>
        public bool IsPMMeasureModified
        {
            get
            {
                return this.isPmMeasureDataObjectModified;
            }
        }
        #endregion

        #region Private Member Variables...
        private IMeasure originalPMMeasure;
        private bool restoreDefaults = false;
        private double selectedWavelength = 0.0;
        #endregion

        #region Member Functions..
        /// <summary>
        /// Function to set the PM Measure Data Object.
        /// </summary>
        /// <param name="pmMeasure">PM Measure Data Object</param>
        /// <param name="acquisitionMode">Individual or RealtTime</param>
        public void SetPmMeasureDataObject(IMeasure pmMeasure, ETraceMode acquisitionMode)
        {
            if (acquisitionMode == ETraceMode.EAcquisitionModeTrace)//[Since the measure details are stored as a copy in the OTDR Precise Trace Object.]
            {
                this.OriginalPMMeasure = pmMeasure;
                this.OnPmMeasureUpdated();
            }
        }
        /// <summary>
        /// raise event when there is modification in PM measure Data object
        /// </summary>
        public void OnPmMeasureUpdated()
        {
            if (PmMeasureUpdated != null)
            {
                this.PmMeasureUpdated(this,EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Cleans all resources (unmanaged and managed) used or created till now by this class/object.
        /// </summary>
        public void Dispose()
        {

        }

        #region Measure modified flag
        /// <summary>
        /// Updates the Measure Validity of DOR.
        /// </summary>
        /// <param name="originalMeasureUpdated"></param>
        public void UpdateDORModifiedFlag(bool originalMeasureUpdated)
        {
            this.isPmMeasureDataObjectModified = originalMeasureUpdated;
        }
        #endregion
    }
}
