using System;
using System.Collections.Generic;
using System.Drawing;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.Framework;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.Report;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 095's adaptive contents as the framework runs them: the director's publisher activates them on
    /// its models, and the report and shell layout organisers listen to them. The model distribution
    /// is the one seam: it hands the contents the models a test gives it.
    /// </summary>
    public class ApplicationFrameworkTests
    {
        private sealed class Id : IModelID
        {
            public ShipmentManagerID ShipmentManagerID { get { return null; } }
            public IDbObjectID ObjectID { get { return null; } }
            public bool Equals(IModelID other) { return ReferenceEquals(this, other); }
        }

        /// <summary>Delivers each connected model's current object once when the connection ends, then on Deliver.</summary>
        private sealed class Distribution : IModelDistributionManagerFactory, IModelDistributionManager, IUserInputBlocker
        {
            private readonly Dictionary<IModelID, IDbObject> m_models;
            private readonly Dictionary<IModelID, ModelReceivedHandler> m_receivers = new Dictionary<IModelID, ModelReceivedHandler>();
            private IModelDistributionNotificationListener m_listener;

            public Distribution(Dictionary<IModelID, IDbObject> models) { m_models = models; }

            public void Deliver(IModelID id) { m_receivers[id](id, m_models[id]); }

            public IModelDistributionManager CreateModelDistributionManager() { return this; }
            public void EnableDeliveryNotifications(IModelDistributionNotificationListener listener) { m_listener = listener; }
            public void BeginConnectModels(Type modelRecipientType) { }
            public void EndConnectModels()
            {
                foreach (IModelID id in m_receivers.Keys) { Deliver(id); }
                m_listener.OnAllModelsDeliveredOnce();
            }
            public void DisconnectModels() { m_receivers.Clear(); }
            public void Add(IDistributionDescription description) { m_receivers[description.DeliveryDescription.ModelID] = description.Receiver; }
            public void Remove(IModelID modelID) { m_receivers.Remove(modelID); }
            public void ApplyOrderModifications() { }
            public IList<IModelID> CurrentlyOrderedModels { get { return new List<IModelID>(m_receivers.Keys); } }
            public void OnReceive(IModelShipment modelShipment) { }
            public void Dispose() { }
            public int GetNewId() { return 1; }
            public void BlockAndWait(int id) { }
            public void Unblock(int id) { }
            public void WaitUntilFullyUnblocked() { }
        }

        private sealed class ReportModels : IGenerateReportAdaptiveContentModelProvider
        {
            public IModelID ReportGenerationModelID { get; set; }
            public IModelID ReportGenerationInfoModelID { get; set; }
        }

        private sealed class ShellModels : IFactoryDefaultSettingsAdaptiveContentModelProvider
        {
            public IModelID DbShellInitializationSettingsID { get; set; }
        }

        [Fact]
        public void ReportIsRequestedOncePerGenerateOrderWithTheFileNameAndFormatLastChosen()
        {
            var models = new ReportModels { ReportGenerationModelID = new Id(), ReportGenerationInfoModelID = new Id() };
            var order = new DbReportGenerationModel();
            order.GenerateReport.Value = false;
            var info = new DbReportGenerationInfoModel();
            info.FullFileName.Value = "/media/usb/report.pdf";
            info.FileFormat.Value = ReportFileFormat.Pdf;
            var distribution = new Distribution(new Dictionary<IModelID, IDbObject>
            {
                { models.ReportGenerationModelID, order }, { models.ReportGenerationInfoModelID, info }
            });
            var content = new GenerateReportAdaptiveContent(distribution, distribution);
            var requests = new List<string>();
            ((IAdaptiveContentModelController<IGenerateReportAdaptiveContent>)content).Initialize(null);
            ((IAdaptiveContentModelController<IGenerateReportAdaptiveContent>)content).Activate(models);
            var listener = new AdaptiveContentLayoutListener<IGenerateReportAdaptiveContent>();
            listener.UpdateLayoutsActionList.Add(c => requests.Add(c.GenerateReport + " " + c.FullFileName + " " + c.FileFormat));
            ((IAdaptiveContentLayoutNotifier)content).SetListener(listener);

            // The user picks HTML under another name: no report yet.
            info.FullFileName.Value = "/media/usb/report.html";
            info.FileFormat.Value = ReportFileFormat.Html;
            distribution.Deliver(models.ReportGenerationInfoModelID);
            // Save report: one request; the same order delivered again asks for nothing more.
            order.GenerateReport.Value = true;
            distribution.Deliver(models.ReportGenerationModelID);
            distribution.Deliver(models.ReportGenerationModelID);

            Assert.Equal(new[] { "False /media/usb/report.pdf Pdf", "True /media/usb/report.html Html" }, requests);
        }

        [Fact]
        public void TheReportsLogoRowPrintsNoCellText()
        {
            using (LogoReportSection section = new LogoReportSection { Logo = new Bitmap(4, 4) })
            using (var stream = new System.IO.MemoryStream())
            {
                section.ExportToText(stream);
                Assert.Equal("", System.Text.Encoding.UTF8.GetString(stream.ToArray()).Trim());
            }
        }

        [Fact]
        public void TheReportsPdfShowsItsLogo()
        {
            // The PDF held text and lines alone: the same report was as long with its logo as without. The logo set is
            // disposed at once: the picture box keeps a copy.
            using (LogoReportSection section = new LogoReportSection())
            using (var stream = new System.IO.MemoryStream())
            {
                using (var logo = new Bitmap(40, 20))
                    section.Logo = logo;
                section.ExportToPdf(stream);
                string pdf = System.Text.Encoding.GetEncoding(28591).GetString(stream.ToArray());
                Assert.Contains("/XObject << /Im0 ", pdf);
                Assert.Contains("/Subtype /Image /Width 40 /Height 20", pdf);
                Assert.Contains("/Im0 Do", pdf);
            }
        }

        [Fact]
        public void ShellAsksBeforeRestoringFactoryDefaultsOnlyWhileTheSettingsRequireIt()
        {
            var models = new ShellModels { DbShellInitializationSettingsID = new Id() };
            var settings = new DbShellInitializationSettings();
            settings.ConfirmationRequiredBeforeRestore.Value = true;
            var distribution = new Distribution(new Dictionary<IModelID, IDbObject> { { models.DbShellInitializationSettingsID, settings } });
            var content = new FactoryDefaultSettingsAdaptiveContent(distribution, distribution);
            var asks = new List<bool>();
            ((IAdaptiveContentModelController<IFactoryDefaultSettingsAdaptiveContent>)content).Initialize(null);
            ((IAdaptiveContentModelController<IFactoryDefaultSettingsAdaptiveContent>)content).Activate(models);
            var listener = new AdaptiveContentLayoutListener<IFactoryDefaultSettingsAdaptiveContent>();
            listener.UpdateLayoutsActionList.Add(c => asks.Add(c.ConfirmationRequiredBeforeRestore));
            ((IAdaptiveContentLayoutNotifier)content).SetListener(listener);

            // "Do not remind me" ticked on the restore form.
            settings.ConfirmationRequiredBeforeRestore.Value = false;
            distribution.Deliver(models.DbShellInitializationSettingsID);

            Assert.Equal(new[] { true, false }, asks);
        }

        /// <summary>Delivers the connected models when a test asks, after their presenter has connected them.</summary>
        private sealed class LaterDistribution : IModelDistributionManagerFactory, IModelDistributionManager, IUserInputBlocker
        {
            private readonly Dictionary<IModelID, IDbObject> m_models;
            private readonly Dictionary<IModelID, ModelReceivedHandler> m_receivers = new Dictionary<IModelID, ModelReceivedHandler>();
            private IModelDistributionNotificationListener m_listener;

            public LaterDistribution(Dictionary<IModelID, IDbObject> models) { m_models = models; }

            public void DeliverAll()
            {
                foreach (IModelID id in new List<IModelID>(m_receivers.Keys)) { m_receivers[id](id, m_models[id]); }
                m_listener.OnAllModelsDeliveredOnce();
            }

            public IModelDistributionManager CreateModelDistributionManager() { return this; }
            public void EnableDeliveryNotifications(IModelDistributionNotificationListener listener) { m_listener = listener; }
            public void BeginConnectModels(Type modelRecipientType) { }
            public void EndConnectModels() { }
            public void DisconnectModels() { m_receivers.Clear(); }
            public void Add(IDistributionDescription description) { m_receivers[description.DeliveryDescription.ModelID] = description.Receiver; }
            public void Remove(IModelID modelID) { m_receivers.Remove(modelID); }
            public void ApplyOrderModifications() { }
            public IList<IModelID> CurrentlyOrderedModels { get { return new List<IModelID>(m_receivers.Keys); } }
            public void OnReceive(IModelShipment modelShipment) { }
            public void Dispose() { }
            public int GetNewId() { return 1; }
            public void BlockAndWait(int id) { }
            public void Unblock(int id) { }
            public void WaitUntilFullyUnblocked() { }
        }

        private sealed class Files : IImportAndExportModelProvider
        {
            public IModelID DriveDetectionModelID { get; set; }
            public IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get { return null; } }
            public IDbUserFileManagementModelCtrl UserFileManagementModelCtrl { get { return null; } }
            public IModelID UserFileManagementModelID { get; set; }
        }

        private sealed class Documents : IClientApplicationInfo
        {
            public Ralsanex.Kernos.Platform.Detection.PlatformManifest PlatformManifest { get { return null; } }
            public Ralsanex.Protocol.DetectionTypes.IProtocolProductManifest ProductManifest { get { return null; } }
            public Ralsanex.Protocol.DetectionTypes.IProtocolApplicationManifest ApplicationManifest { get { return null; } }
            public List<Ralsanex.Protocol.DetectionTypes.IProtocolModuleManifest> ModuleManifests { get { return null; } }
            public string ApplicationDataPath { get { return null; } }
            public string UserDocumentsPath { get; set; }
            public bool IsDemoModeEnabled { get { return true; } }
            public bool IsTargetSimulationEnabled { get { return false; } }
        }

        [Fact]
        public void SaveAndLoadDialogsImportAndExportPageListsTheSavedConfigurations()
        {
            string documents = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p17f-" + Guid.NewGuid().ToString("N"));
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(documents, "Configuration"));
            System.IO.File.WriteAllText(System.IO.Path.Combine(System.IO.Path.Combine(documents, "Configuration"), "Bert_1.cfgt"), "");
            var files = new Files { DriveDetectionModelID = new Id(), UserFileManagementModelID = new Id() };
            var flash = new DbDriveDetailsModel();
            flash.DriveName.Value = "Internal";
            flash.DriveType.Value = System.IO.DriveType.Fixed;
            flash.RootDirectoryFullName.Value = "/";
            var drives = new DbDriveDetectionModel();
            drives.AvailableDrivesDetails.AvailableList.Add(flash);
            drives.AvailableDrivesDetails.Value = flash;
            var changed = new DbUserFileManagementModel();
            changed.DetailsOfChangedDrive.Value = flash;
            var distribution = new LaterDistribution(new Dictionary<IModelID, IDbObject>
            {
                { files.DriveDetectionModelID, drives }, { files.UserFileManagementModelID, changed }
            });
            System.Reflection.Assembly core = typeof(MainUIThreadInvoker).Assembly;
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(
                core.GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            using (var page = new ImportAndExportPage())
            {
                page.WrapControlsInViewItems(new ApplicationUIFactory());
                // As 095's installer registers the save and load dialog's page parameter.
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new ImportAndExportPresenter(page, files,
                    new ImportAndExportLayoutParam(ImportAndExportPageType.SaveAndLoad), distribution,
                    new ViewItemPresenterFactory(distribution, helper), new Documents { UserDocumentsPath = documents });
                presenter.ConnectView();
                presenter.ConnectModels();
                distribution.DeliverAll();

                var list = (Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView)page.Controls.Find("m_lstFiles", true)[0];
                Assert.Equal(1, list.Items.Count);

                // The list was filled twice (drive, then files): the check box on top of the row is the row's, which
                // Select all ticks and whose tick by hand offers Delete.
                var shown = (System.Windows.Forms.CheckBox)list.Controls[0];
                var selectAll = (System.Windows.Forms.Button)page.Controls.Find("m_btnSelUnselAll", true)[0];
                selectAll.PerformClick();
                Assert.True(shown.Checked);
                selectAll.PerformClick();
                shown.Checked = true;
                Assert.True(page.Controls.Find("m_btnDelete", true)[0].Enabled);
            }
            System.IO.Directory.Delete(documents, true);
        }

        private sealed class Reports : IReportOpenModelProvider
        {
            public IModelID DriveDetectionModelID { get; set; }
            public IDbDriveDetectionModelCtrl DriveDetectionModelCtrl { get { return null; } }
            public IModelID UserFileManagementModelID { get; set; }
        }

        [Fact]
        public void TheReportFormsOpenTabSaysWhenASavedReportCannotBeOpened()
        {
            // No program takes a PDF here, so handing the file to the system throws: the handler rethrew it before its
            // message, and Open did nothing the user could see.
            string documents = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p85-" + Guid.NewGuid().ToString("N"));
            string report = System.IO.Path.Combine(System.IO.Path.Combine(documents, "Reports"), "BERT_1.pdf");
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(report));
            System.IO.File.WriteAllText(report, "");
            var reports = new Reports { DriveDetectionModelID = new Id(), UserFileManagementModelID = new Id() };
            var flash = new DbDriveDetailsModel();
            flash.DriveName.Value = "Internal";
            flash.DriveType.Value = System.IO.DriveType.Fixed;
            flash.RootDirectoryFullName.Value = "/";
            var drives = new DbDriveDetectionModel();
            drives.AvailableDrivesDetails.AvailableList.Add(flash);
            drives.AvailableDrivesDetails.Value = flash;
            var changed = new DbUserFileManagementModel();
            changed.DetailsOfChangedDrive.Value = flash;
            var distribution = new LaterDistribution(new Dictionary<IModelID, IDbObject>
            {
                { reports.DriveDetectionModelID, drives }, { reports.UserFileManagementModelID, changed }
            });
            var helper = (IViewItemPresenterDataStateManagementHelper)Activator.CreateInstance(typeof(MainUIThreadInvoker).Assembly
                .GetType("Ralsanex.Protocol.Application.Core.ViewItemPresenterUIDataStateManagementHelper"), true);
            var shown = new List<string>();
            using (var page = new ReportOpenPage())
            using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                page.WrapControlsInViewItems(new ApplicationUIFactory());
                Ralsanex.Protocol.Application.ModelViewPresenter.IApplicationViewPresenter presenter = new ReportOpenPresenter(page, reports,
                    distribution, new ViewItemPresenterFactory(distribution, helper), new Documents { UserDocumentsPath = documents });
                presenter.ConnectView();
                presenter.ConnectModels();
                distribution.DeliverAll();
                answer.Tick += delegate
                {
                    foreach (System.Windows.Forms.Form box in new List<System.Windows.Forms.Form>(System.Linq.Enumerable.Where(
                        System.Linq.Enumerable.Cast<System.Windows.Forms.Form>(System.Windows.Forms.Application.OpenForms), f => f.GetType().Name == "MessageBoxForm")))
                    {
                        shown.Add(box.Text);
                        box.Close();
                    }
                };
                answer.Start();

                // The user picks the report's row, then Open.
                var list = page.Controls.Find("m_lstFiles", true)[0];
                typeof(System.Windows.Forms.Control).GetMethod("OnMouseDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .Invoke(list, new object[] { new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, 10, 40, 0) });
                ((System.Windows.Forms.Button)page.Controls.Find("m_btnOpen", true)[0]).PerformClick();
            }
            System.IO.Directory.Delete(documents, true);

            Assert.Equal(new[] { "Open File Failed" }, shown);
        }

        [Fact]
        public void ADetailedListRowsNameStandsBesideItsCheckBoxFromItsFirstPaint()
        {
            // A row added since the last paint had its box at zero size, so its name was drawn from where the box then
            // went ("CFG_A2" read "G_A2" until something painted the list again).
            using (var form = new System.Windows.Forms.Form())
            using (var bitmap = new Bitmap(300, 100))
            {
                var list = new Ralsanex.Kernos.Windows.Controls.XSortableDetailedListView { CheckBoxes = true, Size = new Size(300, 100) };
                form.Controls.Add(list);
                form.Show();
                list.Columns.Add(new Ralsanex.Selnerix.Windows.Controls.XColumnHeader { Width = 200 });
                list.Items.Add(new Ralsanex.Kernos.Windows.Controls.XListViewItem("WWWWWWWW"));
                list.DrawToBitmap(bitmap, new Rectangle(0, 0, 300, 100));

                Rectangle box = list.Controls[0].Bounds;
                Assert.True(box.Width > 0);
                for (int x = box.Left; x < box.Right; x++)
                    for (int y = box.Top; y < box.Bottom; y++)
                        Assert.True(bitmap.GetPixel(x, y).GetBrightness() > 0.3f, "text under the box at " + x + "," + y);
            }
        }

        private sealed class ReportForm : IGenerateReportFormGetterLayoutParam
        {
            public ICloseWorkspaceForm GenerateReportForm { get { return null; } }
            public UnitPresentationGroupID ReportUnitPresentationGroupID { get { return null; } }
            public Image ReportToolBarItemIcon { get { return null; } }
            public string ReportToolBarItemText { get { return "Report"; } }
        }

        [Fact]
        public void PageFolderItemLayoutParamFactoryGivesTheReportFormByTypeAndThePagesByName()
        {
            var reportForm = new ReportForm();
            using (var workContext = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility()))
            {
                workContext.Container.Register(Component.For<IPageFolderItemLayoutParamFactory>().AsFactory(),
                                               Component.For<PageFolderItemLayoutParam>().Named(ApplicationShellUIInstaller.SETUP_PAGEFOLDER_ITEM_LAYOUTPARAM),
                                               Component.For<IGenerateReportFormGetterLayoutParam>().Instance(reportForm));
                var factory = workContext.Container.Resolve<IPageFolderItemLayoutParamFactory>();

                Assert.Same(reportForm, factory.GenerateReportFormLayoutParam);
                Assert.Same(workContext.Container.Resolve<PageFolderItemLayoutParam>(ApplicationShellUIInstaller.SETUP_PAGEFOLDER_ITEM_LAYOUTPARAM),
                            factory.GetSetupPageFolderItemLayoutParam());
            }
        }

        [Fact]
        public void TheWaitFormShownByATestApplicationSwitch_ClosesAfterTheNextModifyStructure()
        {
            using (var parent = new System.Windows.Forms.Form())
            {
                parent.Show();
                var waitForm = (ITestApplicationSelectionWaitForm)Activator.CreateInstance(
                    typeof(ApplicationShellInstaller).Assembly.GetType("Ralsanex.Protocol.Application.Framework.TestApplicationSelectionWaitForm"),
                    new object[] { parent });
                // The test application switch shows and hides it (TestApplicationSelectionWaitFormProcessor).
                waitForm.Show();
                waitForm.Hide();
                // Modify structure: the swap is posted, then the form waits modally until the swap closes it (019/026).
                bool forced = false;
                var guard = new System.Windows.Forms.Timer { Interval = 5000 };
                guard.Tick += (s, e) => { guard.Stop(); forced = true; ((System.Windows.Forms.Form)waitForm).Enabled = true; ((System.Windows.Forms.Form)waitForm).Close(); };
                waitForm.BeginInvoke((EventHandler)((a, c) => waitForm.Close()));
                guard.Start();
                waitForm.ShowDialog();
                guard.Dispose();

                Assert.False(forced);
            }
        }

        [Fact]
        public void TheWaitFormsInvokeFromAWorkerRunsOnItsParentsThreadBeforeItIsShown()
        {
            using (var parent = new System.Windows.Forms.Form())
            {
                parent.Show();
                var waitForm = (IInvokable)Activator.CreateInstance(
                    typeof(ApplicationShellInstaller).Assembly.GetType("Ralsanex.Protocol.Application.Framework.TestApplicationSelectionWaitForm"),
                    new object[] { parent });
                object ranOn = null;
                Exception error = null;
                var worker = new System.Threading.Thread(() =>
                {
                    try { ranOn = waitForm.Invoke((Func<int>)(() => System.Threading.Thread.CurrentThread.ManagedThreadId)); }
                    catch (Exception e) { error = e; }
                });
                worker.Start();
                while (!worker.Join(10))
                    System.Windows.Forms.Application.DoEvents();

                Assert.Null(error);
                Assert.Equal(System.Threading.Thread.CurrentThread.ManagedThreadId, ranOn);
            }
        }
    }
}
