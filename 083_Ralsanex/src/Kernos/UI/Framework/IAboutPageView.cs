/*
 * Write-only contract for an about page view: a presenter pushes vendor, application, version and
 * contact text into its setters, and the view reports a license request back through an event.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IAboutPageView
    { 
        //
        // Set all operator info about the product vendor or the application
        //
        Image ProductVendorLogo { set; }
        string ApplicationName { set; }
        string ApplicationVersionDetails { set; }
        List<string> ProductVersionDetails { set; }

        string CopyRightInformation { set; }

        /// <summary>
        /// Each phone number is set as a separate caption and value.
        /// </summary>
        string PhoneNumber1Caption { set; }
        string PhoneNumber1Value { set; }

        string PhoneNumber2Caption { set; }
        string PhoneNumber2Value { set; }

        string FaxNumber { set; }

        string Website { set; }

        string Email { set; }

        string ProductVendorName { set; }

        string ProductVendorAddress { set; }

        string AboutWindowTitle { set; }

        /// <summary>
        /// Raised by the view when the user asks to see the license agreement.
        /// </summary>
        event EventHandler ViewLicenseAgreement;

        bool ShowHideViewLicenseAgreement{ set; }
    }
}
