/*
 * Manages the main form's status strip. A fixed-width message label stays at index 0, and after it
 * comes either a file-name label or a wavelength label with a progress bar, depending on the
 * instrument state. The constructor takes the strip from the status strip service, inserts the
 * message label and appends the hidden wavelength and progress items. UpdateStatusStripUI removes
 * every item except the first, then adds the acquisition items or a new file-name label.
 * MessageText and FileNameText shorten text that does not fit, ending it with "...", and
 * FullFileNameText keeps the unshortened name.
 */
#region using

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Olm.Cuif.ApplicationLayer.Properties;
using Ralsanex.Otdr;
using Ralsanex.Otdr.Instrument;

#endregion

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Status strip manager
    /// </summary>
    internal sealed class StatusStripMessageManager : IStatusStripMessageService
    {
        #region Constrants

        /// <summary>
        /// Parameter name passed to the guard so the ArgumentNullException names the right
        /// argument.
        /// </summary>
        private const string WORK_CONTEXT = "workContext";

        #endregion

        #region Members

        private StatusStrip statusStrip;
        private readonly IWorkContext workContext;
        private ToolStripProgressBar prgBar;
        private ToolStripStatusLabel wavelength;
        private ToolStripStatusLabel fileName;
        private IStatusStripService statusStripBuilder;
        /// <summary>
        /// The label may show a shortened name, so the full text is kept here.
        /// </summary>
        private string fullFileNameText = string.Empty;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs an instance of the StatusStripMessageManager class with the
        /// specified parameters.
        /// </summary>
        /// <param name="workContext">Working context.</param>
        /// <exception cref="System.ArgumentNullException">
        ///     Thrown when workContext is null.
        /// </exception>
        internal StatusStripMessageManager(IWorkContext workContext)
        {
            Guard.ThrowIfParamNull(workContext, WORK_CONTEXT);

            this.workContext = workContext;
            // The items are built at once, so the shared strip changes as soon as an instance is
            // created.
            this.initalizeStatusBarItems();
        }
        #endregion

        #region IStatusStripMessageService Members

        /// <summary>
        /// Get/Set the message for the first status strip panel
        /// </summary>
        public string MessageText
        {
            get
            {
                // Index 0 is the message label inserted during initialization and never removed
                // afterwards.
                if (statusStrip.Items != null && statusStrip.Items.Count > 0)
                {
                    return statusStrip.Items[0].Text;
                }
                return string.Empty;
            }
            set
            {
                if (statusStrip.Items != null && statusStrip.Items.Count > 0)
                {
                    string resizeText = string.Empty;

                    // The whole text is measured first with the strip's font; it is shortened only
                    // when it reaches the label width minus a 40-pixel margin.
                    Size size = TextRenderer.MeasureText(value, statusStrip.Font);

                    // Example: the 335-pixel message label gives a limit of 295; text measuring
                    // 300 pixels is shortened, text measuring 290 is shown as is.
                    if (size.Width >= statusStrip.Items[0].Width - 40)
                    {
                        // Characters are added one at a time until the measured prefix reaches the
                        // limit, so the kept prefix is the shortest one that does not fit.
                        for (int lp = 0; lp < value.ToCharArray().Length; lp++)
                        {
                            resizeText = resizeText + value[lp];

                            if (TextRenderer.MeasureText(resizeText, statusStrip.Font).Width >= statusStrip.Items[0].Width - 40)
                                break;
                        }

                        // The last three characters are dropped to make room for the ellipsis; for
                        // example the prefix "abcdefgh" becomes "abcde...".
                        resizeText = resizeText.Remove(resizeText.Length - 3, 3);
                        value = resizeText + "...";
                    }

                    statusStrip.Items[0].TextAlign = ContentAlignment.MiddleLeft;
                    statusStrip.Items[0].Text = value;
                }
            }
        }

        /// <summary>
        /// Get/Set the message for the Second status strip panel
        /// </summary>
        public string FileNameText
        {
            get
            {
                if (statusStrip.Items != null && statusStrip.Items.Count > 0)
                {
                    // Index 1 is whatever item is second: the file-name label after initFileName,
                    // or the wavelength label while the acquisition items are shown.
                    return statusStrip.Items[1].Text;
                }
                return string.Empty;
            }
            set
            {
                if (statusStrip.Items != null && statusStrip.Items.Count > 0)
                {
                    string resizeText = string.Empty;
                    // Stored before any shortening, so FullFileNameText returns the name as given.
                    fullFileNameText = value;

                    Size size = TextRenderer.MeasureText(value, statusStrip.Font);

                    // Same fitting rule as MessageText; the 332-pixel file-name label gives a
                    // limit of 292 pixels.
                    if (size.Width >= statusStrip.Items[1].Width - 40)
                    {
                        for (int lp = 0; lp < value.ToCharArray().Length; lp++)
                        {
                            resizeText = resizeText + value[lp];

                            if (TextRenderer.MeasureText(resizeText, statusStrip.Font).Width >= statusStrip.Items[1].Width - 40)
                                break;
                        }

                        statusStrip.Items[1].TextAlign = ContentAlignment.MiddleLeft;

                        // The ellipsis is added only when the prefix has more than three
                        // characters; otherwise the unshortened value is shown.
                        if (resizeText.Length > 3)
                        {
                            resizeText = resizeText.Remove(resizeText.Length - 3, 3);
                            value = resizeText + "...";
                        }
                    }
                    else
                    {
                        // Text that fits is right-aligned, while shortened text is left-aligned so
                        // its start stays visible.
                        statusStrip.Items[1].TextAlign = ContentAlignment.MiddleRight;
                    }
                    statusStrip.Items[1].Text = value;
                }
            }
        }


        /// <summary>
        /// Independent of the label: setting this does not change what is displayed.
        /// </summary>
        public string FullFileNameText
        {
            get { return fullFileNameText; }
            set { fullFileNameText = value; }
        }

        /// <summary>
        /// Displays the progress bar indicating the acquisition progress and the current processed wavelength
        /// If the wavelength is NaN, stops displaying the progress bar and current wavelength
        /// </summary>
        /// <param name="acquisitionProgressed">The acquisitionProgressed value between 0-100</param>
        /// <param name="acquisitionWavelength">The actual wavelength being processed</param>
        public void DisplayProgressBarWithCurrentWavelength(int acquisitionProgressed, double acquisitionWavelength)
        {
            // NaN stops the display: the bar is reset and hidden and the wavelength text is
            // cleared.
            if (double.IsNaN(acquisitionWavelength))
            {
                prgBar.Value = 0;
                wavelength.Text = string.Empty;
                prgBar.Visible = false;
                return;
            }

            // A progress of zero leaves both items as they were, whatever wavelength is passed.
            if (acquisitionProgressed != 0)
            {
                wavelength.Visible = true;
                // The wavelength is formatted by the shared OTDR formatter, and the nanometre unit
                // resource is appended after a space.
                string wavelengthText = OtdrFormatter.CurrentFormatter.FormatWavelength(acquisitionWavelength);
                wavelength.Text = string.Format("{0} {1}", wavelengthText, Properties.Resources.UNIT_NM);

                prgBar.Visible = true;
                // The bar's range is 0 to 100, set in initCurrentWavelengthAndProgressBar;
                // ToolStripProgressBar throws for values outside it.
                prgBar.Value = acquisitionProgressed;
            }
        }

        /// <summary>
        /// Manages the UI status strip according to the current instrument state
        /// <remarks>
        /// If we are busy acquiring or aligning, displays the wavelength + progress bar
        /// Otherwise, displays the file name
        /// </remarks>
        /// </summary>
        public void UpdateStatusStripUI()
        {
            // The instrument manager is looked up on every call.
            IInstrumentManager manager = workContext.Services.GetService<IInstrumentManager>();
            
            // Every item except the message label is cleared first, so repeated calls do not pile
            // up items.
            this.manageStatusStripItems();
            
            // A missing link shows the acquisition items as well, not just a running acquisition.
            if (manager.IsAcquisitionInProgress || manager.InstrumentState == Ralsanex.Kernos.Instrument.State.NoLink)
            {
                statusStrip.Items.Add(wavelength);
                statusStrip.Items.Add(prgBar);
                return;
            }

            // A new, empty file-name label replaces the removed one, so the file name has to be
            // assigned again after each update.
            initFileName();          
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Verify the items inside the status strip
        /// </summary>
        private void manageStatusStripItems()
        {
            // The items are copied into a list first, because removing from the collection while
            // enumerating it would break the enumeration.
            List<ToolStripItem> lItemToRemove = new List<ToolStripItem>();

            foreach (ToolStripItem item in statusStrip.Items)
            {
                lItemToRemove.Add(item);
            }

            foreach (ToolStripItem item in lItemToRemove)
            {
                // The first item is skipped by its position in the copy, which keeps the message
                // label at index 0.
                if (lItemToRemove.IndexOf(item) != 0) //Workaround : To prevent crash due to StatusBar modifications
                    statusStrip.Items.Remove(item);
            }
        }

        /// <summary>
        /// Initializes the status strip items
        /// </summary>
        private void initalizeStatusBarItems()
        {
            // The strip belongs to the status strip service; this class only inserts and removes
            // items in it.
            statusStripBuilder = workContext.Services.GetService<IStatusStripService>(ApplicationServices.StatusStripService);
            statusStrip = statusStripBuilder.MainFormStatusStrip;
            // The label is inserted at the front so that it is index 0, which every other member
            // depends on.
            statusStrip.Items.Insert(0, new ToolStripStatusLabel());
            statusStrip.Items[0].AutoSize = false;
            // AutoSize is off so the fixed 335-pixel width holds; the truncation limit in
            // MessageText is derived from it.
            statusStrip.Items[0].Width = 335;
            statusStrip.Items[0].Alignment = ToolStripItemAlignment.Left;
            statusStrip.Items[0].TextAlign = ContentAlignment.MiddleLeft;
            statusStrip.Items[0].BackColor = Color.Transparent;
            statusStrip.Items[0].Margin = new Padding(0, 0, 0, 0);
            statusStrip.Items[0].Font = new Font("Tahoma", 9);

            initCurrentWavelengthAndProgressBar();
        }

        /// <summary>
        /// inits the filename
        /// </summary>
        private void initFileName()
        {
            fileName = new ToolStripStatusLabel();
            statusStrip.Items.Insert(1, fileName);
            statusStrip.Items[1].AutoSize = false;
            statusStrip.Items[1].Width = 332;
            statusStrip.Items[1].BackColor = Color.Transparent;
            statusStrip.Items[1].Alignment = ToolStripItemAlignment.Right;
            statusStrip.Items[1].TextAlign = ContentAlignment.MiddleRight;
            statusStrip.Items[1].Font = new Font("Tahoma", 9);
        }

        /// <summary>
        /// initializes the current wavelength and the progress bar
        /// </summary>
        private void initCurrentWavelengthAndProgressBar()
        {
            wavelength = new ToolStripStatusLabel();
            wavelength.BackColor = Color.Transparent;
            wavelength.Alignment = ToolStripItemAlignment.Left;
            wavelength.TextAlign = ContentAlignment.MiddleLeft;
            wavelength.Width = 30;
            wavelength.Visible = false;
            wavelength.Font = new Font("Tahoma", 9);
            
            prgBar = new ToolStripProgressBar();
            prgBar.Minimum = 0;
            prgBar.Maximum = 100;
            prgBar.Style = ProgressBarStyle.Continuous;
            prgBar.Alignment = ToolStripItemAlignment.Right;
            prgBar.Width = 275;
            prgBar.Visible = false;
            prgBar.AutoSize = false;
            // Clears everything after the message label before the hidden wavelength and progress
            // items are appended.
            this.manageStatusStripItems();
            
            statusStrip.Items.Add(wavelength);
            statusStrip.Items.Add(prgBar);
            
        }

        #endregion
    }
}
