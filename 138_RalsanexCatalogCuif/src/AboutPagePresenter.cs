using System;
using System.Drawing;
using System.Windows.Forms;
using Ralsanex.Catalog;
using Ralsanex.Catalog.Cuif.Properties;
using Ralsanex.Kernos.UI.Framework;
using System.IO;
using System.Diagnostics;
using DialogResult = System.Windows.Forms.DialogResult;
using Ralsanex.Kernos.Windows.Controls;

namespace Ralsanex.Catalog.Cuif
{
    /// <summary>
    /// The presenter component of the Model-View-Presenter (MVP) pattern applied to the widget for displaying the copyright and legal attribution information.
    /// </summary>
    class AboutPagePresenter : IClientWindowPresenter
    {
        /// <summary>
        /// The view component of the Model-View-Presenter (MVP) pattern applied to the widget for displaying the copyright and legal attribution information.
        /// </summary>
        private readonly AboutPageControl control;
        private readonly SoftwareProduct product;

        /// <summary>
        /// A timer that refreshes the remaining time on the trial mode, if trial mode is active and the evaluation period has not yet ended.
        /// </summary>
        private Timer timerRefreshTrial;

        /// <summary>
        /// The vertical gap between the technical support rows when a row is moved upwards to close the space left by a hidden row.
        /// </summary>
        private const int controlMarge = 1;

        /// <summary>
        /// The host that displays the view component to the end user.
        /// </summary>
        public IClientWindow ClientWindow { get; set; }

        /// <summary>
        /// Sets up the view component to be attached to this presenter component of the Model-View-Presenter (MVP) pattern.
        /// </summary>
        /// <param name="control">The view component of the Model-View-Presenter (MVP) pattern applied to the widget for displaying the copyright and legal attribution information.</param>
        internal AboutPagePresenter(AboutPageControl control)
        {
            this.control = control;

            // Product may be null when no software product is registered; every member that reads
            // it checks for null first, and LoadModel then clears all the product fields.
            product = Context.Get<ISoftwareProductService>().GetFirstProduct();
        }

