using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Design.Presentation;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.Ethernet.Framework;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// The Ethernet (datacom) director of 112: its factory default restore, and the selection checks its scenario
    /// manager hands to the mounted test application.
    /// </summary>
    public class EthernetFrameworkTests
    {
        /// <summary>The instrument services of a scenario publisher, failing the restore as the instrument may.</summary>
        private sealed class FailingInstrumentServices : IProtocolInstrumentServicesModelProvider
        {
            public readonly List<short> RolledBack = new List<short>();
            public IDbDirectorConfigurationLoadOperationManagerProcessor DirConfigLoadOperationMgrProcessor { get { return null; } }
            public void RestoreToFactoryDefault() { throw new InvalidOperationException("instrument"); }
            public void RestoreFromDataModel(byte[] savedTest) { }
            public void RollBackTestConfiguration(short testNumber) { RolledBack.Add(testNumber); }
            public byte[] SerializeToDataModel() { return new byte[0]; }
        }

        private sealed class Services : ICommonServicesProvider
        {
            public IGlobalizationServices Globalization { get { return null; } }
            public ISettingManagerService SettingManager { get { return null; } }
            public Ralsanex.Kernos.UI.Framework.IMainFormService MainFormService { get { return null; } }
            public Ralsanex.Protocol.Application.FrameworkTypes.IInvokable Invokable { get { return null; } }
            public Ralsanex.Protocol.Application.FrameworkTypes.IClientApplicationInfo ApplicationInfo { get { return null; } }
            public IExceptionObserver ExceptionObserver { get { return null; } }
        }

        private sealed class Listener : ISelectionModelListener
        {
            public bool CanSelect;
            public void OnSelected(OrganizationID senderId, UnitType targetType) { }
            public void OnSynchronized(OrganizationID senderId, UnitType targetType) { }
            public void OnDeselected(OrganizationID senderId, UnitType targetType) { }
            public void OnPreApplyCurrentSelection(OrganizationID senderId, UnitType targetType) { }
            public void OnApplyCurrentSelection(OrganizationID senderId, UnitType targetType) { }
            public bool VerifyIfCanSelect(OrganizationID senderId, UnitType targetType) { return CanSelect; }
            public bool VerifyIfCanDeselect(OrganizationID senderId, UnitType targetType) { return true; }
            public bool VerifyIfCanApplyCurrentSelection(OrganizationID senderId, UnitType targetType) { return true; }
        }

        [Fact]
        public void RestoreToFactoryDefaultRollsBackWhenTheInstrumentFails()
        {
            var service = new RestoreToFactoryDefaultService(new Services());
            var events = new List<string>();
            service.RestoreToFactoryDefaultStarted += (s, e) => events.Add("started");
            service.RestoreToFactoryDefaultCompleted += (s, e) => events.Add("completed");

            // Not connected to a scenario's instrument: refused, nothing rolled back, still completed.
            Assert.Throws<Exception>(() => service.RestoreToFactoryDefault());
            Assert.Equal(new[] { "completed" }, events);

            var instrument = new FailingInstrumentServices();
            ((IRestoreToFactoryDefaultProcessorDependenciesController)service).ConnectModels(instrument);
            events.Clear();
            Assert.Throws<InvalidOperationException>(() => service.RestoreToFactoryDefault());
            Assert.Equal(new short[] { 0 }, instrument.RolledBack);
            Assert.Equal(new[] { "started", "completed" }, events);
        }

        [Fact]
        public void ScenarioManagerAsksItsOneMountedScenarioBeforeASelection()
        {
            var manager = new DbCompatibilityAppScenarioManagerMountingProcessor(null);
            var selection = (ISelectionModelListener)manager;
            var registration = (IDbCompatibilityAppScenarioManagerMountingProcessor)manager;
            var id = new OrganizationID(null, "Ftb86xDatacomNetBlazerDir");
            Assert.True(selection.VerifyIfCanSelect(id, UnitType.Scenario));

            var scenario = new Listener { CanSelect = false };
            registration.RegisterSelectionModelListener(scenario);
            Assert.False(selection.VerifyIfCanSelect(id, UnitType.Scenario));
            Assert.ThrowsAny<ArgumentException>(() => registration.RegisterSelectionModelListener(new Listener()));
            Assert.ThrowsAny<ArgumentException>(() => registration.UnregisterSelectionModelListener(new Listener()));

            registration.UnregisterSelectionModelListener(scenario);
            Assert.True(selection.VerifyIfCanSelect(id, UnitType.Scenario));
        }
    }
}
