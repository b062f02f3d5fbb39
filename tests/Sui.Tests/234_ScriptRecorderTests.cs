using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Ralsanex.Protocol.Services.Script.Player;
using Ralsanex.Protocol.Services.Script.Recorder;
using Xunit;

namespace Sui.Tests
{
	/// <summary>
	/// The script job: calls on a recordable object, made through 234's recorder proxy as 235's instrument
	/// wrappers make them, become a script (234), which 233's player compiles in memory and runs.
	/// </summary>
	public class ScriptRecorderTests
	{
		/// <summary>An instrument-like object whose calls a played-back script repeats.</summary>
		public class Meter : MarshalByRefObject
		{
			public static readonly List<string> Calls = new List<string>();
			private int rate;

			public int Rate
			{
				get { return rate; }
				set { rate = value; Calls.Add("Rate=" + value); }
			}

			public void Start(string name, int count)
			{
				Calls.Add("Start(" + name + "," + count + ") at " + rate);
			}

			[Recordable(false)]
			public void Refresh()
			{
				Calls.Add("Refresh");
			}
		}

		private sealed class Generator : ScriptGenerator
		{
		}

		/// <summary>Plays a script and waits for its end; returns the return code and the error, if any.</summary>
		private static int Play(string script, out Exception error)
		{
			ScriptPlayer player = new ScriptPlayer();
			ManualResetEvent done = new ManualResetEvent(false);
			int code = -1;
			Exception raised = null;
			player.ScriptError += delegate(object sender, ScriptErrorEventArgs e) { raised = e.Exception; };
			player.ScriptCompleted += delegate(object sender, ScriptCompletedEventArgs e) { code = e.ReturnCode; done.Set(); };
			TextWriter output = Console.Out, errors = Console.Error;
			try
			{
				player.ProcessScript(script, "test.script", new StringWriter());
				Assert.True(done.WaitOne(120000), "the script did not end");
			}
			finally
			{
				Console.SetOut(output);
				Console.SetError(errors);
			}
			error = raised;
			return code;
		}

		[Fact]
		public void RecordedCallsPlayBack()
		{
			ScriptRecorder.StartRecorder("C#", new Generator());
			RecorderProxy proxy = new RecorderProxy(typeof(Meter));
			ScriptRecorder.GenerateObjectInstantiation(proxy, "meter");
			Meter meter = (Meter)proxy.GetTransparentProxy();
			meter.Rate = 5;
			meter.Start("a", 3);
			meter.Refresh();
			int read = meter.Rate;
			ScriptRecorder.StopRecorder();
			string script = ScriptRecorder.ScriptCode;

			Assert.StartsWith("[languageName=C#]", script);
			Assert.Contains("[referenceAssembly=" + typeof(Meter).Assembly.Location + "]", script);
			Assert.Contains("meter.Start(\"a\", 3);", script);
			Assert.DoesNotContain("Refresh", script);

			Meter.Calls.Clear();
			Exception error;
			Assert.Equal(0, Play(script, out error));
			Assert.Null(error);
			Assert.Equal(new[] { "Rate=5", "Start(a,3) at 5" }, Meter.Calls);
		}

		[Fact]
		public void PlayerErrorPaths()
		{
			// A compile error is reported through the events, with return code 1.
			Exception error;
			Assert.Equal(1, Play("[languageName=C#]\n[entryPoint=S.Main]\nclass S { static void Main() { undefined(); } }", out error));
			Assert.IsType<ErrorOccuredException>(error);

			// A script that throws completes, its error raised.
			Assert.Equal(0, Play("[languageName=C#]\n[entryPoint=S.Main]\npublic class S { public static void Main() { throw new System.Exception(\"x\"); } }", out error));
			Assert.IsType<ErrorOccuredException>(error);

			// An unknown directive, and debug mode without an output path, stop before compiling.
			ScriptPlayer player = new ScriptPlayer();
			TextWriter output = Console.Out, errors = Console.Error;
			try
			{
				Assert.Throws<ErrorOccuredException>(() => player.ProcessScript("[language=C#]\nclass S {}", "bad.script", new StringWriter()));
				Assert.Throws<ErrorOccuredException>(() => player.ProcessScript("[languageName=C#]\n[entryPoint=S.Main]\nclass S {}", "bad.script", true, new StringWriter()));
			}
			finally
			{
				Console.SetOut(output);
				Console.SetError(errors);
			}
		}

		[Fact]
		public void ADebugScriptBuiltInTheWorkingFolderReportsItsExitCode()
		{
			string folder = Environment.CurrentDirectory, dir = Path.Combine(Path.GetTempPath(), "sui-script-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			Environment.CurrentDirectory = dir;
			try
			{
				Exception error;
				Assert.Equal(3, Play("[languageName=C#]\n[entryPoint=S.Main]\n[debugMode=true]\n[outputPath=s.exe]\npublic class S { public static void Main() { System.Environment.Exit(3); } }", out error));
			}
			finally
			{
				Environment.CurrentDirectory = folder;
				Directory.Delete(dir, true);
			}
		}
	}
}
