/*
 * Shows one fiber's inspection result as a tile that can be selected. UpdateView writes the fiber
 * number, picks a pass/fail icon from the verdict, and fills row 1 of the table. Row 1 holds
 * either the fiber picture or a fallback message, depending on whether an image came back.
 * Selection is a one-pixel border drawn in the margin left around the table, blue when selected
 * and white otherwise; it is redrawn on every paint and on every IsSelected assignment. A mouse
 * press anywhere on the tile selects it and raises ImageSelected, and Copy puts a snapshot of the
 * control on the clipboard.
 */
using Com.Dorlerex.Models.Core;
using Com.Dorlerex.Models.Fip;
using Ralsanex.FastReporter.Common.UI.Controls;
using Ralsanex.FastReporter.ContractLayer.Enums;
using Ralsanex.FastReporter.ContractLayer.Interfaces;
using Ralsanex.FastReporter.ProbePlug.Classes;
using Ralsanex.FastReporter.ProbePlug.Classes.FIP500;
using static Ralsanex.FastReporter.ProbePlug.Classes.ProbeFileProcessing;
using ProbePlugSetting = Ralsanex.FastReporter.ProbePlug.Classes.ProbeFileProcessing.ProbePlugSetting;
using Verdict = Com.Dorlerex.Models.Core.Verdict;
using Ralsanex.FastReporter.ProbePlug.Properties;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ralsanex.FastReporter.ProbePlug.UI.FIP500
{
    internal sealed class Fip500Image : UserControl, IEditFeatures
    {
        private IContainer components;
        private TableLayoutPanel tlpMain;
        private Panel pnlFiberNumber;
        private PictureBox pbFIberStatus;
        private Label lblFiberNumber;
        private PictureBox pbFiberImage;

        /// <summary>
        /// Created once and moved in and out of the table, so the same label instance is reused
        /// whenever no image is available.
        /// </summary>
        private readonly Label lblMessage = new Label
        {
            AutoSize = false,
            Text = Resources.Message_ImageNotAvailable,
            TextAlign = ContentAlignment.MiddleCenter,
            Dock = DockStyle.Fill
        };

        private bool isSelected;
        /// <summary>
        /// Kept from the last UpdateView call and read by SetFiberImage when it asks for the image.
        /// </summary>
        private bool showOverlay;

        public Fip500Image()
        {
            InitializeComponent();

            var vds = new DpiSettings();
            vds.GetControlSettings(this);
            vds.SetControlSettings(this);
        }

        public event EventHandler ImageSelected;

        /// <summary>
        /// Every assignment redraws the border immediately, even when the value is unchanged.
        /// </summary>
        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                isSelected = value;
                DrawSelection();
            }
        }

        public int FiberNumber { get; private set; }

        public void UpdateView(Fiber fiber, bool shouldShowOverlay)
        {
            // Must be stored before SetFiberImage runs, because that method reads it.
            showOverlay = shouldShowOverlay;

            lblFiberNumber.Text = $"{Resources.Fiber}: {fiber.FiberNumber}";
            // A missing result counts as Untested, which shows no icon.
            pbFIberStatus.Image = GetPassFailVerdictImage(fiber.Result?.InspectionVerdict ?? Verdict.Untested);
            SetFiberImage(fiber);

            FiberNumber = fiber.FiberNumber;
        }

        public void UpdateView(Fiber fiber)
        {
            // Takes the overlay choice from the plug-in's ShowOverlay setting.
            UpdateView(fiber, ProbePlugSetting.ShowOverlay);
        }

        public void SetImageNotAvailable()
        {
            // Same swap as the null-image branch of SetFiberImage; removing a control that is not
            // in the collection does nothing.
            tlpMain.Controls.Remove(pbFiberImage);
            tlpMain.Controls.Add(lblMessage, 0, 1);
        }

        /// <summary>
        /// Clears text and images but leaves whichever of picture or message currently sits in row
        /// 1.
        /// </summary>
        public void ClearView()
        {
            // Clean view
            lblFiberNumber.Text = string.Empty;
            pbFIberStatus.Image = null;
            pbFiberImage.Image = null;
        }

        /// <summary>
        /// Only Pass and Fail have icons; Untested and every other verdict return null, which
        /// leaves the status box empty.
        /// </summary>
        private static Image GetPassFailVerdictImage(Verdict status)
        {
            switch (status)
            {
                case Verdict.Pass:
                    return Resources.Pass_Glossy_32;
                case Verdict.Fail:
                    return Resources.Fail_Glossy_32;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Returns null when no fiber picture is set, so Copy does nothing on a cleared tile or one
        /// showing the message.
        /// </summary>
        private Image GetControlImage()
        {
            if (pbFiberImage.Image == null)
                return null;

            var image = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
            DrawToBitmap(image, ClientRectangle);

            return image;
        }

        private void DrawSelection()
        {
            // The table is shrunk first so the one-pixel frame around it stays uncovered.
            SetMainPanelSize();
            // Uses its own Graphics instead of a paint event's, so the border can also be drawn
            // from the IsSelected setter.
            using var vgs = CreateGraphics();
            DrawBorderForImage(vgs, IsSelected ? Color.Blue : Color.White);
        }

        private void SetMainPanelSize()
        {
            tlpMain.Location = new Point(1, 1);
            // Example: a 200x150 client area gives a 198x148 table placed at (1,1).
            tlpMain.Size = new Size(ClientRectangle.Width - 2, ClientRectangle.Height - 2);
        }

        private void DrawBorderForImage(Graphics graphics, Color borderColor)
        {
            using var pen = new Pen(borderColor);

            var vnX = ClientRectangle.Location.X;
            var vnY = ClientRectangle.Location.Y;
            // DrawRectangle covers width+1 by height+1 pixels, so 1 is subtracted to keep the
            // right and bottom edges inside the client area.
            var vnHeight = ClientRectangle.Size.Height - 1;
            var vnWidth = ClientRectangle.Size.Width - 1;
            var vrArea = new Rectangle(vnX, vnY, vnWidth, vnHeight);

            graphics.DrawRectangle(pen, vrArea);
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Only this tile is marked selected; nothing here clears other tiles.
            IsSelected = true;
            ImageSelected?.Invoke(this, EventArgs.Empty);
        }

        private void SetFiberImage(Fiber fiber)
        {
            var vImage = FipImageManagement.GetImage(fiber.CaptureImage, fiber.ResultImage, showOverlay);

            if (vImage == null)
            {
                tlpMain.Controls.Remove(pbFiberImage);
                tlpMain.Controls.Add(lblMessage, 0, 1);
            }
            else
            {
                tlpMain.Controls.Remove(lblMessage);
                tlpMain.Controls.Add(pbFiberImage, 0, 1);
                pbFiberImage.Image = vImage;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawSelection();
        }

        public void Copy()
        {
            var vImage = GetControlImage();

            if (vImage != null)
                System.Windows.Forms.Clipboard.SetImage(vImage);
        }

        public void Cut()
        {
            // Not used;
        }

        public void Paste()
        {
            // Not used;
        }

        public void Delete()
        {
            // Not used;
        }

        /// <summary>
        /// Offers overlay editing only when the feature controller's Mode is non-zero and a fiber
        /// picture is displayed.
        /// </summary>
        public EditableFeatureType EditableType =>
            Classes.ServiceRepository.FeatureController.Mode != 0 && pbFiberImage.Image != null ? EditableFeatureType.OverlaySettings : EditableFeatureType.None;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(Fip500Image));
            tlpMain = new TableLayoutPanel();
            pnlFiberNumber = new Panel();
            lblFiberNumber = new Label();
            pbFIberStatus = new PictureBox();
            pbFiberImage = new PictureBox();
            tlpMain.SuspendLayout();
            pnlFiberNumber.SuspendLayout();
            ((ISupportInitialize)pbFIberStatus).BeginInit();
            ((ISupportInitialize)pbFiberImage).BeginInit();
            SuspendLayout();
            // 
            // tlpMain
            // 
            resources.ApplyResources(tlpMain, "tlpMain");
            tlpMain.Controls.Add(pnlFiberNumber, 0, 0);
            tlpMain.Controls.Add(pbFiberImage, 0, 1);
            tlpMain.Name = "tlpMain";
            tlpMain.MouseDown += OnMouseDown;
            // 
            // pnlFiberNumber
            // 
            pnlFiberNumber.Controls.Add(lblFiberNumber);
            pnlFiberNumber.Controls.Add(pbFIberStatus);
            resources.ApplyResources(pnlFiberNumber, "pnlFiberNumber");
            pnlFiberNumber.Name = "pnlFiberNumber";
            pnlFiberNumber.MouseDown += OnMouseDown;
            // 
            // lblFiberNumber
            // 
            resources.ApplyResources(lblFiberNumber, "lblFiberNumber");
            lblFiberNumber.Name = "lblFiberNumber";
            lblFiberNumber.MouseDown += OnMouseDown;
            // 
            // pbFIberStatus
            // 
            resources.ApplyResources(pbFIberStatus, "pbFIberStatus");
            pbFIberStatus.Name = "pbFIberStatus";
            pbFIberStatus.TabStop = false;
            pbFIberStatus.MouseDown += OnMouseDown;
            // 
            // pbFiberImage
            // 
            resources.ApplyResources(pbFiberImage, "pbFiberImage");
            pbFiberImage.Name = "pbFiberImage";
            pbFiberImage.TabStop = false;
            pbFiberImage.MouseDown += OnMouseDown;
            // 
            // Fip500Image
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(tlpMain);
            Name = "Fip500Image";
            MouseDown += OnMouseDown;
            tlpMain.ResumeLayout(false);
            pnlFiberNumber.ResumeLayout(false);
            ((ISupportInitialize)pbFIberStatus).EndInit();
            ((ISupportInitialize)pbFiberImage).EndInit();
            ResumeLayout(false);
        }
    }
}