        /// <summary>
        /// Fills the widget with the captions and the information of the first software product and hides the areas that have nothing to display.
        /// </summary>
        public void LoadModel()
        {
            control.LabelVersionDetailsCaption.Text = Resources.AboutVersionDetails + Resources.SymbolColon;
            control.LabelRightsReserved.Text = Resources.AboutRights;
            control.GroupBoxTechnicalSupport.Text = Resources.AboutTechSupport;
            control.ButtonOk.Text = Resources.AboutBtnOk;
            control.ButtonViewLicense.Text = Resources.AboutBtnEula;
            control.ButtonViewOpenSourceLicense.Text = Resources.AboutBtnOsla;
            // The OK button returns Cancel so it can also serve as the form's CancelButton. Escape
            // and OK then both close the dialog the same way.
            control.ButtonOk.DialogResult = DialogResult.Cancel;
            control.ButtonStartTrial.Text = Resources.TrialBtnStart;
            (ClientWindow as Form).CancelButton = control.ButtonOk;

            ClientWindow.Options.Title = Resources.AboutTitle;

            if (product != null)
            {
                DisplayLogo();
                // A positive build number is shown as a service pack suffix, e.g. build 3 gives
                // "SP3". With build 0 or none the existing VersionExtension is left untouched.
                if (product.Version.Build > 0)
                    product.VersionExtension = $"SP{product.Version.Build.ToString()}";
                control.LabelAppName.Text = product.ApplicationName;
                // Must run after DisplayLogo, because the position depends on the logo's resized
                // width.
                RelocateLabelAppName();
                control.LabelCopyright.Text = FormatCopyright();
                // With no version details, the list area is collapsed and the window shrinks; see
                // HideProductVersionDetails.
                if (product.VersionDetails.Count > 0)
                {
                    control.ListBoxVersionDetails.Visible = true;
                    foreach (string versionDetail in product.VersionDetails)
                    {
                        control.ListBoxVersionDetails.Items.Add(versionDetail);
                    }
                }
                else
                    HideProductVersionDetails();

                // Non-standard numbers take precedence over custom solution numbers. The caution
                // panel is hidden only when both lists are empty.
                if (product.NSNumbers.Count > 0)
                    control.TextBoxNonStandardCaution.Text = Resources.AboutPageNonStandardCaution;
                else if (product.CSNumbers.Count > 0)
                    control.TextBoxNonStandardCaution.Text = Resources.AboutPageCustomSolutionCaution;
                else
                    HideNonStandardCautionTextBox();
                control.LabelAppVersion.Text = $"{Resources.AboutVersion}: {FormatProductVersion()}";
                // At pixel ratios above 1.4 the three bottom buttons are lifted by 4 scaled
                // pixels.
                if (DpiScaling.PixelRatio > 1.4)
                {
                    control.ButtonOk.Top -= DpiScaling.ScaleY(4);
                    control.ButtonViewLicense.Top -= DpiScaling.ScaleY(4);
                    control.ButtonViewOpenSourceLicense.Top -= DpiScaling.ScaleY(4);
                }
                // A licence button is shown only when its path is non-empty and the file exists
                // when the dialog loads.
                bool doesEulaFileExist = !string.IsNullOrEmpty(product.LicenseAgreementFilePath) && File.Exists(product.LicenseAgreementFilePath);
                bool doesOslaFileExist = !string.IsNullOrEmpty(product.OpenSourceLicenseFilePath) && File.Exists(product.OpenSourceLicenseFilePath);
                control.ButtonViewLicense.Visible = doesEulaFileExist;
                control.ButtonViewOpenSourceLicense.Visible = doesOslaFileExist;
                // When only the open source licence exists, its button takes the licence button's
                // place so no gap is left.
                if (!doesEulaFileExist && doesOslaFileExist)
                    control.ButtonViewOpenSourceLicense.Location = control.ButtonViewLicense.Location;
                // Must come after HideNonStandardCautionTextBox, because the vertical adjustment
                // reads the caution panel's visibility and the positions that method set.
                DisplayTechnicalSupportInformation(product.Manufacturer);
            }
            else
            {
                control.PictureBoxProductLogo.Visible = false;
                control.LabelAppName.Text = string.Empty;
                control.LabelCopyright.Text = string.Empty;
                control.LabelAppVersion.Text = string.Empty;
                HideProductVersionDetails();
                HideNonStandardCautionTextBox();
                control.LabelPhone1.Text = string.Empty;
                control.LabelPhone2.Text = string.Empty;
                control.LabelFax.Text = string.Empty;
                control.LinkLabelEmail.Text = string.Empty;
                control.LinkLabelWebSite.Text = string.Empty;
                control.ButtonViewLicense.Visible = false;
                control.ButtonViewOpenSourceLicense.Visible = false;
                control.LabelPhoneCaption.Text = string.Empty;
                control.LabelPhone1Caption.Text = string.Empty;
                control.LabelPhone2Caption.Text = string.Empty;
                control.LabelPhone2.Text = string.Empty;
                control.LabelFaxCaption.Text = string.Empty;
                control.LabelFax.Text = string.Empty;
                control.LabelWebSiteCaption.Text = string.Empty;
                control.LinkLabelWebSite.Text = string.Empty;
                control.LabelEmailCaption.Text = string.Empty;
                control.LinkLabelEmail.Text = string.Empty;
            }
            // Runs in both branches. Without a product or trial it hides the trial panel.
            UpdateTrialInformation();
            control.ButtonOk.Focus();
        }

        /// <summary>
        /// Displays the phone numbers, fax number, web site address and e-mail address of the technical support and closes the gaps between them.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        private void DisplayTechnicalSupportInformation(Manufacturer manufacturer)
        {
            DisplayPhoneNumber(manufacturer);
            DisplayFaxNumber(manufacturer);
            DisplaytWebsite(manufacturer);
            DisplayEmail(manufacturer);
            TechnicalSupportVerticalSpaceAdjustment();
        }

