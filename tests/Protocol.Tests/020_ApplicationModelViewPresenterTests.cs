using System;
using System.Collections;
using System.Collections.Generic;
using Castle.Facilities.TypedFactory;
using Castle.MicroKernel.Registration;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Application.ModelViewPresenter;
using Ralsanex.Protocol.Application.UI;
using Ralsanex.Protocol.CastleWindsorIntegration;
using Ralsanex.Protocol.Client.Framework.Types;
using Xunit;

namespace Protocol.Tests
{
    public interface IProbeView : IApplicationViewContent { }
    public interface IProbeDetailView : IProbeView { }
    public interface IProbeModelProvider : IModelProvider { }

    /// <summary>
    /// 020's builders: a presenter gets its view and model provider as constructor arguments named
    /// after their types, and a shared UI item (tool bar and side bar buttons) is built, configured
    /// and presented while its presenter builder is active, as the shared UI layout drives it.
    /// </summary>
    public class ApplicationModelViewPresenterTests : IDisposable
    {
        public sealed class ProbeLog : List<string> { }

        public sealed class DetailPresenter : ApplicationViewPresenter
        {
            public DetailPresenter(IProbeDetailView detailView, IProbeModelProvider models)
                : base(detailView)
            {
            }
        }

        public sealed class ProbePresenter : ApplicationViewPresenter
        {
            private readonly ProbeLog m_log;

            public ProbePresenter(IProbeView view, ProbeLog log) : base(view)
            {
                m_log = log;
            }

            protected override void OnConnectView() { m_log.Add("presenter connected"); }
            protected override void OnDisconnectView() { m_log.Add("presenter disconnected"); }
        }

        public sealed class ProbeConfiguration : ISharedUIItemConfiguration
        {
            public string Name { get; set; }
        }

        public sealed class ProbeItem : SharedUIItem<ProbeConfiguration>, IProbeView
        {
            private readonly ProbeLog m_log;

            public ProbeItem(ProbeLog log)
            {
                m_log = log;
            }

            protected override void OnApplyConfiguration(ProbeConfiguration configuration) { m_log.Add("configured " + configuration.Name); }
            protected override void OnInitialize() { m_log.Add("initialized"); }
            protected override void OnConnect() { m_log.Add("item connected"); }
            protected override void OnDisconnect() { m_log.Add("item disconnected"); }
            protected override void OnUnInitialize() { m_log.Add("uninitialized"); }
            protected override void OnDispose() { m_log.Add("disposed"); }
        }

        public sealed class ProbeForm : ApplicationForm, IProbeView { }

        public sealed class ProbeModels : IProbeModelProvider { }

        /// <summary>Signals its view synchronized with its models when the test says so.</summary>
        public sealed class SyncPresenter : ApplicationViewPresenter
        {
            public SyncPresenter(IProbeView view) : base(view) { }

            public void Add(IApplicationViewPresenter child) { RegisterChildPresenter(child); }
            public void Remove(IApplicationViewPresenter child) { UnregisterChildPresenter(child); }
            public void Signal() { SignalViewSynchronizedWithModels(); }
        }

        private readonly WindsorWorkContext m_context = new WindsorWorkContext(new WindsorWorkContextFactory(), new TypedFactoryFacility());
        private readonly ProbeLog m_log = new ProbeLog();

        public ApplicationModelViewPresenterTests()
        {
            m_context.Container.Register(Component.For<ProbeLog>().Instance(m_log),
                                         Component.For<ProbeItem>().LifestyleTransient(),
                                         Component.For<ProbeConfiguration>().LifestyleTransient(),
                                         Component.For<ProbePresenter>().LifestyleTransient(),
                                         Component.For<IProbeModelProvider>().ImplementedBy<ProbeModels>().LifestyleTransient());
        }

        public void Dispose()
        {
            m_context.Dispose();
        }

        [Fact]
        public void PresenterArgumentsAreNamedAfterTheConstructorParametersOfTheirTypes()
        {
            Hashtable arguments = ApplicationBuilderHelper.GetParametersForPresenter<DetailPresenter, IProbeModelProvider, IProbeView>(null, null);

            // The model provider matches its own type; the view matches the parameter whose type
            // implements the view interface.
            Assert.Equal(new[] { "detailView", "models" }, Keys(arguments));
        }

