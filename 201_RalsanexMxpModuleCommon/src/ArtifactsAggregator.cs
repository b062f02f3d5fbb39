/*
 * Gathers every artifact a builder produces into one map from file name to file bytes.
 * Split-measure files go in first, then measure images, then the summary, which is built from the
 * same two collections just read. The aggregator takes ownership of the builder passed in and
 * disposes it when it is itself disposed.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Mxp.Module.Common.Artifacts;

namespace Ralsanex.Mxp.Module.Common
{
    public class ArtifactsAggregator : IDisposable
    {
        private bool disposed;
        private ArtifactsBuilder builder;

        public ArtifactsAggregator(ArtifactsBuilder builder)
        {
            this.builder = builder;
        }

        /// <summary>
        /// Each read builds a new dictionary and asks the builder for its collections again.
        /// Dictionary.Add throws ArgumentException when two artifacts share a file name, whether
        /// they are split measures, images or the summary.
        /// </summary>
        public Dictionary<string, byte[]> Artifacts
        {
            get
            {
                Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

                SplitMeasures splitMeasures = builder.SplitMeasures;
                AddSplitMeasures(files, splitMeasures);

                MeasureImages measureImages = builder.MeasureImages;
                AddImages(files, measureImages);

                // The summary gets the collections already read, so each builder property is read
                // only once per access of Artifacts.
                KeyValuePair<string, byte[]> summary = builder.GetSummary(splitMeasures, measureImages);
                files.Add(summary.Key, summary.Value);

                return files;
            }
        }

        /// <summary>
        /// A null collection adds nothing, so a builder may return null for images, and
        /// AddSplitMeasures treats null split measures the same way.
        /// </summary>
        private static void AddImages(Dictionary<string, byte[]> filesDictionnary, IEnumerable<MeasureImage> images)
        {
            if (images == null)
            {
                return;
            }

            foreach (MeasureImage image in images)
            {
                filesDictionnary.Add(image.FileName, image.Content);
            }
        }

        private static void AddSplitMeasures(Dictionary<string, byte[]> filesDictionnary, IEnumerable<SplitMeasure> splitMeasures)
        {
            if (splitMeasures == null)
            {
                return;
            }

            foreach (SplitMeasure splitMeasure in splitMeasures)
            {
                filesDictionnary.Add(splitMeasure.FileName, splitMeasure.Content);
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                if (builder == null)
                {
                    return;
                }

                builder.Dispose();
                builder = null;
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