        /// <summary>
        /// Adjusts the vertical position of each of the technical support labels and their respective labels in the group box titled Technical Support.
        /// Gaps caused by the non-existence of a label and its value are removed.
        /// </summary>
        private void TechnicalSupportVerticalSpaceAdjustment()
        {
            XLabel labelPhoneCaption = control.LabelPhoneCaption;
            XLabel labelPhone1Caption = control.LabelPhone1Caption;
            XLabel labelPhone2Caption = control.LabelPhone2Caption;
            XLabel labelPhone2 = control.LabelPhone2;
            XLabel labelFaxCaption = control.LabelFaxCaption;
            XLabel labelFax = control.LabelFax;
            XLabel labelWebSiteCaption = control.LabelWebSiteCaption;
            LinkLabel linkLabelWebSite = control.LinkLabelWebSite;
            XLabel labelEmailCaption = control.LabelEmailCaption;
            LinkLabel linkLabelEmail = control.LinkLabelEmail;

            // An empty Text means DisplayInfoText cleared and hid that row, so text emptiness is
            // the test for a missing row.
            if (!string.IsNullOrEmpty(labelPhoneCaption.Text))
            {
                int top = 0;
                if (string.IsNullOrEmpty(labelPhone1Caption.Text))
                {
                    // With no toll-free number, the international row moves up into the toll-free
                    // row.
                    labelPhone2Caption.Top = labelPhone1Caption.Top;
                    labelPhone2.Top = labelPhone1Caption.Top;
                    // Only a fallback. If the international row is also empty, the next step
                    // overrides it.
                    top = labelPhone1Caption.Bottom + DpiScaling.ScaleY(controlMarge);
                }
                if (string.IsNullOrEmpty(labelPhone2Caption.Text))
                {
                    // With no international number, the fax row takes the international row's
                    // slot. That slot may already have moved up into the toll-free row.
                    top = labelPhone2Caption.Top;
                }
                // When both phone rows are present, the fax row keeps its designer position.
                if (string.IsNullOrEmpty(labelPhone1Caption.Text) || string.IsNullOrEmpty(labelPhone2Caption.Text))
                {
                    labelFaxCaption.Top = top;
                    labelFax.Top = top;
                }
            }
            else
            {
                // Without any phone number, the fax row moves up to the phone caption's row.
                labelFaxCaption.Top = labelPhoneCaption.Top;
                labelFax.Top = labelPhoneCaption.Top;
            }

            // The website and e-mail rows are stacked under the fax row only when the caution
            // panel is hidden.
            if (control.PanelNonStandardCaution.Visible == false)
            {
                if (string.IsNullOrEmpty(labelFaxCaption.Text))
                {
                    labelWebSiteCaption.Top = labelFaxCaption.Top;
                    linkLabelWebSite.Top = labelFaxCaption.Top;
                }
                else
                {
                    // Each row starts one scaled pixel below the bottom of the row above it.
                    int top = labelFaxCaption.Bottom + DpiScaling.ScaleY(controlMarge);
                    labelWebSiteCaption.Top = top;
                    linkLabelWebSite.Top = top;
                }
                if (string.IsNullOrEmpty(labelWebSiteCaption.Text))
                {
                    labelEmailCaption.Top = labelWebSiteCaption.Top;
                    linkLabelEmail.Top = labelWebSiteCaption.Top;
                }
                else
                {
                    int top = labelWebSiteCaption.Bottom + DpiScaling.ScaleY(controlMarge);
                    labelEmailCaption.Top = top;
                    linkLabelEmail.Top = top;
                }
            }
            else
            {
                // With the caution panel visible, the website row moves up to the phone caption
                // row.
                labelWebSiteCaption.Top = labelPhoneCaption.Top;
                linkLabelWebSite.Top = labelPhoneCaption.Top;
                if (string.IsNullOrEmpty(labelWebSiteCaption.Text))
                {
                    labelEmailCaption.Top = labelWebSiteCaption.Top;
                    linkLabelEmail.Top = labelWebSiteCaption.Top;
                }
                else
                {
                    int top = labelWebSiteCaption.Bottom + DpiScaling.ScaleY(controlMarge);
                    labelEmailCaption.Top = top;
                    linkLabelEmail.Top = top;
                }
            }
        }

        /// <summary>
        /// Shows the logo of the manufacturer, in the variant that suits the display scaling, and then resizes the picture box to fit it.
        /// </summary>
        private void DisplayLogo()
        {
            // Only an exact ratio of 1.25 picks the 125 logo variant; every other ratio uses the
            // default logo.
            control.PictureBoxProductLogo.Image = (Image)(DpiScaling.PixelRatio == 1.25f ? product.Manufacturer.VendorLogo125 : product.Manufacturer.VendorLogo);
            ResizeProductLogoPictureBox(control.PictureBoxProductLogo);
        }

