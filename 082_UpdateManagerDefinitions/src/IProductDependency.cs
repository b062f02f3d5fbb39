/*
 * Turns dependencies into setup actions for installing or removing a set of products, and into
 * status entries when a configuration is built.
 */
namespace UpdateManager.Definitions
{
    public interface IProductDependency
    {
         IProductSetupAction[] GetDependencyForRemove(IProductInformation[] products);

         IDependendProductinformation[] GetDependencyForCreateConfiguration(IProductInformation product);

         IProductSetupAction[] GetDependencyForInstall(IProductInformation[] products);
    }
}
