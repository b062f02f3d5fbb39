using System;
using System.IO;
using System.Threading;
using Ralsanex.Protocol.Services.Script.Recorder;
using Ralsanex.Protocol.SonetSdh.Instrument8100;
using Xunit;

namespace Sui.Tests
{
	/// <summary>
	/// 235's instrument on the demo unit (`new Instrument("")`), served by the 8100 stand-in (stubs/Instrument8100)
	/// through the ole32 stand-in: its objects are the ones whose calls scripts record.
	/// </summary>
	public class InstrumentTests
	{
		private const string InjectionPath = "/Instrument8100/Test[@id='1']/Injection";

		private sealed class Generator : ScriptGenerator
		{
		}

		/// <summary>A control whose own thread is another one: updates must be posted to it.</summary>
		private sealed class OtherThreadControl : System.ComponentModel.ISynchronizeInvoke
		{
			public int Posted;

			public bool InvokeRequired { get { return true; } }
			public IAsyncResult BeginInvoke(Delegate method, object[] args) { Posted++; return null; }
			public object EndInvoke(IAsyncResult result) { return null; }
			public object Invoke(Delegate method, object[] args) { return null; }

			public void OnAlarmSummary(object sender, AlarmSummaryEventArgs e)
			{
			}
		}

		public InstrumentTests()
		{
			Environment.SetEnvironmentVariable("OLE32_MANIFESTS", Path.Combine(Path.GetDirectoryName(typeof(InstrumentTests).Assembly.Location), "Instrument8100.manifest"));
		}

		[Fact]
		public void CallsOnTheDemoInstrumentAreRecorded()
		{
			ScriptRecorder.StartRecorder("C#", new Generator());
			Instrument unit = new Instrument("");
			RecorderProxy unitProxy = new RecorderProxy(unit);
			ScriptRecorder.GenerateObjectInstantiation(unitProxy, "instrument", "");
			InstrumentInterface injection = InstrumentInterface.Request((Instrument)unitProxy.GetTransparentProxy(), InjectionPath);
			try
			{
				((TestInjection)injection.InterfaceInstance).RunningStatus = true;
				ScriptRecorder.StopRecorder();
				string script = ScriptRecorder.ScriptCode;

				Assert.Contains("instrument = new Ralsanex.Protocol.SonetSdh.Instrument8100.Instrument(\"\");", script);
				Assert.Contains("(instrument.GetInterfaceInstance(\"/Instrument8100/Test[@id=\\'1\\']/Injection\"))", script);
				Assert.Contains(".RunningStatus = true;", script);
				Assert.True(((TestInjection)unit.GetInterfaceInstance(InjectionPath)).RunningStatus);
			}
			finally
			{
				ScriptRecorder.StopRecorder();
				InstrumentInterface.Release(injection);
				unit.Dispose();
			}
		}

		[Fact]
		public void DemoInstrumentWrapsItsObjectsOnce()
		{
			using (Instrument unit = new Instrument(""))
			{
				Assert.Equal(Ralsanex.Kernos.Instrument.InstrumentDef.Interop.EInstrumentState.Ready, unit.InstrumentState);
				Assert.Equal(string.Empty, unit.Moniker);
				Assert.Null(unit.GetInterfaceInstance("/Instrument8100/Test[@id='1']/Unknown"));

				TestInjection injection = (TestInjection)unit.GetInterfaceInstance(InjectionPath);
				Assert.Same(injection, unit.GetInterfaceInstance(InjectionPath));

				// The instrument's update notice reaches the wrapper's subscribers.
				int notices = 0;
				injection.BaseNotifyUpdate += delegate { notices++; };
				injection.ResetStatistics();
				Assert.Equal(1, notices);
			}
		}

		[Fact]
		public void ShimPostsTheUpdateToTheThreadOfItsControl()
		{
			OtherThreadControl control = new OtherThreadControl();
			AlarmSummaryNotifyUpdateEventHandler handler = AlarmSummaryNotifyUpdateEventHandlerShim.CreateEventHandler(control.OnAlarmSummary);
			handler(this, new AlarmSummaryEventArgs());
			Assert.Equal(1, control.Posted);
		}

		[Fact]
		public void DisplayPathListsTheTimeslotAfterTheId()
		{
			Assert.Equal("Test [1]/DS1 [1,3]", DataPathBuilder.GetDisplayDataPath("/Instrument8100/Test[@id='1']/Ds1[@id='1'][@timeslot='3']", false));
		}

		[Fact]
		public void AFailedRequestDoesNotBlockTheNext()
		{
			using (Instrument unit = new Instrument(""))
			{
				// Without a recorder proxy around the instrument the request fails.
				Assert.ThrowsAny<Exception>(() => InstrumentInterface.Request(unit, InjectionPath));

				Instrument proxy = (Instrument)new RecorderProxy(unit).GetTransparentProxy();
				InstrumentInterface injection = null;
				Thread other = new Thread(() => injection = InstrumentInterface.Request(proxy, InjectionPath));
				other.IsBackground = true;
				other.Start();
				Assert.True(other.Join(10000));
				InstrumentInterface.Release(injection);
			}
		}

		private sealed class Description : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.IModuleDescription
		{
			public string ModuleShortName { get { return "STM-16"; } }
			public string Revision { get { return "A"; } }
			public string SerialNumber { get { return "1"; } }
			public object CalibrationDate { get { return 1234567.8901m; } }
		}

		[Fact]
		public void ACloneKeepsTheCalibrationDate()
		{
			ModuleDescription description = new ModuleDescription(new Description(), false);
			Assert.Equal(description.CalibrationDate, ((ModuleDescription)description.Clone()).CalibrationDate);
		}

		private sealed class Node : Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestTreeNodeInformation, Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ITestTreeNodePosition
		{
			public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType NodeType { get { return default(Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ETestTreeNodeType); } }
			public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodePosition NodePosition { get { return new TestTreeNodePosition(this, false); } }
			public Ralsanex.Protocol.SonetSdh.Instrument8100.Interop.ComTestTreeNodeDataPathList DatapathList { get { return null; } }
			public int FirstLevelNumber { get { return 1; } }
			public int SecondLevelNumber { get { return 2; } }
			public int ThirdLevelNumber { get { return 3; } }
			public int FourthLevelNumber { get { return 4; } }
			public int FifthLevelNumber { get { return 5; } }
		}

		[Fact]
		public void NodeInformationClonesWithItsPosition()
		{
			TestTreeNodeInformation clone = (TestTreeNodeInformation)new TestTreeNodeInformation(new Node(), false).Clone();
			Assert.Equal(3, clone.NodePosition.ThirdLevelNumber);
		}
	}
}
