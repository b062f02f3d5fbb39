/*
 * Holds the measurement data, the artifact name builder and a map of custom variables for building
 * a summary, and GetImageName gives derived classes the name of the image with a given index.
 * Disposing changes the objects passed in: it empties the caller's custom-variable dictionary and
 * the measure collections inside the given OpticalData, so any other holder of those objects sees
 * them empty.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Mxp.Module.Common.Artifacts;
using System.Globalization;

namespace Ralsanex.Mxp.Module.Common
{
    public class SummaryBuilder : IDisposable
    {
        private ArtifactNameBuilder nameBuilder;
        private Dictionary<string, string> customVariables;
        private bool disposed;
        private OpticalData opticalData;

        public SummaryBuilder(OpticalData opticalData, ArtifactNameBuilder nameBuilder,
                              Dictionary<string, string> customVariables)
        {
            this.opticalData = opticalData;
            this.nameBuilder = nameBuilder;
            this.customVariables = customVariables;
        }

        /// <summary>
        /// The index is formatted with the invariant culture, so 2 is passed to the name builder as
        /// "2" whatever the current culture.
        /// </summary>
        protected string GetImageName(int imageIndex)
        {
            return nameBuilder.GetImageName(imageIndex.ToString(CultureInfo.InvariantCulture));
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                // The name builder is only released; this class does not dispose it.
                nameBuilder = null;


                if (customVariables != null)
                {
                    customVariables.Clear();
                    customVariables = null;
                }

                if (opticalData == null)
                {
                    return;
                }

                // Each of the four collections is checked for null on its own and cleared through
                // ICollection<T>, so the runtime collection must implement that interface for its
                // element type.
                if (opticalData.CDMeasures != null)
                {
                    ((ICollection<CDMeasure>) opticalData.CDMeasures).Clear();
                }

                if (opticalData.Measures != null)
                {
                    ((ICollection<Measure>) opticalData.Measures).Clear();
                }

                if (opticalData.PMMeasures != null)
                {
                    ((ICollection<PMMeasure>) opticalData.PMMeasures).Clear();
                }

                if (opticalData.PmdMeasures != null)
                {
                    ((ICollection<PmdMeasure>) opticalData.PmdMeasures).Clear();
                }

                opticalData = null;
            }

            disposed = true;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
