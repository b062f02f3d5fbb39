/*
 * Shows one link's results in three side-by-side sections: up to four wavelength columns of loss
 * and ORL values, up to two power-meter readings, and an overall pass, fail or unknown status with
 * an icon. SetLinkData restyles the frames with InitializeLinkDetailView, blanks every value with
 * InvalidateData and then fills the view through SetData. RefreshLinkDetailView calls SetData
 * alone on the already styled control. SetData fills the OLM columns, then the power-meter
 * readings, then the status, and the status step may raise LinkViewSoundRaised, using
 * isGlobalStatusAlreadyfailed so one failing acquisition sounds once. Reset repaints most panels
 * and labels in the plain background colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.FastReporter.LinkViewData;
using Ralsanex.Otdr;
using Ralsanex.Olm.UI.LinkView.Properties;

namespace Ralsanex.Olm.UI.LinkView
{
    internal sealed partial class LinkDetailView : UserControl

    {
        /// <summary>
        /// Cell backgrounds used by FormatBackGroundWithStatus: light green for a passing value,
        /// dark red for a failing one.
        /// </summary>
        private static readonly Color PassColor = Color.FromArgb(181, 241, 152);
        private static readonly Color FailColor = Color.FromArgb(173, 15, 15);
        private const string WAVELENGTH_UNIT = "nm";
        /// <summary>
        /// Set to true once a Fail sound has been raised, so later Fail updates for the same
        /// acquisition stay silent. SetStatus clears it when a PassFail-mode update reports
        /// AcquisitionCompleted.
        /// </summary>
        private bool isGlobalStatusAlreadyfailed;
        /// <summary>
        /// Holds the caller's wish to show the power-meter section. It starts true, yet the
        /// constructor still collapses the section, so the section appears only once data with at
        /// least one reading arrives.
        /// </summary>
        private bool powerMeterResultVisible = true;

        public LinkDetailView()
        {
            // InitializeComponent must run first because it creates every control the following
            // calls touch.
            InitializeComponent();
            // The status icon stays hidden until SetStatus receives a Pass or Fail result.
            picBoxGlobalResult.Visible = false;
            FormatDataFields();
            InvalidateData();
            // Collapses the power-meter section even though powerMeterResultVisible is true,
            // because no readings exist yet.
            HidePowerMeterResult();

            // Focus on this control is handed to the nearest enclosing LinkView, as
            // LinkDetailView_GotFocus shows.
            GotFocus += LinkDetailView_GotFocus;
            BackColor = Constant.BackColor;

            // The designer paints these outer and separator panels white; here they take the
            // shared background colour instead.
            pnlBorderBottom.BackColor = Constant.BackColor;
            pnlBorderLeft.BackColor = Constant.BackColor;
            pnlBorderRight.BackColor = Constant.BackColor;
            pnlBorderTop.BackColor = Constant.BackColor;
            pnlPPMBorder.BackColor = Constant.BackColor;
            pnlOlmBorder.BackColor = Constant.BackColor;
        }

        public bool PowerMeterResultVisible
        {
            get { return powerMeterResultVisible; }
            // Acts only on a real change. Showing restores the fixed widths even when no readings
            // are loaded; the next SetData then collapses the section again if TotalPm is empty.
            set
            {
                if (powerMeterResultVisible != value)
                {
                    powerMeterResultVisible = value;

                    if (value)
                    {
                        ShowPowerMeterResult();
                    }
                    else
                    {
                        HidePowerMeterResult();
                    }
                }
            }
        }

        public event LinkViewSoundHandler LinkViewSoundRaised;

        /// <summary>
        /// Blanks the value texts and the status icon only. Colours, header texts and panel widths
        /// stay as they are.
        /// </summary>
        public void Clear()
        {
            InvalidateData();
        }

        /// <summary>
        /// Updates values in place without restyling or blanking. duringRefresh is true, so a Fail
        /// status never raises a sound here. Columns left over from earlier data with more entries
        /// keep their old text, except the fourth OLM column, which collapses.
        /// </summary>
        public void RefreshLinkDetailView(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation)
        {
            SetData(linkInformation, true);
        }

        /// <summary>
        /// The order matters. Styling comes first, stale values are blanked next, and only then are
        /// the new values written, with duringRefresh false so a Fail may raise a sound.
        /// </summary>
        public void SetLinkData(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation)
        {
            InitializeLinkDetailView();
            InvalidateData();
            SetData(linkInformation, false);
        }

        public void ResetLinkDetailView()
        {
            Reset();
        }

        /// <summary>
        /// The null check lets the view run with no subscriber attached.
        /// </summary>
        private void OnSoundRaised(SoundEventArgs soundEventArgs)
        {
            if (LinkViewSoundRaised != null)
            {
                LinkViewSoundRaised(soundEventArgs);
            }
        }

        /// <summary>
        /// A zero width collapses both right-docked panels. pnlResultOlm is docked Fill, so it
        /// takes the freed space.
        /// </summary>
        private void HidePowerMeterResult()
        {
            pnlResultPPM.Width = 0;
            pnlPPMBorder.Width = 0;
        }

        private void ShowPowerMeterResult()
        {
            // These widths match the designer sizes of the two panels.
            pnlResultPPM.Width = 148;
            pnlPPMBorder.Width = 4;
        }

        /// <summary>
        /// OLM values are set before the status. SetStatus only reads linkInformation and does not
        /// depend on the labels filled earlier.
        /// </summary>
        private void SetData(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation, bool duringRefresh)
        {
            SetOlmLossValues(linkInformation);
            SetPmLossValues(linkInformation);
            SetStatus(linkInformation, duringRefresh);
        }

        /// <summary>
        /// The section is shown only when the caller allows it and there is at least one reading.
        /// For example, a visible flag with an empty TotalPm still collapses the section.
        /// </summary>
        private void SetPmLossValues(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation)
        {
            SetPmValues(linkInformation);

            if (powerMeterResultVisible)
            {
                if (linkInformation.TotalPm.Count > 0)
                {
                    ShowPowerMeterResult();
                }
                else
                {
                    HidePowerMeterResult();
                }
            }
            else
            {
                HidePowerMeterResult();
            }
        }

        /// <summary>
        /// Only the first two entries are shown, and any after index 1 are ignored. Each header is
        /// the formatted wavelength followed by a colon. With no readings nothing is written, so
        /// the labels keep their current text.
        /// </summary>
        private void SetPmValues(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation)
        {
            if (linkInformation.TotalPm.Count > 0)
            {
                FormatBackGroundWithStatus(linkInformation.TotalPm[0].Loss.Status, lblPPMWaveLengthFirst);
                lblPPMWaveLengthFirstHeader.Text = OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalPm[0].OriginalWaveLength, true) + ":";
                lblPPMWaveLengthFirst.Text = linkInformation.TotalPm[0].Loss.DisplayValueWithUnit;

                if (linkInformation.TotalPm.Count > 1)
                {
                    FormatBackGroundWithStatus(linkInformation.TotalPm[1].Loss.Status, lblPPMWaveLengthSecond);
                    lblPPMWaveLengthSecondHeader.Text = OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalPm[1].OriginalWaveLength, true) + ":";
                    lblPPMWaveLengthSecond.Text = linkInformation.TotalPm[1].Loss.DisplayValueWithUnit;
                }
            }
        }

        /// <summary>
        /// Fills up to four columns from TotalOlm, in list order; entries after index 3 are
        /// ignored. Each column gets a wavelength header plus loss and ORL cells coloured by their
        /// own statuses. Only the fourth column changes width: 79 when a fourth entry exists, 0
        /// otherwise.
        /// </summary>
        private void SetOlmLossValues(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation)
        {
            if (linkInformation.TotalOlm.Count > 0)
            {
                pnlResultOlm.Visible = true;
                lblOlmWaveLengthFirst.Text =
                    OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalOlm[0].OriginalWaveLength, true);
                FormatBackGroundWithStatus(linkInformation.TotalOlm[0].Loss.Status, lblOlmFirstWavelengthLoss);
                FormatBackGroundWithStatus(linkInformation.TotalOlm[0].Orl.Status, lblOlmWavelengthFirstORL);
                // When the entry's result has UnderEstimatedLoss set, EventStatus.Estimated is
                // passed to FormatLoss; otherwise EventStatus.None is passed.
                lblOlmFirstWavelengthLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkInformation.TotalOlm[0].Loss.Value,
                                                                                           linkInformation.TotalOlm[0].OriginalLinkResult.UnderEstimatedLoss ? EventStatus.Estimated : EventStatus.None, true);
                lblOlmWavelengthFirstORL.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkInformation.TotalOlm[0].Orl.Value, true);

                if (linkInformation.TotalOlm.Count > 1)
                {
                    lblOlmWaveLengthSecond.Text =
                        OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalOlm[1].OriginalWaveLength, true);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[1].Loss.Status, lblOlmSecondWavelengthLoss);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[1].Orl.Status, lblOlmWavelengthSecondORL);
                    lblOlmSecondWavelengthLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkInformation.TotalOlm[1].Loss.Value,
                                                                                                linkInformation.TotalOlm[1].OriginalLinkResult.UnderEstimatedLoss ? EventStatus.Estimated : EventStatus.None, true);
                    lblOlmWavelengthSecondORL.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkInformation.TotalOlm[1].Orl.Value, true);
                }

                if (linkInformation.TotalOlm.Count > 2)
                {
                    lblOlmWaveLengthThird.Text =
                        OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalOlm[2].OriginalWaveLength, true);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[2].Loss.Status, lblOlmThirdWavelengthLoss);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[2].Orl.Status, lblOlmWavelengthThirdORL);
                    lblOlmThirdWavelengthLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkInformation.TotalOlm[2].Loss.Value,
                                                                                                linkInformation.TotalOlm[2].OriginalLinkResult.UnderEstimatedLoss ? EventStatus.Estimated : EventStatus.None, true);
                    lblOlmWavelengthThirdORL.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkInformation.TotalOlm[2].Orl.Value, true);
                }

                if (linkInformation.TotalOlm.Count > 3)
                {
                    // The width is set back to the designer size because an earlier update with
                    // three or fewer entries may have collapsed this column to 0.
                    pnlResultOlmWaveLengthFourth.Width = 79;
                    lblOlmWaveLengthFourth.Text = OtdrFormatter.CurrentFormatter.FormatWavelength(linkInformation.TotalOlm[3].OriginalWaveLength, true);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[3].Loss.Status, lblOlmFourthWavelengthLoss);
                    FormatBackGroundWithStatus(linkInformation.TotalOlm[3].Orl.Status, lblOlmWavelengthFourthORL);
                    lblOlmFourthWavelengthLoss.Text = OtdrFormatter.CurrentFormatter.FormatLoss(linkInformation.TotalOlm[3].Loss.Value,
                                                                                                linkInformation.TotalOlm[3].OriginalLinkResult.UnderEstimatedLoss ? EventStatus.Estimated : EventStatus.None, true);
                    lblOlmWavelengthFourthORL.Text = OtdrFormatter.CurrentFormatter.FormatOrl(linkInformation.TotalOlm[3].Orl.Value, true);
                }
                else
                {
                    pnlResultOlmWaveLengthFourth.Width = 0;
                }
            }

            // The whole OLM section is hidden when the list is empty. The Count > 0 branch makes
            // it visible again on the next non-empty update.
            if (linkInformation.TotalOlm.Count == 0)
            {
                pnlResultOlm.Visible = false;
            }
        }

        /// <summary>
        /// Fail gives a red cell with Constant.BackColor text. Pass gives a green cell with
        /// Constant.LettersColor text. Any other status gives the neutral ShadeBlueColor cell with
        /// black text, the same shade InitializeLinkDetailView applies.
        /// </summary>
        private void FormatBackGroundWithStatus(FastReporter.LinkViewData.LinkViewData.Status status, Label targetLabel)
        {
            if (status == FastReporter.LinkViewData.LinkViewData.Status.Fail)
            {
                targetLabel.BackColor = FailColor;
                targetLabel.ForeColor = Constant.BackColor;
            }
            else if (status == FastReporter.LinkViewData.LinkViewData.Status.Pass)
            {
                targetLabel.BackColor = PassColor;
                targetLabel.ForeColor = Constant.LettersColor;
            }
            else
            {
                targetLabel.BackColor = Constant.ShadeBlueColor;
                targetLabel.ForeColor = Constant.BlackColor;
            }
        }

        /// <summary>
        /// Picks the result text, icon and layout from linkInformation.Status. A sound is raised
        /// only for Fail in PassFail mode, outside a refresh, and when no sound has been raised yet
        /// for this acquisition.
        /// </summary>
        private void SetStatus(FastReporter.LinkViewData.LinkViewData.LinkInformation linkInformation, bool duringRefresh)
        {
            lblGlobalResult.ForeColor = Constant.LettersColor;
            switch (linkInformation.Status)
            {
                case Ralsanex.FastReporter.LinkViewData.LinkViewData.Status.Fail:
                    if (linkInformation.TargetMeasurementMode == FastReporter.LinkViewData.LinkViewData.TargetMode.PassFail
                        && !isGlobalStatusAlreadyfailed && !duringRefresh)
                    {
                        OnSoundRaised(new SoundEventArgs(FastReporter.LinkViewData.LinkViewData.SoundMode.Fail));
                        isGlobalStatusAlreadyfailed = true;
                    }
                    lblGlobalResult.Text = Resources.Fail_Str;
                    picBoxGlobalResult.Image = Resources.GlobalResultFail;
                    // The overload that takes the icon width centres the icon and the text
                    // together. The default branch below uses the text-only overload because no
                    // icon is shown.
                    SetControlsLocation(picBoxGlobalResult.Width, lblGlobalResult.Text.Trim());
                    picBoxGlobalResult.Visible = true;
                    break;
                case Ralsanex.FastReporter.LinkViewData.LinkViewData.Status.Pass:
                    lblGlobalResult.Text = Resources.Pass_Str;
                    picBoxGlobalResult.Image = Resources.GlobalResultPass;
                    SetControlsLocation(picBoxGlobalResult.Width, lblGlobalResult.Text.Trim());
                    picBoxGlobalResult.Visible = true;
                    break;
                default:
                    lblGlobalResult.Text = Resources.Unknown_Str;
                    picBoxGlobalResult.Image = null;
                    SetControlsLocation(lblGlobalResult.Text.Trim());
                    picBoxGlobalResult.Visible = false;
                    break;
            }

            // The flag is cleared after the switch, so a Fail update that also completes the
            // acquisition still sounds first. In that case the flag is set and then cleared in the
            // same call, and the next Fail will sound again.
            if (linkInformation.TargetMeasurementMode == FastReporter.LinkViewData.LinkViewData.TargetMode.PassFail &&
                linkInformation.AcquisitionCompleted)
            {
                isGlobalStatusAlreadyfailed = false;
            }
        }

        /// <summary>
        /// Blanks the per-wavelength values, power-meter headers and readings, the result text and
        /// the icon. It leaves fixed headers, colours, visibility and widths unchanged.
        /// </summary>
        private void InvalidateData()
        {
            lblOlmWaveLengthFirst.Text = string.Empty;
            lblOlmWaveLengthSecond.Text = string.Empty;
            lblOlmWaveLengthThird.Text = string.Empty;
            lblOlmWaveLengthFourth.Text = string.Empty;
            lblOlmFirstWavelengthLoss.Text = string.Empty;
            lblOlmSecondWavelengthLoss.Text = string.Empty;
            lblOlmThirdWavelengthLoss.Text = string.Empty;
            lblOlmFourthWavelengthLoss.Text = string.Empty;
            lblOlmWavelengthFirstORL.Text = string.Empty;
            lblOlmWavelengthSecondORL.Text = string.Empty;
            lblOlmWavelengthThirdORL.Text = string.Empty;
            lblOlmWavelengthFourthORL.Text = string.Empty;
            lblPPMWaveLengthFirstHeader.Text = string.Empty;
            lblPPMWaveLengthSecondHeader.Text = string.Empty;
            lblPPMWaveLengthFirst.Text = string.Empty;
            lblPPMWaveLengthSecond.Text = string.Empty;
            lblGlobalResult.Text = string.Empty;
            picBoxGlobalResult.Image = null;
        }

        /// <summary>
        /// Thins every frame border of the three sections to 2 px and paints it
        /// Constant.LettersColor. Header strips are also painted Constant.LettersColor, while data
        /// cells get ShadeBlueColor. The fixed header texts are loaded from Resources.
        /// </summary>
        private void InitializeLinkDetailView()
        {
            pnlGlobalResultBottomBoarder.Height = 2;
            pnlPPMResultBottomBoarder.Height = 2;
            pnlOlmResultBottomBoarder.Height = 2;
            pnlOlmResultLeftBoarder.Width = 2;
            pnlOlmResultRightBoarder.Width = 2;
            pnlPPMResultLeftBoarder.Width = 2;
            pnlPPMResultRightBoarder.Width = 2;
            pnlGlobalResultLeftBoarder.Width = 2;
            pnlGlobalResultRightBoarder.Width = 2;
            pnlGlobalResultBottomBoarder.BackColor = Constant.LettersColor;
            pnlPPMResultBottomBoarder.BackColor = Constant.LettersColor;
            pnlOlmResultBottomBoarder.BackColor = Constant.LettersColor;
            pnlOlmResultLeftBoarder.BackColor = Constant.LettersColor;
            pnlOlmResultRightBoarder.BackColor = Constant.LettersColor;
            // Moves this border to the front of pnlResultOlm's z-order, which changes where
            // WinForms docking places it among the other docked panels.
            pnlOlmResultRightBoarder.BringToFront();
            pnlPPMResultLeftBoarder.BackColor = Constant.LettersColor;
            pnlPPMResultRightBoarder.BackColor = Constant.LettersColor;
            pnlGlobalResultLeftBoarder.BackColor = Constant.LettersColor;
            pnlGlobalResultRightBoarder.BackColor = Constant.LettersColor;
            lblOlmHeader.BackColor = Constant.LettersColor;
            lblOlmWaveLengthFirst.BackColor = Constant.LettersColor;
            lblOlmWaveLengthSecond.BackColor = Constant.LettersColor;
            lblOlmWaveLengthThird.BackColor = Constant.LettersColor;
            lblOlmResultWaveLengthEnd.BackColor = Constant.LettersColor;
            lblResultPPMHeader.BackColor = Constant.LettersColor;
            lblResultStatusHeader.BackColor = Constant.LettersColor;
            lblPPMWaveLengthFirst.BackColor = Constant.ShadeBlueColor;
            lblPPMWaveLengthSecond.BackColor = Constant.ShadeBlueColor;
            pnlResultOlmHeader.BackColor = Constant.ShadeBlueColor;
            lblOlmLinkORLHeader.BackColor = Constant.ShadeBlueColor;
            lblOlmLinkLossHeader.BackColor = Constant.ShadeBlueColor;
            pnlResultOlmWaveLengthFirst.BackColor = Constant.ShadeBlueColor;
            lblOlmWavelengthFirstORL.BackColor = Constant.ShadeBlueColor;
            lblOlmFirstWavelengthLoss.BackColor = Constant.ShadeBlueColor;
            pnlOlmResultWavelengthEndHeader.BackColor = Constant.ShadeBlueColor;
            pnlResultOlmWaveLengthSecond.BackColor = Constant.ShadeBlueColor;
            lblOlmWavelengthSecondORL.BackColor = Constant.ShadeBlueColor;
            lblOlmSecondWavelengthLoss.BackColor = Constant.ShadeBlueColor;
            pnlOlmWaveLengthThirdHeader.BackColor = Constant.ShadeBlueColor;
            lblOlmThirdWavelengthLoss.BackColor = Constant.ShadeBlueColor;
            lblOlmWavelengthThirdORL.BackColor = Constant.ShadeBlueColor;
            pnlResultOlmWaveLengthFourth.BackColor = Constant.ShadeBlueColor;
            // The fourth wavelength header gets the header-strip colour, like the first three.
            lblOlmWaveLengthFourth.BackColor = Constant.LettersColor;
            lblOlmFourthWavelengthLoss.BackColor = Constant.ShadeBlueColor;
            lblOlmWavelengthFourthORL.BackColor = Constant.ShadeBlueColor;
            pnlResultPPM.BackColor = Constant.ShadeBlueColor;
            lblPPMWaveLengthSecondHeader.BackColor = Constant.ShadeBlueColor;
            lblPPMWaveLengthFirstHeader.BackColor = Constant.ShadeBlueColor;
            pnlPPMWaveLengthHeader.BackColor = Constant.ShadeBlueColor;
            lblGlobalResult.BackColor = Constant.ShadeBlueColor;
            pnlResultStatus.BackColor = Constant.ShadeBlueColor;
            picBoxGlobalResult.BackColor = Constant.ShadeBlueColor;
            lblOlmHeader.Text = Resources.OLM;
            lblResultStatusHeader.Text = Resources.GlobalStatusHeader;
            lblResultPPMHeader.Text = Resources.PowerMeter;
            lblOlmLinkLossHeader.Text = Resources.Link_Loss;
            lblOlmLinkORLHeader.Text = Resources.Link_ORL;
        }

        /// <summary>
        /// Paints panels, borders and labels in Constant.BackColor and clears the link loss, link
        /// ORL and power-meter header texts. The section headers keep their text, but
        /// FormatDataFields draws it in Constant.BackColor, so on this background it blends in.
        /// Value texts and the icon image are left for InvalidateData.
        /// </summary>
        private void Reset()
        {
            pnlGlobalResultLeftBoarder.BackColor = Constant.BackColor;
            pnlGlobalResultRightBoarder.BackColor = Constant.BackColor;
            pnlGlobalResultBottomBoarder.BackColor = Constant.BackColor;
            lblResultStatusHeader.BackColor = Constant.BackColor;
            picBoxGlobalResult.BackColor = Constant.BackColor;
            lblGlobalResult.BackColor = Constant.BackColor;
            pnlResultStatus.BackColor = Constant.BackColor;
            pnlPPMResultRightBoarder.BackColor = Constant.BackColor;
            pnlPPMResultBottomBoarder.BackColor = Constant.BackColor;
            lblResultPPMHeader.BackColor = Constant.BackColor;
            lblPPMWaveLengthFirstHeader.BackColor = Constant.BackColor;
            lblPPMWaveLengthSecondHeader.BackColor = Constant.BackColor;
            lblPPMWaveLengthFirst.BackColor = Constant.BackColor;
            lblPPMWaveLengthSecond.BackColor = Constant.BackColor;
            pnlResultPPM.BackColor = Constant.BackColor;
            pnlOlmResultLeftBoarder.BackColor = Constant.BackColor;
            pnlOlmResultBottomBoarder.BackColor = Constant.BackColor;
            lblOlmHeader.BackColor = Constant.BackColor;
            lblOlmLinkORLHeader.BackColor = Constant.BackColor;
            pnlResultOlmHeader.BackColor = Constant.BackColor;
            lblOlmWaveLengthFirst.BackColor = Constant.BackColor;
            lblOlmFirstWavelengthLoss.BackColor = Constant.BackColor;
            lblOlmWavelengthFirstORL.BackColor = Constant.BackColor;
            pnlResultOlmWaveLengthFirst.BackColor = Constant.BackColor;
            lblOlmWaveLengthSecond.BackColor = Constant.BackColor;
            lblOlmSecondWavelengthLoss.BackColor = Constant.BackColor;
            lblOlmWavelengthSecondORL.BackColor = Constant.BackColor;
            pnlResultOlmWaveLengthSecond.BackColor = Constant.BackColor;
            lblOlmWaveLengthThird.BackColor = Constant.BackColor;
            lblOlmThirdWavelengthLoss.BackColor = Constant.BackColor;
            lblOlmWavelengthThirdORL.BackColor = Constant.BackColor;
            lblOlmWaveLengthFourth.BackColor = Constant.BackColor;
            lblOlmFourthWavelengthLoss.BackColor = Constant.BackColor;
            lblOlmWavelengthFourthORL.BackColor = Constant.BackColor;
            lblOlmResultWaveLengthEnd.BackColor = Constant.BackColor;
            pnlOlmResultWavelengthEndHeader.BackColor = Constant.BackColor;
            pnlResultOlmWaveLengthFourth.BackColor = Constant.BackColor;
            pnlOlmWaveLengthThirdHeader.BackColor = Constant.BackColor;
            pnlPPMResultLeftBoarder.BackColor = Constant.BackColor;
            pnlResultOlm.BackColor = Constant.BackColor;
            pnlOlmBorder.BackColor = Constant.BackColor;
            pnlPPMBorder.BackColor = Constant.BackColor;
            pnlBorderRight.BackColor = Constant.BackColor;
            pnlBorderLeft.BackColor = Constant.BackColor;
            pnlBorderBottom.BackColor = Constant.BackColor;
            pnlBorderTop.BackColor = Constant.BackColor;
            pnlOlmResultRightBoarder.BackColor = Constant.BackColor;
            lblOlmLinkLossHeader.BackColor = Constant.BackColor;
            lblOlmLinkLossHeader.Text = string.Empty;
            lblOlmLinkORLHeader.Text = string.Empty;
            lblPPMWaveLengthFirstHeader.Text = string.Empty;
            lblPPMWaveLengthSecondHeader.Text = string.Empty;
            pnlPPMWaveLengthHeader.BackColor = Constant.BackColor;
        }

        /// <summary>
        /// Header strips draw their text in Constant.BackColor, which stands out against the
        /// Constant.LettersColor fill set later by InitializeLinkDetailView. The alignments replace
        /// the designer's TopRight with vertically centred text.
        /// </summary>
        private void FormatDataFields()
        {
            lblOlmHeader.ForeColor = Constant.BackColor;
            lblOlmWaveLengthFirst.ForeColor = Constant.BackColor;
            lblOlmWaveLengthSecond.ForeColor = Constant.BackColor;
            lblOlmWaveLengthThird.ForeColor = Constant.BackColor;
            lblResultPPMHeader.ForeColor = Constant.BackColor;
            lblResultStatusHeader.ForeColor = Constant.BackColor;
            lblOlmWaveLengthThird.ForeColor = Constant.BackColor;
            lblOlmWaveLengthFourth.ForeColor = Constant.BackColor;
            lblOlmHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblOlmWaveLengthFirst.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWaveLengthSecond.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWaveLengthThird.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWaveLengthFourth.TextAlign = ContentAlignment.MiddleRight;
            lblOlmLinkLossHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblOlmLinkORLHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblOlmWavelengthFirstORL.TextAlign = ContentAlignment.MiddleRight;
            lblOlmFirstWavelengthLoss.TextAlign = ContentAlignment.MiddleRight;
            lblOlmSecondWavelengthLoss.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWavelengthSecondORL.TextAlign = ContentAlignment.MiddleRight;
            lblOlmThirdWavelengthLoss.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWavelengthThirdORL.TextAlign = ContentAlignment.MiddleRight;
            lblOlmFourthWavelengthLoss.TextAlign = ContentAlignment.MiddleRight;
            lblOlmWavelengthFourthORL.TextAlign = ContentAlignment.MiddleRight;
            lblResultPPMHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblPPMWaveLengthFirstHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblPPMWaveLengthSecondHeader.TextAlign = ContentAlignment.MiddleLeft;
            lblPPMWaveLengthSecond.TextAlign = ContentAlignment.MiddleRight;
            lblPPMWaveLengthFirst.TextAlign = ContentAlignment.MiddleRight;
            lblResultStatusHeader.TextAlign = ContentAlignment.MiddleLeft;
        }

        /// <summary>
        /// Walks up the parent chain and gives focus to the first LinkView ancestor. It returns
        /// after the first match, and does nothing if no LinkView ancestor exists.
        /// </summary>
        private void LinkDetailView_GotFocus(object sender, EventArgs e)
        {
            for (Control parent = Parent; parent != null; parent = parent.Parent)
            {
                if (parent is LinkView)
                {
                    (parent as LinkView).SetFocus();
                    return;
                }
            }
        }

        /// <summary>
        /// Centres the icon and the result text as one group in pnlResultStatus. Example with the
        /// designer sizes (panel 150, icon 32) and text measuring 40.6 px: the label width is 40 +
        /// 8 = 48, and overallSize is (int)(32 + 5 + 40.6) = 77. Then left is (150 − 77) / 2 = 36,
        /// so the icon goes to x 39 and the label to x 36 + 32 + 5 = 73.
        /// </summary>
        private void SetControlsLocation(int picBoxWidth, string status)
        {
            const int PADDING = 5;
            // The Graphics object exists only to measure the text, and the using block disposes it
            // after the measurement.
            using (Graphics graphics = CreateGraphics())
            {
                SizeF measuredText = graphics.MeasureString(status, lblGlobalResult.Font);
                lblGlobalResult.Width = (int)measuredText.Width + 8;
                int overallSize = (int)(picBoxWidth + PADDING + measuredText.Width);
                int left = (pnlResultStatus.Width - overallSize) / 2;
                picBoxGlobalResult.Location = new Point(left + 3, 29);
                lblGlobalResult.Location = new Point(left + picBoxGlobalResult.Width + PADDING, 35);
                // Forces an immediate repaint so the moved and resized label does not wait for the
                // next paint cycle.
                lblGlobalResult.Refresh();
            }
        }

        /// <summary>
        /// Centres the text alone when no icon is shown. Example: text measuring 40.6 px in the
        /// 150-wide panel gives a width of 50 and x = (150 − 40) / 2 = 55, at y 34.
        /// </summary>
        private void SetControlsLocation(string status)
        {
            using (Graphics graphics = CreateGraphics())
            {
                SizeF measuredText = graphics.MeasureString(status, lblGlobalResult.Font);
                lblGlobalResult.Width = (int)measuredText.Width + 10;
                int left = (pnlResultStatus.Width - (int)measuredText.Width) / 2;
                lblGlobalResult.Location = new Point(left, 34);
                lblGlobalResult.Refresh();
            }
        }
    }
}
