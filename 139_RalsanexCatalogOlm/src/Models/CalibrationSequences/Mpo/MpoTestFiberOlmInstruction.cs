/*
 * Supplies the instructions for the MPO launch and receive stages in two forms, chosen at
 * construction: a connection instruction for a stage step and a result instruction for each
 * position sub-step. The fiber type and result flag select the warning message, the bulleted text
 * and one of four pictures. Each picture is composed once by BuildInstructionImage from a resource
 * image plus connector labels, then cached in a static field shared by all instances. Fiber types
 * other than launch and receive get no default text and no picture.
 */
namespace Ralsanex.Catalog.Olm.Models.CalibrationSequences.Mpo {
    using System;
    using System.Drawing;
    using System.Runtime.InteropServices;

    using Resources = Ralsanex.Otdr.Globalization.Properties.Resources;

    public class MpoTestFiberOlmInstruction : OlmInstruction {
        private readonly TestFiberType testFiberType;
        /// <summary>
        /// True for the per-position result instruction, false for the stage connection
        /// instruction.
        /// </summary>
        private readonly bool resultStepInstruction;

        /// <summary>
        /// Label centres for each picture, DPI-scaled; the receive result picture puts its labels
        /// at 239 and 390 instead of 249 and 380.
        /// </summary>
        private static readonly Point LaunchConnectImageLaunchTextLocation = DpiScaling.Scale(new Point(249, 22));

        private static Bitmap launchConnectImage;

        private static readonly Point LaunchResultImageLaunchTextLocation = DpiScaling.Scale(new Point(249, 22));

        private static Bitmap launchResultImage;

        private static readonly Point ReceiveConnectImageLaunchTextLocation = DpiScaling.Scale(new Point(249, 22));

        private static readonly Point ReceiveConnectImageReceiveTextLocation = DpiScaling.Scale(new Point(380, 22));

        private static Bitmap receiveConnectImage;

        private static readonly Point ReceiveResultImageLaunchTextLocation = DpiScaling.Scale(new Point(239, 22));

        private static readonly Point ReceiveResultImageReceiveTextLocation = DpiScaling.Scale(new Point(390, 22));

        private static Bitmap receiveResultImage;

        private bool disposed;

        public MpoTestFiberOlmInstruction(TestFiberType testFiberType, bool resultStepInstruction) {
            this.testFiberType = testFiberType;
            this.resultStepInstruction = resultStepInstruction;
        }

        public override OlmMessage Message {
            get {
                // Only the receive connection instruction gets a default warning; every other
                // combination returns whatever was set, possibly null.
                if (base.Message == null && testFiberType == TestFiberType.Receive && !resultStepInstruction) {
                    base.Message = new OlmMessage(Resources.MSG_IMPORTANT_JUMPER_LAUNCH_CABLE_CONNECTED, OlmMessage.MessageType.Warning);
                }
                return base.Message;
            }
            set { base.Message = value; }
        }

        public override string Text {
            get {
                // Defaults are filled only for connection instructions, and only while the text is
                // null or empty.
                if (!resultStepInstruction && string.IsNullOrEmpty(base.Text)) {
                    switch (testFiberType) {
                        case TestFiberType.Launch:
                            // A cleaning line followed by two lines, each starting with the bullet
                            // symbol and a space.
                            base.Text = Resources.USING_PROPER_CLEANING + Environment.NewLine + Resources.INVARIANT_SYMBOL_BULLET + " " + Resources.CONNECT_OPTICAL_SWITCH_TO_IOLM +
                                        Environment.NewLine + Resources.INVARIANT_SYMBOL_BULLET + " " + Resources.CONNECT_LAUNCH_CABLE_TO_OPTICAL_SWITCH;
                            break;
                        case TestFiberType.Receive:
                            base.Text = Resources.CONNECT_RECEIVE_CABLE_TO_LAUNCH_CABLE;
                            break;
                    }
                }
                // Result instructions always return null, even when text was assigned through the
                // setter.
                return resultStepInstruction ? null : base.Text;
            }
            set { base.Text = value; }
        }