        /// <summary>
        /// Displays each of the existing phone number.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        private void DisplayPhoneNumber(Manufacturer manufacturer)
        {
            XLabel labelPhone1Caption = control.LabelPhone1Caption;
            XLabel labelPhone1 = control.LabelPhone1;
            XLabel labelPhone2Caption = control.LabelPhone2Caption;
            XLabel labelPhone2 = control.LabelPhone2;

            string labelPhoneCaption = Resources.AboutPhone + Resources.SymbolColon;
            string labelPhoneCaption1 = Resources.AboutPhoneUsCanada + Resources.SymbolColon;
            string labelPhoneCaption2 = Resources.AboutPhoneWorld + Resources.SymbolColon;

            if (HasAtleastOnePhoneNumber(manufacturer))
            {
                control.LabelPhoneCaption.Visible = true;
                control.LabelPhoneCaption.Text = labelPhoneCaption;
                DisplayPhone1(labelPhoneCaption1, manufacturer.TollFreePhoneNumber);
                DisplayPhone2(labelPhoneCaption2, manufacturer.InternationalPhoneNumber);
            }
            else
            {
                control.LabelPhoneCaption.Visible = false;
                control.LabelPhoneCaption.Text = string.Empty;
                DisplayInfoText(labelPhone1Caption, string.Empty);
                DisplayInfoText(labelPhone1, string.Empty);
                DisplayInfoText(labelPhone2Caption, string.Empty);
                DisplayInfoText(labelPhone2, string.Empty);
            }
        }

        /// <summary>
        /// Determines whether or not the manufacturer has at least one phone number.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        /// <returns>true if the toll free or the international phone number is not empty, otherwise; false.</returns>
        private bool HasAtleastOnePhoneNumber(Manufacturer manufacturer)
        {
            if (manufacturer == null)
                return false;
            if (!string.IsNullOrEmpty(manufacturer.TollFreePhoneNumber))
                return true;
            if (!string.IsNullOrEmpty(manufacturer.InternationalPhoneNumber))
                return true;
            return false;
        }

        /// <summary>
        /// Displays the toll-free phone number for the support channel.
        /// </summary>
        /// <param name="labelPhoneCaption">The phone number category for toll free dialing.</param>
        /// <param name="phoneNumber">The conventional telephone number for the support channel.</param>
        private void DisplayPhone1(string labelPhoneCaption, string phoneNumber)
        {
            XLabel labelPhone1Caption = control.LabelPhone1Caption;
            XLabel labelPhone1 = control.LabelPhone1;

            if (string.IsNullOrEmpty(phoneNumber))
            {
                DisplayInfoText(labelPhone1Caption, string.Empty);
                DisplayInfoText(labelPhone1, string.Empty);
            }
            else
            {
                DisplayInfoText(labelPhone1Caption, labelPhoneCaption);
                DisplayInfoText(labelPhone1, phoneNumber);
            }
        }

        /// <summary>
        /// Displays the general purpose phone number for the support channel.
        /// </summary>
        /// <param name="labelPhoneCaption">The phone number category for world-wide dialing.</param>
        /// <param name="phoneNumber">The conventional telephone number for the support channel.</param>
        private void DisplayPhone2(string labelPhoneCaption, string phoneNumber)
        {
            XLabel labelPhone2Caption = control.LabelPhone2Caption;
            XLabel labelPhone2 = control.LabelPhone2;

            if (string.IsNullOrEmpty(phoneNumber))
            {
                DisplayInfoText(labelPhone2Caption, string.Empty);
                DisplayInfoText(labelPhone2, string.Empty);
            }
            else
            {
                DisplayInfoText(labelPhone2Caption, labelPhoneCaption);
                DisplayInfoText(labelPhone2, phoneNumber);
            }
        }

        /// <summary>
        /// Displays the fascimile number for the support channel.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        private void DisplayFaxNumber(Manufacturer manufacturer)
        {
            XLabel labelFaxCaption = control.LabelFaxCaption;
            XLabel labelFax = control.LabelFax;

            string labelFaxCaptionText = Resources.AboutFax + Resources.SymbolColon;

            if (manufacturer != null && !string.IsNullOrEmpty(manufacturer.FaxNumber))
            {
                DisplayInfoText(labelFaxCaption, labelFaxCaptionText);
                DisplayInfoText(labelFax, manufacturer.FaxNumber);
            }
            else
            {
                DisplayInfoText(labelFaxCaption, string.Empty);
                DisplayInfoText(labelFax, string.Empty);
            }
        }

