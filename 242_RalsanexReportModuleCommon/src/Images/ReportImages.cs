/*
 * Collects report images in one case-insensitive dictionary keyed by each image's XSL-FO url name.
 * The dictionary is seeded from artifact byte arrays and then extended by named properties such as
 * Logo and Pass. Each property setter removes its previous entry before storing the new image.
 * CreateFromArtifacts is the only public way to build an instance, and it always sets the logo
 * from embedded resources. FindByName looks up bytes by url name and falls back to the first
 * stored image, and Dispose releases the property images and clears the dictionary.
 */
using Ralsanex.Report.Module.Common.Metadata;
using Ralsanex.Report.Module.Common.Properties;

using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsanex.Report.Module.Common.Images
{
    public class ReportImages : IDisposable
    {
        private Boolean disposed;

        /// <summary>
        /// Keys are full url strings, not bare names: an image named Pass is stored under
        /// url(data:application/ibex-image,Pass), and the comparer matches that key whatever its
        /// case.
        /// </summary>
        private Dictionary<String, ReportImage> images;

        private ReportImages(IEnumerable<KeyValuePair<String, Byte[]>> images)
        {
            this.images = new Dictionary<String, ReportImage>(StringComparer.OrdinalIgnoreCase);

            // A null source is allowed and leaves the dictionary empty.
            if (images == null)
                return;

            // Each artifact entry is wrapped in a ReportImage named by its key.
            foreach (var item in images)
            {
                AddToDictionary(item.Key, item.Value);
            }
        }
        /// <summary>
        /// Returns the live dictionary, not a copy, so changes made by the caller affect FindByName
        /// and the property setters.
        /// </summary>
        public Dictionary<String, ReportImage> GetAllImages()
        {
            return this.images;
        }


        /// <summary>
        /// Gets or sets the logo.
        /// </summary>
        /// <value>
        /// The logo.
        /// </value>
        public ReportImage Logo
        {
            // Each setter below passes the previous value so its dictionary entry is removed
            // before the new image is stored; the getters just read the backing fields declared
            // further down.
            get { return logo; }
            set { logo = ReplaceImageInsideDictionary(logo, value); }
        }

        /// <summary>
        /// Gets or sets the pass.
        /// </summary>
        /// <value>
        /// The pass.
        /// </value>
        public ReportImage Pass
        {
            get { return pass; }
            set { pass = ReplaceImageInsideDictionary(pass, value); }
        }

        /// <summary>
        /// Gets or sets the fail.
        /// </summary>
        /// <value>
        /// The fail.
        /// </value>
        public ReportImage Fail
        {
            get { return fail; }
            set { fail = ReplaceImageInsideDictionary(fail, value); }
        }

        public ReportImage Certification
        {
            get { return certification; }
            set { certification = ReplaceImageInsideDictionary(certification, value); }
        }

        public ReportImage PositionA
        {
            get { return positionA; }
            set { positionA = ReplaceImageInsideDictionary(positionA, value); }
        }
        public ReportImage PositionB
        {
            get { return positionB; }
            set { positionB = ReplaceImageInsideDictionary(positionB, value); }
        }
        public ReportImage PositionAB
        {
            get { return positionAB; }
            set { positionAB = ReplaceImageInsideDictionary(positionAB, value); }
        }

        public ReportImage LoopEnd
        {
            get { return loopEnd; }
            set { loopEnd = ReplaceImageInsideDictionary(loopEnd, value); }
        }

        public ReportImage LoopStart
        {
            get { return loopStart; }
            set { loopStart = ReplaceImageInsideDictionary(loopStart, value); }
        }

        public ReportImage LoopMiddle
        {
            get { return loopMiddle; }
            set { loopMiddle = ReplaceImageInsideDictionary(loopMiddle, value); }
        }

        public ReportImage Upstream
        {
            get { return upstream; }
            set { upstream = ReplaceImageInsideDictionary(upstream, value); }
        }

        public ReportImage Downstream
        {
            get { return downstream; }
            set { downstream = ReplaceImageInsideDictionary(downstream, value); }
        }

        private ReportImage logo;
        private ReportImage pass;
        private ReportImage fail;
        private ReportImage certification;
        private ReportImage positionA;
        private ReportImage positionB;
        private ReportImage positionAB;
        private ReportImage loopEnd;
        private ReportImage loopStart;
        private ReportImage loopMiddle;
        private ReportImage upstream;
        private ReportImage downstream;

        /// <summary>
        /// imageName must be the url form from GetXslFoName, matched ignoring case; a bare name
        /// such as Pass finds nothing and returns the fallback.
        /// </summary>
        public Byte[] FindByName(String imageName)
        {
            ReportImage result;

            if (images.TryGetValue(imageName, out result))
            {
                return result.Content;
            }
            else
            {
                // Unknown names get the content of the first value the dictionary enumerates; with
                // an empty dictionary First throws InvalidOperationException.
                return images.Values.First().Content;
            }
        }

        /// <summary>
        /// A CustomerLogo equal to LogoDorlerex, compared with case-sensitive Equals, picks that
        /// resource; null or any other value picks LogoElvoNix.
        /// </summary>
        public static ReportImages CreateFromArtifacts(Dictionary<String, Byte[]> artifactsImages, MetaData metadata)
        {
            // The logo is added after the artifacts, so an artifact named "Logo" is replaced by
            // the logo.
            var result = new ReportImages(artifactsImages)
            {
                Logo = metadata.CustomerLogo != null && metadata.CustomerLogo.Equals("LogoDorlerex") ?
                        new ReportImage("Logo", Resources.LogoDorlerex) :
                        new ReportImage("Logo", Resources.LogoElvoNix)
            };

            return result;
        }

        /// <summary>
        /// Replaces the image inside dictionary.
        /// </summary>
        /// <param name="oldImage">The old image.</param>
        /// <param name="newImage">The new image.</param>
        private ReportImage ReplaceImageInsideDictionary(ReportImage oldImage, ReportImage newImage)
        {
            // The old entry is removed by its key before the new one is added, so reassigning a
            // property replaces its entry instead of adding a second one. newImage must not be
            // null, and it replaces any other stored image with the same key.
            if (oldImage != null)
            {
                images.Remove(oldImage.GetXslFoName());
            }
            images[newImage.GetXslFoName()] = newImage;

            return newImage;
        }

        private void AddToDictionary(String name, Byte[] content)
        {
            var artifactImage = new ReportImage(name, content);
            // Add throws ArgumentException when two artifact names give the same key, including
            // names that differ only in case.
            images.Add(artifactImage.GetXslFoName(), artifactImage);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            if (disposed)
                return;

            if (disposing)
            {
                // Each property image is disposed when set; unset ones stay null and are skipped.
                if (fail != null)
                    fail.Dispose();

                if (pass != null)
                    pass.Dispose();

                if (logo != null)
                    logo.Dispose();

                if (certification != null)
                    certification.Dispose();

                if (positionA != null)
                    positionA.Dispose();

                if (positionB != null)
                    positionB.Dispose();

                if (positionAB != null)
                    positionAB.Dispose();

                if (loopEnd != null)
                    loopEnd.Dispose();

                if (loopStart != null)
                    loopStart.Dispose();

                if (LoopMiddle != null)
                    LoopMiddle.Dispose();

                if (upstream != null)
                    upstream.Dispose();

                if (downstream != null)
                    downstream.Dispose();
                
                if (images == null)
                    return;

                // Clearing and then nulling the dictionary drops its references, including
                // artifact images; GetAllImages returns null afterwards.
                images.Clear();
                images = null;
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
