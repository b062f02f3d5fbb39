using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// What an application's about page shows: product, version, vendor and how to reach it, and
    /// the action that shows the licence agreement (none: no licence agreement button).
    /// </summary>
    // An application info: the OTDR bidirectional analyser (042) starts its main application with its about content.
    public abstract class AboutPageContent : ApplicationInfo
    {
        public abstract string AboutWindowTitle { get; }
        public abstract string ApplicationName { get; }
        // Settable: the OTDR bidirectional analyser's content (042) takes its version from the registry.
        public virtual string ProductVersion { get; set; }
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
