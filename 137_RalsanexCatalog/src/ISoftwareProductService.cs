using System;
using System.Reflection;
using System.Xml.Serialization;

namespace Ralsanex.Catalog
{
	/// <summary>
	/// Interface to a service allowing an addin to access software product data.
	/// 
    /// A software explicitly define it supportable options.
    /// He may reference already defined software options.
    /// The only options visible to the addin will be those he explicitly mentionned.
    /// Warning: option can be referenced multiple times.
	/// </summary>
	public interface ISoftwareProductService
	{
        /// <summary>
        /// Create a default product for the current device.
        /// May be null reference if the current device is not supported by any registered manufacturer.
        /// </summary>
        SoftwareProduct CreateProduct();
        /// <summary>
        /// Add an external product to the manufacturer.
        /// </summary>
        void AddProduct(SoftwareProduct product);
        /// <summary>
        /// Remove a product by name.
        /// </summary>
        void RemoveProduct(SoftwareProduct product);
        /// <summary>
        /// Create a platform default manufacturer;
        /// May be null reference if the current device is not supported by any registered manufacturer.
        /// </summary>
        Manufacturer CreateManufacturer();
        /// <summary>
        /// Return the default manufacturer from device ID
        /// </summary>
        Manufacturer GetDefaultManufacturer(); 
        /// <summary>
        /// Get a manufacturer by ID
        /// </summary>
        /// <param name="id">manufacturer's Id</param>
        Manufacturer GetManufacturer(Object id);
        /// <summary>
        /// Get a product by its short name;
        /// Returns null reference if not found;
        /// "getFirstProduct" will have different behaviors based
        /// on the running platform based by the convenience methods.
        /// </summary>
        SoftwareProduct GetProduct(String shortName);
        /// <summary>
        /// Return all defined products.
        /// </summary>
        SoftwareProduct[] GetProducts();
        /// <summary>
        /// Return the first registered product; create one if none found.
        /// Returns null reference if not found.
        /// </summary>
        SoftwareProduct GetFirstProduct();
	}

    /// <summary>
    /// Defines a well known software option type;
    /// Mostly used for UI purpose to allows filtering.
    /// </summary>
    public enum SoftwareOptionType
    {
        /// <summary>
        /// platform option type;
        /// </summary>
        Platform,
        /// <summary>
        /// module option type;
        /// </summary>
        Module,
        /// <summary>
        /// option that takes effect once activated and the application restarted (138's trial windows);
        /// </summary>
        OptionWithActivationWithRestart,
        /// <summary>
        /// option denied because of a security violation (138's trial windows);
        /// </summary>
        DeniedDueToSecurityViolation
    };
}
