/*
 * Manufacturer details as held in a registry. They have the same text fields as the manufacturer
 * information contract, but the logo is only a LogoFilename string rather than an Image.
 */
namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolProductManufacturerRegistry
    {
        string CompanyName
        {
            get;
        }

        string ContactName
        {
            get;
        }

        string EmailAddress
        {
            get;
        }

        string Website
        {
            get;
        }

        string PhoneInternational
        {
            get;
        }

        string PhoneTollFree
        {
            get;
        }

        string Fax
        {
            get;
        }

        string AddressLine1
        {
            get;
        }

        string AddressLine2
        {
            get;
        }

        string AddressLine3
        {
            get;
        }

        string AddressLine4
        {
            get;
        }

        /// <summary>
        /// This is only a file name string; the contract itself loads no image.
        /// </summary>
        string LogoFilename
        {
            get;
        }

        int OemId
        {
            get;
        }
    }
}