        /// <summary>
        /// Displays the web address for the support channel.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        private void DisplaytWebsite(Manufacturer manufacturer)
        {
            XLabel labelWebSiteCaption = control.LabelWebSiteCaption;
            LinkLabel linkLabelWebSite = control.LinkLabelWebSite;

            string labelWebSiteCaptionText = Resources.AboutWebSite + Resources.SymbolColon;

            if(manufacturer != null && !string.IsNullOrEmpty(manufacturer.TechSupportWebAddress))
            {
                DisplayInfoText(labelWebSiteCaption, labelWebSiteCaptionText);
                DisplayInfoText(linkLabelWebSite, manufacturer.TechSupportWebAddress);
                linkLabelWebSite.Enabled = manufacturer.TechSupportWebAddressCanBeSelected;
            }
            else
            {
                DisplayInfoText(labelWebSiteCaption, string.Empty);
                DisplayInfoText(linkLabelWebSite, string.Empty);
            }
        }

        /// <summary>
        /// Displays the electronic mail address for the support channel.
        /// </summary>
        /// <param name="manufacturer">The organization that develops, owns and services the software product.</param>
        private void DisplayEmail(Manufacturer manufacturer)
        {
            XLabel labelEmailCaption = control.LabelEmailCaption;
            LinkLabel linkLabelEmail = control.LinkLabelEmail;

            string labelEmailCaptionText = Resources.AboutEmail + Resources.SymbolColon;

            if (manufacturer != null && !string.IsNullOrEmpty(manufacturer.TechSupportEmail))
            {
                DisplayInfoText(labelEmailCaption, labelEmailCaptionText);
                DisplayInfoText(linkLabelEmail, manufacturer.TechSupportEmail);
            }
            else
            {
                DisplayInfoText(labelEmailCaption, string.Empty);
                DisplayInfoText(linkLabelEmail, string.Empty);
            }
        }

        /// <summary>
        /// Applies the text that is displayed on a technical support widget and hides the widget when the text is empty.
        /// </summary>
        /// <param name="infoControl">The widget that displays a caption, phone number, fax number, web site address or e-mail address.</param>
        /// <param name="text">The text that is displayed on the widget.</param>
        private void DisplayInfoText(Control infoControl, string text)
        {
            if (infoControl == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(text))
            {
                infoControl.Text = string.Empty;
                infoControl.Visible = false;
            }
            else
            {
                infoControl.Text = text;
                infoControl.Visible = true;
            }
        }

        /// <summary>
        /// Places the title of the software product to the right of the product logo.
        /// </summary>
        private void RelocateLabelAppName()
        {
            // Leaves a fixed 10 pixel gap, which is not DPI scaled. E.g. logo at X 12 with width
            // 48 puts the name at X 70.
            control.LabelAppName.Location = new Point(control.PictureBoxProductLogo.Location.X + control.PictureBoxProductLogo.Width + 10, control.LabelAppName.Location.Y);
        }

        /// <summary>
        /// Resizes the logo picture box to the size of its image, or hides it when there is no image.
        /// </summary>
        /// <param name="pictureBoxProductLogo">The logo for the organization that is the proprietor of the software product.</param>
        private void ResizeProductLogoPictureBox(PictureBox pictureBoxProductLogo)
        {
            if (pictureBoxProductLogo == null)
            {
                return;
            }
            if (pictureBoxProductLogo.Image == null)
            {
                pictureBoxProductLogo.Visible = false;
                return;
            }
            // The box takes the image's own pixel size, so the logo is never stretched.
            pictureBoxProductLogo.Size = new Size(pictureBoxProductLogo.Image.Width, pictureBoxProductLogo.Image.Height);
        }

        /// <summary>
        /// Registers delegates for processing events in the view component and establishes a periodic event handler for refreshing the trial periodic in the trial section if trial mode is active.
        /// </summary>
        public void Attach()
        {
            // The timer and the start button handler exist only for products with a trial. The
            // timer ticks every 15 seconds and starts disabled; UpdateTrialInformation enables it.
            if (product != null && product.Trial != null)
            {
                timerRefreshTrial = new Timer()
                {
                    Interval = 15000,
                    Enabled = false
                };
                timerRefreshTrial.Tick += OnTimerRefreshTrialTick;
                control.ButtonStartTrial.Click += OnButtonStartTrialClick;
            }
            control.ButtonViewLicense.Click += OnButtonViewLicenseClick;
            control.ButtonViewOpenSourceLicense.Click += OnButtonViewOpenSourceLicenseClick;
            control.LinkLabelWebSite.Click += OnLinkLabelWebSiteClick;
            control.LinkLabelEmail.Click += OnLinkLabelEmailClick;
        }