        public override Image Image {
            get {
                // After disposal nothing is built or assigned.
                if (base.Image == null && !disposed) {
                    switch (testFiberType) {
                        case TestFiberType.Launch:
                            // Each picture is built on first need and then reused. Launch pictures
                            // carry only the launch label; receive pictures carry both the launch
                            // and receive labels.
                            if (resultStepInstruction) {
                                if (launchResultImage == null) {
                                    using (Bitmap launchResult = ScaledImageResources.MPO_TJ_Launch_Results) {
                                        launchResultImage = BuildInstructionImage(launchResult, LaunchResultImageLaunchTextLocation, null);
                                    }
                                }
                                base.Image = launchResultImage;
                            }
                            else {
                                if (launchConnectImage == null) {
                                    using (Bitmap launchConnect = ScaledImageResources.MPO_TJ_Launch_Connect) {
                                        launchConnectImage = BuildInstructionImage(launchConnect, LaunchConnectImageLaunchTextLocation, null);
                                    }
                                }
                                base.Image = launchConnectImage;
                            }
                            break;
                        case TestFiberType.Receive:
                            if (resultStepInstruction) {
                                if (receiveResultImage == null) {
                                    using (Bitmap receiveResult = ScaledImageResources.MPO_TJ_Receive_Results) {
                                        receiveResultImage = BuildInstructionImage(receiveResult, ReceiveResultImageLaunchTextLocation, ReceiveResultImageReceiveTextLocation);
                                    }
                                }
                                base.Image = receiveResultImage;
                            }
                            else {
                                if (receiveConnectImage == null) {
                                    using (Bitmap receiveConnect = ScaledImageResources.MPO_TJ_Receive_Connect) {
                                        receiveConnectImage = BuildInstructionImage(receiveConnect, ReceiveConnectImageLaunchTextLocation, ReceiveConnectImageReceiveTextLocation);
                                    }
                                }
                                base.Image = receiveConnectImage;
                            }

                            break;
                    }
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
                // Drops only this instance's reference; the shared cached bitmaps remain for other
                // instances.
                Image = null;
            }
            disposed = true;
            base.Dispose(disposing);
        }

        /// <summary>
        /// Draws onto a new bitmap of the base image's size, so the result stays valid after the
        /// caller disposes the resource bitmap. Each label is drawn only when its location has a
        /// value.
        /// </summary>
        private Bitmap BuildInstructionImage(Bitmap baseImage, Point? launchTextLocation, Point? receiveTextLocation) {
            var instructionImage = new Bitmap(baseImage.Width, baseImage.Height);
            using (Graphics graphics = Graphics.FromImage(instructionImage)) {
                try {
                    // GDI+ can throw ExternalException here; it is swallowed and drawing goes on.
                    graphics.Clear(Color.White);
                }
                catch (ExternalException) {
                }
                graphics.DrawImage(baseImage, 0, 0);

                // Write the texts for the connectors

                using (var font = new Font("Tahoma", 10.0f, FontStyle.Regular)) {
                    using (var brush = new SolidBrush(Color.Black)) {
                        if (launchTextLocation.HasValue) {
                            SizeF textSize = graphics.MeasureString(Resources.LAUNCH_ABB, font);
                            // Centred on the point: text 30 wide and 16 high at (249, 22) is drawn
                            // from (234, 14).
                            graphics.DrawString(Resources.LAUNCH_ABB, font, brush, (float)launchTextLocation.Value.X - textSize.Width / 2.0f, (float)launchTextLocation.Value.Y - textSize.Height / 2.0f);
                        }
                        if (receiveTextLocation.HasValue) {
                            SizeF textSize = graphics.MeasureString(Resources.RECEIVE_ABB, font);
                            graphics.DrawString(Resources.RECEIVE_ABB, font, brush, (float)receiveTextLocation.Value.X - textSize.Width / 2.0f, (float)receiveTextLocation.Value.Y - textSize.Height / 2.0f);
                        }
                    }
                }
            }
            return instructionImage;
        }
    }
}
