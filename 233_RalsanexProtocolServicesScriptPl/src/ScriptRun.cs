using System;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Threading;
using Ralsanex.Protocol.Services.Script.Player.Resources;

namespace Ralsanex.Protocol.Services.Script.Player
{
	/// <summary>
	/// Represents the object which will run the script in non-debug mode.
	/// </summary>
	internal class ScriptRun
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
		/// Represents an instance of the ScriptRun object
		/// </summary>
		/// <param name="assemblyGen">Represents the generated assembly.</param>
		/// <param name="handlerTerminated">Represents the event handler to invoke when the script run is complete.</param>
		/// <param name="handlerError">Represents the event handler to invoke when an error occurs during this script run.</param>
		/// <param name="owner">Represents the owner object to be passed as the sender object to the event handlers.</param>
		internal ScriptRun(AssemblyGenerator assemblyGen, ScriptCompletedEventHandler handlerTerminated, 
			ScriptErrorEventHandler handlerError, Object owner)
		{
			// The handlers are copied at this point, so any handler added to the player later is
			// not called for this run.
			this.assemblyGen = assemblyGen;
			this.threadTerminated = handlerTerminated;
			this.threadError = handlerError;
			this.owner = owner;
		}

		/// <summary>
		/// Represents the thread based method to run the script.
		/// </summary>
		internal void ThreadRunScript()
		{
			// Stays 0 when the script throws, so the completion event reports 0 even after an
			// error.
			Int32 retVal = NoErrorRetValue;

			try
			{
				// compile the assembly and run it
				retVal = RunScript(assemblyGen.GeneratedAssembly, assemblyGen.script.EntryPoint);
			}
			catch(ThreadAbortException)
			{
				// exit the thread
				return;
			}
			catch (Exception ex)
			{
				// invoke the error handler if one exists
				if (threadError != null)
				{
					// Only exceptions from RunScript reach this point, and any details have
					// already been written to errMsg.
					threadError(owner, new ScriptErrorEventArgs(ex));
				}
			}
			finally
			{
				// if there are messages that need to be displayed lets display them to the error console
				ScriptPlayer.DisplayErrorMsg();
			
				// invoke the finish thread event if one exists
				if (threadTerminated != null)
				{
					// Runs on the worker thread, so handlers that update controls must marshal the
					// call themselves.
					threadTerminated(owner, new ScriptCompletedEventArgs(retVal));
				}
			}
		}

		/// <summary>
		/// Runs the script assembly passed in, using the entry point method to determine which method inside of the assembly to run first.
		/// </summary>
		/// <param name="assembly">Represents the assembly generated based on the source file.</param>
		/// <param name="entryPoint">Represents the entry point of the assembly to run.</param>
		/// <returns>Returns the return code of the call to the main method entry point, otherwise 0 if not specified as an int type.</returns>
		private Int32 RunScript(Assembly assembly, String entryPoint)
		{
			try
			{
				// make sure the loaded assemblyGen isn't null
				if (assembly != null)
				{
					// get all modules within the assembly gen
					Module[] modules = assembly.GetModules(false);

					// get all classes within the module
					Type[] typeInfos = modules[0].GetTypes();

					// look for the script entry point method
					foreach (Type ti in typeInfos)
					{
						// Only the first module is searched, and the first public static method
						// with this name wins; it must take no parameters.
						MethodInfo info = ti.GetMethod(entryPoint, BindingFlags.Public | BindingFlags.Static);

						// found the entry point
						if (info != null)
						{
							// determine if the method returns an Int32
							if (info.ReturnType.Name == "Int32")
							{
								// invoke it
								return (Int32)info.Invoke(null, null);
							}
							else
							{
								// return the default zero value
								info.Invoke(null, null);
								// Methods with other return types, including void, report 0.
								return NoErrorRetValue;
							}						
						}
					}
					// If no type has the entry point, the method returns 0 with this message
					// logged but raises no error event.
					ScriptPlayer.LogAllErrMsgs(ResourceHelper.EntryPointNotFound());
				}
			}
			catch (Exception ex)
			{
				// When the script throws, Invoke wraps the exception in a
				// TargetInvocationException; its inner messages are written to the log here.
				ScriptPlayer.LogAllErrMsgs(ResourceHelper.ScriptRunningError(), ex);
				throw new ErrorOccuredException();
			}
			return NoErrorRetValue;
		}
	}
}