        /// <summary>
        /// Unregisters delegates for processing events in the view component from a previous invocation of <see cref="AboutPagePresenter.Attach"/>.
        /// </summary>
        public void Detach()
        {
            if (product != null && product.Trial != null)
            {
                // Allows Detach to run even when Attach did not create the timer.
                if (timerRefreshTrial != null)
                {
                    timerRefreshTrial.Enabled = false;
                    timerRefreshTrial.Tick -= OnTimerRefreshTrialTick;
                }
                control.ButtonStartTrial.Click -= OnButtonStartTrialClick;
            }
            control.ButtonViewLicense.Click -= OnButtonViewLicenseClick;
            control.ButtonViewOpenSourceLicense.Click -= OnButtonViewOpenSourceLicenseClick;
            control.LinkLabelWebSite.Click -= OnLinkLabelWebSiteClick;
            control.LinkLabelEmail.Click -= OnLinkLabelEmailClick;
        }

        /// <summary>
        /// Provides for validation of the view's data.
        /// </summary>
        /// <returns>true if all of the View's data is correct; otherwise, false.</returns>
        public bool Validate()
        {
            return true;
        }

        /// <summary>
        /// Provides for updating of the model with data entered in the view.
        /// </summary>
        /// <returns>true method was successful; otherwise, false.</returns>
        public bool UpdateModel()
        {
            return true;
        }

        /// <summary>
        /// Obtains the full version text of the software product.
        /// </summary>
        /// <returns>A <see cref="System.String"/> object.</returns>
        private string FormatProductVersion()
        {
            if (product == null)
            {
                return string.Empty;
            }
            return product.FullVersion;
        }

        /// <summary>
        /// Formats the legal copyright statement text so that the legal copyright notice for the software product is displayed in the About product dialog.
        /// </summary>
        /// <returns>A <see cref="System.String"/> object.</returns>
        private string FormatCopyright()
        {
            if (product == null)
            {
                return string.Empty;
            }
            return string.Format(Resources.AboutCopyright, product.CopyrightYears);
        }

        /// <summary >
        /// Hides the version details list and its caption, moves the controls below it upwards and reduces the height of the widget and of the window accordingly.
        /// </summary>
        private void HideProductVersionDetails()
        {
            // Distance from the version caption's top to the list's bottom, plus an 8 pixel
            // margin. E.g. caption Y 80, list Y 100, height 60 at 100% gives 88.
            int topMovement = control.ListBoxVersionDetails.Location.Y + control.ListBoxVersionDetails.Height - control.LabelVersionDetailsCaption.Location.Y + DpiScaling.ScaleY(8);
            control.SuspendLayout();
            control.ListBoxVersionDetails.Visible = false;
            control.LabelVersionDetailsCaption.Visible = false;
            // The caution panel moves up by the same distance, less 3 scaled pixels.
            control.PanelNonStandardCaution.Location = new Point(
                    control.PanelNonStandardCaution.Location.X,
                    control.PanelNonStandardCaution.Location.Y - topMovement + DpiScaling.ScaleY(3)
                );
            // The movable panel gets fixed scaled width and height, as well as moving up.
            control.PanelMoveable.Bounds = new Rectangle(
                    0,
                    control.PanelMoveable.Top - topMovement,
                    DpiScaling.ScaleX(604),
                    DpiScaling.ScaleY(228)
                );
            // The widget and the host window shrink by the same amount, so the layout stays
            // aligned.
            control.Size = new Size(control.Width, control.Height - topMovement);
            control.ResumeLayout(false);
            Form dialog = ClientWindow as Form;
            dialog.Size = new Size(dialog.Width, dialog.Height - topMovement);
        }

