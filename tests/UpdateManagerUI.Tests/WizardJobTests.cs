using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework;
using Ralsanex.Platform.UpdateManager;
using Ralsanex.Platform.UpdateManager.RemotingWrappers;
using Ralsanex.Platform.UpdateManager.Services;
using UpdateManager.Definitions;
using UpdateManager.Services;
using Xunit;

// The Update test seeds the registry that the service reads: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpdateManagerUI.Tests
{
    /// <summary>
    /// Starts the service's console registration (021) in this process on the sample package folder
    /// stubs/updatemanager-packages; the wizard pages reach it through 132's remoting wrappers.
    /// </summary>
    public class ServiceFixture : IDisposable
    {
        static readonly string SettingsFile = Path.Combine(UpdateManagerConstants.IsolatedUMPath, UpdateManagerConstants.XmlSettingsFile);
        readonly string savedSettings;

        public ServiceFixture()
        {
            typeof(UpdateManagerService).GetMethod("StartServiceAsConsole", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            if (File.Exists(SettingsFile))
                savedSettings = File.ReadAllText(SettingsFile);
            SettingsInfo settings = new SettingsInfo();
            settings.LocationType = SettingType.UserGivenLocation;
            settings.SoftwarePackagePath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "..", "stubs", "updatemanager-packages"));
            Assert.True(new XmlManager().writeSettings(settings));
            SettingsWrapper.GetInstance().RefreshPackageLocation(true);
        }

        public void Dispose()
        {
            if (savedSettings != null)
                File.WriteAllText(SettingsFile, savedSettings);
        }
    }

    /// <summary>
    /// The Add product and Update wizards' confirmation pages, on the packages and products the service reports.
    /// </summary>
    public class WizardJobTests : IClassFixture<ServiceFixture>, IDisposable
    {
        private readonly MainApplication m_app = new MainApplication(new ApplicationInfo());
        private readonly ProductWizardService m_wizard = new ProductWizardService();
        private bool m_next = true;

        public WizardJobTests()
        {
            AppGlobalSettingService settings = new AppGlobalSettingService(SettingsWrapper.GetInstance());
            settings.CurrentBaseLine = new BaseLineInformation();
            m_app.WorkContext.Services.RegisterService(settings, typeof(IAppGlobalSettingService), UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            m_wizard.NextButtonStatus += delegate(EnableButtonEventArg e) { m_next = e.EnableStatus; };
        }

        public void Dispose()
        {
            m_app.Dispose();
        }

        /// <summary>
        /// Marks the products named, then loads the page in a form as the wizard does; returns its summary text.
        /// </summary>
        private string Confirm(Page page, string serviceName, IProductInformation[] products, params string[] marked)
        {
            if (!m_app.WorkContext.Services.IsRegistered<IProductWizardService>(serviceName))
                m_app.WorkContext.Services.RegisterService(m_wizard, typeof(IProductWizardService), serviceName);
            m_wizard.AvailableProductList = products;
            for (int i = 0; i < products.Length; i++)
                m_wizard.SetProductSelection(i, marked.Contains(products[i].SPSN));
            ((IPage)page).SetWorkContext(m_app.WorkContext);
            using (Form form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                Application.DoEvents();
                return page.Controls.OfType<RichTextBox>().Single().Text;
            }
        }

        [Fact]
        public void AddProductInstallsTheChosenPackageAndRefusesTheUnlicensedOne()
        {
            IProductInformation[] packages = NewProductsWrapper.GetInstance().GetAllSoftwareProductNew(true, 1, true);

            string summary = Confirm(new AddProductConfirmationView(), UpdateManagerUIConstants.ServiceNames.AddProductService, packages, "CORE");
            Assert.Contains("CORE", summary);
            IProductSetupAction install = Assert.Single(m_wizard.SelectedProductList);
            Assert.Equal(ProductActionStatus.Install, install.ProductAction);
            Assert.True(m_next);

            summary = Confirm(new AddProductConfirmationView(), UpdateManagerUIConstants.ServiceNames.AddProductService, packages, "CORE", "OTDR");
            Assert.Contains(m_wizard.SelectedProductList, a => a.ProductInformation.SPSN == "OTDR" && a.ProductAction == ProductActionStatus.InvalidLicense);
            Assert.False(m_next);
        }

        [Fact]
        public void UpdateInstallsTheNewerPackageOfAnInstalledProduct()
        {
            string productKey = @"Software\Ralsanex\Installed Products\Dorlerex\CORE";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(productKey + @"\0.9"))
            {
                key.SetValue("Version", "0.9.0.0");
                key.SetValue("SPON", "Platform Core");
                key.SetValue("GUID", "{6C1F5E0A-2B7D-4C1A-9E43-0F5B2D7A1C01}");
            }
            try
            {
                IProductInformation[] updates = UpdateProductsWrapper.GetInstance().GetAllSoftwareProductUpdates(false, 1, false);

                string summary = Confirm(new UpdateConfirmationView(), UpdateManagerUIConstants.ServiceNames.UpdateProductService, updates, "CORE");
                Assert.Contains("Platform Core", summary);
                Assert.Contains(m_wizard.SelectedProductList, a => a.ProductInformation.ProductVersion.GetProductVersion() == "1.0.0.1" && a.ProductAction == ProductActionStatus.Install);
                Assert.True(m_next);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(productKey);
            }
        }

        [Fact]
        public void RemoveProductListsTheInstalledProductAndMarksTheClickedRow()
        {
            string productKey = @"Software\Ralsanex\Installed Products\Dorlerex\CORE";
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(productKey + @"\0.9"))
            {
                key.SetValue("Version", "0.9.0.0");
                key.SetValue("SPON", "Platform Core");
                key.SetValue("GUID", "{6C1F5E0A-2B7D-4C1A-9E43-0F5B2D7A1C01}");
            }
            try
            {
                m_app.WorkContext.Services.RegisterService(m_wizard, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.RemoveProductService);
                ProductRemovalSelectionView page = new ProductRemovalSelectionView();
                ((IPage)page).SetWorkContext(m_app.WorkContext);
                using (Form form = new Form())
                {
                    form.Controls.Add(page);
                    form.Show();
                    Application.DoEvents();
                    DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                    DataGridViewRow row = Assert.Single(grid.Rows.Cast<DataGridViewRow>());
                    Assert.Equal("Platform Core", row.Cells[1].Value);
                    typeof(ProductRemovalSelectionView).GetMethod("m_dataGridRemoveSelection_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
                }
                Assert.True(m_wizard.IsProductSelected());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(productKey);
            }
        }

        /// <summary>
        /// A service pack product whose pack folder is missing gets no row; the row after it still marks its own product.
        /// </summary>
        [Fact]
        public void RemoveProductMarksTheClickedRowsProductAfterAProductWithNoRow()
        {
            string products = @"Software\Ralsanex\Installed Products\Dorlerex\";
            string[] seeds = { "CORE", "0.9.0.0", "ABC", "0.9.1.0" };
            for (int i = 0; i < seeds.Length; i += 2)
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(products + seeds[i] + @"\0.9"))
                {
                    key.SetValue("Version", seeds[i + 1]);
                    key.SetValue("SPON", "Platform " + seeds[i]);
                    key.SetValue("GUID", "{6C1F5E0A-2B7D-4C1A-9E43-0F5B2D7A1C0" + i + "}");
                }
            try
            {
                m_app.WorkContext.Services.RegisterService(m_wizard, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.RemoveProductService);
                ProductRemovalSelectionView page = new ProductRemovalSelectionView();
                ((IPage)page).SetWorkContext(m_app.WorkContext);
                using (Form form = new Form())
                {
                    form.Controls.Add(page);
                    form.Show();
                    Application.DoEvents();
                    DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                    Assert.Equal("Platform CORE", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[1].Value);
                    typeof(ProductRemovalSelectionView).GetMethod("m_dataGridRemoveSelection_CellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { grid, new DataGridViewCellEventArgs(0, 0) });
                }
                Assert.Equal(new[] { "Platform CORE" }, m_wizard.AvailableProductList.Where(p => p.isProductMarked).Select(p => p.SPON).ToArray());
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(products + "CORE");
                Registry.LocalMachine.DeleteSubKeyTree(products + "ABC");
            }
        }

        private static void Next(Form wizard)
        {
            wizard.GetType().GetMethod("m_btnNext_Click", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wizard, new object[] { null, EventArgs.Empty });
            Application.DoEvents();
        }

        private static DeckWorkspaceBuilder Popup()
        {
            return new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false);
        }

        [Fact]
        public void AddProductWizardOpensAgainOnTheBuilderItsActionKeeps()
        {
            DeckWorkspaceBuilder builder = Popup();
            for (int i = 0; i < 2; i++)
                using (AddProductWorkSpace wizard = new AddProductWorkSpace(m_app.WorkContext, builder))
                {
                    wizard.Show();
                    Application.DoEvents();
                    wizard.Close();
                }
        }

        [Fact]
        public void AnAddedProductIsListedForRemovalAndRemovedAgain()
        {
            IProductInformation core = NewProductsWrapper.GetInstance().GetAllSoftwareProductNew(true, 1, true).Single(p => p.SPSN == "CORE");
            string folder = Path.Combine(UpdateManagerConstants.IsolatedUMPath.Replace('\\', '/'), core.InstallationGUID);
            try
            {
                // The setup stand-in registers the product as a product's setup does; 082 adds its GUID.
                Assert.Equal(SetupResult.Success, new SetupExecuter().ExecutePackageSetup(core).Result);
                IProductInformation installed = Assert.Single(CurrentProductsWrapper.GetInstance().GetCurrentSoftwaresProduct(false));
                Assert.Equal("FTB-200v2", installed.SPBaselineInfo.BaseLineSPON);

                m_app.WorkContext.Services.RegisterService(m_wizard, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.RemoveProductService);
                ProductRemovalSelectionView page = new ProductRemovalSelectionView();
                ((IPage)page).SetWorkContext(m_app.WorkContext);
                using (Form form = new Form())
                {
                    form.Controls.Add(page);
                    form.Show();
                    Application.DoEvents();
                    DataGridView grid = page.Controls.OfType<DataGridView>().Single();
                    Assert.Equal("Platform Core", Assert.Single(grid.Rows.Cast<DataGridViewRow>()).Cells[1].Value);
                }

                Assert.Equal(SetupResult.Success, new SetupExecuter().RemovePackageSetup(installed).Result);
                Assert.Empty(CurrentProductsWrapper.GetInstance().GetCurrentSoftwaresProduct(false));
                Assert.False(Directory.Exists(folder));
            }
            finally
            {
                if (Directory.Exists(folder))
                    Directory.Delete(folder, true);
                Registry.LocalMachine.DeleteSubKeyTree(@"Software\Ralsanex\Installed Products\Dorlerex\FTB-200v2", false);
            }
        }

        [Fact]
        public void ExportProductsAndManageConfigurationAreOnTheToolbar()
        {
            using (MainApplication app = new MainApplication(new ApplicationInfo()))
            {
                UpdateManagerInitializer.GetInstance(app.WorkContext);
                IToolBarItemService toolBar = app.WorkContext.Services.GetService<IToolBarItemService>();
                Assert.IsType<CallbackAction<EventArgs>>(toolBar.GetItem(new ToolBarItemID("ToolBarButton.Export products.Wizard")).Action);
                Assert.IsType<ManageConfigWizardAction>(toolBar.GetItem(new ToolBarItemID("ToolBarButton.Manage configuration")).Action);
            }
        }

        [Fact]
        public void ExportProductsWizardWritesThePackageOfTheChosenProductInTheChosenFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "updatemanager-export-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (ExportProductsWorkSpace wizard = new ExportProductsWorkSpace(m_app.WorkContext, Popup()))
                {
                    wizard.Show();
                    Application.DoEvents();
                    IProductWizardService service = m_app.WorkContext.Services.GetService<IProductWizardService>(UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
                    service.SetProductSelection(Array.FindIndex(service.AvailableProductList, p => p.SPSN == "CORE"), true);
                    ManageConfigurationDataModel.ExportFileName = (string)typeof(ExportTargetDestinationSelectionView).GetMethod("ExtractFileName", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(new ExportTargetDestinationSelectionView(), new object[] { Path.Combine(folder, "Plant.umc") });
                    Next(wizard);
                    Next(wizard);
                    Assert.Contains("Platform Core-1.0", wizard.Controls.Find("m_tbFinishStatus", true).Single().Text);
                    wizard.Close();
                }
                using (ZipArchive package = ZipFile.OpenRead(Assert.Single(Directory.GetFiles(folder, "*PlantSetup.umc"))))
                    Assert.Equal(new[] { "FTB-200v2 CORE 1.0.0.1.ume", "FTB-200v2 CORE 1.0.0.1.xml" }, package.Entries.Select(e => e.Name).OrderBy(n => n).ToArray());
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ManageConfigurationWizardSavesANewConfigurationAndOpensAgain()
        {
            IManageConfiguration configurations = ManageConfigurationWrapper.GetInstance();
            try
            {
                using (ManageConfigWorkSpace wizard = new ManageConfigWorkSpace(m_app.WorkContext, Popup()))
                {
                    wizard.Show();
                    Application.DoEvents();
                    ManageConfigurationDataModel.ConfigurationType = ManageConfigurationType.CreateConfiguration;
                    Next(wizard);
                    ManageConfigurationDataModel.ConfigurationSelected = "Wizard test";
                    Next(wizard);
                    ManageConfigurationDataModel.ProductInformationList.Single(p => p.SPSN == "CORE").isProductMarked = true;
                    Next(wizard);
                    Next(wizard);
                    wizard.Close();
                }
                Assert.Equal("CORE", Assert.Single(configurations.LoadConfiguration("Wizard test").ConfigurationProducts).SPSN);
                Assert.Throws<ArgumentException>(() => configurations.LoadConfiguration(@"..\Wizard test"));
                using (ManageConfigWorkSpace wizard = new ManageConfigWorkSpace(m_app.WorkContext, Popup()))
                    wizard.Close();
            }
            finally
            {
                configurations.DeleteConfiguration("Wizard test");
            }
        }

        /// <summary>
        /// Load configuration, a configuration that leaves nothing to install or remove: the progression page's run
        /// ends without touching the services, and the page neither throws nor reports a failed restart.
        /// </summary>
        [Fact]
        public void ConfigurationProgressionWithNothingMarkedEndsQuietly()
        {
            ManageConfigurationDataModel.Reset();
            m_app.WorkContext.Services.RegisterService(m_wizard, typeof(IProductWizardService), UpdateManagerUIConstants.ServiceNames.ManageConfigurationService);
            ConfigProgressionView page = new ConfigProgressionView();
            ((IPage)page).SetWorkContext(m_app.WorkContext);
            using (Form form = new Form())
            {
                form.Controls.Add(page);
                form.Show();
                typeof(ConfigProgressionView).GetMethod("m_timer_Tick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, new object[] { page, EventArgs.Empty });
            }
            Assert.False(m_wizard.StartDorlerexServices.ServiceResultFail);
        }

        /// <summary>
        /// Settings, a network package folder: Test connection, then OK, with all three credential fields filled. This
        /// machine is in no Windows domain, so the logon is refused and each time the form says that the test failed.
        /// </summary>
        [Fact]
        public void TestConnectionOfANetworkFoldersCredentialsReportsTheRefusedLogon()
        {
            IAppGlobalSettingService settings = m_app.WorkContext.Services.GetService<IAppGlobalSettingService>(UpdateManagerUIConstants.ServiceNames.AppGlobalSettingService);
            settings.UserName = "alice";
            settings.Password = "secret";
            settings.DomainName = "FIELDLAB";
            string shown = null;
            Timer user = new Timer { Interval = 100 };
            user.Tick += delegate
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(open => open.Modal);
                if (box != null)
                {
                    shown = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                    box.Close();
                }
            };
            user.Start();
            string[] buttons = { "m_btnTestConnection_Click", "m_btnOk_Click" };
            string[] messages = new string[buttons.Length];
            for (int i = 0; i < buttons.Length; i++)
            {
                shown = null;
                using (AuthenticationForm form = new AuthenticationForm(m_app.WorkContext, new DeckWorkspaceBuilder(new ViewID(typeof(DeckWorkspace), new ViewContext("Popup")), false, false)))
                {
                    typeof(AuthenticationForm).GetMethod(buttons[i], BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { form, EventArgs.Empty });
                }
                messages[i] = shown;
            }
            user.Dispose();
            Assert.All(messages, message => Assert.Equal(Ralsanex.Platform.UpdateManager.Properties.Resources.Message_TestConnectionFail, message));
        }
    }
}
