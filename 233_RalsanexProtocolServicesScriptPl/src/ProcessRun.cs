using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ralsanex.Protocol.Services.Script.Player.Resources;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Represents the object which will run the script in a seperate process.
	/// </summary>
	internal class ProcessRun
	{
		/// <summary>
		/// Represents the no error return code to be used in when compiling the script and generating code.
		/// </summary>
		private const Int32 NoErrorRetValue = 0;

		/// <summary>
		/// Represents the in memory assembly generated from the source file.
		/// </summary>
		private AssemblyGenerator assemblyGen = null;

		/// <summary>
		/// Represents the delegate to invoke once the script run is complete.
		/// </summary>
		private ScriptCompletedEventHandler threadTerminated = null;

		/// <summary>
		/// Represents the delegate to invoke if the script run has an error occur.
		/// </summary>
		private ScriptErrorEventHandler threadError = null;

		/// <summary>
		/// Represents the owner to be passed as the sender object to the delegate event handlers.
		/// </summary>
		private Object owner = null;

		/// <summary>
		/// Represents the instance of the process created to initiate the script process.
		/// </summary>
		private Process scriptProcess = null;

		/// <summary>
		/// Represents the exit code of the last script process run.
		/// </summary>
		private Int32 processExitCode = NoErrorRetValue;

		/// <summary>
		/// Represents the lock guarding access to the script process between threads.
		/// </summary>
		private readonly Object processLock = new Object();

		/// <summary>
		/// Represents an instance of the ProcessRun object
		/// </summary>
		/// <param name="assemblyGen">Represents the generated assembly.</param>
		/// <param name="handlerTerminated">Represents the event handler to invoke when the script run is complete.</param>
		/// <param name="handlerError">Represents the event handler to invoke when an error occurs during this script run.</param>
		/// <param name="owner">Represents the owner object to be passed as the sender object to the event handlers.</param>
		internal ProcessRun(AssemblyGenerator assemblyGen, ScriptCompletedEventHandler handlerTerminated, 
			ScriptErrorEventHandler handlerError, Object owner)
		{
			// Holds the generator so its temporary files can be deleted after the process exits.
			this.assemblyGen = assemblyGen;
			this.threadTerminated = handlerTerminated;
			this.threadError = handlerError;
			this.owner = owner;
		}

		/// <summary>
		/// Represents the thread based method to run the process script.
		/// </summary>
		internal void ThreadProcessScript()
		{
			// The exit code of the child process is reported to the completion handler.
			Int32 retVal = NoErrorRetValue;

			try
			{
				// start the actual process
				ProcessScript();
				retVal = processExitCode;
			}
			catch(ThreadAbortException)
			{
				// exit the thread
				return;
			}
			catch(Exception ex)
			{
				// invoke the error handler if one exists
				if (threadError != null)
				{
					// ProcessScript catches its own errors, so this handler runs only if that
					// cleanup fails.
					threadError(owner, new ScriptErrorEventArgs(ex));
				}
			}
			finally
			{
				// delete the temporary files created
				TempFileCollection tmpFiles = assemblyGen.Tempfiles;
				// Tempfiles is not null-checked here, unlike in ScriptPlayer.DeleteTempFiles.
				foreach(String file in tmpFiles)
				{
					try
					{
						// delete the file
						File.Delete(file);
					}
					catch (Exception)
					{
						// do nothing
					}
				}

				// Also skipped when the thread is aborted, because the early return comes before
				// the finally block, which still deletes the files.
				if (threadTerminated != null)
				{
					threadTerminated(owner, new ScriptCompletedEventArgs(retVal));
				}
			}
		}

		/// <summary>
		/// Create a new process to execute the script.
		/// </summary>
		private void ProcessScript()
		{
			try 
			{
				// create the startup info for the process
				ProcessStartInfo info = new ProcessStartInfo(assemblyGen.GeneratedAssemblyOutputPath);
				// Starts the executable directly without the shell, so the output path must point
				// to an executable file.
				info.UseShellExecute = false;
				
				// create the process
				scriptProcess = new Process();
				scriptProcess.StartInfo = info;

				// start the process
				scriptProcess.Start();

				// wait for the process to finish
				scriptProcess.WaitForExit();
				processExitCode = scriptProcess.ExitCode;
			}
			catch(Exception ex)
			{
				ScriptPlayer.LogAllErrMsgs(ResourceHelper.ScriptRunningError(), ex);
			}
			finally
			{
				// dispose of the process
				if (scriptProcess != null)
				{
					// A Kill from StopProcess may not have finished yet; waiting means Close does
					// not release a process that is still running.
					try
					{
						if (scriptProcess.HasExited == false)
							scriptProcess.WaitForExit();
					}
					catch (InvalidOperationException)
					{
						// the process was never started
					}

					lock (processLock)
					{
						scriptProcess.Close();
						scriptProcess.Dispose();
						scriptProcess = null;
					}
				}
			}
		}

		/// <summary>
		/// Stops the process associated with this object instance.
		/// </summary>
		internal void StopProcess()
		{
			// kill the process
			lock (processLock)
			{
				if (scriptProcess != null)
				{
					// Kill throws if the process has already exited or was never started, and the
					// exception reaches the StopScript caller.
					scriptProcess.Kill();
				}
			}
		}
	}
}
