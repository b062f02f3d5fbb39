using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel;
using Castle.MicroKernel.Registration;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 019's scenario UI installer as a scenario's presentation is installed under its scenario manager: the presenters
    /// that the shell and the scenario manager register (in the parent containers) are resolved with the scenario's
    /// own services, the error injection form's strip size and the scenario organizer's layout parameters.
    /// </summary>
    public class ApplicationCoreTests
    {
        public interface IScenarioLayoutParam
        {
        }

        private sealed class ScenarioLayoutParam : IScenarioLayoutParam
        {
        }

        /// <summary>A page presenter of the scenario's assembly that takes its layout organizer's parameter.</summary>
        public sealed class ScenarioPagePresenter : IApplicationViewPresenter
        {
            public ScenarioPagePresenter(IScenarioLayoutParam layoutParam)
            {
                LayoutParam = layoutParam;
            }

            public IScenarioLayoutParam LayoutParam { get; private set; }
            public void ConnectView() { }
            public void DisconnectView() { }
            public void ConnectModels() { }
            public void DisconnectModels() { }
            public event EventHandler ViewSynchronizedWithModelsEvent { add { } remove { } }
        }

        /// <summary>The scenario's organizer parameter and strip size, as 095's scenario installer registers them.</summary>
        private sealed class ScenarioInstaller : ApplicationCoreScenarioUIInstaller
        {
            public ScenarioInstaller() : base(new UnitPresentationGroupID("UI")) { }
            protected override void InstallApplicationControlFactory(IWorkContext wc) { }
            protected override void InstallModelPublisher(IWorkContext wc) { }

            protected override void InstallLayoutOrganizer(IWorkContext wc)
            {
                wc.Container().Register(Component.For<IScenarioLayoutParam>().ImplementedBy<ScenarioLayoutParam>(),
                    Component.For<IErrorInjectionConfigCtrlStripSizeSetterParam, IErrorInjectionConfigCtrlStripSizeGetterParam>()
                        .Instance(new ErrorInjectionConfigCtrlStripSizeSync()));
            }
        }

        [Fact]
        public void ScenarioPresentersTakeTheScenariosStripSizeAndLayoutParameters()
        {
            using (var manager = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility()))
            using (var scenario = new WindsorWorkContext(new WindsorWorkContextFactory(), manager, new TypedFactoryFacility()))
            {
                // As the shell registers 019's presenters and the scenario manager its assembly's, above the scenario.
                manager.Container().Register(
                    Classes.FromAssemblyContaining<ErrorInjectionConfigFormPresenter>().IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().LifestyleTransient(),
                    Classes.FromAssemblyContaining<ScenarioInstaller>().IncludeNonPublicTypes().BasedOn<IApplicationViewPresenter>().WithServiceSelf().LifestyleTransient());
                var installer = new ScenarioInstaller();
                ((IClientInstaller)installer).SetOrganizationId(new OrganizationID(null, "SonetSdhBert"));
                ((IContextualInstaller)installer).SetWorkContext(scenario);
                scenario.Container().Install(installer);
                ((IErrorInjectionConfigCtrlStripSizeSetterParam)scenario.Container().Resolve<IErrorInjectionConfigCtrlStripSizeGetterParam>()).Size = new Size(293, 50);

                Assert.IsType<ScenarioLayoutParam>(scenario.Container().Resolve<ScenarioPagePresenter>().LayoutParam);
                // The injection form (the strip's expand button) opens at the size of the strip of the alarm page.
                var view = new ConnectorsTests.Recorder();
                var form = scenario.Container().Resolve<ErrorInjectionConfigFormPresenter>(new Arguments()
                    .AddTyped(typeof(IErrorInjectionConfigFormView), ConnectorsTests.Recorder.For<IErrorInjectionConfigFormView>(view))
                    .AddTyped(typeof(IViewItemPresenterFactory), ConnectorsTests.Recorder.For<IViewItemPresenterFactory>(new ConnectorsTests.Recorder())));
                ((IApplicationViewPresenter)form).ConnectView();
                Assert.Equal(new object[] { new Size(293, 50) }, view.ValuesSet("ErrorInjectionCtrlStripSize"));
            }
        }

        /// <summary>Runs each model operation at once and reports it successful.</summary>
        private sealed class ImmediateOperations : Castle.DynamicProxy.IInterceptor
        {
            public void Intercept(Castle.DynamicProxy.IInvocation invocation)
            {
                if (invocation.Method.Name == "ExecuteOperation")
                {
                    ((Delegate)invocation.Arguments[1]).DynamicInvoke(invocation.Arguments[2]);
                    var result = (ActionExecutionResults)Activator.CreateInstance(invocation.Method.ReturnType);
                    result.ExecutionSuccessful = true;
                    invocation.ReturnValue = result;
                }
            }
        }

        [Fact]
        public void DeletingFilesEndsInTheResultMessageOnceTheWaitFormHasClosed()
        {
            // The import and export tab's Delete, Yes: the files go, the result is shown and the windows are usable again.
            string file = System.IO.Path.GetTempFileName();
            var db = new ConnectorsTests.Recorder();
            db.Answers["AddFormatter"] = new DbUserFileManagementModel();
            var info = new ConnectorsTests.Recorder();
            info.Answers["get_UserDocumentsPath"] = System.IO.Path.GetTempPath();
            var boxes = new List<System.Windows.Forms.Form>();
            // The window's thread; a wait that never ends leaves it behind.
            var window = new System.Threading.Thread(() =>
            {
                var invoker = new MainUIThreadInvoker();
                invoker.Initialize();
                var controller = new DbUserFileManagementModelCtrl(ConnectorsTests.Recorder.For<IModelDistributionManagerFactory>(new ConnectorsTests.Recorder()),
                    new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectID("Shell", "Files", "UserFileManagement"),
                    ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectBinaryFormatter<DbUserFileManagementModel>>(new ConnectorsTests.Recorder()),
                    ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectTextFormatter<DbUserFileManagementModel>>(new ConnectorsTests.Recorder()),
                    ConnectorsTests.Recorder.For<IDbObjectPersistencyDescription>(new ConnectorsTests.Recorder()), ConnectorsTests.Recorder.For<IClientDbManager>(db),
                    ConnectorsTests.Recorder.For<IDbPersistableModelManager>(new ConnectorsTests.Recorder()),
                    ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.IClientApplicationInfo>(info), invoker);
                controller.Initialize();
                using (var answer = new System.Windows.Forms.Timer { Interval = 100 })
                {
                    // Answers Yes to each message box.
                    answer.Tick += delegate
                    {
                        foreach (var box in System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !boxes.Contains(f)).ToList())
                        {
                            boxes.Add(box);
                            box.DialogResult = System.Windows.Forms.DialogResult.Yes;
                            box.Close();
                        }
                    };
                    answer.Start();
                    controller.Delete(new List<string> { file }, "Deleting");
                    while (!db.Calls.Any(c => c.Method.Name == "RaiseObjectChanged"))
                    {
                        System.Windows.Forms.Application.DoEvents();
                        System.Threading.Thread.Sleep(10);
                    }
                }
                invoker.Uninitialize();
            }) { IsBackground = true };
            window.Start();

            Assert.True(window.Join(TimeSpan.FromSeconds(20)));
            Assert.False(System.IO.File.Exists(file));
            // The question, then the result.
            Assert.Equal(2, boxes.Count);
        }

        [Fact]
        public void ATextReadThroughTheClientsProxiesIsHandedBack()
        {
            // As a browsed model's list of names is read, through the collection and the browser interceptors.
            var generator = new Castle.DynamicProxy.ProxyGenerator();
            var providerRecorder = new ConnectorsTests.Recorder();
            providerRecorder.Answers["get_ProxyGenerator"] = generator;
            var provider = generator.CreateInterfaceProxyWithoutTarget<IProxyGeneratorProvider>(providerRecorder);
            var factory = generator.CreateInterfaceProxyWithoutTarget<IInterceptorFactory>(new ConnectorsTests.Recorder());
            var engine = generator.CreateInterfaceProxyWithoutTarget<IModelOperationEngine>(new ImmediateOperations());
            foreach (Castle.DynamicProxy.IInterceptor interceptor in new Castle.DynamicProxy.IInterceptor[] {
                new CollectionInterceptor(provider, factory, engine), new BrowserInterceptor(provider, factory, engine) })
            {
                var names = (IList<string>)generator.CreateInterfaceProxyWithTargetInterface(typeof(IList<string>), new List<string> { "OC-48" }, interceptor);
                Assert.Equal("OC-48", names[0]);
            }
        }

        private sealed class CentralizedInjectionProvider : IDbGlobalInjectionProcessorDependenciesProvider
        {
            public Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICentralizedErrorInjectionCtrl CentralizedErrorInjectionOperation { get; set; }
            public IModelID CentralizedErrorInjectionID { get { return ConnectorsTests.Id("CentralizedErrorInjection"); } }
        }

        [Fact]
        public void TheInjectionFormOffersTheModesOfTheTypeItsLayerInjects()
        {
            var db = new ConnectorsTests.Recorder();
            var model = new DbGlobalInjection();
            db.Answers["AddFormatter"] = model;
            var distribution = new ConnectorsTests.Distribution();
            var ctrl = new DbGlobalInjectionCtrl(new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectID("Shell", "TelecomDir.Bert", "GlobalInjection"),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectBinaryFormatter<DbGlobalInjection>>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectTextFormatter<DbGlobalInjection>>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<IDbObjectPersistencyDescription>(new ConnectorsTests.Recorder()), ConnectorsTests.Recorder.For<IClientDbManager>(db), distribution,
                ConnectorsTests.Recorder.For<IDbPersistableModelManager>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<IDbSaveAndLoadModelManager>(new ConnectorsTests.Recorder()));
            ctrl.Initialize();
            var provider = new CentralizedInjectionProvider { CentralizedErrorInjectionOperation =
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.ICentralizedErrorInjectionCtrl>(new ConnectorsTests.Recorder()) };
            ctrl.ConnectModels(provider);

            // The type is chosen before any layer is injected; then the layer injecting alarms only is.
            ctrl.InjectionType = GlobalInjectionType.Error;
            var layer = new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectID("Shell", "TelecomDir.Bert", "LosInjection");
            ctrl.RegisterInjectionLayer(new OrganizationID(null, "Los"), "LOS", layer, ConnectorsTests.Recorder.For<IDbInjectionProcessor>(new ConnectorsTests.Recorder()),
                new List<GlobalInjectionMode> { GlobalInjectionMode.Continuous }, new List<GlobalInjectionMode> { GlobalInjectionMode.Manual, GlobalInjectionMode.Rate },
                new List<GlobalInjectionType> { GlobalInjectionType.Alarm }, 1);
            var selection = new Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication.CentralizedErrorInjection();
            selection.CurrentInjection.Value = layer;
            distribution.Deliver(provider.CentralizedErrorInjectionID, selection);

            Assert.Equal(GlobalInjectionType.Alarm, model.Type.Value);
            Assert.Equal(new List<GlobalInjectionMode> { GlobalInjectionMode.Continuous }, model.Mode.AvailableList);
        }

        /// <summary>The USB drives the client finds; each plug-in is told to the drive list.</summary>
        private sealed class UsbDrives : IDriveDetector
        {
            public IList<System.IO.DriveInfo> RemovableDrive { get; set; }
            public event EventHandler<DrivesChangedEventArgs> RemovableDriveAdded;
            public event EventHandler<DrivesChangedEventArgs> RemovableDriveRemoved { add { } remove { } }
            public void PlugIn() { RemovableDriveAdded(this, new DrivesChangedEventArgs(RemovableDrive)); }
        }

        [Fact]
        public void TheChosenUsbDriveIsTheOneListedAfterADriveIsPluggedIn()
        {
            var db = new ConnectorsTests.Recorder();
            var model = new DbDriveDetectionModel();
            db.Answers["AddFormatter"] = model;
            var info = new ConnectorsTests.Recorder();
            info.Answers["get_UserDocumentsPath"] = System.IO.Path.GetTempPath();
            var drives = new UsbDrives { RemovableDrive = new List<System.IO.DriveInfo> { new System.IO.DriveInfo("/") } };
            var controller = new DbDriveDetectionModelCtrl(new Ralsanex.Protocol.Instrument.DatabaseTypes.DbObjectID("Shell", "Files", "DriveDetection"),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectBinaryFormatter<DbDriveDetectionModel>>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Instrument.DatabaseTypes.IDbObjectTextFormatter<DbDriveDetectionModel>>(new ConnectorsTests.Recorder()),
                ConnectorsTests.Recorder.For<IDbObjectPersistencyDescription>(new ConnectorsTests.Recorder()), ConnectorsTests.Recorder.For<IClientDbManager>(db),
                ConnectorsTests.Recorder.For<IDbPersistableModelManager>(new ConnectorsTests.Recorder()), drives,
                ConnectorsTests.Recorder.For<Ralsanex.Protocol.Application.FrameworkTypes.IClientApplicationInfo>(info));
            controller.Initialize();

            // The import and export tab's USB drive is chosen, then another drive is plugged in.
            controller.SetCurrentSelectedDrive(model.AvailableDrivesDetails.AvailableList[1].DriveName.Value);
            drives.PlugIn();

            Assert.Same(model.AvailableDrivesDetails.AvailableList[1], model.AvailableDrivesDetails.Value);
        }

        [Fact]
        public void ATemplatesCandidateIsCancelledWithTheInstrumentsOwnObject()
        {
            // As Modify structure's Cancel hands back the candidate the client got through its proxies.
            var generator = new Castle.DynamicProxy.ProxyGenerator();
            var providerRecorder = new ConnectorsTests.Recorder();
            providerRecorder.Answers["get_ProxyGenerator"] = generator;
            var instrumentTemplate = new ConnectorsTests.Recorder();
            var candidate = generator.CreateInterfaceProxyWithoutTarget<Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup>(new ConnectorsTests.Recorder());
            var interceptor = new TestTemplateInterceptor(
                generator.CreateInterfaceProxyWithoutTarget<IProxyGeneratorProvider>(providerRecorder),
                generator.CreateInterfaceProxyWithoutTarget<IInterceptorFactory>(new ConnectorsTests.Recorder()),
                generator.CreateInterfaceProxyWithoutTarget<IModelOperationEngine>(new ImmediateOperations()));
            var template = (Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup)generator.CreateInterfaceProxyWithTargetInterface(
                typeof(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup),
                generator.CreateInterfaceProxyWithoutTarget<Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup>(instrumentTemplate),
                interceptor);
            var clientCandidate = (Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup)generator.CreateInterfaceProxyWithTargetInterface(
                typeof(Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup.ICtrlTestTemplateSetup), candidate, new ConnectorsTests.Recorder());

            template.CancelCandidateTest(clientCandidate);

            Assert.Same(candidate, instrumentTemplate.Calls[0].Arguments[0]);
        }

        /// <summary>A control screen's feature publisher that notes which of its steps its base runs, in order.</summary>
        private sealed class StepsFeaturePublisher : ApplicationCoreFeaturePresentationModelPublisher
        {
            public readonly List<string> Steps = new List<string>();

            public StepsFeaturePublisher(IApplicationCoreDirectorResources resources)
                : base(new OrganizationID(new OrganizationID(null, "TelecomDir"), "Test"), ApplicationCoreUnitPresentationFamily.UI, resources)
            {
            }

            protected override void OnAppCoreFeatureInitializeForModelIDs() { Steps.Add("set up model IDs"); }
            protected override void OnAppCoreFeatureInitializeForProcessors() { Steps.Add("set up processors"); }
            protected override void OnAppCoreFeatureUninitializeForModelIDs() { Steps.Add("release model IDs"); }
            protected override void OnAppCoreFeatureUninitializeForProcessors() { Steps.Add("release processors"); }
        }

        [Fact]
        public void AControlScreenReleasesItsProcessorsBeforeTheModelIDsTheyWereSetUpWith()
        {
            var publisher = new StepsFeaturePublisher(
                ConnectorsTests.Recorder.For<IApplicationCoreDirectorResources>(new ConnectorsTests.Recorder()));

            publisher.Initialize();
            publisher.Uninitialize();

            Assert.Equal(new[] { "set up model IDs", "set up processors", "release processors", "release model IDs" }, publisher.Steps);
        }
    }
}