        /// <summary >
        /// Hides the non-standard caution panel, moves the controls below it upwards, enlarges the technical support group box and adjusts the height of the widget and of the window accordingly.
        /// </summary>
        private void HideNonStandardCautionTextBox()
        {
            int topMovement;

            // Which formula applies depends on whether the version details are shown, because
            // HideProductVersionDetails has already moved the caution panel when they are not.
            if (product != null && product.VersionDetails.Count > 0)
            {
                topMovement = control.PanelNonStandardCaution.Location.Y - control.ListBoxVersionDetails.Location.Y + DpiScaling.ScaleY(8);
            }
            else
            {
                // Adds the panel's own height, since the gap being closed includes the panel
                // itself.
                topMovement = control.PanelNonStandardCaution.Location.Y + control.PanelNonStandardCaution.Height - control.ListBoxVersionDetails.Location.Y + DpiScaling.ScaleY(8);
            }
            control.SuspendLayout();
            control.PanelNonStandardCaution.Visible = false;
            control.TextBoxNonStandardCaution.Visible = false;
            control.PictureBoxNonStandardCaution.Visible = false;
            control.PanelMoveable.Bounds = new Rectangle(
                    0,
                    control.PanelMoveable.Top - topMovement,
                    DpiScaling.ScaleX(606),
                    DpiScaling.ScaleY(268)
                );
            // The group box grows by 45 scaled pixels to use the space the caution panel left.
            control.GroupBoxTechnicalSupport.Bounds = new Rectangle(
                    control.GroupBoxTechnicalSupport.Location.X,
                    control.GroupBoxTechnicalSupport.Location.Y,
                    control.GroupBoxTechnicalSupport.Size.Width,
                    control.GroupBoxTechnicalSupport.Size.Height + DpiScaling.ScaleY(45)
                );
            // Fixed scaled positions are applied here. When the caution panel is hidden,
            // TechnicalSupportVerticalSpaceAdjustment later restacks these rows under the fax row.
            control.LabelWebSiteCaption.Bounds = new Rectangle(
                    DpiScaling.ScaleX(6),
                    DpiScaling.ScaleY(101),
                    DpiScaling.ScaleX(200),
                    DpiScaling.ScaleY(20)
                );
            control.LinkLabelWebSite.Location = new Point(
                    DpiScaling.ScaleX(208),
                    DpiScaling.ScaleY(101)
                );
            control.LabelEmailCaption.Bounds = new Rectangle(
                    DpiScaling.ScaleX(6),
                    DpiScaling.ScaleY(122),
                    DpiScaling.ScaleX(200),
                    DpiScaling.ScaleY(20)
                );
            control.LinkLabelEmail.Location = new Point(
                    DpiScaling.ScaleX(208),
                    DpiScaling.ScaleY(122)
                );
            // Net change is topMovement less 40 scaled pixels. E.g. a topMovement of 100 shrinks
            // the height by 60.
            control.Size = new Size(control.Width, control.Height - topMovement + DpiScaling.ScaleY(40));
            if (DpiScaling.PixelRatio > 1.4)
            {
                control.GroupBoxTechnicalSupport.Top -= DpiScaling.ScaleY(8);
            }
            control.ResumeLayout(false);
            Form dialog = ClientWindow as Form;
            dialog.Size = new Size(dialog.Width, dialog.Height - topMovement + DpiScaling.ScaleY(40));
        }

        /// <summary>
        /// Displays the trial mode widgets, indicating either that the trial can be started, how much of the evaluation period remains, or that it has expired.
        /// </summary>
        private void UpdateTrialInformation()
        {
            if (product == null || product.Trial == null)
            {
                control.PanelTrialMode.Visible = false;
                return;
            }
            SoftwareTrial trial = product.Trial;
            SoftwareTrialState state = trial.State;
            ISoftwareProductActivationService service = Context.Get<ISoftwareProductActivationService>();
            // The trial panel appears only when the service supports trials, the trial is
            // available, the system clock was not altered, and not all trial-aware options are
            // already activated.
            bool flag = (service != null && service.SupportsTrial && state.Available && state.AlteredSystemDateTime == false && !service.AreAllTrialAwareOptionsActivatedNoTrial(product));
            control.PanelTrialMode.Visible = flag;
            if (flag)
            {
                if ((state.Started == true || state.Expired == true))
                {
                    TimeSpan remainingTimespan = state.RemainingDuration;
                    control.ButtonStartTrial.Visible = false;
                    if (remainingTimespan <= TimeSpan.Zero)
                    {
                        // The expired text is used only when the trial was already expired at
                        // startup. A trial that runs out while the dialog is open shows zero days.
                        control.LabelTrialStatus.Text = trial.ExpiredOnStartup == true ? Resources.AboutTrialExpired : string.Format(Resources.AboutTrialDaysRemain, 0);
                        return;
                    }
                    else
                    {
                        // Less than one day gets its own text. Otherwise days are rounded, e.g.
                        // 2.6 days shows 3.
                        control.LabelTrialStatus.Text = remainingTimespan.TotalDays < 1 ? Resources.AboutTrialLessOneDayRemain : string.Format(Resources.AboutTrialDaysRemain, (int)Math.Round(remainingTimespan.TotalDays));
                        // Re-armed only while time remains, so the timer stops refreshing once the
                        // trial ends.
                        if (timerRefreshTrial != null) timerRefreshTrial.Enabled = true;
                    }
                }
                else
                {
                    bool mandatory = trial.Mandatory;
                    // A mandatory trial offers no start button.
                    control.ButtonStartTrial.Enabled = !mandatory;
                    control.ButtonStartTrial.Visible = !mandatory;
                    control.LabelTrialStatus.Text = string.Format(Resources.AboutTrialAvailable, trial.DurationInDays);
                }
            }
        }