        [Fact]
        public void SharedItemIsConfiguredInitializedAndPresentedWhileItsPresenterBuilderIsActive()
        {
            ISharedUIItemBuilder itemBuilder = new SharedUIItemBuilderFactory(m_context).CreateSharedUIItemBuilder<ProbeItem, ProbeConfiguration>();
            ISharedUIItemPresenterBuilder presenterBuilder = new SharedUIItemPresenterBuilderFactory(m_context).CreateSharedUIItemPresenterBuilder<ProbePresenter, IProbeView>();
            ((ISharedUIItemBuilderConfiguration<ProbeConfiguration>)itemBuilder).SetItemConfiguration(new ProbeConfiguration { Name = "SaveLoad" });
            ((ISharedUIItemBuilderConfiguration)itemBuilder).SetPresenterBuilder(presenterBuilder);
            ISharedUIItemBuilderController controller = (ISharedUIItemBuilderController)itemBuilder;

            controller.CreateItem();
            presenterBuilder.Activate();
            Assert.Equal(new[] { "configured SaveLoad", "initialized", "item connected", "presenter connected" }, m_log);

            m_log.Clear();
            presenterBuilder.Deactivate();
            controller.DestroyItem();
            Assert.Equal(new[] { "presenter disconnected", "item disconnected", "uninitialized", "disposed" }, m_log);
        }

        [Fact]
        public void FormPresenterIsConnectedWhileTheActivatedFormIsShown()
        {
            m_context.Services.RegisterService(new ApplicationUIFactory(), typeof(IApplicationUIFactory));
            IApplicationFormBuilder<ProbeForm> builder = new ApplicationViewBuilderFactory(m_context, null)
                .CreateApplicationFormBuilder<ProbeForm, ProbePresenter, IProbeModelProvider, IProbeView>();

            ProbeForm form = builder.CreateForm();
            builder.Activate();
            form.Show();
            Assert.Equal(new[] { "presenter connected" }, m_log);

            form.Close();
            builder.Deactivate();
            Assert.Equal(new[] { "presenter connected", "presenter disconnected" }, m_log);
        }

        [Fact]
        public void ReconnectedPresenterIsSynchronizedOnlyOnceItsChildIsAgain()
        {
            SyncPresenter parent = new SyncPresenter(new ProbeItem(m_log));
            SyncPresenter child = new SyncPresenter(new ProbeItem(m_log));
            parent.Add(child);
            int synchronizations = 0;
            ((IApplicationViewPresenter)parent).ViewSynchronizedWithModelsEvent += delegate { synchronizations++; };

            for (int cycle = 1; cycle <= 2; cycle++)
            {
                ((IApplicationViewPresenter)parent).ConnectView();
                ((IApplicationViewPresenter)parent).ConnectModels();
                parent.Signal();
                Assert.Equal(cycle - 1, synchronizations);
                child.Signal();
                Assert.Equal(cycle, synchronizations);
                ((IApplicationViewPresenter)parent).DisconnectModels();
                ((IApplicationViewPresenter)parent).DisconnectView();
            }
        }

        [Fact]
        public void PresenterIsSynchronizedWhenItsLastPendingChildLeaves()
        {
            SyncPresenter parent = new SyncPresenter(new ProbeItem(m_log));
            SyncPresenter child = new SyncPresenter(new ProbeItem(m_log));
            parent.Add(child);
            int synchronizations = 0;
            ((IApplicationViewPresenter)parent).ViewSynchronizedWithModelsEvent += delegate { synchronizations++; };
            ((IApplicationViewPresenter)parent).ConnectView();
            ((IApplicationViewPresenter)parent).ConnectModels();
            parent.Signal();

            parent.Remove(child);

            Assert.Equal(1, synchronizations);
        }

        private static List<string> Keys(Hashtable table)
        {
            List<string> keys = new List<string>();
            foreach (string key in table.Keys)
            {
                keys.Add(key);
            }
            keys.Sort(StringComparer.Ordinal);
            return keys;
        }
    }
}
