/*
 * Lays out and fills a grid of RFC 2544 result cells for throughput, back-to-back, frame loss and
 * latency, with one row per user frame size. The non-DTS layout has one local column per test; the
 * DTS layout pairs each of the first three tests with a second, Flow2 column under direction
 * sub-headers. The constructor only allocates seven-slot arrays, CreateFrameControls fills them,
 * and InitializeDtsControls positions the cells and names each row. The four Set...ResultControls
 * methods then write average values or the model's status message into the text boxes and
 * threshold verdicts into the pass/fail indicators, using the shared m_isStatusMsg flag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Windows.Controls;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.Presentation.CF;
using Ralsanex.Protocol.Design.Presentation.Ethernet;
using static Ralsanex.Protocol.Design.Presentation.SuiConversion;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ExpertMode.Presentation;
using Ralsanex.Protocol.Rfc.Presentation;
using Ralsanex.Protocol.Services.UI.Controls;
using Ralsanex.Protocol.A300.Ethernet.Properties;

namespace Ralsanex.Protocol.A300.Ethernet.Features.Rfc2544
{
    /// <summary>
    /// A results page for one test run. Every per-row array holds seven slots, so at most seven
    /// frame-size rows can be shown, and each slot must be created by CreateFrameControls before
    /// either layout method or any Set...ResultControls method touches it.
    /// </summary>
    public class Rfc2544ResultControl: ProtocolPage
    {
        /// <summary>
        /// Starts as null and nothing in this class assigns it, so Dispose releases a container
        /// only if one has been attached to this field.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Top-row header bars, one per test. Each Set...ResultControls method writes "status
        /// (unit)" into its bar. The ...BarText setters can overwrite that text, so whichever call
        /// runs last decides what the bar shows.
        /// </summary>
        private A200CompUILabel m_lblLatencyBar;
        private A200CompUILabel m_lblThrouputBar;
        private A200CompUILabel m_lblBackToBackBar;
        private A200CompUILabel m_lblFrameLossBar;
        /// <summary>
        /// Second-row sub-headers that only the DTS layout adds to the page. Each shows an L_R or
        /// R_L direction image above its local or Flow2 column. No code here sets their text, so
        /// only the image appears unless text is set elsewhere.
        /// </summary>
        private A200CompUILabel m_lblLtoRlThrouputBar;
        private A200CompUILabel m_lblRtoLThrouputBar;
        private A200CompUILabel m_lblRtoLBackToBackBar;
        private A200CompUILabel m_lblLtoRBackToBackBar;
        private A200CompUILabel m_lbRtoLlFrameLossBar;
        private A200CompUILabel m_lblLtoRFrameLossBar;
        /// <summary>
        /// Sub-header under the latency bar in the DTS layout.
        /// SetRfc2544LatencyFrameSizeResultControls sets its text from the overview page's string
        /// loader, even when latency results are read-only.
        /// </summary>
        private A200CompUILabel m_lblRoundTrip;
        /// <summary>
        /// Leftmost cell of each row. InitializeDtsControls sets its text to the user frame size
        /// configured for that row index, so row N always labels the values written for frame size
        /// N.
        /// </summary>
        private A200CompUILabel[] lblFrame;
        /// <summary>
        /// Local-result text boxes, one per row, written by the matching Set...ResultControls
        /// method. They are always placed, whichever layout is chosen. Their colours and display
        /// states are changed by SetResultStatus and SetDisplayState.
        /// </summary>
        private A200CompUIReadOnlyTextBox[] m_rfrcLatencyFrameSize;
        private A200CompUIReadOnlyTextBox[] m_rfrcFrameLossFrameSize;
        private A200CompUIReadOnlyTextBox[] m_rfrcBackToBackFrameSize;
        private A200CompUIReadOnlyTextBox[] m_rfrcThrouFrameSize;
        /// <summary>
        /// Flow2 result text boxes for throughput, back-to-back and frame loss. Only
        /// InitializeDTSControls adds them to the page, but the dual-test branches write to them
        /// whenever dual test is on and remote test is off, whatever layout is showing.
        /// </summary>
        private A200CompUIReadOnlyTextBox[] m_rfcRemoteThrouFrameSize;
        private A200CompUIReadOnlyTextBox[] m_rfcRemoteBackToBackFrameSize;
        private A200CompUIReadOnlyTextBox[] m_rfcRemoteFrameLossFrameSize;
        /// <summary>
        /// Pass/fail indicators for the local columns. Each sits to the right of its text box in
        /// the same row. SetResultStatus sets each one's DisplayState to Editable on a Fail verdict
        /// and to Unsupported otherwise.
        /// </summary>
        private A200CompUIPassFailIndicator[] m_rfcThrouResult;
        private A200CompUIPassFailIndicator[] m_rfcBacktoBackResult;
        private A200CompUIPassFailIndicator[] m_rfcFrameLossResult;
        private A200CompUIPassFailIndicator[] m_rfcLatencyResult;
        /// <summary>
        /// Pass/fail indicators for the Flow2 columns. Latency has no Flow2 indicator, because
        /// latency is only ever shown as a single column.
        /// </summary>
        private A200CompUIPassFailIndicator[] m_rfcRemoteThrouResult;
        private A200CompUIPassFailIndicator[] m_rfcRemoteBacktoBackResult;
        private A200CompUIPassFailIndicator[] m_rfcRemoteFrameLossResult;
        /// <summary>
        /// Labels placed at exactly the same point and size as the matching result indicator, with
        /// the same row colour. Each one is added after its indicator, so in WinForms z-order the
        /// indicator is drawn on top of it. The label shows through only where the indicator does
        /// not paint.
        /// </summary>
        private A200CompUILabel[] m_lblPatchThrough;
        private A200CompUILabel[] m_lblPatchBacktoBack;
        private A200CompUILabel[] m_lblPatchFrameLoss;
        private A200CompUILabel[] m_lblPatchLatency;
        /// <summary>
        /// Flow2 counterparts of the patch labels, added only in the DTS layout. Each sits under
        /// its remote indicator in the same way.
        /// </summary>
        private A200CompUILabel[] m_lblRemotePatchThrough;
        private A200CompUILabel[] m_lblRemotePatchBacktoBack;
        private A200CompUILabel[] m_lblRemotePatchFrameLoss;
        /// <summary>
        /// Background of even-indexed rows (0, 2, 4, 6), so the first row of data is always the
        /// dark shade.
        /// </summary>
        private readonly Color m_DarkColor = Color.FromArgb(216, 230, 245);
        /// <summary>
        /// Background of odd-indexed rows (1, 3, 5).
        /// </summary>
        private readonly Color m_LightColor = Color.FromArgb(242, 242, 242);
        /// <summary>
        /// True when the cell last written showed the model's status message rather than a measured
        /// value. SetResultStatus then keeps that text black even on a Fail verdict. Because this
        /// is a field, a row that writes no cell leaves it at whatever the previous row or method
        /// set.
        /// </summary>
        private bool m_isStatusMsg;
        /// <summary>
        /// Copied from the overview model at the start of the throughput, back-to-back and
        /// frame-loss methods. Together with m_remoteTestStatus it chooses between the paired
        /// local/Flow2 branch and the single-column branch.
        /// </summary>
        private bool m_dualTestStatus;
        /// <summary>
        /// The paired branch runs only when this is false and m_dualTestStatus is true. If both are
        /// true, the single local column is filled instead.
        /// </summary>
        private bool m_remoteTestStatus;
        // Methods
        public Rfc2544ResultControl()
        {
            // After this call only the header labels exist. The per-row arrays still hold null
            // slots, and layout stays suspended until one of the layout methods calls
            // ResumeLayout.
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the page for one layout and names each row. It needs CreateFrameControls to
        /// have been called first with at least noOfFrames, and noOfFrames must not exceed seven,
        /// or a null slot or the array bound stops it. The rfc2544OverviewPageModel supplies the
        /// row labels.
        /// </summary>
        public void InitializeDtsControls(bool dtsControls, int noOfFrames, Rfc2544OverviewPageModel rfc2544OverviewPageModel)
        {
            // Removes whatever the previous layout added, so calling this again with the other
            // layout does not leave stale columns behind. The same control instances are then
            // positioned again and re-added.
            Controls.Clear();
            // True selects the two-column (local plus Flow2) DTS grid; false selects the single
            // local column per test.
            if (dtsControls)
            {
                InitializeDTSControls(noOfFrames);
            }
            else
            {
                InitializeNonDTSControl(noOfFrames);
            }
            // Runs after the layout, so every label already exists and is on the page. Each index
            // is cast to Rfc2544FrameSize, which assumes row order matches the enum's numeric
            // order. For example, row 0 shows the user size configured for value 0.
            for (int index = 0; index < noOfFrames; index++)
            {
                lblFrame[index].Text = rfc2544OverviewPageModel.GetUserFrameSize((Rfc2544FrameSize)index).Value;
            }
        }

        /// <summary>
        /// Single-column layout. Its header bars sit at x 38, 203, 368 and 533 on a 22-pixel-high
        /// top row. Under each bar, a value text box is followed at once by a 20-pixel result
        /// indicator and the patch label behind it.
        /// </summary>
        private void InitializeNonDTSControl(int noOfFrames)
        {
            // Throughput bar spans x 38 to 201: 164 pixels, the same width as the text box (143)
            // plus the indicator (20) under it.
            m_lblThrouputBar.AvsRegistrationName = null;
            m_lblThrouputBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblThrouputBar.ControlIDString = "m_lblLocalToRemote";
            m_lblThrouputBar.DisplayState = DisplayState.Pending;
            m_lblThrouputBar.Font = new Font("Tahoma", 9.25f);
            m_lblThrouputBar.ForeColor = Color.White;
            m_lblThrouputBar.Location = new Point(0x26, 0);
            m_lblThrouputBar.Name = "m_lblThrouputBar";
            m_lblThrouputBar.Size = new Size(0xa4, 0x16);
            m_lblThrouputBar.TabIndex = 0x1cb;
            m_lblThrouputBar.TextAlign = ContentAlignment.MiddleCenter;
            // The latency bar is narrower (121 pixels, x 533 to 653) because the latency text box
            // below it is 100 pixels wide.
            m_lblLatencyBar.AvsRegistrationName = null;
            m_lblLatencyBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblLatencyBar.ControlIDString = "m_lblRemoteToLocal";
            m_lblLatencyBar.DisplayState = DisplayState.Pending;
            m_lblLatencyBar.Font = new Font("Tahoma", 9.25f);
            m_lblLatencyBar.ForeColor = Color.White;
            m_lblLatencyBar.Location = new Point(0x215, 0);
            m_lblLatencyBar.Name = "m_lblLatencyBar";
            m_lblLatencyBar.Size = new Size(0x79, 0x16);
            m_lblLatencyBar.TabIndex = 460;
            m_lblLatencyBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblFrameLossBar.AvsRegistrationName = null;
            m_lblFrameLossBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblFrameLossBar.ControlIDString = "m_lblRemoteToLocal";
            m_lblFrameLossBar.DisplayState = DisplayState.Pending;
            m_lblFrameLossBar.Font = new Font("Tahoma", 9.25f);
            m_lblFrameLossBar.ForeColor = Color.White;
            m_lblFrameLossBar.Location = new Point(0x170, 0);
            m_lblFrameLossBar.Name = "m_lblFrameLossBar";
            m_lblFrameLossBar.Size = new Size(0xa4, 0x16);
            m_lblFrameLossBar.TabIndex = 0xc4;
            m_lblFrameLossBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblBackToBackBar.AvsRegistrationName = null;
            m_lblBackToBackBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblBackToBackBar.ControlIDString = "m_lblLocalToRemote";
            m_lblBackToBackBar.DisplayState = DisplayState.Pending;
            m_lblBackToBackBar.Font = new Font("Tahoma", 9.25f);
            m_lblBackToBackBar.ForeColor = Color.White;
            m_lblBackToBackBar.Location = new Point(0xcb, 0);
            m_lblBackToBackBar.Name = "m_lblBackToBackBar";
            m_lblBackToBackBar.Size = new Size(0xa4, 0x16);
            m_lblBackToBackBar.TabIndex = 0xc5;
            m_lblBackToBackBar.TextAlign = ContentAlignment.MiddleCenter;
            // Data rows start directly below the 22-pixel header row.
            int rowY = 0x16;
            for (int index = 0; index < noOfFrames; index++)
            {
                // Every control in a row shares rowY, and the colour is chosen by index parity, so
                // all cells of one row get the same shade.
                lblFrame[index].AvsRegistrationName = null;
                lblFrame[index].ControlIDString = "Frame" + (index + 1);
                lblFrame[index].DisplayState = DisplayState.Pending;
                lblFrame[index].Font = new Font("Tahoma", 9.25f);
                lblFrame[index].ForeColor = Color.FromArgb(0, 0, 0);
                lblFrame[index].Name = "lblFrame" + (index + 1);
                lblFrame[index].Size = new Size(0x24, 0x15);
                lblFrame[index].Location = new Point(1, rowY);
                // Worked case: index 0 gets m_DarkColor and index 1 gets m_LightColor. The other
                // cells write the test the other way round (non-zero remainder gives light), which
                // yields the same result.
                lblFrame[index].BackColor = ((index % 2) == 0) ? m_DarkColor : m_LightColor;
                Controls.Add(lblFrame[index]);

                // Throughput value box at x 38, width 143, ending at x 181, where the throughput
                // indicator begins.
                m_rfrcThrouFrameSize[index].AvsRegistrationName = null;
                m_rfrcThrouFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcThrouFrameSize[index].ControlIDString = "ThrouFrameSize" + (index + 1);
                m_rfrcThrouFrameSize[index].Label = null;
                m_rfrcThrouFrameSize[index].Name = "m_rfrcThrouFrameSize" + (index + 1);
                m_rfrcThrouFrameSize[index].ReadOnly = true;
                m_rfrcThrouFrameSize[index].Size = new Size(0x8f, 0x15);
                m_rfrcThrouFrameSize[index].TabStop = false;
                m_rfrcThrouFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcThrouFrameSize[index].TextInputManager = null;
                m_rfrcThrouFrameSize[index].Location = new Point(0x26, rowY);
                m_rfrcThrouFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcThrouFrameSize[index]);

                // Back-to-back value box at x 203, width 143, so its indicator starts at 347.
                m_rfrcBackToBackFrameSize[index].AvsRegistrationName = null;
                m_rfrcBackToBackFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcBackToBackFrameSize[index].ControlIDString = "BackToBackFrameSize" + (index + 1);
                m_rfrcBackToBackFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcBackToBackFrameSize[index].Label = null;
                m_rfrcBackToBackFrameSize[index].Location = new Point(0xcb, rowY);
                m_rfrcBackToBackFrameSize[index].Name = "m_rfrcBackToBackFrameSize" + (index + 1);
                m_rfrcBackToBackFrameSize[index].ReadOnly = true;
                m_rfrcBackToBackFrameSize[index].Size = new Size(0x8f, 0x15);
                m_rfrcBackToBackFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcBackToBackFrameSize[index].TextInputManager = null;
                m_rfrcBackToBackFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcBackToBackFrameSize[index]);

                // Frame-loss value box at x 368, width 143. Its indicator starts at 512 (368 +
                // 144).
                m_rfrcFrameLossFrameSize[index].AvsRegistrationName = null;
                m_rfrcFrameLossFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcFrameLossFrameSize[index].ControlIDString = "FrameLossFrameSize" + (index + 1);
                m_rfrcFrameLossFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcFrameLossFrameSize[index].Label = null;
                m_rfrcFrameLossFrameSize[index].Location = new Point(0x170, rowY);
                m_rfrcFrameLossFrameSize[index].Name = "m_rfrcFrameLossFrameSize" + (index + 1);
                m_rfrcFrameLossFrameSize[index].ReadOnly = true;
                m_rfrcFrameLossFrameSize[index].Size = new Size(0x8f, 0x15);
                m_rfrcFrameLossFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcFrameLossFrameSize[index].TextInputManager = null;
                m_rfrcFrameLossFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcFrameLossFrameSize[index]);

                // Latency value box is only 100 pixels wide (x 533 to 632), with its indicator at
                // 634.
                m_rfrcLatencyFrameSize[index].AvsRegistrationName = null;
                m_rfrcLatencyFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcLatencyFrameSize[index].ControlIDString = "LatencyFrameSize" + (index + 1);
                m_rfrcLatencyFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcLatencyFrameSize[index].Label = null;
                m_rfrcLatencyFrameSize[index].Location = new Point(0x215, rowY);
                m_rfrcLatencyFrameSize[index].Name = "m_rfrcLatencyFrameSize" + (index + 1);
                m_rfrcLatencyFrameSize[index].ReadOnly = true;
                m_rfrcLatencyFrameSize[index].Size = new Size(100, 0x15);
                m_rfrcLatencyFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcLatencyFrameSize[index].TextInputManager = null;
                m_rfrcLatencyFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcLatencyFrameSize[index]);

                //Result
                m_rfcThrouResult[index].AvsRegistrationName = null;
                // Starts with Result true and status None, so no verdict is drawn until a
                // Set...ResultControls method assigns ResultStatus. Text is hidden and all result
                // captions are empty, so only the 16×16 image can appear.
                m_rfcThrouResult[index].ControlIDString = "XPassFailIndicator";
                m_rfcThrouResult[index].Font = new Font("Tahoma", 9.25f);
                m_rfcThrouResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcThrouResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcThrouResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcThrouResult[index].ImageVisible = true;
                m_rfcThrouResult[index].Location = new Point(0xb5, rowY);
                m_rfcThrouResult[index].Name = "m_rfcThrouResult" + (index + 1);
                m_rfcThrouResult[index].Result = true;
                m_rfcThrouResult[index].ResultFailText = "";
                m_rfcThrouResult[index].ResultNoneText = "";
                m_rfcThrouResult[index].ResultPassText = "";
                m_rfcThrouResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcThrouResult[index].Size = new Size(20, 0x15);
                m_rfcThrouResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcThrouResult[index].TextVisible = false;
                m_rfcThrouResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcThrouResult[index]);

                // Same cell as the throughput indicator, one pixel to the right. Adding it after
                // the indicator keeps the indicator above it in z-order.
                m_lblPatchThrough[index].AvsRegistrationName = null;
                m_lblPatchThrough[index].ControlIDString = "PatchThrough" + (index + 1);
                m_lblPatchThrough[index].DisplayState = DisplayState.Pending;
                m_lblPatchThrough[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchThrough[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchThrough[index].Location = new Point(0xb6, rowY);
                m_lblPatchThrough[index].Name = "m_lblPatchThrough" + (index + 1);
                m_lblPatchThrough[index].Size = new Size(20, 0x15);
                m_lblPatchThrough[index].TabIndex = 0x145;
                m_lblPatchThrough[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchThrough[index]);

                // Back-to-back indicator at x 347, directly after the 143-pixel value box that
                // starts at 203.
                m_rfcBacktoBackResult[index].AvsRegistrationName = null;
                m_rfcBacktoBackResult[index].ControlIDString = "BacktoBackResult" + (index + 1);
                m_rfcBacktoBackResult[index].DisplayState = DisplayState.Pending;
                m_rfcBacktoBackResult[index].Font = new Font("Tahoma", 9.25f);
                m_rfcBacktoBackResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcBacktoBackResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcBacktoBackResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcBacktoBackResult[index].ImageVisible = true;
                m_rfcBacktoBackResult[index].Location = new Point(0x15b, rowY);
                m_rfcBacktoBackResult[index].Name = "m_rfcBacktoBackResult" + (index + 1);
                m_rfcBacktoBackResult[index].Result = true;
                m_rfcBacktoBackResult[index].ResultFailText = "";
                m_rfcBacktoBackResult[index].ResultNoneText = "";
                m_rfcBacktoBackResult[index].ResultPassText = "";
                m_rfcBacktoBackResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcBacktoBackResult[index].Size = new Size(20, 0x15);
                m_rfcBacktoBackResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcBacktoBackResult[index].TextVisible = false;
                m_rfcBacktoBackResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcBacktoBackResult[index]);

                // Shares the back-to-back indicator's point and size exactly.
                m_lblPatchBacktoBack[index].AvsRegistrationName = null;
                m_lblPatchBacktoBack[index].ControlIDString = "PatchBacktoBack" + (index + 1);
                m_lblPatchBacktoBack[index].DisplayState = DisplayState.Pending;
                m_lblPatchBacktoBack[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchBacktoBack[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchBacktoBack[index].Location = new Point(0x15b, rowY);
                m_lblPatchBacktoBack[index].Name = "m_lblPatchBacktoBack" + (index + 1);
                m_lblPatchBacktoBack[index].Size = new Size(20, 0x15);
                m_lblPatchBacktoBack[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchBacktoBack[index]);

                // Frame-loss indicator at x 512, immediately right of the frame-loss value box.
                m_rfcFrameLossResult[index].AvsRegistrationName = null;
                m_rfcFrameLossResult[index].ControlIDString = "FrameLossResult" + (index + 1);
                m_rfcFrameLossResult[index].DisplayState = DisplayState.Pending;
                m_rfcFrameLossResult[index].Font = new Font("Tahoma", 9.25f);
                m_rfcFrameLossResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcFrameLossResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcFrameLossResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcFrameLossResult[index].ImageVisible = true;
                m_rfcFrameLossResult[index].Location = new Point(512, rowY);
                m_rfcFrameLossResult[index].Name = "m_rfcFrameLossResult" + (index + 1);
                m_rfcFrameLossResult[index].Result = true;
                m_rfcFrameLossResult[index].ResultFailText = "";
                m_rfcFrameLossResult[index].ResultNoneText = "";
                m_rfcFrameLossResult[index].ResultPassText = "";
                m_rfcFrameLossResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcFrameLossResult[index].Size = new Size(20, 0x15);
                m_rfcFrameLossResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcFrameLossResult[index].TextVisible = false;
                m_rfcFrameLossResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcFrameLossResult[index]);

                m_lblPatchFrameLoss[index].AvsRegistrationName = null;
                m_lblPatchFrameLoss[index].ControlIDString = "PatchFrameLoss" + (index + 1);
                m_lblPatchFrameLoss[index].DisplayState = DisplayState.Pending;
                m_lblPatchFrameLoss[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchFrameLoss[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchFrameLoss[index].Location = new Point(512, rowY);
                m_lblPatchFrameLoss[index].Name = "m_lblPatchFrameLoss" + (index + 1);
                m_lblPatchFrameLoss[index].Size = new Size(20, 0x15);
                m_lblPatchFrameLoss[index].TabIndex = 0x145;
                m_lblPatchFrameLoss[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchFrameLoss[index]);

                // Latency indicator at x 634.
                m_rfcLatencyResult[index].AvsRegistrationName = null;
                m_rfcLatencyResult[index].ControlIDString = "LatencyResult" + (index + 1);
                m_rfcLatencyResult[index].DisplayState = DisplayState.Pending;
                m_rfcLatencyResult[index].Font = new Font("Tahoma", 9.25f);
                m_rfcLatencyResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcLatencyResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcLatencyResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcLatencyResult[index].ImageVisible = true;
                m_rfcLatencyResult[index].Location = new Point(0x27a, rowY);
                m_rfcLatencyResult[index].Name = "m_rfcLatencyResult" + (index + 1);
                m_rfcLatencyResult[index].Result = true;
                m_rfcLatencyResult[index].ResultFailText = "";
                m_rfcLatencyResult[index].ResultNoneText = "";
                m_rfcLatencyResult[index].ResultPassText = "";
                m_rfcLatencyResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcLatencyResult[index].Size = new Size(20, 0x15);
                m_rfcLatencyResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcLatencyResult[index].TextVisible = false;
                m_rfcLatencyResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcLatencyResult[index]);

                m_lblPatchLatency[index].AvsRegistrationName = null;
                m_lblPatchLatency[index].ControlIDString = "PatchLatency" + (index + 1);
                m_lblPatchLatency[index].DisplayState = DisplayState.Pending;
                m_lblPatchLatency[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchLatency[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchLatency[index].Location = new Point(0x27a, rowY);
                m_lblPatchLatency[index].Name = "m_lblPatchLatency" + (index + 1);
                m_lblPatchLatency[index].Size = new Size(20, 0x15);
                m_lblPatchLatency[index].TabIndex = 0x145;
                m_lblPatchLatency[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchLatency[index]);

                // 23-pixel row pitch: each 21-pixel-high row is followed by a 2-pixel gap.
                // Example: index 2 starts at 22 + 2 × 23 = 68, and index 6 starts at 160 and ends
                // at 181, inside the page height of 200.
                rowY += 0x17;
            }


            // The header bars are added after the rows. They occupy y 0 to 21 and the rows start
            // at 22, so z-order between bars and cells never matters.
            Controls.Add(m_lblThrouputBar);
            Controls.Add(m_lblLatencyBar);
            Controls.Add(m_lblBackToBackBar);
            Controls.Add(m_lblFrameLossBar);

            // Sizes the page to 658 × 200 pixels, which fits seven rows. ResumeLayout(false) ends
            // the suspension begun in InitializeComponent without forcing an immediate layout
            // pass.
            Name = "Temp_FrameResultControl";
            Size = new Size(0x292, 200);
            ResumeLayout(false);
        }

        /// <summary>
        /// Two-column layout. Each of throughput, back-to-back and frame loss gets a local column
        /// and a Flow2 column, each a 70-pixel value box plus a 19-pixel indicator. Two header rows
        /// come first: full-width test bars, then direction sub-bars and a round-trip label over
        /// latency.
        /// </summary>
        private void InitializeDTSControls(int noOfFrames)
        {
            // The top bars are 174 pixels wide so each spans both the local and Flow2 sub-columns.
            // Throughput starts at x 37 and covers up to 211, where back-to-back begins.
            m_lblThrouputBar.AvsRegistrationName = null;
            m_lblThrouputBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblThrouputBar.ControlIDString = "m_lblLocalToRemote";
            m_lblThrouputBar.DisplayState = DisplayState.Pending;
            m_lblThrouputBar.Font = new Font("Tahoma", 9.25f);
            m_lblThrouputBar.ForeColor = Color.White;
            m_lblThrouputBar.Location = new Point(0x25, 0);
            m_lblThrouputBar.Name = "m_lblThrouputBar";
            m_lblThrouputBar.Size = new Size(0xae, 0x16);
            m_lblThrouputBar.TabIndex = 0xc6;
            m_lblThrouputBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblFrameLossBar.AvsRegistrationName = null;
            m_lblFrameLossBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblFrameLossBar.ControlIDString = "m_lblRemoteToLocal";
            m_lblFrameLossBar.DisplayState = DisplayState.Pending;
            m_lblFrameLossBar.Font = new Font("Tahoma", 9.25f);
            m_lblFrameLossBar.ForeColor = Color.White;
            m_lblFrameLossBar.Location = new Point(0x183, 0);
            m_lblFrameLossBar.Name = "m_lblFrameLossBar";
            m_lblFrameLossBar.Size = new Size(0xae, 0x16);
            m_lblFrameLossBar.TabIndex = 0xc4;
            m_lblFrameLossBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblBackToBackBar.AvsRegistrationName = null;
            m_lblBackToBackBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblBackToBackBar.ControlIDString = "m_lblLocalToRemote";
            m_lblBackToBackBar.DisplayState = DisplayState.Pending;
            m_lblBackToBackBar.Font = new Font("Tahoma", 9.25f);
            m_lblBackToBackBar.ForeColor = Color.White;
            m_lblBackToBackBar.Location = new Point(0xd4, 0);
            m_lblBackToBackBar.Name = "m_lblBackToBackBar";
            m_lblBackToBackBar.Size = new Size(0xae, 0x16);
            m_lblBackToBackBar.TabIndex = 0xc5;
            m_lblBackToBackBar.TextAlign = ContentAlignment.MiddleCenter;
            // The latency bar is only 85 pixels wide, because latency has a single 70 + 19 pixel
            // column.
            m_lblLatencyBar.AvsRegistrationName = null;
            m_lblLatencyBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblLatencyBar.ControlIDString = "m_lblRemoteToLocal";
            m_lblLatencyBar.DisplayState = DisplayState.Pending;
            m_lblLatencyBar.Font = new Font("Tahoma", 9.25f);
            m_lblLatencyBar.ForeColor = Color.White;
            m_lblLatencyBar.Location = new Point(0x232, 0);
            m_lblLatencyBar.Name = "m_lblLatencyBar";
            m_lblLatencyBar.Size = new Size(0x55, 0x16);
            m_lblLatencyBar.TabIndex = 0xd5;
            m_lblLatencyBar.TextAlign = ContentAlignment.MiddleCenter;
            // Sub-bars sit on the second header row at y 23. Within each test, the R_L image bar
            // sits over the Flow2 column and the L_R image bar over the local column. Throughput
            // L_R is at 37 and R_L at 124, meeting at 123.
            m_lblRtoLBackToBackBar.AvsRegistrationName = null;
            m_lblRtoLBackToBackBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblRtoLBackToBackBar.ControlIDString = "m_lblLocalToRemote";
            m_lblRtoLBackToBackBar.DisplayState = DisplayState.Pending;
            m_lblRtoLBackToBackBar.Font = new Font("Tahoma", 9.25f);
            m_lblRtoLBackToBackBar.ForeColor = Color.White;
            m_lblRtoLBackToBackBar.Image = Resources.R_L;
            m_lblRtoLBackToBackBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lblRtoLBackToBackBar.Location = new Point(0x12b, 0x17);
            m_lblRtoLBackToBackBar.Name = "m_lblRtoLBackToBackBar";
            m_lblRtoLBackToBackBar.Size = new Size(0x57, 0x16);
            m_lblRtoLBackToBackBar.TabIndex = 220;
            m_lblRtoLBackToBackBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lbRtoLlFrameLossBar.AvsRegistrationName = null;
            m_lbRtoLlFrameLossBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lbRtoLlFrameLossBar.ControlIDString = "m_lblLocalToRemote";
            m_lbRtoLlFrameLossBar.DisplayState = DisplayState.Pending;
            m_lbRtoLlFrameLossBar.Font = new Font("Tahoma", 9.25f);
            m_lbRtoLlFrameLossBar.ForeColor = Color.White;
            m_lbRtoLlFrameLossBar.Image = Resources.R_L;
            m_lbRtoLlFrameLossBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lbRtoLlFrameLossBar.Location = new Point(0x1da, 0x17);
            m_lbRtoLlFrameLossBar.Name = "m_lbRtoLlFrameLossBar";
            m_lbRtoLlFrameLossBar.Size = new Size(0x57, 0x16);
            m_lbRtoLlFrameLossBar.TabIndex = 0xde;
            m_lbRtoLlFrameLossBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRFrameLossBar.AvsRegistrationName = null;
            m_lblLtoRFrameLossBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblLtoRFrameLossBar.ControlIDString = "m_lblLocalToRemote";
            m_lblLtoRFrameLossBar.DisplayState = DisplayState.Pending;
            m_lblLtoRFrameLossBar.Font = new Font("Tahoma", 9.25f);
            m_lblLtoRFrameLossBar.ForeColor = Color.White;
            m_lblLtoRFrameLossBar.Image = Resources.L_R;
            m_lblLtoRFrameLossBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRFrameLossBar.Location = new Point(0x183, 0x17);
            m_lblLtoRFrameLossBar.Name = "m_lblLtoRFrameLossBar";
            m_lblLtoRFrameLossBar.Size = new Size(0x56, 0x16);
            m_lblLtoRFrameLossBar.TabIndex = 0xdd;
            m_lblLtoRFrameLossBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblRtoLThrouputBar.AvsRegistrationName = null;
            m_lblRtoLThrouputBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblRtoLThrouputBar.ControlIDString = "m_lblLocalToRemote";
            m_lblRtoLThrouputBar.DisplayState = DisplayState.Pending;
            m_lblRtoLThrouputBar.Font = new Font("Tahoma", 9.25f);
            m_lblRtoLThrouputBar.ForeColor = Color.White;
            m_lblRtoLThrouputBar.Image = Resources.R_L;
            m_lblRtoLThrouputBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lblRtoLThrouputBar.Location = new Point(0x7c, 0x17);
            m_lblRtoLThrouputBar.Name = "m_lblRtoLThrouputBar";
            m_lblRtoLThrouputBar.Size = new Size(0x57, 0x16);
            m_lblRtoLThrouputBar.TabIndex = 0xda;
            m_lblRtoLThrouputBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRlThrouputBar.AvsRegistrationName = null;
            m_lblLtoRlThrouputBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblLtoRlThrouputBar.ControlIDString = "m_lblLocalToRemote";
            m_lblLtoRlThrouputBar.DisplayState = DisplayState.Pending;
            m_lblLtoRlThrouputBar.Font = new Font("Tahoma", 9.25f);
            m_lblLtoRlThrouputBar.ForeColor = Color.White;
            m_lblLtoRlThrouputBar.Image = Resources.L_R;
            m_lblLtoRlThrouputBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRlThrouputBar.Location = new Point(0x25, 0x17);
            m_lblLtoRlThrouputBar.Name = "m_lblLtoRlThrouputBar";
            m_lblLtoRlThrouputBar.Size = new Size(0x56, 0x16);
            m_lblLtoRlThrouputBar.TabIndex = 0xd9;
            m_lblLtoRlThrouputBar.TextAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRBackToBackBar.AvsRegistrationName = null;
            m_lblLtoRBackToBackBar.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblLtoRBackToBackBar.ControlIDString = "m_lblLocalToRemote";
            m_lblLtoRBackToBackBar.DisplayState = DisplayState.Pending;
            m_lblLtoRBackToBackBar.Font = new Font("Tahoma", 9.25f);
            m_lblLtoRBackToBackBar.ForeColor = Color.White;
            m_lblLtoRBackToBackBar.Image = Resources.L_R;
            m_lblLtoRBackToBackBar.ImageAlign = ContentAlignment.MiddleCenter;
            m_lblLtoRBackToBackBar.Location = new Point(0xd4, 0x17);
            m_lblLtoRBackToBackBar.Name = "m_lblLtoRBackToBackBar";
            m_lblLtoRBackToBackBar.Size = new Size(0x56, 0x16);
            m_lblLtoRBackToBackBar.TabIndex = 0xdb;
            m_lblLtoRBackToBackBar.TextAlign = ContentAlignment.MiddleCenter;
            // Sits under the latency bar, in the same 85-pixel width, on the second header row.
            m_lblRoundTrip.AvsRegistrationName = null;
            m_lblRoundTrip.BackColor = Color.FromArgb(15, 0x36, 0x7b);
            m_lblRoundTrip.ControlIDString = "m_lblLocalToRemote";
            m_lblRoundTrip.DisplayState = DisplayState.Pending;
            m_lblRoundTrip.Font = new Font("Tahoma", 9.25f);
            m_lblRoundTrip.ForeColor = Color.White;
            m_lblRoundTrip.Location = new Point(0x232, 0x17);
            m_lblRoundTrip.Name = "m_lblRoundTrip";
            m_lblRoundTrip.Size = new Size(0x55, 0x16);
            m_lblRoundTrip.TabIndex = 0xdf;
            m_lblRoundTrip.TextAlign = ContentAlignment.MiddleCenter;
            // Data rows start at 45, below the two 22-pixel header rows (0 to 21 and 23 to 44).
            int rowY = 0x2d;
            for (int index = 0; index < noOfFrames; index++)
            {
                // DTS row labels use a 9-point font and sit at x 0, one pixel left of the non-DTS
                // position.
                lblFrame[index].AvsRegistrationName = null;
                lblFrame[index].ControlIDString = "Frame" + (index + 1);
                lblFrame[index].DisplayState = DisplayState.Pending;
                lblFrame[index].Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
                lblFrame[index].ForeColor = Color.FromArgb(0, 0, 0);
                lblFrame[index].Location = new Point(0, rowY);
                lblFrame[index].Name = "lblFrame" + (index + 1);
                lblFrame[index].Size = new Size(0x24, 0x15);
                lblFrame[index].TabIndex = 0x11b;
                lblFrame[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(lblFrame[index]);

                // Local value boxes at x 37, 211, 385 and 559 for throughput, back-to-back, frame
                // loss and latency. Each is 70 pixels wide, so its indicator starts at x + 70.
                m_rfrcThrouFrameSize[index].AvsRegistrationName = null;
                m_rfrcThrouFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcThrouFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfrcThrouFrameSize[index].Label = null;
                m_rfrcThrouFrameSize[index].Location = new Point(0x25, rowY);
                m_rfrcThrouFrameSize[index].Name = "m_rfrcThrouFrameSize" + (index + 1);
                m_rfrcThrouFrameSize[index].ReadOnly = true;
                m_rfrcThrouFrameSize[index].Size = new Size(70, 0x15);
                m_rfrcThrouFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcThrouFrameSize[index].TextInputManager = null;
                m_rfrcThrouFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcThrouFrameSize[index]);

                m_rfrcBackToBackFrameSize[index].AvsRegistrationName = null;
                m_rfrcBackToBackFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcBackToBackFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfrcBackToBackFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcBackToBackFrameSize[index].Label = null;
                m_rfrcBackToBackFrameSize[index].Location = new Point(0xd3, rowY);
                m_rfrcBackToBackFrameSize[index].Name = "m_rfrcBackToBackFrameSize" + (index + 1);
                m_rfrcBackToBackFrameSize[index].ReadOnly = true;
                m_rfrcBackToBackFrameSize[index].Size = new Size(70, 0x15);
                m_rfrcBackToBackFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcBackToBackFrameSize[index].TextInputManager = null;
                m_rfrcBackToBackFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcBackToBackFrameSize[index]);

                m_rfrcFrameLossFrameSize[index].AvsRegistrationName = null;
                m_rfrcFrameLossFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcFrameLossFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfrcFrameLossFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcFrameLossFrameSize[index].Label = null;
                m_rfrcFrameLossFrameSize[index].Location = new Point(0x181, rowY);
                m_rfrcFrameLossFrameSize[index].Name = "m_rfrcFrameLossFrameSize" + (index + 1);
                m_rfrcFrameLossFrameSize[index].ReadOnly = true;
                m_rfrcFrameLossFrameSize[index].Size = new Size(70, 0x15);
                m_rfrcFrameLossFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcFrameLossFrameSize[index].TextInputManager = null;
                m_rfrcFrameLossFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcFrameLossFrameSize[index]);

                m_rfrcLatencyFrameSize[index].AvsRegistrationName = null;
                m_rfrcLatencyFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfrcLatencyFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfrcLatencyFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfrcLatencyFrameSize[index].Label = null;
                m_rfrcLatencyFrameSize[index].Location = new Point(0x22f, rowY);
                m_rfrcLatencyFrameSize[index].Name = "m_rfrcLatencyFrameSize" + (index + 1);
                m_rfrcLatencyFrameSize[index].ReadOnly = true;
                m_rfrcLatencyFrameSize[index].Size = new Size(70, 0x15);
                m_rfrcLatencyFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfrcLatencyFrameSize[index].TextInputManager = null;
                m_rfrcLatencyFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfrcLatencyFrameSize[index]);

                //Remote
                m_rfcRemoteThrouFrameSize[index].AvsRegistrationName = null;
                // Flow2 value boxes at x 124, 298 and 472, each placed 87 pixels after its local
                // partner so it falls under the R_L sub-bar.
                m_rfcRemoteThrouFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfcRemoteThrouFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfcRemoteThrouFrameSize[index].Label = null;
                m_rfcRemoteThrouFrameSize[index].Location = new Point(0x7c, rowY);
                m_rfcRemoteThrouFrameSize[index].Name = "m_rfcRemoteThrouFrameSize" + (index + 1);
                m_rfcRemoteThrouFrameSize[index].ReadOnly = true;
                m_rfcRemoteThrouFrameSize[index].Size = new Size(70, 0x15);
                m_rfcRemoteThrouFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfcRemoteThrouFrameSize[index].TextInputManager = null;
                m_rfcRemoteThrouFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteThrouFrameSize[index]);

                m_rfcRemoteBackToBackFrameSize[index].AvsRegistrationName = null;
                m_rfcRemoteBackToBackFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfcRemoteBackToBackFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfcRemoteBackToBackFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfcRemoteBackToBackFrameSize[index].Label = null;
                m_rfcRemoteBackToBackFrameSize[index].Location = new Point(0x12a, rowY);
                m_rfcRemoteBackToBackFrameSize[index].Name = "m_rfcRemoteBackToBackFrameSize" + (index + 1);
                m_rfcRemoteBackToBackFrameSize[index].ReadOnly = true;
                m_rfcRemoteBackToBackFrameSize[index].Size = new Size(70, 0x15);
                m_rfcRemoteBackToBackFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfcRemoteBackToBackFrameSize[index].TextInputManager = null;
                m_rfcRemoteBackToBackFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteBackToBackFrameSize[index]);

                m_rfcRemoteFrameLossFrameSize[index].AvsRegistrationName = null;
                m_rfcRemoteFrameLossFrameSize[index].BorderStyle = BorderStyle.None;
                m_rfcRemoteFrameLossFrameSize[index].ControlIDString = "a200CompUIReadOnlyTextBox1" + (index + 1);
                m_rfcRemoteFrameLossFrameSize[index].DisplayState = DisplayState.Pending;
                m_rfcRemoteFrameLossFrameSize[index].Label = null;
                m_rfcRemoteFrameLossFrameSize[index].Location = new Point(0x1d8, rowY);
                m_rfcRemoteFrameLossFrameSize[index].Name = "m_rfcRemoteFrameLossFrameSize" + (index + 1);
                m_rfcRemoteFrameLossFrameSize[index].ReadOnly = true;
                m_rfcRemoteFrameLossFrameSize[index].Size = new Size(70, 0x15);
                m_rfcRemoteFrameLossFrameSize[index].TextAlign = HorizontalAlignment.Center;
                m_rfcRemoteFrameLossFrameSize[index].TextInputManager = null;
                m_rfcRemoteFrameLossFrameSize[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteFrameLossFrameSize[index]);

                //Result
                m_rfcThrouResult[index].AvsRegistrationName = null;
                // Local throughput indicator at 107 (37 + 70). The local indicators are 19 pixels
                // wide here and have TextVisible on, but every result caption is empty.
                m_rfcThrouResult[index].ControlIDString = "XPassFailIndicator" + (index + 1);
                m_rfcThrouResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcThrouResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcThrouResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcThrouResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcThrouResult[index].ImageVisible = true;
                m_rfcThrouResult[index].Location = new Point(0x6b, rowY);
                m_rfcThrouResult[index].Name = "m_rfcThrouResult" + (index + 1);
                m_rfcThrouResult[index].Result = true;
                m_rfcThrouResult[index].ResultFailText = "";
                m_rfcThrouResult[index].ResultNoneText = "";
                m_rfcThrouResult[index].ResultPassText = "";
                m_rfcThrouResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcThrouResult[index].Size = new Size(0x13, 0x15);
                m_rfcThrouResult[index].TabIndex = 0x1dc;
                m_rfcThrouResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcThrouResult[index].TextVisible = true;
                m_rfcThrouResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcThrouResult[index]);

                // Patch labels in this layout are 19 pixels wide to match the narrower indicators
                // they sit under.
                m_lblPatchThrough[index].AvsRegistrationName = null;
                m_lblPatchThrough[index].ControlIDString = "PatchThrough" + (index + 1);
                m_lblPatchThrough[index].DisplayState = DisplayState.Pending;
                m_lblPatchThrough[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchThrough[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchThrough[index].Location = new Point(0x6b, rowY);
                m_lblPatchThrough[index].Name = "m_lblPatchThrough" + (index + 1);
                m_lblPatchThrough[index].Size = new Size(0x13, 0x15);
                m_lblPatchThrough[index].TabIndex = 0x145;
                m_lblPatchThrough[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchThrough[index]);

                // Back-to-back local indicator at 281 (211 + 70).
                m_rfcBacktoBackResult[index].AvsRegistrationName = null;
                m_rfcBacktoBackResult[index].ControlIDString = "XPassFailIndicator" + (index + 1);
                m_rfcBacktoBackResult[index].DisplayState = DisplayState.Pending;
                m_rfcBacktoBackResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcBacktoBackResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcBacktoBackResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcBacktoBackResult[index].ImageVisible = true;
                m_rfcBacktoBackResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcBacktoBackResult[index].Location = new Point(0x119, rowY);
                m_rfcBacktoBackResult[index].Name = "m_rfcBacktoBackResult" + (index + 1);
                m_rfcBacktoBackResult[index].Result = true;
                m_rfcBacktoBackResult[index].ResultFailText = "";
                m_rfcBacktoBackResult[index].ResultNoneText = "";
                m_rfcBacktoBackResult[index].ResultPassText = "";
                m_rfcBacktoBackResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcBacktoBackResult[index].Size = new Size(0x13, 0x15);
                m_rfcBacktoBackResult[index].TabIndex = 0x1e4;
                m_rfcBacktoBackResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcBacktoBackResult[index].TextVisible = true;
                m_rfcBacktoBackResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcBacktoBackResult[index]);

                m_lblPatchBacktoBack[index].AvsRegistrationName = null;
                m_lblPatchBacktoBack[index].ControlIDString = "PatchBacktoBack" + (index + 1);
                m_lblPatchBacktoBack[index].DisplayState = DisplayState.Pending;
                m_lblPatchBacktoBack[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchBacktoBack[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchBacktoBack[index].Location = new Point(0x119, rowY);
                m_lblPatchBacktoBack[index].Name = "m_lblPatchBacktoBack" + (index + 1);
                m_lblPatchBacktoBack[index].Size = new Size(0x13, 0x15);
                m_lblPatchBacktoBack[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchBacktoBack[index]);

                // Frame-loss local indicator at 455 (385 + 70).
                m_rfcFrameLossResult[index].AvsRegistrationName = null;
                m_rfcFrameLossResult[index].ControlIDString = "XPassFailIndicator" + (index + 1);
                m_rfcFrameLossResult[index].DisplayState = DisplayState.Pending;
                m_rfcFrameLossResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcFrameLossResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcFrameLossResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcFrameLossResult[index].ImageVisible = true;
                m_rfcFrameLossResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcFrameLossResult[index].Location = new Point(0x1c7, rowY);
                m_rfcFrameLossResult[index].Name = "m_rfcFrameLossResult" + (index + 1);
                m_rfcFrameLossResult[index].Result = true;
                m_rfcFrameLossResult[index].ResultFailText = "";
                m_rfcFrameLossResult[index].ResultNoneText = "";
                m_rfcFrameLossResult[index].ResultPassText = "";
                m_rfcFrameLossResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcFrameLossResult[index].Size = new Size(0x13, 0x15);
                m_rfcFrameLossResult[index].TabIndex = 0x1eb;
                m_rfcFrameLossResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcFrameLossResult[index].TextVisible = true;
                m_rfcFrameLossResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcFrameLossResult[index]);

                m_lblPatchFrameLoss[index].AvsRegistrationName = null;
                m_lblPatchFrameLoss[index].ControlIDString = "PatchFrameLoss" + (index + 1);
                m_lblPatchFrameLoss[index].DisplayState = DisplayState.Pending;
                m_lblPatchFrameLoss[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchFrameLoss[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchFrameLoss[index].Location = new Point(0x1c7, rowY);
                m_lblPatchFrameLoss[index].Name = "m_lblPatchFrameLoss" + (index + 1);
                m_lblPatchFrameLoss[index].Size = new Size(0x13, 0x15);
                m_lblPatchFrameLoss[index].TabIndex = 0x145;
                m_lblPatchFrameLoss[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchFrameLoss[index]);

                // Latency indicator at 629 (559 + 70), ending at 648, just inside the page width
                // of 652.
                m_rfcLatencyResult[index].AvsRegistrationName = null;
                m_rfcLatencyResult[index].ControlIDString = "XPassFailIndicator" + (index + 1);
                m_rfcLatencyResult[index].DisplayState = DisplayState.Pending;
                m_rfcLatencyResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcLatencyResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcLatencyResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcLatencyResult[index].ImageVisible = true;
                m_rfcLatencyResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcLatencyResult[index].Location = new Point(0x275, rowY);
                m_rfcLatencyResult[index].Name = "m_rfcLatencyResult" + (index + 1);
                m_rfcLatencyResult[index].Result = true;
                m_rfcLatencyResult[index].ResultFailText = "";
                m_rfcLatencyResult[index].ResultNoneText = "";
                m_rfcLatencyResult[index].ResultPassText = "";
                m_rfcLatencyResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcLatencyResult[index].Size = new Size(0x13, 0x15);
                m_rfcLatencyResult[index].TabIndex = 0x1f2;
                m_rfcLatencyResult[index].TextAlign = ContentAlignment.MiddleRight;
                m_rfcLatencyResult[index].TextVisible = true;
                m_rfcLatencyResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcLatencyResult[index]);

                m_lblPatchLatency[index].AvsRegistrationName = null;
                m_lblPatchLatency[index].ControlIDString = "PatchLatency" + (index + 1);
                m_lblPatchLatency[index].DisplayState = DisplayState.Pending;
                m_lblPatchLatency[index].Font = new Font("Tahoma", 9.25f);
                m_lblPatchLatency[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblPatchLatency[index].Location = new Point(0x275, rowY);
                m_lblPatchLatency[index].Name = "m_lblPatchLatency" + (index + 1);
                m_lblPatchLatency[index].Size = new Size(0x13, 0x15);
                m_lblPatchLatency[index].TabIndex = 0x145;
                m_lblPatchLatency[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblPatchLatency[index]);

                // Flow2 throughput indicator at 194 (124 + 70), ending at 213, next to where the
                // back-to-back local column begins.
                m_rfcRemoteThrouResult[index].AvsRegistrationName = null;
                m_rfcRemoteThrouResult[index].ControlIDString = "XPassFailIndicator" + (index + 1);
                m_rfcRemoteThrouResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcRemoteThrouResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcRemoteThrouResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcRemoteThrouResult[index].ImageVisible = true;
                m_rfcRemoteThrouResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcRemoteThrouResult[index].Location = new Point(0xc2, rowY);
                m_rfcRemoteThrouResult[index].Name = "m_rfcRemoteThrouResult" + (index + 1);
                m_rfcRemoteThrouResult[index].Result = true;
                m_rfcRemoteThrouResult[index].ResultFailText = "";
                m_rfcRemoteThrouResult[index].ResultNoneText = "";
                m_rfcRemoteThrouResult[index].ResultPassText = "";
                m_rfcRemoteThrouResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcRemoteThrouResult[index].Size = new Size(0x13, 0x15);
                m_rfcRemoteThrouResult[index].TabIndex = 0x1f3;
                m_rfcRemoteThrouResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcRemoteThrouResult[index].TextVisible = true;
                m_rfcRemoteThrouResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteThrouResult[index]);

                // The three Flow2 patch labels are given Name and ControlIDString strings built
                // from "PatchLatency". Code that looks a control up by those strings would
                // therefore find these as well as the latency patch label.
                m_lblRemotePatchThrough[index].AvsRegistrationName = null;
                m_lblRemotePatchThrough[index].ControlIDString = "PatchLatency" + (index + 1);
                m_lblRemotePatchThrough[index].DisplayState = DisplayState.Pending;
                m_lblRemotePatchThrough[index].Font = new Font("Tahoma", 9.25f);
                m_lblRemotePatchThrough[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblRemotePatchThrough[index].Location = new Point(0xc2, rowY);
                m_lblRemotePatchThrough[index].Name = "m_lblPatchLatency" + (index + 1);
                m_lblRemotePatchThrough[index].Size = new Size(0x13, 0x15);
                m_lblRemotePatchThrough[index].TabIndex = 0x145;
                m_lblRemotePatchThrough[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblRemotePatchThrough[index]);

                // Flow2 back-to-back indicator at 368 (298 + 70). Text is hidden here, unlike on
                // the local indicators.
                m_rfcRemoteBacktoBackResult[index].AvsRegistrationName = null;
                m_rfcRemoteBacktoBackResult[index].ControlIDString = "RemoteBacktoBackResult" + (index + 1);
                m_rfcRemoteBacktoBackResult[index].DisplayState = DisplayState.Pending;
                m_rfcRemoteBacktoBackResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcRemoteBacktoBackResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcRemoteBacktoBackResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcRemoteBacktoBackResult[index].ImageVisible = true;
                m_rfcRemoteBacktoBackResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcRemoteBacktoBackResult[index].Location = new Point(0x170, rowY);
                m_rfcRemoteBacktoBackResult[index].Name = "m_rfcRemoteBacktoBackResult" + (index + 1);
                m_rfcRemoteBacktoBackResult[index].Result = true;
                m_rfcRemoteBacktoBackResult[index].ResultFailText = "";
                m_rfcRemoteBacktoBackResult[index].ResultNoneText = "";
                m_rfcRemoteBacktoBackResult[index].ResultPassText = "";
                m_rfcRemoteBacktoBackResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcRemoteBacktoBackResult[index].Size = new Size(0x13, 0x15);
                m_rfcRemoteBacktoBackResult[index].TabIndex = 0x200;
                m_rfcRemoteBacktoBackResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcRemoteBacktoBackResult[index].TextVisible = false;
                m_rfcRemoteBacktoBackResult[index].Visible = true;
                m_rfcRemoteBacktoBackResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteBacktoBackResult[index]);

                m_lblRemotePatchBacktoBack[index].AvsRegistrationName = null;
                m_lblRemotePatchBacktoBack[index].ControlIDString = "PatchLatency" + (index + 1);
                m_lblRemotePatchBacktoBack[index].DisplayState = DisplayState.Pending;
                m_lblRemotePatchBacktoBack[index].Font = new Font("Tahoma", 9.25f);
                m_lblRemotePatchBacktoBack[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblRemotePatchBacktoBack[index].Location = new Point(0x170, rowY);
                m_lblRemotePatchBacktoBack[index].Name = "m_lblPatchLatency" + (index + 1);
                m_lblRemotePatchBacktoBack[index].Size = new Size(0x13, 0x15);
                m_lblRemotePatchBacktoBack[index].TabIndex = 0x145;
                m_lblRemotePatchBacktoBack[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblRemotePatchBacktoBack[index]);

                // Flow2 frame-loss indicator at 542 (472 + 70).
                m_rfcRemoteFrameLossResult[index].AvsRegistrationName = null;
                m_rfcRemoteFrameLossResult[index].ControlIDString = "RemoteFrameLossResult" + (index + 1);
                m_rfcRemoteFrameLossResult[index].DisplayState = DisplayState.Pending;
                m_rfcRemoteFrameLossResult[index].Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
                m_rfcRemoteFrameLossResult[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_rfcRemoteFrameLossResult[index].ImageSize = EPassFailImageSize.Size16X16;
                m_rfcRemoteFrameLossResult[index].ImageVisible = true;
                m_rfcRemoteFrameLossResult[index].ImageAlign = ContentAlignment.MiddleRight;
                m_rfcRemoteFrameLossResult[index].Location = new Point(0x21e, rowY);
                m_rfcRemoteFrameLossResult[index].Name = "m_rfcRemoteFrameLossResult" + (index + 1);
                m_rfcRemoteFrameLossResult[index].Result = true;
                m_rfcRemoteFrameLossResult[index].ResultFailText = "";
                m_rfcRemoteFrameLossResult[index].ResultNoneText = "";
                m_rfcRemoteFrameLossResult[index].ResultPassText = "";
                m_rfcRemoteFrameLossResult[index].ResultStatus = EPassFailIndicatorStatus.None;
                m_rfcRemoteFrameLossResult[index].Size = new Size(0x13, 0x15);
                m_rfcRemoteFrameLossResult[index].TextAlign = ContentAlignment.MiddleLeft;
                m_rfcRemoteFrameLossResult[index].TextVisible = false;
                m_rfcRemoteFrameLossResult[index].Visible = true;
                m_rfcRemoteFrameLossResult[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_rfcRemoteFrameLossResult[index]);

                m_lblRemotePatchFrameLoss[index].AvsRegistrationName = null;
                m_lblRemotePatchFrameLoss[index].ControlIDString = "PatchLatency" + (index + 1);
                m_lblRemotePatchFrameLoss[index].DisplayState = DisplayState.Pending;
                m_lblRemotePatchFrameLoss[index].Font = new Font("Tahoma", 9.25f);
                m_lblRemotePatchFrameLoss[index].ForeColor = Color.FromArgb(0, 0, 0);
                m_lblRemotePatchFrameLoss[index].Location = new Point(0x21e, rowY);
                m_lblRemotePatchFrameLoss[index].Name = "m_lblPatchLatency" + (index + 1);
                m_lblRemotePatchFrameLoss[index].Size = new Size(0x13, 0x15);
                m_lblRemotePatchFrameLoss[index].TabIndex = 0x145;
                m_lblRemotePatchFrameLoss[index].BackColor = ((index % 2) != 0) ? m_LightColor : m_DarkColor;
                Controls.Add(m_lblRemotePatchFrameLoss[index]);

                // Same 23-pixel pitch as the single-column layout. Index 3 starts at 45 + 3 × 23 =
                // 114 and, being odd, uses the light colour. Index 6 ends at 204, inside the
                // height of 205.
                rowY += 0x17;
            }
            // Header labels go in after the rows. None of them overlaps a data row, so this order
            // has no effect on what is drawn.
            Controls.Add(m_lblRtoLThrouputBar);
            Controls.Add(m_lblLtoRlThrouputBar);
            Controls.Add(m_lblRoundTrip);
            Controls.Add(m_lbRtoLlFrameLossBar);
            Controls.Add(m_lblLtoRFrameLossBar);
            Controls.Add(m_lblThrouputBar);
            Controls.Add(m_lblRtoLBackToBackBar);
            Controls.Add(m_lblLtoRBackToBackBar);
            Controls.Add(m_lblLatencyBar);
            Controls.Add(m_lblFrameLossBar);
            Controls.Add(m_lblBackToBackBar);

            // A page of 652 × 205 pixels holds both header rows and seven data rows.
            // ResumeLayout(false) balances the SuspendLayout from InitializeComponent.
            Name = "DTS_TempControl";
            Size = new Size(0x28c, 0xcd);
            ResumeLayout(false);
        }

        // Methods
        public void SetRfc2544ThroughputFrameSizeResultControls(int numberOfFrames, int mLayerSelectedindex, SuiConversionEthernet.PortSpeed speed, BandwidthRateUnit m_rfcResultUnit, Rfc2544ThroughputPageModel m_rfc2544ThroughputPageModel, ExpertModeRfc2544ThroughputPageModel m_expertModeRfc2544ThroughputPageModel, Rfc2544OverviewPageModel m_rfc2544OverviewPageModel, DisplayState m_throughputState)
        {
            // Fills the throughput columns. It first turns the selected BandwidthRateUnit into an
            // RfcUnits value and titles the throughput bar. Then, unless throughput is read-only,
            // it reads per row an average result for the chosen layer (0 → Layer1, 1 → Layer2, 2 →
            // Layer3) and the threshold verdict. The frame size under test is read once, before
            // the loop, so each row can tell whether it is the one still being measured.
            SuiConversionEthernet.Rfc2544UserFrameSize currentFrameSize = m_rfc2544ThroughputPageModel.CurrentFrameSizeTyped.Value;
            DisplayState frameSizeState = m_rfc2544ThroughputPageModel.CurrentFrameSizeTyped.DisplayState;
            // Any BandwidthRateUnit other than the four matched below leaves this as
            // default(RfcUnits), the member whose underlying value is zero.
            SuiConversionEthernet.RfcUnits units = default(SuiConversionEthernet.RfcUnits);
            switch (m_rfcResultUnit)
            {

                case BandwidthRateUnit.Percent:
                    units = SuiConversionEthernet.RfcUnits.Percent;
                    break;

                case BandwidthRateUnit.Mbps:
                    units = SuiConversionEthernet.RfcUnits.Mbps;
                    break;

                case BandwidthRateUnit.Gbps:
                    units = SuiConversionEthernet.RfcUnits.Gbps;
                    break;

                case BandwidthRateUnit.fps:
                    units = SuiConversionEthernet.RfcUnits.fps;
                    break;

            }

            // Convert.ToString on the enum yields the member name, for example "Mbps". The string
            // loader uses that name as a key to get the unit text shown in brackets on the bar.
            string unitName = m_rfc2544ThroughputPageModel.StringLoader.GetRfcUnitItem(Convert.ToString(units));
            m_lblThrouputBar.Text = String.Format("{0} ({1})", m_rfc2544OverviewPageModel.StringLoader.ThroughputStatus, unitName);

            // When throughput is ReadOnly only the bar title changes. Row cells, indicators and
            // the test-status fields keep their previous values.
            if (m_throughputState != DisplayState.ReadOnly)
            {
                // Refreshed on every call, so the throughput, back-to-back and frame-loss methods
                // each see the overview model's current dual and remote settings.
                m_dualTestStatus = m_rfc2544OverviewPageModel.DualTestStatusTyped.Value;
                m_remoteTestStatus = m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value;
                for (int index = 0; index < numberOfFrames; index++)
                {
                    // Row index and frame size are tied by a plain cast: row 0 reads the enum
                    // member with value 0, and so on.
                    SuiConversionEthernet.Rfc2544UserFrameSize filter = (SuiConversionEthernet.Rfc2544UserFrameSize)index;
                    IThresholdStatisticModelElement localThreshold = m_expertModeRfc2544ThroughputPageModel.GetThresholdStatisticModelElementTyped(filter);
                    // The Flow2 threshold is fetched for every row even in single-column mode, but
                    // the single-column branch never reads it.
                    IThresholdStatisticModelElement remoteThreShold = m_expertModeRfc2544ThroughputPageModel.GetThresholdStatisticModelElementTyped(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter);

                    // The paired branch needs dual on and remote off. Every other combination
                    // writes only the local column.
                    if (m_dualTestStatus && !m_remoteTestStatus)
                    {
                        IRFC2544ResultModelElement rfcModelElementAverage = m_rfc2544ThroughputPageModel.GetAverageResultModelElement(filter);
                        IRFC2544ResultModelElement remoteRfcModelElementAverage = m_rfc2544ThroughputPageModel.GetAverageResultModelElement(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter);
                        // If either average is missing, the row's text boxes keep their previous
                        // text and display state. m_isStatusMsg also keeps its last value, which
                        // the threshold step below then uses.
                        if (rfcModelElementAverage != null && remoteRfcModelElementAverage != null)
                        {
                            // The row that matches the frame size under test, while that frame
                            // size is Pending or Editable, shows the model's status message
                            // instead of a value. Example: with frame size 2 Pending, row 2 shows
                            // the message and rows 0, 1, 3… show their averages.
                            if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                            {
                                this.SetDisplayState(m_rfcRemoteThrouFrameSize, frameSizeState, index);
                                m_rfcRemoteThrouFrameSize[index].Text = m_rfc2544ThroughputPageModel.StatusMessage.Value;

                                this.SetDisplayState(m_rfrcThrouFrameSize, frameSizeState, index);
                                m_rfrcThrouFrameSize[index].Text = m_rfc2544ThroughputPageModel.StatusMessage.Value;
                                m_isStatusMsg = true;
                            }
                            else
                            {
                                // Indices 0 and 2 share one block: Layer1 unless the index is 2,
                                // then Layer3. Index 1 reads Layer2. In this branch any other
                                // index writes nothing to the row.
                                if ((mLayerSelectedindex == 0) || (mLayerSelectedindex == 2))
                                {
                                    SuiConversionEthernet.Rfc2544Layer Layer = SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1;
                                    if (mLayerSelectedindex == 2)
                                    {
                                        Layer = SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer3;
                                    }
                                    SetDisplayState(m_rfcRemoteThrouFrameSize, remoteRfcModelElementAverage.DisplayState, index);
                                    m_rfcRemoteThrouFrameSize[index].Text = remoteRfcModelElementAverage.GetValue(speed, units, Layer);
                                    SetDisplayState(m_rfrcThrouFrameSize, rfcModelElementAverage.DisplayState, index);
                                    m_rfrcThrouFrameSize[index].Text = rfcModelElementAverage.GetValue(speed, units, Layer);
                                    m_isStatusMsg = false;
                                }
                                else if (mLayerSelectedindex == 1)
                                {
                                    SetDisplayState(m_rfcRemoteThrouFrameSize, remoteRfcModelElementAverage.DisplayState, index);
                                    m_rfcRemoteThrouFrameSize[index].Text = remoteRfcModelElementAverage.GetValue(speed, units, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    SetDisplayState(m_rfrcThrouFrameSize, rfcModelElementAverage.DisplayState, index);
                                    m_rfrcThrouFrameSize[index].Text = rfcModelElementAverage.GetValue(speed, units, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    m_isStatusMsg = false;
                                }
                            }
                        }
                        // Each indicator's status is replaced only when its own threshold exists.
                        // SetResultStatus still runs for both columns, so a column without a
                        // threshold is re-evaluated from the status its indicator already held.
                        if (remoteThreShold != null || localThreshold != null)
                        {
                            if (localThreshold != null)
                            {
                                m_rfcThrouResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                            }
                            this.SetResultStatus(m_rfrcThrouFrameSize, m_rfcThrouResult, index, m_isStatusMsg);
                            if (remoteThreShold != null)
                            {
                                m_rfcRemoteThrouResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(remoteThreShold.GetValueType("Average"));

                            }
                            this.SetResultStatus(m_rfcRemoteThrouFrameSize, m_rfcRemoteThrouResult, index, m_isStatusMsg);
                        }
                    }
                    else
                    {
                        // Single-column path: only the local average and local threshold are used.
                        // A null element leaves the row's cells and m_isStatusMsg untouched and
                        // also skips the threshold step.
                        IRFC2544ResultModelElement rfcModelElement = m_rfc2544ThroughputPageModel.GetAverageResultModelElement(filter);
                        if (rfcModelElement != null)
                        {
                            if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                            {
                                this.SetDisplayState(m_rfrcThrouFrameSize, frameSizeState, index);
                                m_rfrcThrouFrameSize[index].Text = m_rfc2544ThroughputPageModel.StatusMessage.Value;
                                m_isStatusMsg = true;
                            }
                            else
                            {
                                // Here index 0 reads Layer1, index 1 reads Layer2, and every other
                                // index reads Layer3.
                                if (mLayerSelectedindex == 0)
                                {
                                    SetDisplayState(m_rfrcThrouFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcThrouFrameSize[index].Text = rfcModelElement.GetValue(speed, units, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);
                                    m_isStatusMsg = false;
                                }
                                else if (mLayerSelectedindex == 1)
                                {
                                    SetDisplayState(m_rfrcThrouFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcThrouFrameSize[index].Text = rfcModelElement.GetValue(speed, units, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    m_isStatusMsg = false;
                                }
                                else
                                {
                                    SetDisplayState(m_rfrcThrouFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcThrouFrameSize[index].Text = rfcModelElement.GetValue(speed, units, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer3);
                                    m_isStatusMsg = false;
                                }
                            }

                            // Without a local threshold the indicator keeps its previous status
                            // and display state, and the value text keeps its previous colour.
                            if (localThreshold != null)
                            {
                                m_rfcThrouResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                                this.SetResultStatus(m_rfrcThrouFrameSize, m_rfcThrouResult, index, m_isStatusMsg);

                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the back-to-back columns in the same order as the throughput method. The unit
        /// arrives already as RfcUnits, so there is no conversion switch, and the layer index maps
        /// 0 → Layer1, 1 → Layer2, anything else → Layer3 in both branches. Nothing happens to the
        /// rows when back-to-back is ReadOnly.
        /// </summary>
        public void SetRfc2544BackToBackFrameSizeResultControls(int NumberOfFrames, int m_layerSelectedindex, SuiConversionEthernet.PortSpeed speed, SuiConversionEthernet.RfcUnits m_rfcResultUnit, Rfc2544BackToBackPageModel m_rfc2544BackToBackPageModel, ExpertModeRfc2544BackToBackPageModel m_expertModeRfc2544BackToBackPageModel, Rfc2544OverviewPageModel m_rfc2544OverviewPageModel, DisplayState m_backToBackState)
            {
            SuiConversionEthernet.Rfc2544UserFrameSize currentFrameSize = m_rfc2544BackToBackPageModel.CurrentFrameSizeTyped.Value;
            DisplayState frameSizeState = m_rfc2544BackToBackPageModel.CurrentFrameSizeTyped.DisplayState;            
            // The unit's member name is the string-loader key, as for throughput, and the bar text
            // becomes "status (unit)".
            string unitName = m_rfc2544BackToBackPageModel.StringLoader.GetRfcUnitItem(Convert.ToString(m_rfcResultUnit));
            m_lblBackToBackBar.Text = String.Format("{0} ({1})", m_rfc2544OverviewPageModel.StringLoader.BackToBackStatus, unitName);

            if (m_backToBackState != DisplayState.ReadOnly)
            {
                m_dualTestStatus = m_rfc2544OverviewPageModel.DualTestStatusTyped.Value;
                m_remoteTestStatus = m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value;
                for (int index = 0; index < NumberOfFrames; index++)
                {
                    SuiConversionEthernet.Rfc2544UserFrameSize filter = (SuiConversionEthernet.Rfc2544UserFrameSize)index;
                    IThresholdStatisticModelElement localThreshold = m_expertModeRfc2544BackToBackPageModel.GetThresholdStatisticModelElementTyped(filter);
                    IThresholdStatisticModelElement remoteThreShold = m_expertModeRfc2544BackToBackPageModel.GetThresholdStatisticModelElementTyped(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter);
                    m_rfc2544BackToBackPageModel.GetFrameSizeModelElement(filter);
                    // Paired local/Flow2 path, taken only when dual test is on and remote test is
                    // off.
                    if (m_dualTestStatus && !m_remoteTestStatus)
                    {
                        IRFC2544ResultModelElement rfcModelElementAverage = m_rfc2544BackToBackPageModel.GetAverageResultModelElement(filter);
                        IRFC2544ResultModelElement remoteRfcModelElementAverage = m_rfc2544BackToBackPageModel.GetAverageResultModelElement(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter);

                        if (rfcModelElementAverage != null && remoteRfcModelElementAverage != null)
                        {
                            // The status message replaces both the local and the Flow2 value in
                            // the row whose frame size is currently Pending or Editable, and marks
                            // m_isStatusMsg so SetResultStatus keeps the text black.
                            if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                            {
                                this.SetDisplayState(m_rfrcBackToBackFrameSize, frameSizeState, index);
                                m_rfrcBackToBackFrameSize[index].Text = m_rfc2544BackToBackPageModel.StatusMessage.Value;

                                this.SetDisplayState(m_rfcRemoteBackToBackFrameSize, frameSizeState, index);
                                m_rfcRemoteBackToBackFrameSize[index].Text = m_rfc2544BackToBackPageModel.StatusMessage.Value;
                                m_isStatusMsg = true;
                            }
                            else
                            {
                                // Unlike the dual throughput branch, any index other than 0 or 1
                                // falls through to Layer3 here.
                                if (m_layerSelectedindex == 0)
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElementAverage.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);

                                    this.SetDisplayState(m_rfcRemoteBackToBackFrameSize, remoteRfcModelElementAverage.DisplayState, index);
                                    m_rfcRemoteBackToBackFrameSize[index].Text = remoteRfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);
                                    m_isStatusMsg = false;
                                }
                                else if (m_layerSelectedindex == 1)
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElementAverage.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    this.SetDisplayState(m_rfcRemoteBackToBackFrameSize, remoteRfcModelElementAverage.DisplayState, index);
                                    m_rfcRemoteBackToBackFrameSize[index].Text = remoteRfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    m_isStatusMsg = false;
                                }
                                else
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElementAverage.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer3);
                                    this.SetDisplayState(m_rfcRemoteBackToBackFrameSize, remoteRfcModelElementAverage.DisplayState, index);
                                    m_rfcRemoteBackToBackFrameSize[index].Text = remoteRfcModelElementAverage.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer3);
                                    m_isStatusMsg = false;
                                }
                            }
                        }

                        // As in the throughput and frame-loss methods, each threshold is read
                        // only when it exists.
                        if (remoteThreShold != null || localThreshold != null )
                        {
                            if (localThreshold != null)
                            {
                                m_rfcBacktoBackResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                            }
                            // Runs once either threshold exists. If only the Flow2 threshold
                            // exists, the local indicator is judged on whatever status it already
                            // held.
                            this.SetResultStatus(m_rfrcBackToBackFrameSize, m_rfcBacktoBackResult, index, m_isStatusMsg);

                            if (remoteThreShold != null)
                            {
                                m_rfcRemoteBacktoBackResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(remoteThreShold.GetValueType("Average"));
                            }
                            this.SetResultStatus(m_rfcRemoteBackToBackFrameSize, m_rfcRemoteBacktoBackResult, index, m_isStatusMsg);

                        }

                    }
                    else
                    {
                        // Single-column path. A null element skips the value update but not the
                        // threshold check that follows.
                        IRFC2544ResultModelElement rfcModelElement = m_rfc2544BackToBackPageModel.GetAverageResultModelElement(filter);
                        if (rfcModelElement != null)
                        {
                            if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                            {
                                this.SetDisplayState(m_rfrcBackToBackFrameSize, frameSizeState, index);
                                m_rfrcBackToBackFrameSize[index].Text = m_rfc2544BackToBackPageModel.StatusMessage.Value;
                                m_isStatusMsg = true;
                            }
                            else
                            {
                                if (m_layerSelectedindex == 0)
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElement.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer1);
                                    m_isStatusMsg = false;
                                }
                                else if (m_layerSelectedindex == 1)
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElement.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer2);
                                    m_isStatusMsg = false;
                                }
                                else
                                {
                                    this.SetDisplayState(m_rfrcBackToBackFrameSize, rfcModelElement.DisplayState, index);
                                    m_rfrcBackToBackFrameSize[index].Text = rfcModelElement.GetValue(speed, m_rfcResultUnit, SuiConversionEthernet.Rfc2544Layer.Rfc2544Layer3);
                                    m_isStatusMsg = false;
                                }
                            }

                            // The indicator first copies the value box's display state. If a local
                            // threshold exists, SetResultStatus then overwrites it with Editable
                            // or Unsupported, so the copy lasts only when there is no threshold.
                            m_rfcBacktoBackResult[index].DisplayState = m_rfrcBackToBackFrameSize[index].DisplayState;
                        }
                        // Sits outside the null check above, so a row with no average element can
                        // still get a new verdict and colour from its threshold.
                        if (localThreshold != null)
                        {
                            m_rfcBacktoBackResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                            this.SetResultStatus(m_rfrcBackToBackFrameSize, m_rfcBacktoBackResult, index, m_isStatusMsg);

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills the frame-loss columns in the same pattern, but the unit is always percent and
        /// values come from per-frame-size result elements indexed by stepIndex. There is no layer
        /// choice and no null test on the element. Each row reads GetAverageDisplayState and
        /// GetAverageValue for the same step.
        /// </summary>
        public void SetRfc2544FrameLossFrameSizeResultControls(int numberOfFrames, int stepIndex, SuiConversionEthernet.PortSpeed speed, Rfc2544FrameLossPageModel m_rfc2544FrameLossPageModel, ExpertModeRfc2544FrameLossPageModel m_expertModeRfc2544FrameLossPageModel, Rfc2544OverviewPageModel m_rfc2544OverviewPageModel, DisplayState m_frameLossState)
        {
            SuiConversionEthernet.Rfc2544UserFrameSize currentFrameSize = m_rfc2544FrameLossPageModel.CurrentFrameSizeTyped.Value;
            DisplayState frameSizeState = m_rfc2544FrameLossPageModel.CurrentFrameSizeTyped.DisplayState;
            // Frame loss is always titled in percent, whatever unit the other tests use.
            string unitName = m_rfc2544FrameLossPageModel.StringLoader.UnitPercent;
            m_lblFrameLossBar.Text = String.Format("{0} ({1})", m_rfc2544OverviewPageModel.StringLoader.FrameLossStatus, unitName);

            if (m_frameLossState != DisplayState.ReadOnly)
            {
                m_dualTestStatus = m_rfc2544OverviewPageModel.DualTestStatusTyped.Value;
                m_remoteTestStatus = m_rfc2544OverviewPageModel.RemoteTestStatusTyped.Value;

                for (int index = 0; index < numberOfFrames; index++)
                {
                    SuiConversionEthernet.Rfc2544UserFrameSize filter = (SuiConversionEthernet.Rfc2544UserFrameSize)index;
                    IThresholdStatisticModelElement localThreshold = m_expertModeRfc2544FrameLossPageModel.GetThresholdStatisticModelElementTyped(filter);
                    IThresholdStatisticModelElement remoteThreShold = m_expertModeRfc2544FrameLossPageModel.GetThresholdStatisticModelElementTyped(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter);
                    if (m_dualTestStatus && !m_remoteTestStatus)
                    {
                        // Frame loss has no null guard, so the status-message test comes first:
                        // the row under test shows the model's message in both columns.
                        if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                        {
                            this.SetDisplayState(m_rfcRemoteFrameLossFrameSize, frameSizeState, index);
                            m_rfcRemoteFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.StatusMessage.Value;

                            this.SetDisplayState(m_rfrcFrameLossFrameSize, frameSizeState, index);
                            m_rfrcFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.StatusMessage.Value;
                            m_isStatusMsg = true;
                        }
                        else
                        {
                            // The element is fetched separately for the display state and for the
                            // value, and both reads use the same stepIndex. For example, stepIndex
                            // 0 reads the first step's average for this frame size.
                            SetDisplayState(m_rfrcFrameLossFrameSize, m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(filter).GetAverageDisplayState(stepIndex), index);
                            m_rfrcFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(filter).GetAverageValue(stepIndex);

                            // The Flow2 element is looked up with Rfc2544FlowDirectionFlow2 and
                            // the same frame-size filter and step.
                            SetDisplayState(m_rfcRemoteFrameLossFrameSize, m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter).GetAverageDisplayState(stepIndex), index);
                            m_rfcRemoteFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(SuiConversionEthernet.Rfc2544FlowDirection.Rfc2544FlowDirectionFlow2, filter).GetAverageValue(stepIndex);
                            m_isStatusMsg = false;
                        }

                        // Same rule as throughput: both columns are re-evaluated once either
                        // threshold exists, and a column without a threshold keeps its indicator's
                        // previous status.
                        if (remoteThreShold != null || localThreshold != null)
                        {
                            if (localThreshold != null)
                            {
                                m_rfcFrameLossResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                            }
                            this.SetResultStatus(m_rfrcFrameLossFrameSize, m_rfcFrameLossResult, index, m_isStatusMsg);
                            if(remoteThreShold != null)
                            {
                                m_rfcRemoteFrameLossResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(remoteThreShold.GetValueType("Average"));
                            }
                            
                            this.SetResultStatus(m_rfcRemoteFrameLossFrameSize, m_rfcRemoteFrameLossResult, index, m_isStatusMsg);
                        }
                    }
                    else
                    {
                        if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                        {
                            this.SetDisplayState(m_rfrcFrameLossFrameSize, frameSizeState, index);
                            m_rfrcFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.StatusMessage.Value;
                            m_isStatusMsg = true;
                        }
                        else
                        {
                            SetDisplayState(m_rfrcFrameLossFrameSize, m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(filter).GetAverageDisplayState(stepIndex), index);
                            m_rfrcFrameLossFrameSize[index].Text = m_rfc2544FrameLossPageModel.GetRFC2544FrameLossResultModelElement(filter).GetAverageValue(stepIndex);
                            m_isStatusMsg = false;
                        }

                        // The indicator takes the value box's display state on every row.
                        // SetResultStatus below replaces it only when a local threshold exists.
                        m_rfcFrameLossResult[index].DisplayState = m_rfrcFrameLossFrameSize[index].DisplayState;

                        if (localThreshold != null)
                        {
                            m_rfcFrameLossResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                            this.SetResultStatus(m_rfrcFrameLossFrameSize, m_rfcFrameLossResult, index, m_isStatusMsg);


                        }

                    }
                }
            }
        }

        /// <summary>
        /// Fills the single latency column. It titles the latency bar with the selected latency
        /// unit and sets the round-trip label. Then, unless latency is read-only, it writes each
        /// row's average for the selected latency mode and unit, and its threshold verdict. Latency
        /// has no Flow2 column, so the dual and remote fields are neither read nor changed here.
        /// </summary>
        public void SetRfc2544LatencyFrameSizeResultControls(int NumberOfFrames, SuiSetting<int> m_rfcResultMode, SuiConversionEthernet.PortSpeed speed, SuiSetting<int> m_rfcResultUnit, Rfc2544LatencyPageModel m_rfc2544LatencyPageModel, ExpertModeRfc2544LatencyPageModel m_expertModeRfc2544LatencyPageModel, Rfc2544OverviewPageModel m_rfc2544OverviewPageModel, DisplayState m_latencyState)
        {
            SuiConversionEthernet.Rfc2544UserFrameSize currentFrameSize = m_rfc2544LatencyPageModel.CurrentFrameSizeTyped.Value;
            DisplayState frameSizeState = m_rfc2544LatencyPageModel.CurrentFrameSizeTyped.DisplayState;
            // The unit setting's integer is cast to RfcLatencyResultsUnits, and its member name
            // keys the string loader, as the other methods do with RfcUnits.
            string unitName = m_rfc2544LatencyPageModel.StringLoader.GetRfcUnitItem(Convert.ToString((SuiConversionEthernet.RfcLatencyResultsUnits)m_rfcResultUnit.Value));
            m_lblLatencyBar.Text = String.Format("{0} ({1})", m_rfc2544OverviewPageModel.StringLoader.LatencyStatus, unitName);

            // Set before the read-only check, so the round-trip sub-header is labelled even when
            // no rows are updated.
            m_lblRoundTrip.Text = m_rfc2544OverviewPageModel.StringLoader.RoundTrip;
            if (m_latencyState != DisplayState.ReadOnly)
            {
                for (int index = 0; index < NumberOfFrames; index++)
                {
                    SuiConversionEthernet.Rfc2544UserFrameSize filter = (SuiConversionEthernet.Rfc2544UserFrameSize)index;
                    IThresholdStatisticModelElement localThreshold = m_expertModeRfc2544LatencyPageModel.GetThresholdStatisticModelElementTyped(filter);
                    IRFC2544LatencyResultsModelElement rfcModelElement = m_rfc2544LatencyPageModel.GetAverageResultModelElement(filter);
                    if (rfcModelElement != null)
                    {
                        if ((((frameSizeState == DisplayState.Pending) || (frameSizeState == DisplayState.Editable)) && (currentFrameSize == filter)))
                        {
                            this.SetDisplayState(m_rfrcLatencyFrameSize, frameSizeState, index);
                            m_rfrcLatencyFrameSize[index].Text = m_rfc2544LatencyPageModel.StatusMessage.Value;
                            m_isStatusMsg = true;
                        }
                        else
                        {
                            this.SetDisplayState(m_rfrcLatencyFrameSize, rfcModelElement.DisplayState, index);
                            // Both settings are cast from their stored integers: the mode to
                            // Rfc2544LatencyMode and the unit to RfcLatencyResultsUnits. GetValue
                            // uses them to format the value.
                            m_rfrcLatencyFrameSize[index].Text = rfcModelElement.GetValue((SuiConversionEthernet.Rfc2544LatencyMode)m_rfcResultMode.Value, (SuiConversionEthernet.RfcLatencyResultsUnits)m_rfcResultUnit.Value);
                            m_isStatusMsg = false;
                        }
                    }

                    // Runs even when the result element is null. The indicator then copies
                    // whatever display state the value box already had.
                    m_rfcLatencyResult[index].DisplayState = m_rfrcLatencyFrameSize[index].DisplayState;
                    if (localThreshold != null)
                    {
                        m_rfcLatencyResult[index].ResultStatus = A200CompUIConvert.ConvertToEPassFailIndicatorStatus(localThreshold.GetValueType("Average"));
                        this.SetResultStatus(m_rfrcLatencyFrameSize, m_rfcLatencyResult, index, m_isStatusMsg);


                    }
                }
            }
        }

        /// <summary>
        /// Applies one row's verdict. The indicator's DisplayState becomes Editable only on Fail
        /// and Unsupported otherwise. The value text turns red on Fail unless it is showing the
        /// status message. Example: Fail with a measured value gives red text and an Editable
        /// indicator; Fail with isStatusMsg true gives black text; Pass or None gives black text
        /// and an Unsupported indicator.
        /// </summary>
        public void SetResultStatus(A200CompUIReadOnlyTextBox[] testFrameSize, A200CompUIPassFailIndicator[] testResult, int index, bool isStatusMsg)
        {
            // Only Fail is tested. Pass and None both take the else branch.
            if (testResult[index].ResultStatus == EPassFailIndicatorStatus.Fail)
            {
                // A failing verdict beside a status message keeps the text black, so the message
                // is not coloured as a failed value.
                if (!isStatusMsg)
                {
                    testFrameSize[index].ForeColor = System.Drawing.Color.Red;
                    testResult[index].DisplayState = DisplayState.Editable;
                }
                else
                {
                    testFrameSize[index].ForeColor = Color.Black;
                    testResult[index].DisplayState = DisplayState.Editable;
                }

            }
            else
            {
                // Every non-failing verdict resets the text to black, clearing red left by an
                // earlier failing update of the same row.
                testResult[index].DisplayState = DisplayState.Unsupported;
                testFrameSize[index].ForeColor = System.Drawing.Color.Black;

            }
        }

        /// <summary>
        /// Copies a model display state to one value box, turning Unsupported into ReadOnly.
        /// Example: Pending stays Pending, Unsupported becomes ReadOnly. Only text boxes go through
        /// this mapping; indicators are set directly or by SetResultStatus.
        /// </summary>
        public void SetDisplayState(A200CompUIReadOnlyTextBox[] testFrameSize, DisplayState displayState, int index)
        {
            testFrameSize[index].DisplayState = (displayState == DisplayState.Unsupported) ? DisplayState.ReadOnly : displayState;
        }

        /// <summary>
        /// Creates a fresh control in slot 0 to noofFrames − 1 of every per-row array, remote ones
        /// included, whichever layout is used later. A value above seven exceeds the arrays
        /// allocated in InitializeComponent. Calling it again replaces the instances; the old ones
        /// are not removed from Controls here.
        /// </summary>
        public void CreateFrameControls(int noofFrames)
        {
            for (int index = 0; index < noofFrames; index++)
            {
                m_rfrcLatencyFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfrcFrameLossFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfrcBackToBackFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfrcThrouFrameSize[index] = new A200CompUIReadOnlyTextBox();
                lblFrame[index] = new A200CompUILabel();
                m_rfcRemoteThrouFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfcRemoteBackToBackFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfcRemoteFrameLossFrameSize[index] = new A200CompUIReadOnlyTextBox();
                m_rfcThrouResult[index] = new A200CompUIPassFailIndicator();
                m_rfcBacktoBackResult[index] = new A200CompUIPassFailIndicator();
                m_rfcFrameLossResult[index] = new A200CompUIPassFailIndicator();
                m_rfcLatencyResult[index] = new A200CompUIPassFailIndicator();
                m_rfcRemoteThrouResult[index] = new A200CompUIPassFailIndicator();
                m_rfcRemoteBacktoBackResult[index] = new A200CompUIPassFailIndicator();
                m_rfcRemoteFrameLossResult[index] = new A200CompUIPassFailIndicator();
                m_lblPatchThrough[index] = new A200CompUILabel();
                m_lblPatchBacktoBack[index] = new A200CompUILabel();
                m_lblPatchFrameLoss[index] = new A200CompUILabel();
                m_lblPatchLatency[index] = new A200CompUILabel();
                m_lblRemotePatchThrough[index] = new A200CompUILabel();
                m_lblRemotePatchBacktoBack[index] = new A200CompUILabel();
                m_lblRemotePatchFrameLoss[index] = new A200CompUILabel();
            }
        }

        /// <summary>
        /// Write-only overrides of the four header bar texts. Each Set...ResultControls call
        /// rewrites its own bar, so text set here lasts only until that method runs again.
        /// </summary>
        public string ThroughputBarText
        {
            set
            {
                this.m_lblThrouputBar.Text = value;
            }
        }

        public string BacktoBackBarText
        {
            set
            {
                this.m_lblBackToBackBar.Text = value;
            }
        }

        public string FrameLossBarText
        {
            set
            {
                this.m_lblFrameLossBar.Text = value;
            }
        }

        public string LatencyBarText
        {
            set
            {
                this.m_lblLatencyBar.Text = value;
            }
        }



        /// <summary>
        /// Standard WinForms dispose pattern: the components container is released only on an
        /// explicit dispose and only if it was assigned, then the base control disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the eleven header labels and allocates every per-row array with seven empty
        /// slots. It then suspends layout, which stays suspended until InitializeNonDTSControl or
        /// InitializeDTSControls calls ResumeLayout(false).
        /// </summary>
        private void InitializeComponent()
        {
            this.m_lblThrouputBar = new A200CompUILabel();
            this.m_lblFrameLossBar = new A200CompUILabel();
            this.m_lblBackToBackBar = new A200CompUILabel();
            this.m_lblLatencyBar = new A200CompUILabel();
            this.m_lblRtoLBackToBackBar = new A200CompUILabel();
            this.m_lbRtoLlFrameLossBar = new A200CompUILabel();
            this.m_lblLtoRFrameLossBar = new A200CompUILabel();
            this.m_lblRoundTrip = new A200CompUILabel();
            this.m_lblRtoLThrouputBar = new A200CompUILabel();
            this.m_lblLtoRlThrouputBar = new A200CompUILabel();
            this.m_lblLtoRBackToBackBar = new A200CompUILabel();
           
            this.m_rfrcLatencyFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfrcFrameLossFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfrcBackToBackFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfrcThrouFrameSize = new A200CompUIReadOnlyTextBox[7];

            this.m_rfcThrouResult = new A200CompUIPassFailIndicator[7];
            this.m_rfcBacktoBackResult = new A200CompUIPassFailIndicator[7];
            this.m_rfcFrameLossResult = new A200CompUIPassFailIndicator[7];
            this.lblFrame = new A200CompUILabel[7];
            this.m_rfcRemoteThrouFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfcRemoteBackToBackFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfcRemoteFrameLossFrameSize = new A200CompUIReadOnlyTextBox[7];
            this.m_rfcRemoteThrouResult = new A200CompUIPassFailIndicator[7];
            this.m_rfcRemoteBacktoBackResult = new A200CompUIPassFailIndicator[7];
            this.m_rfcRemoteFrameLossResult = new A200CompUIPassFailIndicator[7];
            this.m_rfcLatencyResult = new A200CompUIPassFailIndicator[7];
            this.m_lblPatchThrough = new A200CompUILabel[7];
            this.m_lblPatchBacktoBack = new A200CompUILabel[7];
            this.m_lblPatchFrameLoss = new A200CompUILabel[7];
            this.m_lblPatchLatency = new A200CompUILabel[7];
            this.m_lblRemotePatchThrough = new A200CompUILabel[7];
            this.m_lblRemotePatchBacktoBack = new A200CompUILabel[7];
            this.m_lblRemotePatchFrameLoss = new A200CompUILabel[7];
           

            SuspendLayout();
        }
    }
}
