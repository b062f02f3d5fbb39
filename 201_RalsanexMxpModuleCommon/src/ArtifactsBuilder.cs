/*
 * Base for builders that produce the artifacts of a measurement. Derived classes supply the split
 * measures, images and summary, while this class holds the settings, an optional list of
 * measurement file names and the name builder for the current file. UpdateArtifactNameBuilder
 * replaces the name builder with one for another entry of FilenameList, so callers move through
 * the list by index. Disposing drops the name builder and disposes the metadata.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Mxp.Module.Common.Artifacts;

namespace Ralsanex.Mxp.Module.Common
{
    public abstract class ArtifactsBuilder : IDisposable
    {
        private ArtifactNameBuilder artifactNameBuilder;
        private Metadata metadata;
        private bool disposed;
        private List<String> filenameList;

        public ArtifactNameBuilder ArtifactNameBuilder
        {
            get { return artifactNameBuilder; }
            private set { artifactNameBuilder = value; }
        }

        public Metadata Metadata
        {
            get { return metadata; }
            private set { metadata = value; }
        }

        public List<String> FilenameList
        {
            // Never returns null, because a null backing list is replaced by an empty one on first
            // read. This means the null check in UpdateArtifactNameBuilder never sees null.
            get { return filenameList ?? (filenameList = new List<string>()); }
            private set { filenameList = value; }
        }

        protected ArtifactsBuilder(Dictionary<string, string> metadata)
        {
            // Metadata copies the given map into a dictionary whose keys ignore case, so the file
            // name is found however the caller cased its key.
            Metadata = new Metadata(metadata);
            ArtifactNameBuilder = new ArtifactNameBuilder(Metadata.FileName);
        }

        protected ArtifactsBuilder(Dictionary<string, string> metadata, List<String> filenameList)
        {
            Metadata = new Metadata(metadata);
            FilenameList = filenameList;
            // With a null or empty list, the name builder falls back to Metadata.FileName, as the
            // other constructor does.
            UpdateArtifactNameBuilder(0);
        }
        
        /// <summary>
        /// With a non-empty list the index must lie within it, or the list indexer throws
        /// ArgumentOutOfRangeException. For ["a.sor", "b.sor"] and index 1, the builder is made
        /// from "b.sor". When the list is empty the index is ignored.
        /// </summary>
        public void UpdateArtifactNameBuilder(int filenameIndex)
        {
            ArtifactNameBuilder = FilenameList != null && FilenameList.Count > 0
                                      ? new ArtifactNameBuilder(FilenameList[filenameIndex])
                                      : new ArtifactNameBuilder(Metadata.FileName);
        }

        public abstract KeyValuePair<string, byte[]> GetSummary(SplitMeasures splitMeasures, MeasureImages measureImages);

        public abstract SplitMeasures SplitMeasures { get; }
        public abstract MeasureImages MeasureImages { get; }


        protected virtual void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }

            if (disposing)
            {
                ArtifactNameBuilder = null;
                if (metadata == null)
                {
                    return;
                }
                
                metadata.Dispose();
                metadata = null;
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
