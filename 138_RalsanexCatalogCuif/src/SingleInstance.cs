namespace Ralsanex.Catalog.Cuif
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using System.Runtime.InteropServices;
	using System.Text;
	using System.Threading;

	/// <summary>
	/// Enforces single instance for an application.
	/// </summary>
	public class SingleInstance : IDisposable
	{
		#region Methods (9) 

		// Public Methods (5) 

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="uniqueName">Unique ID of just about anything</param>
		public SingleInstance(string uniqueName)
		{
			bool createdNewOne;
			// The creating process owns the named mutex; any process that finds it already
			// existing is not the first instance.
			singleInstanceMutex = new Mutex(true, uniqueName, out createdNewOne);
			isFirstInstance = createdNewOne;
			this.uniqueName = uniqueName;

			object[] attrs = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(GuidAttribute), true);
			if ((attrs != null) && (attrs.Length > 0))
			{
				GuidAttribute attr = (GuidAttribute)attrs[0];
				Guid assemblyGuid = new Guid(attr.Value);
				// Format "B" yields the GUID in braces; it names the exchange file in the temp
				// folder, shared by all instances.
				exchangeFileName = assemblyGuid.ToString("B");
			}
			else
			{
				exchangeFileName = uniqueName;
			}
		}

		/// <summary>
		/// Release resources.
		/// </summary>
		public void Cleanup()
		{
			// The listener checks this flag once per loop, so it stops within about one 750 ms
			// sleep.
			listenerThreadActive = false;

			//release some managed resources
			if (singleInstanceMutex != null)
			{
				singleInstanceMutex.Close();
				singleInstanceMutex = null;
			}
		}

		/// <summary>
		/// Dispose resources.
		/// </summary>
		public void Dispose()
		{
			Cleanup();
		}

		/// <summary>
		/// Initialize this instance as the first instance.
		/// </summary>
		/// <param name="appInstance">The application instance notified of forwarded command lines.</param>
		public void InitializeAsFirstInstance(IApplicationInstance appInstance)
		{
			this.appInstance = appInstance;

			// Polling runs on a separate thread; results reach the application only through
			// BeginInvoke.
			listenerThread = new Thread(new ThreadStart(ListenerThreadProc));
			listenerThreadActive = true;
			listenerThread.Start();
		}

		/// <summary>
		/// Initialize this instance as the second (3rd, 4th, ...) instance.
		/// </summary>
		/// <param name="commandLineArgs">Command line parameters</param>
		public void InitializeAsOtherInstance(string[] commandLineArgs)
		{
			Mutex mut = null;

			try
			{
				bool createdNewOne = false;
				// Only the process that creates this second mutex writes the file, so concurrent
				// late starters do not write at once.
				mut = new Mutex(true, this.uniqueName + "_iaoi", out createdNewOne);

				if (createdNewOne)
				{
					using (StreamWriter sw = File.CreateText(Path.Combine(Path.GetTempPath(), exchangeFileName)))
					{
						// The file holds uniqueName followed by one argument per line; the
						// listener checks and strips that prefix.
						sw.Write(this.uniqueName);
						sw.Write(CommandLineArgsToDelimitedString(commandLineArgs));
						sw.Flush();
					}
				}
			}
			catch (Exception)
			{
				// Nothing to do, we're just a process that tried to start up an extra instance
			}
			finally
			{
				if (mut != null)
				{
					mut.Close();
					mut = null;
				}
			}
		}

		// Private Methods (2) 

		private void FireCommandLineRequested(string cmdLine)
		{
			string[] args = DelimitedStringToCommandLineArgs(cmdLine);
			appInstance.FireCommandLineRequested(args);
		}

		private void ListenerThreadProc()
		{
			string filePath = Path.Combine(Path.GetTempPath(), exchangeFileName);
			DateTime lastTimeUpdated = DateTime.MinValue;

			// Starting from the existing file's time keeps a command line left by an earlier run
			// from being replayed.
			if (File.Exists(filePath))
			{
				lastTimeUpdated = new FileInfo(filePath).LastWriteTimeUtc;
			}

			while (listenerThreadActive)
			{
				if (File.Exists(filePath))
				{
					DateTime lastWriteTimeUtc = new FileInfo(filePath).LastWriteTimeUtc;
					if (lastWriteTimeUtc > lastTimeUpdated)
					{
						string content;
						try
						{
							using (StreamReader sr = File.OpenText(filePath))
							{
								content = sr.ReadToEnd();
							}
						}
						catch (IOException)
						{
							// The file may still be held by the writing instance; it is read again on the next pass.
							Thread.Sleep(750);
							continue;
						}

						// Ignore files not meant for us!
						if (content.StartsWith(uniqueName))
						{
							// The forwarded command line is handled on the application instance's
							// invoke target rather than this thread.
							appInstance.BeginInvoke(new Action<string>(FireCommandLineRequested), content.Substring(uniqueName.Length));
						}

						// Recorded even for foreign content so the same write is not read again.
						lastTimeUpdated = lastWriteTimeUtc;
					}
				}
				Thread.Sleep(750);
			}
		}

		// Static Methods (2) 

		private static string CommandLineArgsToDelimitedString(string[] commandLineArgs)
		{
			// Null or empty arguments produce an empty string, which reads back as zero arguments.
			if ((commandLineArgs == null) || (commandLineArgs.Length == 0))
			{
				return string.Empty;
			}

			StringBuilder sb = new StringBuilder();
			foreach (string str in commandLineArgs)
			{
				sb.AppendLine(str);
			}

			return sb.ToString();
		}

		private static string[] DelimitedStringToCommandLineArgs(string commandLineArgs)
		{
			List<string> args = new List<string>();

			if (commandLineArgs != null)
			{
				// Split the string using newline and carriage-return as delimiters (do not include empty entries).
				string[] tmp = commandLineArgs.Split(new char[] { '\n', '\r' });

				foreach (string s in tmp)
				{
					if (!string.IsNullOrEmpty(s))
					{
						args.Add(s);
					}
				}
			}

			return args.ToArray();
		}

		#endregion Methods
		#region Properties (1) 

		/// <summary>
		/// Returns true if this is the first instance of this application.
		/// </summary>
		public bool IsFirstInstance
		{
			get
			{
				return isFirstInstance;
			}
		}

		#endregion Properties

		#region Fields (7) 

		private IApplicationInstance appInstance;
		private bool isFirstInstance;
		private string uniqueName;
		private Mutex singleInstanceMutex = null;
		private string exchangeFileName;
		private Thread listenerThread;
		private bool listenerThreadActive;

		#endregion Fields
	}
}
