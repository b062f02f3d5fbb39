/*
 * Holds manufacturer contact details, a logo image and an OEM id as plain settable properties with
 * no validation. ProtocolProductManifest stores one in ManufacturerInformation and passes it to
 * the serializer as a single value, so these fields travel with the manifest.
 */
using System;
using System.Drawing;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    [Serializable]
    public sealed class ProtocolProductManufacturerInformation : IProtocolProductManufacturerInformation
    {
        #region IProtocolProductManufacturerInformation Members

        public ProtocolProductManufacturerInformation()
        {

        }

        #region IProtocolProductManufacturerInformation Members

        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string EmailAddress { get; set; }
        public string Website { get; set; }
        public string PhoneInternational { get; set; }
        public string PhoneTollFree { get; set; }
        public string Fax { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public Image Logo { get; set; }
        /// <summary>
        /// Stays 0 when never set.
        /// </summary>
        public int OemId { get; set; }

        #endregion

        #endregion
    }
}
