using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Ralsanex.NetBlazer8xx.Datacom;
using Ralsanex.Protocol.Design.UI;
using Ralsanex.Protocol.ModuleDetection81x880;
using Xunit;

namespace Protocol.Tests
{
    /// <summary>
    /// 092 (and 048's instrument manager base): the datacom instrument manager that the FTB-880 start waits on, on
    /// the 8500G2axs instrument stand-in that the ole32 stand-in serves from its manifest.
    /// </summary>
    [Collection("DemoOptionStores")]
    public class DesignUITests
    {
        [Fact]
        public void InstrumentManager850_StartsTheDemoInstrument_AndReportsReadyThenDisconnecting()
        {
            Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(DesignUITests).Assembly.Location), "Instrument.8500G2axs.manifest"));
            IProtocolInstrumentManager manager = new InstrumentManager850();
            var states = new List<InstrumentState>();
            manager.StatusChange += delegate { states.Add(manager.Status); };

            try
            {
                manager.Initialize(new ModuleIdentifier81x880(ModuleIdentifier81x880.Ftb880ModelName).IdentifyDemo(), false);
                manager.WaitForInitializationCompleted();
            }
            finally
            {
                File.Delete(Path.Combine(ModuleDetection81x880Tests.DetectionDirectory, "DemoModeSwOptionSonetSdhAnalyzerG3"));
            }
            Assert.NotNull(manager.GetInstrument());
            manager.Dispose();

            Assert.Equal(new List<InstrumentState> { InstrumentState.Initializing, InstrumentState.Ready, InstrumentState.Disconnecting }, states);
            Assert.Null(manager.GetInstrument());
        }

        private sealed class NoMainForm : Ralsanex.Kernos.UI.Framework.IMainFormService
        {
            public Form GetMainForm() { return null; }
        }

        [Fact]
        public void SuspendResumeMonitor_DeactivatedRightAfterActivate_ClosesItsListenerWindow()
        {
            var monitor = (Ralsanex.Protocol.Client.Framework.Types.IActivable)new SuspendResumeMonitor(new NoMainForm());
            monitor.Activate();
            monitor.Deactivate();

            // The listener window runs on a foreground thread of its own: left open, it keeps the process alive.
            System.Threading.Thread.Sleep(2000);
            List<Form> listeners = Application.OpenForms.Cast<Form>().Where(f => f.Name == "HiddenSuspendResumeListnerWindow").ToList();
            listeners.ForEach(f => f.Invoke((MethodInvoker)f.Close));
            Assert.Empty(listeners);
        }
    }
}
