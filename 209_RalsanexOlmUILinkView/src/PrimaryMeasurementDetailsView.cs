/*
 * A WinForms control that draws one measurement's summary row: a status icon, up to four
 * identifier lines, and either a direction label or a loopback status image. The two-argument
 * constructor stores the pair and its primary details, but nothing is shown until RefreshData (or
 * RefreshMeasurementDetails) runs. RefreshData builds the child controls, lays them out for the
 * loopback or normal case, renders status bitmaps and fills the texts. A mouse down on the row
 * raises FiberSelected with the pair, and hovering the identifiers shows their full text in a
 * tooltip. Clear and RemoveControls detach the handlers, dispose the tooltip and images, and empty
 * the panel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData.LinearViewData;
using Constants = Ralsanex.FastReporter.LinkViewData.Constants;
using LinkViewData = Ralsanex.FastReporter.LinkViewData.LinkViewData;
using Ralsanex.Otdr.UIEssentials;
using System.Collections.Generic;

namespace Ralsanex.Olm.UI.LinkView
{
    /// <summary>
    /// This class is to show details of the measurement in the Linear view.
    /// </summary>
    internal class PrimaryMeasurementDetailsView : UserControl
    {
        #region Private Members

        /// <summary>
        /// Shows the full identifier text on hover. It is replaced on each RefreshData and set to
        /// null by RemoveControls, after which showing and hiding do nothing.
        /// </summary>
        private ToolTip toolTipIdentifiers = new ToolTip();
        /// <summary>
        /// Position where the tooltip was last shown. It starts at (0,0) and lets
        /// ShowIdentifiersToolTip skip re-showing at an unchanged point.
        /// </summary>
        private Point toolTipIdentifiersLoc;
        /// <summary>
        /// With an offset of 1, the tooltip is shown again as soon as either coordinate differs
        /// from the last shown position by at least one pixel.
        /// </summary>
        private const int TOOL_TIP_IDENTIFIERS_POSITION_OFFSET = 1;

        /// <summary>
        /// Primary details of MeasurementPair. GetStatus, GetDirectionString, UpdateIdentifiers and
        /// the tooltip read this copy of the reference rather than the pair.
        /// </summary>
        private PrimaryMeasurementDetails primaryDetails;
        private const string DIRECTION_AB = "A->B";
        private const string DIRECTION_BA = "B->A";
        private const string DIRECTION_BIDIR = "Bidir";
        /// <summary>
        /// Background used when IsReferenceMeasurement is true at refresh time; RefreshData never
        /// sets the colour back.
        /// </summary>
        private readonly Color referenceColor = Color.FromArgb(255, 204, 204);
        /// <summary>
        /// A quarter of the control height at construction. With the designer height of 60 this is
        /// 15, the row height GetLocationY centres on.
        /// </summary>
        readonly int minimumHeight;
        private const int HEIGHT_OFFSET = 2;
        private const int IDENTIFIERS_COUNT_TO_DISPLAY = 4;
        /// <summary>
        /// Used as the initial height of picBoxLoopStatus in InitializeIdentifiersControls.
        /// </summary>
        private const int COMPOSITE_CENTER = 35;

        readonly int labelIdentifierHeight;
        /// <summary>
        /// When true, UpdateDirection shows Constants.OltOnt instead of the pair's own direction.
        /// </summary>
        readonly bool isAllElementsReverted;
        #endregion

        #region Public methods
        /// <summary>
        /// Raised with the current MeasurementPair on a mouse down over the status icon, identifier
        /// label, direction label or panel.
        /// </summary>
        internal event FiberSelectedHandler FiberSelected;
        internal MeasurementPair MeasurementPair { get; private set; }

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal PrimaryMeasurementDetailsView()
        {
            // Only pnlMain exists after this call. The labels and picture boxes are created later
            // by InitializeIdentifiersControls inside RefreshData, so the layout and event code
            // needs RefreshData to have run.
            InitializeComponent();

            // The designer height is 60, so minimumHeight and labelIdentifierHeight both become
            // 15.
            this.minimumHeight = this.Height / 4;
            this.labelIdentifierHeight = minimumHeight;
        }

        /// <summary>
        /// Attaches handlers to the child controls that RefreshData has just created. Each refresh
        /// makes new instances, so the handlers go onto those new controls.
        /// </summary>
        private void RegisterEvents()
        {
            lblIdentifier.MouseMove += lblIdentifier_MouseMove;
            lblIdentifier.MouseLeave += lblIdentifier_MouseLeave;

            picBoxStatus.MouseDown += HandleMouseDown;
            lblIdentifier.MouseDown += HandleMouseDown;
            lblDirection.MouseDown += HandleMouseDown;
            pnlMain.MouseDown += HandleMouseDown;
        }

        /// <summary>
        /// Detaches the handlers added by RegisterEvents. The null checks cover a call made before
        /// RefreshData has created the child controls, while pnlMain exists from construction.
        /// </summary>
        private void UnRegisterEvents()
        {
            if (lblIdentifier != null)
            {
                lblIdentifier.MouseMove -= lblIdentifier_MouseMove;
                lblIdentifier.MouseLeave -= lblIdentifier_MouseLeave;
                lblIdentifier.MouseDown -= HandleMouseDown;
            }
            if (lblDirection != null)
            {
                lblDirection.MouseDown -= HandleMouseDown;
            }
            if (picBoxLoopStatus != null)
            {
                picBoxStatus.MouseDown -= HandleMouseDown;
            }
            pnlMain.MouseDown -= HandleMouseDown;
        }

        /// <summary>
        /// The event is raised only when it has subscribers; the pair is passed as is, so it is
        /// null after Clear.
        /// </summary>
        private void OnFiberSelected()
        {
            if (FiberSelected != null)
            {
                FiberSelected(new FiberSelectedEventArgs(MeasurementPair));
            }
        }

        private void HandleMouseDown(object sender, MouseEventArgs e)
        {
            OnFiberSelected();
        }

        /// <summary>
        /// Constructor with measurement and network fiber details.
        /// </summary>
        /// <param name="pair"></param>
        internal PrimaryMeasurementDetailsView(MeasurementPair pair, bool isAllElementsReverted)
            : this()
        {
            // pair must not be null, because its PrimaryMeasureDetails is read right away.
            MeasurementPair = pair;
            primaryDetails = pair.PrimaryMeasureDetails;
            this.isAllElementsReverted = isAllElementsReverted;
        }

        /// <summary>
        /// Update measurement data of the current control
        /// </summary>
        internal void RefreshData()
        {
            //Create lblIdentifier Label and add it to pnl main.

            InitializeIdentifiersControls();

            // IsReferenceMeasurement has to be set before RefreshData for the reference colour to
            // be applied.
            if (IsReferenceMeasurement)
            {
                BackColor = referenceColor;
            }

            // Loopback layout fixes the width at 105 and removes the direction label and status
            // icon from the panel. It then places the loop image at x 55 and stretches the
            // identifier label up to it.
            if (MeasurementPair.PrimaryMeasureDetails.IsLoopbackMeasurement)
            {
                Width = 105;
                pnlMain.Controls.Remove(lblDirection);
                pnlMain.Controls.Remove(picBoxStatus);

                // X is 20 + 35 = 55. Y centres the box vertically: with a panel height of 60 and a
                // box height of 35, (60 - 35) / 2 = 12 by integer division.
                picBoxLoopStatus.Location = new System.Drawing.Point(20 + 35, ((pnlMain.Size.Height - picBoxLoopStatus.Height) / 2));
                // The width is taken from the identifier's designer x of 18, giving 55 - 18 = 37.
                // The label is moved to x 1 afterwards, so it covers 1 to 38.
                lblIdentifier.Size = new Size(picBoxLoopStatus.Location.X - lblIdentifier.Location.X,
                    pnlMain.Height);
                //NOTE: This done to prevent label text from moving upwards (shifting by 1 pixel approx.) when mouse point was moved to identifier label.
                lblIdentifier.Location = new Point(1, 0);
            }
            else
            {
                // In the normal layout the identifier label runs from x 18 to the direction
                // label's x of 108, a width of 90.
                lblDirection.TextAlign = ContentAlignment.MiddleCenter;
                lblIdentifier.Size = new Size(lblDirection.Location.X - lblIdentifier.Location.X,
                    pnlMain.Height);
            }

            RegisterEvents();

            // A fresh tooltip, so hover works again even if RemoveControls had set the field to
            // null.
            toolTipIdentifiers = new ToolTip();

            // Disposes any image still held before GetStatus and UpdateLoopState assign new
            // bitmaps.
            if (picBoxStatus.Image != null)
                picBoxStatus.Image.Dispose();

            if (picBoxLoopStatus.Image != null)
                picBoxLoopStatus.Image.Dispose();

            GetStatus();
            lblDirection.Text = string.Empty;

            // The left edge of whichever control sits right of the identifiers. It is the right
            // boundary used to size the identifier label.
            int xPos;

            if (MeasurementPair.PrimaryMeasureDetails.IsLoopbackMeasurement)
            {
                picBoxLoopStatus.Visible = true;
                lblDirection.Visible = false;
                UpdateLoopState();
                xPos = picBoxLoopStatus.Location.X;
            }
            else
            {
                picBoxLoopStatus.Visible = false;
                lblDirection.Visible = true;
                UpdateDirection();
                xPos = lblDirection.Location.X;
            }

            UpdateIdentifiers(xPos);
        }

        /// <summary>
        /// Picks the pass or fail loop image; any other status leaves the bitmap blank. A box
        /// larger than the image shrinks to it in each dimension, then sits 5 pixels from the
        /// panel's right edge, centred vertically. With a 50-wide box and a 40-wide image, the box
        /// becomes 40 wide at x = pnlMain.Width - 45.
        /// </summary>
        private void UpdateLoopState()
        {
            if (picBoxLoopStatus != null)
            {
                if (picBoxLoopStatus.Image != null)
                    picBoxLoopStatus.Image.Dispose();

                Image loopStatusImage = null;
                if (MeasurementPair.PrimaryMeasureDetails.LoopStatus == FastReporter.LinkViewData.LinkViewData.Status.Pass)
                {
                    loopStatusImage = Properties.Resources.Loop_Success;
                }
                else if (MeasurementPair.PrimaryMeasureDetails.LoopStatus == FastReporter.LinkViewData.LinkViewData.Status.Fail)
                {
                    loopStatusImage = Properties.Resources.Loop_Fail;
                }

                if (loopStatusImage != null)
                {
                    if (loopStatusImage.Height < picBoxLoopStatus.Height)
                        picBoxLoopStatus.Height = loopStatusImage.Height;

                    if (loopStatusImage.Width < picBoxLoopStatus.Width)
                        picBoxLoopStatus.Width = loopStatusImage.Width;

                    picBoxLoopStatus.Location = new System.Drawing.Point(pnlMain.Width -
                                                                         picBoxLoopStatus.Width - 5,
                        (pnlMain.Size.Height - picBoxLoopStatus.Height) / 2);
                }

                // The bitmap matches the box size, and the image is drawn at its natural size from
                // the origin. The resource image is disposed once copied, and the bitmap stays
                // with the picture box until the next refresh or RemoveControls.
                var bitmap = new Bitmap(picBoxLoopStatus.Width, picBoxLoopStatus.Height);
                using (var graphics = Graphics.FromImage(bitmap))
                {
                    if (loopStatusImage != null)
                        graphics.DrawImage(loopStatusImage, 0, 0, loopStatusImage.Width, loopStatusImage.Height);
                }
                if (loopStatusImage != null)
                    loopStatusImage.Dispose();
                picBoxLoopStatus.Image = bitmap;
            }
        }

        /// <summary>
        /// Runs only for non-loopback rows. Fail, Pass and Warning each pick an icon drawn at (2,0)
        /// into a bitmap the size of picBoxStatus (17x23 initially); any other status gives a blank
        /// bitmap.
        /// </summary>
        private void GetStatus()
        {
            if (!primaryDetails.IsLoopbackMeasurement)
            {
                var bitmap = new Bitmap(picBoxStatus.Width, picBoxStatus.Height);
                Image statusImage = null;

                switch (primaryDetails.Status)
                {
                    case FastReporter.LinkViewData.LinkViewData.Status.Fail:
                        statusImage = Properties.Resources.Fail___Fiber;
                        break;
                    case FastReporter.LinkViewData.LinkViewData.Status.Pass:
                        statusImage = Properties.Resources.Success___Fiber;
                        break;
                    case FastReporter.LinkViewData.LinkViewData.Status.Warning:
                        statusImage = Properties.Resources.Warning___Fiber;
                        break;
                }

                using (var graphics = Graphics.FromImage(bitmap))
                {
                    if (statusImage != null)
                        graphics.DrawImage(statusImage, 2, 0);
                }
                if (statusImage != null)
                    statusImage.Dispose();
                picBoxStatus.Image = bitmap;
            }
        }

        /// <summary>
        /// Read only by RefreshData, to choose the reference background colour.
        /// </summary>
        internal bool IsReferenceMeasurement { get; set; }

        /// <summary>
        /// To manually call RefreshmeasurementDetails from Linearview.cs
        /// </summary>
        internal void RefreshMeasurementDetails()
        {
            RefreshData();
        }

        /// <summary>
        /// AB maps to "A-&gt;B" and BA to "B-&gt;A". Any other value maps to "Bidir", which is
        /// prefixed by the Virtual resource text and a line break when primaryDetails.Virtual is
        /// set.
        /// </summary>
        private string GetDirectionString(FastReporter.LinkViewData.LinkViewData.MeasureDirection direction)
        {
            string directionStr;

            if (direction == FastReporter.LinkViewData.LinkViewData.MeasureDirection.AB)
            {
                directionStr = DIRECTION_AB;
            }
            else if (direction == FastReporter.LinkViewData.LinkViewData.MeasureDirection.BA)
            {
                directionStr = DIRECTION_BA;
            }
            else
            {
                directionStr = DIRECTION_BIDIR;

                if (primaryDetails.Virtual)
                {
                    var bidirStr = new StringBuilder();
                    bidirStr.Append(Properties.Resources.Virtual);
                    bidirStr.AppendLine();
                    bidirStr.Append(directionStr);
                    return bidirStr.ToString();
                }
            }

            return directionStr;
        }

        /// <summary>
        /// Updates direction to the lblDirection
        /// </summary>
        internal void UpdateDirection()
        {
            string direction;
            // When every element is reverted, the measurement's direction is ignored and
            // Constants.OltOnt is shown.
            if (isAllElementsReverted)
            {
                direction = Constants.OltOnt;
            }
            else
            {
                direction = GetDirectionString(MeasurementPair.PrimaryMeasureDetails.Direction);
            }

            // Measures the text with the label's font. Graphics.FromHwnd needs the label's handle,
            // which accessing Handle creates.
            using (var g = Graphics.FromHwnd(lblDirection.Handle))
            {
                var textSize = g.MeasureString(direction, lblDirection.Font);
                var width = Convert.ToInt32(Math.Ceiling(textSize.Width));
                // A text wider than the label widens it leftward by the excess plus 10. For a
                // 40-wide label and text measuring 55, dif is 25, the width becomes 65 and x moves
                // from 108 to 83. The identifier label is then narrowed and its lines re-truncated
                // for the new boundary.
                if (width > lblDirection.Width)
                {
                    var dif = (width - lblDirection.Width) + 10;
                    lblDirection.Width = lblDirection.Width + dif;
                    lblDirection.Location = new Point(lblDirection.Location.X - dif, lblDirection.Location.Y);
                    lblIdentifier.Size = new Size(lblDirection.Location.X - lblIdentifier.Location.X,
                     pnlMain.Height);
                    UpdateIdentifiers(lblDirection.Location.X);
                }

                lblDirection.Text = direction;
            }
        }

        /// <summary>
        /// Top y that vertically centres count rows of minimumHeight. With a panel height of 60 and
        /// rows of 15, count 2 gives 30 - 15 = 15, and count 4 gives 0.
        /// </summary>
        private int GetLocationY(int count)
        {
            return pnlMain.Height / 2 - (minimumHeight * count) / 2;
        }

        /// <summary>
        ///  Update and manage identifiers based on the control's size.
        /// </summary>
        internal void UpdateIdentifiers()
        {
            // Picks the same right boundary as RefreshData, the loop image or the direction label,
            // so callers can re-fit the identifiers after a resize.
            int xPosition;

            if (MeasurementPair.PrimaryMeasureDetails.IsLoopbackMeasurement)
            {
                xPosition = picBoxLoopStatus.Location.X;
            }
            else
            {
                xPosition = lblDirection.Location.X;
            }

            UpdateIdentifiers(xPosition);
        }

        /// <summary>
        /// Splits Identifiers on CRLF, drops empty entries and keeps at most the first four (i
        /// &lt;= 3). Each kept entry is cut to the characters that fit on one row. When more than
        /// one entry exists, a newline follows each kept one. For example, "A\r\n\r\nB" gives
        /// ["A","B"] and the text "A\nB\n". A null or empty value clears the label.
        /// </summary>
        private void UpdateIdentifiers(int nextControlXPosition)
        {
            var identifiers = string.Empty;
            if (!string.IsNullOrEmpty(primaryDetails.Identifiers))
            {
                // Widens the label to reach the next control while keeping its current height.
                lblIdentifier.Size = new Size(nextControlXPosition - lblIdentifier.Location.X,
                       lblIdentifier.Height);

                var listIdentifiers = new List<string>(primaryDetails.Identifiers.Split(new string[] { "\r\n" }, StringSplitOptions.None));

                var listOfIdentifier = new List<string>();

                foreach (var identifier in listIdentifiers)
                {
                    if (!string.IsNullOrEmpty(identifier))
                    {
                        listOfIdentifier.Add(identifier);
                    }
                }

                if (listOfIdentifier.Count > 0)
                {
                    for (int i = 0; i < listOfIdentifier.Count; i++)
                    {
                        if (i <= 3)
                        {
                            var identifierInstance = listOfIdentifier[i];
                            int charCount;
                            int linesFilled;
                            using (Graphics g = Graphics.FromHwnd(lblIdentifier.Handle))
                            {
                                // The layout box is the label width minus 20 by 15 pixels, so
                                // charCount counts what fits on about one line. For a label 90
                                // wide the box is 70x15, and longer entries are cut to charCount
                                // characters.
                                g.MeasureString(identifierInstance, lblIdentifier.Font, new Size(lblIdentifier.Size.Width - 20, 15), null, out charCount, out linesFilled);
                            }
                            if (identifierInstance.Length > charCount)
                            {
                                identifiers += identifierInstance.Remove(charCount);
                            }
                            else
                            {
                                identifiers += identifierInstance;
                            }

                            if (listOfIdentifier.Count > 1)
                            {
                                identifiers += Environment.NewLine;
                            }
                        }
                        else
                        {
                            break;
                        }
                    }

                    // Set only when at least one non-empty entry remained after filtering.
                    lblIdentifier.Text = identifiers;
                }
                lblIdentifier.TextAlign = ContentAlignment.MiddleCenter;
            }
            else
            {
                lblIdentifier.Text = string.Empty;
            }
        }

        private void lblIdentifier_MouseLeave(object sender, EventArgs e)
        {
            HideIdentifiersToolTip();
        }

        private void lblIdentifier_MouseMove(object sender, MouseEventArgs e)
        {
            // Places the tooltip 10 pixels left of and 20 pixels below the cursor, relative to
            // lblIdentifier.
            var point = new System.Drawing.Point(e.X - 10, e.Y + 20);
            ShowIdentifiersToolTip(point);
        }

        private void ShowIdentifiersToolTip(System.Drawing.Point position)
        {
            if (toolTipIdentifiers != null)
            {
                if (toolTipIdentifiersLoc.X - TOOL_TIP_IDENTIFIERS_POSITION_OFFSET >= position.X ||
                    toolTipIdentifiersLoc.X + TOOL_TIP_IDENTIFIERS_POSITION_OFFSET <= position.X ||
                    toolTipIdentifiersLoc.Y - TOOL_TIP_IDENTIFIERS_POSITION_OFFSET >= position.Y ||
                    toolTipIdentifiersLoc.Y + TOOL_TIP_IDENTIFIERS_POSITION_OFFSET <= position.Y)
                {
                    // Shows the full, unsplit identifier string rather than the truncated lines in
                    // the label.
                    toolTipIdentifiers.Show(primaryDetails.Identifiers, lblIdentifier, position);
                    toolTipIdentifiersLoc = position;
                }
            }
        }

        private void HideIdentifiersToolTip()
        {
            if (toolTipIdentifiers != null)
            {
                toolTipIdentifiers.Hide(lblIdentifier);
            }
        }

        /// <summary>
        /// Removes the registered events in controls and clears the displayed values
        /// </summary>
        internal void Clear()
        {
            // After this, MeasurementPair and primaryDetails are null, so RefreshData needs a
            // newly constructed control with a pair.
            RemoveControls();
            MeasurementPair = null;
            primaryDetails = null;
        }

        /// <summary>
        /// Removes the registered events in controls
        /// </summary>
        internal void RemoveControls()
        {
            // Handlers are detached first. The tooltip and both bitmaps are then disposed, and the
            // child controls are removed from the panel. RefreshData recreates them on its next
            // call.
            UnRegisterEvents();
            if (toolTipIdentifiers != null)
            {
                toolTipIdentifiers.Dispose();
                toolTipIdentifiers = null;
            }

            //Clear Picture Box image properly.
            if (picBoxStatus != null)
            {
                if (null != picBoxStatus.Image)
                {
                    picBoxStatus.Image.Dispose();
                    picBoxStatus.Image = null;
                }
            }

            if (picBoxLoopStatus != null)
            {
                if (null != picBoxLoopStatus.Image)
                {
                    picBoxLoopStatus.Image.Dispose();
                    picBoxLoopStatus.Image = null;
                }
            }

            pnlMain.Controls.Clear();
        }

        #endregion

        #region Component designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-managed components only on an explicit dispose, then lets the base
            // class release the control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pnlMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(150, 60);
            this.pnlMain.TabIndex = 0;
            // 
            // PrimaryMeasurementDetailsView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pnlMain);
            this.Name = "PrimaryMeasurementDetailsView";
            this.Size = new System.Drawing.Size(150, 60);
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Creates new label and picture box instances on every call and adds them to pnlMain. The
        /// geometry set here is a starting point that RefreshData, UpdateLoopState and
        /// UpdateDirection then adjust.
        /// </summary>
        private void InitializeIdentifiersControls()
        {
            this.lblDirection = new System.Windows.Forms.Label();
            this.lblIdentifier = new System.Windows.Forms.Label();
            this.picBoxStatus = new System.Windows.Forms.PictureBox();
            this.picBoxLoopStatus = new System.Windows.Forms.PictureBox();
            // Layout and picture box initialisation are batched and then resumed, so the children
            // are positioned once.
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLoopStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.Controls.Add(this.lblDirection);
            this.pnlMain.Controls.Add(this.lblIdentifier);
            this.pnlMain.Controls.Add(this.picBoxStatus);
            this.pnlMain.Controls.Add(this.picBoxLoopStatus);
            // 
            // lblDirection
            // 
            this.lblDirection.AutoSize = true;
            // This x, 108, is the right boundary the identifier label is sized against in the
            // normal layout.
            this.lblDirection.Location = new System.Drawing.Point(108, 17);
            this.lblDirection.MinimumSize = new System.Drawing.Size(40, 22);
            this.lblDirection.Name = "lblDirection";
            this.lblDirection.Size = new System.Drawing.Size(40, 22);
            this.lblDirection.TabIndex = 2;
            this.lblDirection.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblIdentifier
            // 
            this.lblIdentifier.Location = new System.Drawing.Point(18, 0);
            this.lblIdentifier.MinimumSize = new System.Drawing.Size(8, 22);
            this.lblIdentifier.Name = "lblIdentifier";
            this.lblIdentifier.Size = new System.Drawing.Size(8, 22);
            this.lblIdentifier.TabIndex = 1;
            this.lblIdentifier.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // picBoxStatus
            // 
            this.picBoxStatus.Location = new System.Drawing.Point(0, 18);
            this.picBoxStatus.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxStatus.MinimumSize = new System.Drawing.Size(17, 23);
            this.picBoxStatus.Name = "picBoxStatus";
            this.picBoxStatus.Size = new System.Drawing.Size(17, 23);
            this.picBoxStatus.TabIndex = 0;
            this.picBoxStatus.TabStop = false;
            // 
            // picBoxLoopStatus
            // 
            this.picBoxLoopStatus.Location = new System.Drawing.Point(70, 18);
            this.picBoxLoopStatus.Margin = new System.Windows.Forms.Padding(0);
            this.picBoxLoopStatus.MinimumSize = new System.Drawing.Size(20, 20);
            this.picBoxLoopStatus.Name = "picBoxLoopStatus";
            this.picBoxLoopStatus.Size = new System.Drawing.Size(50, COMPOSITE_CENTER);
            this.picBoxLoopStatus.TabIndex = 2;
            this.picBoxLoopStatus.TabStop = false;
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picBoxLoopStatus)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// pnlMain is created by the constructor; the four controls below stay null until the first
        /// RefreshData.
        /// </summary>
        private Panel pnlMain;

        private Label lblDirection;

        private Label lblIdentifier;

        private PictureBox picBoxStatus;

        private PictureBox picBoxLoopStatus;

    }
}
