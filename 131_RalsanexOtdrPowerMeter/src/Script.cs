/*
 * Sends commands written as space-separated hex bytes to the instrument's module controller,
 * either one at a time or as a repeated script. StartScript parses each usable line into bytes,
 * then runs ExecuteScript on a background delegate. The loop sends each line, can log it to a
 * file, raises CommandSent, sleeps and counts lines. It repeats the whole script until the shared
 * stopScript flag is set by StopScript, by Dispose, or by reaching NumberOfScriptExecution.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Permissions;
using System.Threading;
using Ralsanex.Kernos;

namespace Ralsanex.Otdr.PowerMeter
{
    public class Script : IDisposable
	{
		private Instrument instrument;
		private readonly object syncRoot = new object();

        private Controller moduleController;

        private String logFilename = String.Empty;

        private AsyncStartScript asyncStartScript;
        private IAsyncResult asyncResult;

        private bool stopScript;

        private List<byte[]> binaryScript;

        private int numberOfExecution;

        private int sleepTime;
        private int numberOfScriptExecution;

		public Script(Instrument instrument)
		{
			this.instrument = instrument;
			// The as cast leaves moduleController null when ModuleController is not a Controller,
			// so sending commands then fails.
			this.moduleController = instrument.ModuleController as Controller;
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Only raises the stop flag: a running script ends after its current line, and
				// Dispose does not wait for it.
				stopScript = true;
			}
		}

		#endregion IDisposable Members

		public Instrument Instrument
		{
			get
			{
				return instrument;
			}
		}

		/// <summary>
		/// Pause after each script line, passed to Thread.Sleep; zero or negative values skip the
		/// pause.
		/// </summary>
		[Unit(Unit.us)]
		public int SleepTime
		{
			get { return sleepTime; }
			set { sleepTime = value; }
		}

        /// <summary>
        /// Zero repeats the script until stopped; N runs the whole script N times.
        /// </summary>
        public int NumberOfScriptExecution
        {
            get { return numberOfScriptExecution; }
            set { numberOfScriptExecution = value; }
        }

		public String LogFilename
		{
			get
			{
				return logFilename;
			}
			set
			{
				// Null and empty both become String.Empty, which ExecuteScript treats as no log
				// file.
				if (String.IsNullOrEmpty(value))
				{
					logFilename = String.Empty;
				}
				else
				{
					logFilename = value;
				}
			}
		}

		/// <summary>
		/// Counts lines sent over all passes, failed ones included; reset to 0 when each run
		/// begins.
		/// </summary>
		public int NumberOfExecutedLines
		{
			get
			{
				return numberOfExecution;
			}
		}

		/// <summary>
		/// Runs on the caller's thread: "01 A2" is sent as {0x01, 0xA2}, and the reply comes back
		/// in the same text form.
		/// </summary>
		public String SendCommand(String command)
		{
			return BinaryToString(moduleController.SendCommand(StringToBinary(command)));
		}

		#region Events

		public event EventHandler<SendCommandEventArgs> CommandSent
		{
			add
			{
				lock (syncRoot)
				{
					commandSent += value;
				}
			}
			remove
			{
				lock (syncRoot)
				{
					commandSent -= value;
				}
			}
		}
		private EventHandler<SendCommandEventArgs> commandSent;

		/// <summary>
		/// The delegate is copied under the lock and invoked outside it, so handlers on the worker
		/// thread never hold syncRoot.
		/// </summary>
		protected virtual void OnCommandSent(SendCommandEventArgs e)
		{
			EventHandler<SendCommandEventArgs> tempEvent;

			lock (syncRoot)
			{
				tempEvent = commandSent;
			}

			if (tempEvent != null)
			{
				tempEvent(this, e);
			}
		}

		#endregion Events

		/// <summary>
		/// Does nothing if no script was started; otherwise blocks until the worker notices the
		/// flag after its current line.
		/// </summary>
		public void StopScript()
		{
			if (asyncResult != null)
			{
				stopScript = true;
				asyncResult.AsyncWaitHandle.WaitOne();
			}
		}

        /// <summary>
        /// This method starts the script asynchronously.
        /// </summary>
        /// <param name="scriptHex"></param>
        public void StartScript(String[] scriptHex)
        {
            // Only one run at a time, though a finished run may be replaced.
            if (this.asyncResult != null && !this.asyncResult.IsCompleted)
            {
                throw new InvalidOperationException();
            }

            if (scriptHex == null)
            {
                throw new ArgumentNullException("script");
            }

			binaryScript = new List<byte[]>(scriptHex.Length);
			foreach (String line in scriptHex)
			{
				// Blank lines and lines starting with # are skipped; any other bad line throws
				// here, before anything is sent.
				if (!String.IsNullOrEmpty(line)
					&& !line.StartsWith("#"))
				{
					binaryScript.Add(StringToBinary(line));
				}
			}

			// With nothing to send, no run starts and asyncResult keeps its earlier value.
			if (binaryScript.Count == 0)
			{
				return;
			}

            // Cleared so that an earlier stop does not end the new run at once.
            stopScript = false;
            this.asyncStartScript = new AsyncStartScript(this.ExecuteScript);
            this.asyncResult = this.asyncStartScript.BeginInvoke(
                    new AsyncCallback(this.EndExecute), null);
        }

        private delegate void AsyncStartScript();

        private void ExecuteScript()
        {
			TextWriter writerLogger = null;
			if (!String.IsNullOrEmpty(logFilename))
			{
				// false overwrites any existing log file.
				writerLogger = new StreamWriter(logFilename, false);
			}

			try
			{
				numberOfExecution = 0;

                int numberOfExecutionRemaining = 0;
				do
				{
					foreach (byte[] binaryCommand in binaryScript)
					{
						String textCommand = String.Empty;
						String textResponse = String.Empty;
						// A failing command does not end the script; without a log its error is
						// dropped and the response stays empty.
						try
						{
							textCommand = BinaryToString(binaryCommand);
							if (writerLogger != null)
							{
								writerLogger.WriteLine("Index: {0}, Command: {1}",
									numberOfExecution + 1, textCommand);
								writerLogger.Flush();
							}

							byte[] binaryResponse = this.moduleController.SendCommand(binaryCommand);

							textResponse = BinaryToString(binaryResponse);
							if (writerLogger != null)
							{
								writerLogger.WriteLine("Index: {0}, Response: {1}",
									numberOfExecution + 1, textResponse);
								writerLogger.Flush();
							}
						}
						catch (Exception exc)
						{
							if (writerLogger != null)
							{
								textResponse = String.Format(
									"Index: {0}, Error message:\r\n{1}",
									numberOfExecution + 1,
									exc.Message);
								writerLogger.WriteLine(textResponse);
								writerLogger.Flush();
							}
						}
						finally
						{
							// Raised for every line, whether it succeeded or failed.
							SendCommandEventArgs eventArgs
								= new SendCommandEventArgs(textCommand, textResponse);
							this.OnCommandSent(eventArgs);
						}

						if (sleepTime > 0)
						{
							Thread.Sleep(sleepTime);
						}

						this.numberOfExecution++;
						if (stopScript)
						{
							break;
						}
					}

                    // With 2: the first pass makes the counter 1 and the loop continues; the
                    // second makes it 2 and it stops. A negative value never matches.
                    if (numberOfScriptExecution != 0)
                    {
                        ++numberOfExecutionRemaining;
                        stopScript = stopScript || (numberOfExecutionRemaining == numberOfScriptExecution);
                    }
				}while (!stopScript);
			}
			finally
			{
				if (writerLogger != null)
				{
					writerLogger.Dispose();
				}
			}
        }

        private void EndExecute(IAsyncResult asyncResult)
        {
            // EndInvoke rethrows any exception from ExecuteScript, such as a failure to open the
            // log file.
            this.asyncStartScript.EndInvoke(asyncResult);
        }

		/// <summary>
		/// {0x01, 0xA2} gives "01 A2"; an empty array gives "".
		/// </summary>
		private String BinaryToString(byte[] binaryCommand)
		{
			StringBuilder textCommand
				= new StringBuilder(binaryCommand.Length);

			foreach (byte binaryByte in binaryCommand)
			{
				textCommand.Append(binaryByte.ToString("X2")
					+ " ");
			}

			if (binaryCommand.Length > 0)
			{
				// Remove the last ' ';
				textCommand = textCommand.Remove(textCommand.Length - 1, 1);
			}

			return textCommand.ToString();
		}

		private byte[] StringToBinary(String textCommand)
		{
			// "1A 2B" gives {0x1A, 0x2B}; a doubled or trailing space yields an empty token and
			// byte.Parse throws, as it does for values above FF.
			String[] splittedTextCommand = textCommand.Split(' ');
			byte[] result = new byte[splittedTextCommand.Length];

			int index = 0;
			foreach (String textByte in splittedTextCommand)
			{
				result[index] = byte.Parse(textByte, System.Globalization.NumberStyles.HexNumber);
				index++;
			}

			return result;
		}
	}
}
