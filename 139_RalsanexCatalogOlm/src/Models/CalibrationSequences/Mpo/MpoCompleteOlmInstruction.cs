/*
 * Supplies the instruction for the MPO verification step: a golden-cable warning message,
 * connection text, and a picture of the launch, reference and receive connectors. The picture is
 * composed once from a resource image with three abbreviated labels drawn on it. The resulting
 * bitmap is cached in a static field shared by every instance. Message and Text fall back to
 * resource defaults only while nothing else has been set.
 */
namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo {
    using System.Drawing;
    using System.Runtime.InteropServices;

    using Resources = Ralsanex.Otdr.Globalization.Properties.Resources;

    public class MpoCompleteOlmInstruction : OlmInstruction {
        // Golden image build with the location of the launch, reference and receive connector texts
        private static System.Drawing.Bitmap GoldenConnectImage;

        /// <summary>
        /// Label centres in image pixels, passed through DpiScaling.Scale like the resource image
        /// itself.
        /// </summary>
        private static Point GoldenConnectImageLaunchTextLocation = DpiScaling.Scale(new Point(249, 22));
        private static Point GoldenConnectImageGoldenTextLocation = DpiScaling.Scale(new Point(380, 22));
        private static Point GoldenConnectImageReceiveTextLocation = DpiScaling.Scale(new Point(506, 22));

        private bool disposed;

        public MpoCompleteOlmInstruction() {
        }

        public override OlmMessage Message {
            get {
                // Created on first read; a value assigned later through the setter replaces it.
                if (base.Message == null) {
                    base.Message = new OlmMessage(Resources.MSG_GOLDEN_CABLE_VERIFICATION,
                                                  Resources.MSG_GOLDEN_CABLE_VERIFICATION_SUBTITLE,
                                                  null,
                                                  OlmMessage.MessageType.Warning,
                                                  Resources.MSG_GOLDEN_CABLE_VERIFICATION_NOTE);
                }
                return base.Message;
            }
            set { base.Message = value; }
        }

        public override string Text {
            get {
                // An empty string counts as unset, so assigning "" brings the default text back on
                // the next read.
                if (string.IsNullOrEmpty(base.Text)) {
                    base.Text = Resources.CONNECT_GOLDEN_CABLE_BETWEEN_LAUNCH_AND_RECEIVE_CABLES;
                }
                return base.Text;
            }
            set { base.Text = value; }
        }

        public override Image Image {
            get {
                // After disposal the getter neither builds nor assigns the picture; it returns
                // whatever the base holds.
                if (base.Image == null && !disposed) {
                    // Built only once per process; later instances reuse the same static bitmap.
                    if (GoldenConnectImage == null) {
                        using (Bitmap goldenConnect = ScaledImageResources.MPO_TJ_Golden_Connect) {
                            // Drawn into a new bitmap of the same size, because the resource
                            // bitmap is disposed at the end of the using block while the composite
                            // is kept.
                            GoldenConnectImage = new Bitmap(goldenConnect.Width, goldenConnect.Height);
                            using (Graphics graphics = Graphics.FromImage(GoldenConnectImage)) {
                                try {
                                    // Clearing to white can throw ExternalException from GDI+; it
                                    // is ignored and drawing continues.
                                    graphics.Clear(Color.White);
                                } catch (ExternalException) {
                                }
                                graphics.DrawImage(goldenConnect, 0, 0);
                                // Write the texts for the connectors
                                using (var font = new Font("Tahoma", 10.0f, FontStyle.Regular)) {
                                    using (var brush = new SolidBrush(Color.Black)) {
                                        SizeF textSize = graphics.MeasureString(Resources.LAUNCH_ABB, font);
                                        // Each label is centred on its point. For a point at (249,
                                        // 22) and text measuring 30 by 16, drawing starts at (234,
                                        // 14).
                                        graphics.DrawString(Resources.LAUNCH_ABB, font, brush, (float)GoldenConnectImageLaunchTextLocation.X - textSize.Width / 2.0f, (float)GoldenConnectImageLaunchTextLocation.Y - textSize.Height / 2.0f);

                                        textSize = graphics.MeasureString(Resources.REFERENCE_ABB_12, font);
                                        graphics.DrawString(Resources.REFERENCE_ABB_12, font, brush, (float)GoldenConnectImageGoldenTextLocation.X - textSize.Width / 2.0f, (float)GoldenConnectImageGoldenTextLocation.Y - textSize.Height / 2.0f);

                                        textSize = graphics.MeasureString(Resources.RECEIVE_ABB, font);
                                        graphics.DrawString(Resources.RECEIVE_ABB, font, brush, (float)GoldenConnectImageReceiveTextLocation.X - textSize.Width / 2.0f, (float)GoldenConnectImageReceiveTextLocation.Y - textSize.Height / 2.0f);
                                    }
                                }
                            }
                        }
                    }

                    base.Image = GoldenConnectImage;
                }

                return base.Image;
            }
            set { base.Image = value; }
        }

        protected override void Dispose(bool disposing) {
            if (disposed) {
                return;
            }
            if (disposing) {
                // Drops only this instance's reference; the shared static bitmap stays cached for
                // other instances.
                Image = null;
            }
            disposed = true;
            base.Dispose(disposing);
        }
    }
}
