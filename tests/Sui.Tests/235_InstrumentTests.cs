using System;
using System.IO;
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
	}
}
