using Ralsanex.Catalog.Optical.Views.Elements;

namespace Ralsanex.Catalog.Optical.Views.TestConfig
{
    /// <summary>
    /// The test configuration view: the global elements view that TestConfigPresenter drives.
    /// </summary>
    public interface ITestConfigView : IGlobalElementsView
    {
    }
}
