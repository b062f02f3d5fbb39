/*
 * Fills an about screen from the product manifest supplied by the model provider and connects its
 * buttons and clickable text items to click handlers. The constructor stores the view, model
 * provider and layout parameters. OnRegisterViewItemPresenter then builds five item presenters
 * through the factory and registers them, and OnApplicationConnectView copies manifest data into
 * the view's controls. OnApplicationDisconnectView releases the item presenter references. The
 * click handlers open a mailto or web URI, start an external executable, or show a form taken from
 * the layout parameters, falling back to an information message box where a form or file is not
 * available.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;

using Ralsanex.Protocol.Application.Core.Properties;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Application.Core
{
    /// <summary>
    /// Provides an implementation that interacts between the about view and model layer.
    /// </summary>
    public class AboutPresenter : DbModelApplicationViewPresenter
    {
        /// <summary>
        /// Executable file name joined to the manifest's SoftwareOptionsApplicationInstallPath in
        /// OnSoftwareOptionsButtonClick before checking that the file exists.
        /// </summary>
        private const string EXTERNAL_APPLICATION_NAME = "Ralsanex.Kernos.ControlPanels.OptionsActivation.exe";

        /// <summary>
        /// Each of these binds one view control to one click handler; they are created in
        /// OnRegisterViewItemPresenter and set back to null when the view disconnects.
        /// </summary>
        private IDbDataButtonViewItemPresenter m_viewLicenseAgreementViewItemPresenter = null;
        private IDbDataButtonViewItemPresenter m_moduleDetailsViewItemPresenter = null;
        private IDbDataButtonViewItemPresenter m_softwareOptionsViewItemPresenter = null;
        private IDbDataStringClickableTextViewItemPresenter m_webSiteViewItemPresenter = null;
        private IDbDataStringClickableTextViewItemPresenter m_emailViewItemPresenter = null;

        /// <summary>
        /// Set once in the constructor after the null check, so the handlers can use it without
        /// checking again.
        /// </summary>
        private IAboutView View
        {
            get;
            set;
        }

        private IAboutModelProvider ModelProvider
        {
            get;
            set;
        }

        private IAboutLayoutParam LayoutParam
        {
            get;
            set;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The about view component.</param>
        /// <param name="modelProvider">The model services provider.</param>
        /// <param name="layoutParam">The layout parameters.</param>
        /// <param name="modelDistributionManager">The model distribution manager factory.</param>
        /// <param name="viewItemPresenterFactory">The view item presenter factory.</param>
        public AboutPresenter(IAboutView view, IAboutModelProvider modelProvider, IAboutLayoutParam layoutParam, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
            : base(view, modelDistributionManager, viewItemPresenterFactory)
        {
            // Only the three values this class keeps are checked here; the other two arguments go
            // straight to the base constructor.
            Guard.ThrowIfParamNull(view, "view");
            Guard.ThrowIfParamNull(modelProvider, "modelProvider");
            Guard.ThrowIfParamNull(layoutParam, "layoutParam");

            View = view;
            ModelProvider = modelProvider;
            LayoutParam = layoutParam;
        }

        /// <summary>
        /// Overrides the method to register view and data proxies in the application context.
        /// </summary>
        protected sealed override void OnRegisterViewItemPresenter()
        {
            // Each presenter wraps one control with a PresenterOpHandler delegate, so a click on
            // that control runs the matching private handler below.
            m_viewLicenseAgreementViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                View.ViewLicenseAgreementButton,
                new PresenterOpHandler(OnViewLicenseAgreementButtonClick));

            m_moduleDetailsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                View.ModuleDetailsButton,
                new PresenterOpHandler(OnModuleDetailsButtonClick));

            m_softwareOptionsViewItemPresenter = ViewItemPresenterFactory.CreateDbDataButtonViewItemPresenter(
                View.SoftwareOptionsButton,
                new PresenterOpHandler(OnSoftwareOptionsButtonClick));

            m_webSiteViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringClickableTextViewItemPresenter(
                View.Website,
                new PresenterOpHandler(OnWebsiteLinkClick));

            m_emailViewItemPresenter = ViewItemPresenterFactory.CreateDbDataStringClickableTextViewItemPresenter(
                View.EmailAddress,
                new PresenterOpHandler(OnEmailAddressLinkClick));

            // All five presenters are created before any is registered with the base class.
            RegisterViewItemPresenter(m_viewLicenseAgreementViewItemPresenter);
            RegisterViewItemPresenter(m_moduleDetailsViewItemPresenter);
            RegisterViewItemPresenter(m_softwareOptionsViewItemPresenter);
            RegisterViewItemPresenter(m_webSiteViewItemPresenter);
            RegisterViewItemPresenter(m_emailViewItemPresenter);
        }

        /// <summary>
        /// This method start default mailing client with a new email addressed to viewn email.
        /// </summary>
        private void OnEmailAddressLinkClick()
        {
            // The manifest's email address is prefixed with "mailto:". The Uri constructor throws
            // if the result does not parse, and AbsoluteUri gives the normalized string to
            // Process.Start.
            Uri mailLinkUri = new Uri(string.Format("{0}{1}", "mailto:", ModelProvider.ProtocolProductManifest.ManufacturerInformation.EmailAddress));
            Process.Start(mailLinkUri.AbsoluteUri);
        }

        /// <summary>
        /// This method opens manufacturer website in default web browser.
        /// </summary>
        private void OnWebsiteLinkClick()
        {
            // The website string must be an absolute URI; a relative or malformed value makes the
            // Uri constructor throw before any process is started.
            Uri hyperLinkUri = new Uri(ModelProvider.ProtocolProductManifest.ManufacturerInformation.Website);
            Process.Start(hyperLinkUri.AbsoluteUri);
        }

        /// <summary>
        /// Overrides the method to handle view-disconnect action.
        /// </summary>
        protected override void OnApplicationDisconnectView()
        {
            // Dropping these references means no presenter outlives the disconnected view; the
            // next registration creates new ones.
            m_viewLicenseAgreementViewItemPresenter = null;
            m_moduleDetailsViewItemPresenter = null;
            m_softwareOptionsViewItemPresenter = null;
            m_webSiteViewItemPresenter = null;
            m_emailViewItemPresenter = null;
        }

        /// <summary>
        /// Overrides the method to handle view-connect action.
        /// </summary>
        protected override void OnApplicationConnectView()
        {
            // A missing manifest fails here with a named parameter instead of a null dereference
            // partway through filling the view.
            Guard.ThrowIfParamNull(ModelProvider.ProtocolProductManifest, "ProtocolProductManifest");

            // The cast to IProductManifest gives access to ModuleManifest and Name.
            // LanguageResources.AboutTitle is a format string that takes the module name as its
            // first argument.
            View.TitleBarText.Text = string.Format(LanguageResources.AboutTitle, ((IProductManifest)ModelProvider.ProtocolProductManifest).ModuleManifest.Name);

            // The logo is only assigned when the manifest has one, so otherwise the view keeps
            // whatever image it already shows.
            if (ModelProvider.ProtocolProductManifest.ManufacturerInformation.Logo != null)
            {
                View.LogoAbout.Image = ModelProvider.ProtocolProductManifest.ManufacturerInformation.Logo;
            }

            View.Spon.Text = ((IProductManifest)ModelProvider.ProtocolProductManifest).Name;
            // The text is built as the localized version label, a colon, the product name and the
            // baseline package version string, separated by spaces.
            View.Version.Text = string.Format("{0}: {1} {2}", LanguageResources.Version,
                ((IProductManifest)ModelProvider.ProtocolProductManifest).Name, ModelProvider.ProtocolProductManifest.BaselinePackageVersionString);

            // Each installed package version is turned into text with ToString for the view's
            // list; an empty collection produces an empty list.
            IList<string> installedProtocolPackageVersionList = new List<string>();
            foreach (var installedPackageVersion in ModelProvider.ProtocolProductManifest.InstalledPackageVersions)
            {
                installedProtocolPackageVersionList.Add(installedPackageVersion.ToString());
            }

            View.ProductVersionDetailsList.SetEntryList(installedProtocolPackageVersionList);

            //Copyright Information   
            int fromYear = Convert.ToInt32(ModelProvider.ProtocolProductManifest.CopyrightFrom);
            // Both years are converted to int only for the comparison; the format calls below
            // still receive the manifest's original values.
            int toYear = Convert.ToInt32(ModelProvider.ProtocolProductManifest.CopyrightTo);
            if (fromYear != toYear)
            {
                View.CopyrightInformation.Text = string.Format(LanguageResources.CopyrightInfoFromTo,
                    ModelProvider.ProtocolProductManifest.CopyrightFrom,
                    ModelProvider.ProtocolProductManifest.CopyrightTo);
            }
            else
            {
                View.CopyrightInformation.Text = string.Format(LanguageResources.CopyrightInfoTo,
                    ModelProvider.ProtocolProductManifest.CopyrightTo);
            }

            ((ITextViewItem)View.EmailAddress).Text = ModelProvider.ProtocolProductManifest.ManufacturerInformation.EmailAddress;
            ((ITextViewItem)View.Website).Text = ModelProvider.ProtocolProductManifest.ManufacturerInformation.Website;
            // Fax and phone numbers are plain text, while email and website above are set through
            // the ITextViewItem cast because those controls are clickable items.
            View.Fax.Text = ModelProvider.ProtocolProductManifest.ManufacturerInformation.Fax;
            View.PhoneInternational.Text = ModelProvider.ProtocolProductManifest.ManufacturerInformation.PhoneInternational;
            View.PhoneTollFree.Text = ModelProvider.ProtocolProductManifest.ManufacturerInformation.PhoneTollFree;
        }

        /// <summary>
        /// This method starts the software options application, or tells the user that it is not available.
        /// </summary>
        private void OnSoftwareOptionsButtonClick()
        {
            // Path.Combine joins the install directory and the executable name; a missing
            // directory also makes File.Exists return false.
            var softwareOptionsAppPath = Path.Combine(ModelProvider.ProtocolProductManifest.SoftwareOptionsApplicationInstallPath, EXTERNAL_APPLICATION_NAME);
            if (File.Exists(softwareOptionsAppPath))
            {
                Process.Start(softwareOptionsAppPath);
            }
            else
            {
                // This message box is shown instead of starting a process when the executable is
                // not at the combined path.
                MessageBox.ShowWithKeypadNavigation(LanguageResources.SoftwareOptionsFormNotAvailable,
                    LanguageResources.SoftwareOptions, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void OnModuleDetailsButtonClick()
        {
            // The module details form is optional in the layout parameters; when it is null an
            // information message box is shown instead.
            if (LayoutParam.ModuleDetailsForm != null)
            {
                ((IApplicationFormEvents)LayoutParam.ModuleDetailsForm).ShowDialog();
            }
            else
            {
                MessageBox.ShowWithKeypadNavigation(LanguageResources.ModuleDetailsFormNotAvailable,
                    LanguageResources.ModuleDetails, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The license agreement form is shown modally through its IApplicationFormEvents
        /// interface.
        /// </summary>
        private void OnViewLicenseAgreementButtonClick()
        {
            ((IApplicationFormEvents)LayoutParam.LicenseAgreementAgreementForm).ShowDialog();
        }
    }
}
