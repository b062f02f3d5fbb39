/*
 * Abstract base for measurement tests: it resolves an identification service when constructed,
 * leaves the measurement list, current measurement and selection to subclasses, and works out
 * filenames. A measurement keeps its stored filename once it has data and a name. Otherwise a
 * forced filename wins, and failing that the subclass's GetNextFilename makes one.
 * GetMergedFilename strips the extension from each saveable measurement's name, lets the service
 * merge the names and adds one extension back. Change events are raised with empty arguments.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Ralsanex.Olm.Instrument;
using Ralsanex.Olm.Analysis;
using Ralsanex.Kernos.Controller;
using Ralsanex.Catalog.Otdr;

namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Base class for any monochrom measurement.
    /// </summary>
    public abstract class OlmMeasurementTest : IDisposable
    {
        #region Fields

        protected IOlmIdentificationService olmIdentificationSvc;

        /// <summary>
        /// Current measurement data, which will be initialized or assigned
        /// when the measurement starts.
        /// </summary>
        protected OlmDataMeasurement currentOlmDataMeasurement;

        #endregion

        public abstract List<OlmDataMeasurement> OlmDataMeasurementList
        { get; }

        public abstract OlmDataMeasurement CurrentOlmDataMeasurement
        { get; set; }

        public abstract List<OlmDataMeasurement> SaveableOlmDataMeasurements
        { get; }

        protected OlmMeasurementTest()
        {
            // Try to get the IOlmIdentificationService
            this.olmIdentificationSvc = Context.Get<IOlmIdentificationService>();
            // If the context yields no service, construction fails here, so later calls to
            // MergeFilenames always have a service.
            if (olmIdentificationSvc == null)
                throw new ArgumentNullException("olmIdentificationSvc");
        }

        public virtual String FileExtensionWithPoint
        {
            get { return Ralsanex.Otdr.Globalization.Properties.Resources.INVARIANT_IOLM_EXTENSION_WITH_POINT; }
        }
        
        public String GetMergedFilename(Boolean useMeasureInfo)
        {
            List<string> allFilenamesWithoutExtension = new List<string>();
            // Each name goes through GetFilename, so stored, forced and newly made names all feed
            // the merge.
            foreach (OlmDataMeasurement olmDataMeasurement in SaveableOlmDataMeasurements)
            {
                string filename = GetFilename(olmDataMeasurement, useMeasureInfo);
                string filenameWithoutExt = System.IO.Path.GetFileNameWithoutExtension(filename);
                allFilenamesWithoutExtension.Add(filenameWithoutExt);
            }

            // The extensions are stripped first, so the merged result carries only the single
            // extension from FileExtensionWithPoint.
            return olmIdentificationSvc.MergeFilenames(allFilenamesWithoutExtension.ToArray()) + FileExtensionWithPoint;
        }

        public String GetFilename(Boolean useMeasureInfo)
        {
            return this.GetFilename(this.CurrentOlmDataMeasurement, useMeasureInfo);
        }

        public String GetFilename(OlmDataMeasurement olmDataMeasurement, Boolean useMeasureInfo)
        {
            if (olmDataMeasurement != null)
            {
                // Order matters: a stored filename takes precedence over a forced one, and the
                // forced name is only consulted when a new name would otherwise be made.
                if (!this.IsNextFilename(olmDataMeasurement))
                    return olmDataMeasurement.Filename;

                if (!String.IsNullOrEmpty(olmDataMeasurement.ForcedFilename))
                    return olmDataMeasurement.ForcedFilename;

                return this.GetNextFilename(olmDataMeasurement, useMeasureInfo);
            }

            // With no measurement, useMeasureInfo is ignored and false is passed.
            return this.GetNextFilename(null, false);
        }

        protected abstract String GetNextFilename(OlmDataMeasurement olmDataMeasurement, Boolean useMeasureInfo);

        public virtual Boolean IsNextFilename(OlmDataMeasurement olmDataMeasurement)
        {
            // A new name is needed unless all three hold. For example, a measurement with a
            // Filename but null OlmData still gets a new name.
            if ((olmDataMeasurement != null) && (olmDataMeasurement.OlmData != null) && !String.IsNullOrEmpty(olmDataMeasurement.Filename))
                return false;

            return true;
        }

        #region IDisposable Members

        private bool disposed = false;

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeat calls do nothing; this base only records disposal and releases
            // nothing itself.
            if (!this.disposed)
            {
                this.disposed = true;
            }
        }

        #region Common events

        public event EventHandler SelectedElementChanged;
        public event EventHandler CurrentOlmDataMeasurementChanged;
        public event EventHandler FilenameChanged;

        protected virtual void OnSelectedElementChanged()
        {
            // With no subscribers the field is null, so nothing is raised.
            if (this.SelectedElementChanged != null)
                this.SelectedElementChanged(this, EventArgs.Empty);
        }

        protected virtual void OnCurrentOlmDataMeasurementChanged()
        {
            if (this.CurrentOlmDataMeasurementChanged != null)
                this.CurrentOlmDataMeasurementChanged(this, EventArgs.Empty);
        }

        protected virtual void OnFilenameChanged()
        {
            if (this.FilenameChanged != null)
                this.FilenameChanged(this, EventArgs.Empty);
        }

        #endregion

        public abstract void SelectOlmDataMeasurement(OlmDataMeasurement olmDataMeasurementToSelect);
    }
}
