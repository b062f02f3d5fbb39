using System;
using System.IO;
using System.CodeDom.Compiler;
using System.Threading;
using System.Diagnostics;
using System.Text;
using Ralsanex.Protocol.Services.Script.Player.Resources;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Represents the script player.
	/// </summary>
	public class ScriptPlayer
	{
		/// <summary>
		/// Represents the event available when the script has completed.
		/// </summary>
		public event ScriptCompletedEventHandler ScriptCompleted;

		/// <summary>
		/// Represents the event available when an error has occured.
		/// </summary>
		public event ScriptErrorEventHandler ScriptError;

		/// <summary>
		/// Represents the no error return code to be used in when compiling the script and generating code.
		/// </summary>
		private const Int32 NoErrorRetValue = 0;

		#region Private Fields

		/// <summary>
		/// Represents the error messages that has occcured. We use a single StringBuilder across all the script player instances.
		/// </summary>
		private static StringBuilder errMsg = new StringBuilder();

		/// <summary>
		/// Represents the thread which will run the main script code.
		/// </summary>
		private Thread runThread = null;

		/// <summary>
		/// Represents the thread which will be used to create and run a seperate process that will run the script.
		/// </summary>
		private Thread processThread = null;

		/// <summary>
		/// Represents the process used to run the script thread.
		/// </summary>
		private ProcessRun processRun = null;

		/// <summary>
		/// Represents the object which will run the script in non-debug mode.
		/// </summary>
		private ScriptRun scriptRun = null;

		/// <summary>
		/// Represents the assembly generator that will call the compiler to generate the script code and assembly.
		/// </summary>
		private AssemblyGenerator assemblyGen = null;

		#endregion

		/// <summary>
		/// Represents when the object is being Garbage collection and finalizes the object.
		/// </summary>
		~ScriptPlayer()
		{
			// delete any temp files first
			DeleteTempFiles(assemblyGen);
	 	}

		/// <summary>
		/// Processes the script file passed in without forcing the script player to be in debug mode.
		/// </summary>
		/// <param name="fileContents">Represents the contents of the file to be passed in as a script.</param>
		/// <param name="fileName">Represents the file name of the script.</param>
		/// <exception cref="ErrorOccuredException">Is thrown when an error has occured.</exception>
		public void ProcessScript(string fileContents, string fileName)
		{
			// Runs in memory unless the script's own settings ask for debug mode, and leaves the
			// console output where it is.
			ProcessScript(fileContents, fileName, false, null);
		}

		/// <summary>
		/// Processes the script file passed in and forces the script player to be in debug mode.
		/// </summary>
		/// <param name="fileContents">Represents the contents of the file to be passed in as a script.</param>
		/// <param name="fileName">Represents the file name of the script.</param>
		/// <exception cref="ErrorOccuredException">Is thrown when an error has occured.</exception>
		public void ProcessScript(string fileContents, string fileName, bool forceDebugMode)
		{
			ProcessScript(fileContents, fileName, forceDebugMode, null);
		}

		/// <summary>
		/// Processes the script file passed in and redirects the console output to outputStream.
		/// </summary>
		/// <param name="fileContents">Represents the contents of the file to be passed in as a script.</param>
		/// <param name="fileName">Represents the file name of the script.</param>
		/// <param name="outputStream">Represents the output stream to write the console output in.</param>	
		/// <exception cref="ErrorOccuredException">Is thrown when an error has occured.</exception>
		public void ProcessScript(string fileContents, string fileName, TextWriter outputStream)
		{
			ProcessScript(fileContents, fileName, false, outputStream);
		}

		/// <summary>
		/// Processes the script file passed in and redirects the console output to outputStream. It allow you to also force the script player
		/// to be in debug mode.
		/// </summary>
		/// <param name="fileContents">Represents the contents of the file to be passed in as a script.</param>
		/// <param name="fileName">Represents the file name of the script.</param>
		/// <exception cref="ErrorOccuredException">Is thrown when an error has occured.</exception>
		public void ProcessScript(string fileContents, string fileName, bool forceDebugMode, TextWriter outputStream)
		{
			// Set only by the setting checks and the catch blocks; a failed CreateAssembly reports
			// through the events instead and does not throw.
			Boolean errFlag = false;

			// reset the error message
			errMsg.Length = 0;

			// redirect the console input/output
			if (outputStream != null)
			{
				// This replaces the process-wide console writers, so output from every player and
				// every thread goes to this writer until it is replaced again.
				Console.SetOut(outputStream);
				Console.SetError(outputStream);
			}

			// stop a run that is still going before its files and references are replaced
			StopScript();

			// delete old temp files
			DeleteTempFiles(assemblyGen);
			// Cleared so that, if the constructor below throws, the finalizer and the next call do
			// not try to delete the previous run's files again.
			assemblyGen = null;

			// Null file contents throw here and are reported as a running error; empty contents do
			// nothing and no completion event is raised.
			try
			{
				// make sure that it contains contents to process
				if (fileContents.Length > 0)
				{
					try
					{
						// create a new instance of the assembly generator that validates the file contents, and potentially compiles it in memory
						assemblyGen = new AssemblyGenerator(fileContents, fileName);

						// errMsg is shared by all players, so an error logged by another player or
						// a running script after the reset above also stops this run.
						if (assemblyGen != null && (errMsg.Length == 0))
						{
							// do some verification of options			
							if (assemblyGen.script.DebugMode || forceDebugMode)
							{
								// verify that the main entry point is valid
								if (assemblyGen.script.MainClass.Length == 0)
								{
									// invalid script directive
									LogAllErrMsgs(ResourceHelper.BadEntryDirective());
									// In debug mode the script runs as a separate executable, so
									// it needs an entry class and an output file whose directory
									// already exists.
									errFlag = true;
								}
								else if (assemblyGen.script.OutputPath.Length == 0)
								{
									// invalid output path
									LogAllErrMsgs(ResourceHelper.InvalidOutpathDirective());
									errFlag = true;
								}
								else if (!Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(assemblyGen.script.OutputPath))))
								{
									// directory needs to exist
									LogAllErrMsgs(ResourceHelper.DirMustExist());
									errFlag = true;
								}
							}

							// if there's no errors, we're good to go
							if (!errFlag)
							{
								// create the assembly from the script file
								if (assemblyGen.CreateAssembly(forceDebugMode))
								{
									// Tested again because forceDebugMode can switch to a separate
									// process even when the script does not ask for debug mode.
									if (assemblyGen.script.DebugMode || forceDebugMode)
									{
										// create a script thread to call the Process class and run the generated assembly
										processRun = new ProcessRun(assemblyGen, ScriptCompleted, ScriptError, this);
										// ProcessRun is kept in a field so StopScript can kill its
										// process before aborting the thread.
										processThread = new Thread(new ThreadStart(processRun.ThreadProcessScript));
										processThread.Start();
									}
									else
									{	
										// create a script thread to run the compiled in memory assembly
										scriptRun = new ScriptRun(assemblyGen, ScriptCompleted, ScriptError, this);
										// The thread starts and this method returns; the result
										// arrives later through ScriptCompleted on this worker
										// thread.
										runThread = new Thread(new ThreadStart(scriptRun.ThreadRunScript));
										runThread.Start();
									}
								}
								else
								{
									// error occured
									if (ScriptError != null)
										ScriptError(this, new ScriptErrorEventArgs(new ErrorOccuredException()));
									// Each event is raised only when a handler is attached.
									if (ScriptCompleted != null)
										ScriptCompleted(this, new ScriptCompletedEventArgs(1));
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Covers validation and compile failures from the AssemblyGenerator
						// constructor, as well as errors raised while starting the thread.
						LogAllErrMsgs(ResourceHelper.ScriptCompilingError(), ex);
						errFlag = true;	
					}
				}
			}
			catch(Exception ex)
			{
				LogAllErrMsgs(ResourceHelper.ScriptRunningError(), ex);
				errFlag = true;
			}

			// if there are messages that need to be displayed lets display them to the error console
			DisplayErrorMsg();
	
			// throw the exception if an error has occured
			if (errFlag)
			{
				// Thrown after the messages are written, so the details are on the error console
				// rather than in the exception.
				throw new ErrorOccuredException();
			}
		}

		/// <summary>
		/// Stops the script from executing by aborting the running thread.
		/// </summary>
		public void StopScript()
		{
			// abort the correct thread running the script
			if (runThread != null && runThread.IsAlive == true)
			{
				// The join waits until ThreadRunScript has left its catch block; in that case
				// neither event is raised.
				runThread.Abort();
				runThread.Join();

				runThread = null;
				scriptRun = null;
			}
			else if (processThread != null && processThread.IsAlive == true)
			{
				// Kill the process first, then abort the process thread because otherwise we have lingering created processes
				// not shutting down correctly
				processRun.StopProcess();

				// Kill comes first because WaitForExit in ProcessRun would otherwise keep the
				// thread blocked and the child process would keep running.
				processThread.Abort();
				processThread.Join();

				// Clearing these lets StopScript be called again safely, and a new run can then
				// start cleanly.
				processThread = null;
				processRun = null;
			}
		}

		#region InternalMethods

		/// <summary>
		/// Writes to the console all error messages that has occured.
		/// </summary>
		internal static void DisplayErrorMsg()
		{
			// Called from worker threads as well, and the StringBuilder has no lock, so messages
			// logged at the same moment can interleave.
			if (errMsg.Length > 0)
			{
				Console.Error.WriteLine(errMsg.ToString());
				Console.Error.WriteLine("");
			}
		}

		/// <summary>
		/// Logs the error messages and all inner messages of exceptions in a single string.
		/// </summary>
		/// <param name="customMsg">Represents the custom error message to use first.</param>
		internal static void LogAllErrMsgs(String customMsg)
		{
			LogAllErrMsgs(customMsg, null);
		}

		/// <summary>
		/// Logs the error message of the exception passed in and all inner messages of exceptions in a single string. If ex = null then it only
		/// logs the custom message.
		/// </summary>
		/// <param name="customMsg">Represents the custom error message to use first.</param>
		/// <param name="ex">Represents the exception with the error message along with any inner 
		/// exception error messages to log in sequential order.</param>
		internal static void LogAllErrMsgs(String customMsg, Exception ex)
		{
			// append the custom message first with proper padding
			errMsg.Append("\r\n");
			// Each entry starts with a blank line and holds one tab-indented line per exception,
			// starting with the outermost and going down the inner-exception chain.
			errMsg.Append("\r\n");
			errMsg.Append(customMsg);
			errMsg.Append("\r\n");

			// now append the inner exception messages
			while (ex != null)
			{
				errMsg.Append("\t").Append(ex.Message).Append("\r\n");
				ex = ex.InnerException;	
			}
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Deletes the temporary source and output file created during a successfull compile.
		/// </summary>
		/// <param name="assembly">Represents the AssemblyGenerator instance to retrieve the temporary files from.</param>
		private void DeleteTempFiles(AssemblyGenerator assembly)
		{
			// make sure it's a valid object
			if (assembly == null)
				return;

			// enumerate through the temporary files and attempt to delete them
			TempFileCollection tmpFiles = assembly.Tempfiles;
			// Delete errors are ignored, so a file that is still locked, for example by the
			// running process, stays on disk.
			if (tmpFiles != null)
			{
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
			}
		}
		#endregion
	}
}
