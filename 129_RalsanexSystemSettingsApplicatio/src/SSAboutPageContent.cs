using System;
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.Windows.Forms;
using Ralsanex.SystemSettingsApplication.Model;
using Ralsanex.Kernos.Platform;
using System.IO;
using Ralsanex.SystemSettingsApplication.Common;

namespace Ralsanex.SystemSettingsApplication
{
    /// <summary>
    /// Supplies the About dialog with product, vendor and licence details, reading each value from
    /// the work context's information services on every access rather than caching it.
    /// </summary>
    public class SSAboutPageContent : AboutPageContent
    {
        #region Fields

        private static SSAboutPageContent instance;
        private IWorkContext workContext;

        #endregion
        private SSAboutPageContent(IWorkContext workContext)
        {
            this.workContext = workContext;
        }
        #region Singleton

        /// <summary>
        /// The first caller's work context is kept for the life of the process; later calls return
        /// the same instance and ignore the context they pass. The null check is not locked, so two
        /// threads arriving together could each create an instance.
        /// </summary>
        public static SSAboutPageContent GetInstance(IWorkContext workContext)
        {
            if (instance == null)
            {
                instance = new SSAboutPageContent(workContext);
            }

            return instance;
        }

        #endregion

        public override string AboutWindowTitle
        {
            get
            { 
                // The settings format string receives the localized title as argument 0 and the
                // official product name as argument 1.
                return string.Format(
                    Properties.Settings.Default.aboutDialogTitleFormat,
                    Properties.Resources.aboutDialogTitle,
                    this.workContext.Services.GetService<IProductInformationService>().SoftwareProductOfficialName);
            }
        }

        public override string ApplicationName
        {
            get { return this.workContext.Services.GetService<IProductInformationService>().SoftwareProductOfficialName;  }
        }

        public override string ProductVersion
        {
            get { return this.workContext.Services.GetService<IProductInformationService>().Version; }
        }

        public override List<string> ProductVersionDetails
        {
            get { return this.workContext.Services.GetService<IProductInformationService>().VersionDetails; }
        }
        
        public override string CopyRightInformation
        {
            get 
            {
                return string.Format(
                    Properties.Settings.Default.aboutDialogCopyrightFormat,
                    Properties.Resources.aboutDialogCopyright,
                    this.workContext.Services.GetService<IProductInformationService>().CopyrightYears,
                    this.workContext.Services.GetService<IManufacturerInformationService>().CorporateName);
            }
        }

        public override string EMail
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().TechnicalSupportEmail; }
        }

        public override string FaxNumber
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().FaxNumber; }
        }

        public override string PhoneNumber1Caption
        {
            get { return Properties.Resources.aboutDialogUsAndCanada; }
        }

        public override string PhoneNumber1Value
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().TollFreePhoneNumber; }
        }

        public override string PhoneNumber2Caption
        {
            get { return Properties.Resources.aboutDialogInternational; }
        }

        public override string PhoneNumber2Value
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().InternationalPhoneNumber; }
        }

        public override string LicenseAgreementWindowTitle
        {
            get { return Properties.Resources.aboutDialogLicenseAgreementDialogTitle; }
        }

        public override Ralsanex.Kernos.Framework.Core.Action ViewLicenseAgreementAction
        {
            get
            {
                // Stays null when the licence file is absent, so callers must handle a missing
                // action.
                var action = (Ralsanex.Kernos.Framework.Core.Action)null;

                // The relative path from settings is resolved against the executable's folder, not
                // the current working directory.
                var licenseAgreementFileNameAndPath = Path.Combine(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath), Properties.Settings.Default.licenseAgreementFileNameAndPathRelativeToExecutablePath);

                if (File.Exists(licenseAgreementFileNameAndPath))
                {
                    action = new ShowTextViewerAction(licenseAgreementFileNameAndPath, this.ApplicationName);
                }

                return action;
            }
        }

        public string CompanyName
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().CorporateName; }
        }

        public override string ProductVendorAddress
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().CorporateAddress; }
        }

        public override string Website
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().TechnicalSupportWebAddress; }
        }

        public override string ProductVendorName
        {
            get { return this.workContext.Services.GetService<IManufacturerInformationService>().VendorName; }
        }

        public override System.Drawing.Image ProductVendorLogo
        {
            get
            {
                // A logo from the manufacturer service takes precedence; the base class logo is
                // used only when none is supplied.
                var customLogo = this.workContext.Services.GetService<IManufacturerInformationService>().VendorLogo;

                if (customLogo != null)
                {
                    return customLogo;
                }

                return base.ProductVendorLogo;
            }
        }
    }
}
