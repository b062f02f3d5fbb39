namespace Ralsanex.Catalog
{
    /// <summary>
    /// Informations relative to the manufacturer of the software.
    /// </summary>
    public class Manufacturer
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Manufacturer"/> class.
        /// </summary>
        internal Manufacturer()
        {
            // Web-address selection defaults to allowed; every other field starts null until the
            // product service or caller fills it in.
            this.TechSupportWebAddressCanBeSelected = true;
        }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>The Id.</value>
        public object Id { get; set; }

        /// <summary>
        /// Gets the manufacturer vendor logo.
        /// </summary>
        /// <value>The logo.</value>
        public object VendorLogo { get; set; }

        /// <summary>
        /// Gets the manufacturer vendor logo of 125 pixels.
        /// </summary>
        /// <value>The logo.</value>
        public object VendorLogo125 { get; set; }

        /// <summary>
        /// Gets the name of the vendor.
        /// </summary>
        /// <value>The name of the vendor.</value>
        public string VendorName { get; set; }

        /// <summary>
        /// Gets the corporate name.
        /// </summary>
        /// <value>The corporate name.</value>
        public string CorporateName { get; set; }

        /// <summary>
        /// Gets the corporate address.
        /// </summary>
        /// <value>The corporate address.</value>
        public string CorporateAddress { get; set; }

        /// <summary>
        /// Gets the toll free phone number.
        /// </summary>
        /// <value>The toll free phone number.</value>
        public string TollFreePhoneNumber { get; set; }

        /// <summary>
        /// Gets the international phone number.
        /// </summary>
        /// <value>The international phone number.</value>
        public string InternationalPhoneNumber { get; set; }

        /// <summary>
        /// Gets the fax number.
        /// </summary>
        /// <value>The fax number.</value>
        public string FaxNumber { get; set; }

        /// <summary>
        /// Gets the technical support email.
        /// </summary>
        /// <value>The technical support email.</value>
        public string TechSupportEmail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the technical support web site address is selectable by the user
        /// from the interface.
        /// <value><c>true</c> the user can select the technical support web site; otherwise, <c>false</c>.</value>
        /// </summary>
        public bool TechSupportWebAddressCanBeSelected { get; set; }

        /// <summary>
        /// Gets the technical support web address.
        /// </summary>
        /// <value>The technical support web address.</value>
        public string TechSupportWebAddress { get; set; }
    }
}
