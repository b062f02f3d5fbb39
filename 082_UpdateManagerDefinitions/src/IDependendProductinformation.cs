/*
 * Pairs a product with its dependency status, as returned when a configuration is built.
 */
namespace UpdateManager.Definitions
{
    public interface IDependendProductinformation
    {
        IProductInformation ProductInformation { get; }
        DependendProductStatus ProductStatus { get; }
    }
}
