namespace Ralsanex.Kernos.AppModel
{
    /// <summary>
    /// Manufacturer class.
    /// </summary>
    public class Manufacturer
    {
        /// <summary>
        /// The _new from registry info
        /// </summary>
        /// <returns></returns>
        public static Manufacturer CreateFromRegistryInfo()
        {
            // Always returns null, so callers must handle a null manufacturer.
            return null;
        }

        /// <summary>
        /// Gets or sets the _id.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Gets the _vendor logo.
        /// </summary>
        public object VendorLogo { get; set; }

        /// <summary>
        /// Gets the _vendor logo125.
        /// </summary>
        public object VendorLogo125 { get; set; }

        /// <summary>
        /// Gets the _vendor logo150.
        /// </summary>
        public object VendorLogo150 { get; set; }

        /// <summary>
        /// Gets the _vendor name.
        /// </summary>
        public string VendorName { get; set; }

        /// <summary>
        /// Gets the _corporate name.
        /// </summary>
        public string CorporateName { get; set; }

        /// <summary>
        /// Gets the _toll free phone number.
        /// </summary>
        public string TollFreePhoneNumber { get; set; }

        /// <summary>
        /// Gets the _international phone number.
        /// </summary>
        public string InternationalPhoneNumber { get; set; }

        /// <summary>
        /// Gets the _fax number.
        /// </summary>
        public string FaxNumber { get; set; }

        /// <summary>
        /// Gets the _tech support email.
        /// </summary>
        public string TechSupportEmail { get; set; }

        /// <summary>
        /// Gets the _tech support web address.
        /// </summary>
        public string TechSupportWebAddress { get; set; }
    }
}
