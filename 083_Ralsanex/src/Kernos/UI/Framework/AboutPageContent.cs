using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// What an application's about page shows: product, version, vendor and how to reach it, and
    /// the action that shows the licence agreement (none: no licence agreement button).
    /// </summary>
    public abstract class AboutPageContent
    {
        public abstract string AboutWindowTitle { get; }
        public abstract string ApplicationName { get; }
        public abstract string ProductVersion { get; }
        public abstract List<string> ProductVersionDetails { get; }
        public abstract string CopyRightInformation { get; }
        public abstract string EMail { get; }
        public abstract string FaxNumber { get; }
        public abstract string PhoneNumber1Caption { get; }
        public abstract string PhoneNumber1Value { get; }
        public abstract string PhoneNumber2Caption { get; }
        public abstract string PhoneNumber2Value { get; }
        public abstract string Website { get; }

        public virtual string ProductVendorName
        {
            get { return string.Empty; }
        }

        public virtual string ProductVendorAddress
        {
            get { return string.Empty; }
        }

        public virtual Image ProductVendorLogo
        {
            get { return null; }
        }

        public virtual string LicenseAgreementWindowTitle
        {
            get { return ApplicationName; }
        }

        public virtual Ralsanex.Kernos.Framework.Core.Action ViewLicenseAgreementAction
        {
            get { return null; }
        }
    }
}
