using System.Reflection;
using System.Windows.Forms;
using Ralsanex.Catalog;
using Ralsanex.Kernos.UI.Framework;
using Xunit;
using CatalogMenuItem = Ralsanex.Catalog.MenuItem;

namespace FastReporter.Tests
{
    /// <summary>
    /// The Catalog's shell (138): its system menu reaches the host's application buttons (083) through the proxy
    /// its registration attaches, so the information button runs the Catalog's About item.
    /// </summary>
    public class CatalogCuifTests
    {
        [Fact]
        public void TheInformationButtonRunsTheCatalogsAboutItem()
        {
            var loader = ComponentLoader.Create(typeof(CatalogCuifTests).Assembly, "CatalogCuifTests", false, new string[0]);
            loader.RegisterComponents(new IComponentRegistration[] { new Registration(loader) }, null);
            System.Type proxy = typeof(Ralsanex.Catalog.Cuif.Registration).Assembly.GetType("Ralsanex.Catalog.Cuif.ProxyAppButtonsService");
            using (var form = new Form())
            {
                try
                {
                    // The shell's menu item states, as its registration registers them, and the host's buttons.
                    Context.Register(System.Activator.CreateInstance(proxy.Assembly.GetType("Ralsanex.Catalog.Cuif.ClientStateService"), true), typeof(IClientStateService), "CliStateSvc");
                    Context.Register(new ApplicationButtonsManager(form, form), typeof(IApplicationButtonsService), ApplicationServices.ApplicationButtonsService);
                    IApplicationBuilderService builder = Context.ApplicationBuilderService;
                    CatalogMenuItem about = builder.CreateMenuItem("MnuSys", "MnuItmAbout", null, MenuItemType.Command);
                    int clicks = 0;
                    about.Click += (sender, e) => clicks++;
                    builder.AddMenuItem(about);
                    proxy.GetMethod("Attach", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);

                    // The proxy names the host's information button after the menu item it runs.
                    ((IActionExecutingToolBarItem)form.Controls["MnuItmAbout"]).Action.Execute();

                    Assert.Equal(1, clicks);
                }
                finally
                {
                    proxy.GetMethod("Detach", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, null);
                    Context.Unregister(ApplicationServices.ApplicationButtonsService);
                    Context.Unregister("CliStateSvc");
                    loader.UnregisterComponents();
                }
            }
        }
    }
}
