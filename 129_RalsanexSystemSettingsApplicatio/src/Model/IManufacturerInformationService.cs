using System.Drawing;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.SystemSettingsApplication.Model
{
    /// <summary>
    /// Vendor contact and branding details for display; most string members may be null, so callers
    /// need a null check before showing them.
    /// </summary>
    public interface IManufacturerInformationService
    {
        /// <summary>
        /// The logo of the company that made this product for display/branding purposes.
        /// </summary>
        Image VendorLogo { get; }

        /// <summary>
        /// The short name of the company that made this product.
        /// </summary>
        string VendorName { get; }

        /// <summary>
        /// The Corporate Name of ths company
        /// </summary>
        string CorporateName { get; }

        /// <summary>
        /// Toll free phone number for the vendor that made this software.  This number may be null.
        /// </summary>
        string TollFreePhoneNumber { get; }

        /// <summary>
        /// International phone number for the vendor that made this software.  This number may be null.
        /// </summary>
        string InternationalPhoneNumber { get; }

        /// <summary>
        /// Fax number for the vendor that made this software.  This number may be null.
        /// </summary>
        string FaxNumber { get; }

        /// <summary>
        /// Technical Support department email for the vendor that made this software. This email may be null.
        /// </summary>
        string TechnicalSupportEmail { get; }

        /// <summary>
        /// Technical Support Website for the vendor that made this software. This value may be null.
        /// </summary>
        string TechnicalSupportWebAddress { get; }

        /// <summary>
        /// Corporate Address for the vendor that made this software. This value may be null.
        /// </summary>
        string CorporateAddress { get; }
    }
}