        /// <summary>
        /// Shows the end user license agreement of the software product in a text viewer dialog.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnButtonViewLicenseClick(object sender, EventArgs e)
        {
            try
            {
                // The file is checked again at click time, since it may have been removed after
                // the dialog loaded.
                if (product != null && File.Exists(product.LicenseAgreementFilePath))
                {
                    var view = new TextViewerView { Title = Resources.AboutEulaTitle };
                    // The presenter is built only for its effect on the view; no reference is
                    // kept.
                    new Ralsanex.Kernos.UI.Framework.TextViewerViewPresenter(product.LicenseAgreementFilePath, view);
                    view.StartPosition = FormStartPosition.CenterParent;
                    view.ShowDialog(ClientWindow as Form);
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Shows the open source license of the software product in a text viewer dialog.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnButtonViewOpenSourceLicenseClick(object sender, EventArgs e)
        {
            try
            {
                if (product != null && File.Exists(product.OpenSourceLicenseFilePath))
                {
                    var view = new TextViewerView { Title = Resources.AboutOslaTitle };
                    new Ralsanex.Kernos.UI.Framework.TextViewerViewPresenter(product.OpenSourceLicenseFilePath, view);
                    view.StartPosition = FormStartPosition.CenterParent;
                    view.ShowDialog(ClientWindow as Form);
                }

            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Starts the evaluation period for trial mode when the end user is not operating the software product in trial mode and there is an evaluation period
        /// available.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnButtonStartTrialClick(object sender, EventArgs e)
        {
            // This handler is attached only when the product has a trial, so Trial is not null
            // here.
            product.Trial.Start();
            // Refreshes the panel before the message box, so the button is already hidden when the
            // message appears.
            UpdateTrialInformation();
            MessageBox.Show(Resources.AboutTrialStartedApply, null, null, WindowButtons.OK, WindowIcon.Information);
        }

        /// <summary>
        /// Stops the timer and updates the remaining time of the evaluation period for trial mode.
        /// </summary>
        /// <param name="sender">The timer that is responsible for producing the interval at which the remaining time for the trial is updated.</param>
        /// <param name="e">Unused.</param>
        private void OnTimerRefreshTrialTick(object sender, EventArgs e)
        {
            // The timer is disabled first so ticks cannot pile up during the update.
            // UpdateTrialInformation re-enables it while time remains.
            timerRefreshTrial.Enabled = false;
            UpdateTrialInformation();
        }

        /// <summary>
        /// Opens the address shown in control.LinkLabelWebSite.Text with the default web browser.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnLinkLabelWebSiteClick(object sender, EventArgs e)
        {
            try
            {
                Process.Start(control.LinkLabelWebSite.Text);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }

        /// <summary>
        /// Opens the default mail program with the e-mail address shown in control.LinkLabelEmail.Text.
        /// </summary>
        /// <param name="sender">Unused.</param>
        /// <param name="e">Unused.</param>
        private void OnLinkLabelEmailClick(object sender, EventArgs e)
        {
            try
            {
                string mailForOutlook = String.Empty;
                // The mailto prefix is added only when the text contains "@". Any other text is
                // passed to Process.Start unchanged.
                if (control.LinkLabelEmail.Text.Contains("@")) mailForOutlook = "mailto:";
                mailForOutlook += control.LinkLabelEmail.Text;
                Process.Start(mailForOutlook);
            }
            catch (Exception ex)
            {
                Log.Error(ex);
            }
        }
    }

}
