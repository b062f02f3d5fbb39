/*
 * Read-only manufacturer details: company and contact names, email, website, two phone numbers,
 * fax, four free-form address lines, a logo and an integer OEM ID.
 */
using System.Drawing;

namespace Ralsanex.Protocol.DetectionTypes
{
    public interface IProtocolProductManufacturerInformation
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
        /// The logo here is an Image, whereas the registry contract holds only a file name.
        /// </summary>
        Image Logo
        {
            get;
        }

        int OemId
        {
            get;
        }
    }
}
