/*
 * Converts an XSL-FO stream into PDF bytes with the FO.NET driver, resolving images by name from a
 * ReportImages collection. The constructors turn kerning on and can restrict modification behind
 * an owner password. GeneratePdf applies these settings to fresh renderer options on each call. It
 * also disposes the images it is given, whether or not rendering succeeds.
 */
using System.IO;
using System.IO.Compression;
using System.Linq;
using Fonet;
using Fonet.Render.Pdf;
using Ralsanex.Report.Module.Common.Images;
using Ralsanex.Report.Module.Common.Interfaces;
using Ralsanex.Report.Module.Common.Metadata;

namespace Ralsanex.Report.FoNet {
    public class FoNetGenerator : IReportGenerator{
        private const string pdfAuthor = "DORLEREX Inc.";
        private const string pdfSubject = "DORLEREX Optical Report";
        private bool disableModify;
        private string pdfPassword;

        /// <summary>
        /// Chains to the parameterless constructor so kerning is enabled here too.
        /// </summary>
        public FoNetGenerator(bool disableModify, string pdfPassword) : this() {
            this.disableModify = disableModify;
            this.pdfPassword = pdfPassword;
        }

        public FoNetGenerator()
        {
            KerningEnabled = true;
        }

        public bool KerningEnabled { get; set; }

        public void AdjustMetadata(MetaData metadata)
        {
            metadata.ImageContentSize = "auto"; //do not change this
        }

        public byte[] GeneratePdf(Stream xslFoStream, ReportImages images) {
            using (MemoryStream memoryStream = new MemoryStream()) {
                try {
                using (FonetDriver fonet = FonetDriver.Make()) {
                    fonet.CloseOnExit = true;

                    // During Render the driver looks up each referenced image by name through this
                    // delegate.
                    fonet.ImageHandler = new FonetDriver.FonetImageHandler(images.FindByName);

                    fonet.OnInfo += FonetInfoWarning;
                    fonet.OnWarning += FonetInfoWarning;

                    fonet.Options = new PdfRendererOptions() {
                        FontType = FontType.Subset,
                        UseEmbeddedFonts = true,
                        UseSystemFonts = false,
                        Kerning = KerningEnabled,
                        Author = pdfAuthor,
                        Subject = pdfSubject
                    };
                    // The owner password is applied only when modification is disabled; otherwise
                    // pdfPassword has no effect.
                    if (disableModify) {
                        fonet.Options.EnableModify = false;
                        fonet.Options.OwnerPassword = pdfPassword;
                    }

                    // Rewinds the input so rendering starts at the beginning even if the caller
                    // left the position at the end; this needs a seekable stream.
                    xslFoStream.Position = 0;
                    fonet.Render(xslFoStream, memoryStream);
                    fonet.OnInfo -= FonetInfoWarning;
                    fonet.OnWarning -= FonetInfoWarning;
                    fonet.Options = null;
                }
                } finally {
                // Images are released only after the driver is disposed, since rendering resolves
                // them by name through images.FindByName; this runs even if Render throws.
                images.Dispose();
                }

                return memoryStream.ToArray();
            }
        }

        /// <summary>
        /// Info and warning events from the driver are discarded here.
        /// </summary>
        public void FonetInfoWarning(object driver, FonetEventArgs e) {
        }

    }
}
