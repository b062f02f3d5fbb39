using System;
using System.Reflection;
using System.Globalization;
using System.Runtime.Remoting.Messaging;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.IO;

using Ralsanex.Protocol.Services.Script.Recorder.Resources;

using Microsoft.VisualBasic;
using Microsoft.JScript;

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	/// <summary>
	/// All recorder state is static, so there is one recording session per application domain.
	/// </summary>
	public sealed class ScriptRecorder
	{
		#region Class Variables

		private static string languagePack = "";
		private static ScriptGenerator generator = null;
		private static Queue queue = null;
		private static bool isRunning = false;
		private static int nextParamIndex = 0;

		#endregion

		static ScriptRecorder() 
		{
			// The queue starts with room for ten elements and a growth factor of 10.
			queue = new Queue(10,10);
		}

		private ScriptRecorder()
		{
		}

		/// <summary>
		/// Provides the caller with a running indication value.  This is used to
		/// signal the called object of the scripting instance.
		/// </summary>
		public static bool IsRunning
		{
			get
			{
				return isRunning;
			}
		}

		/// <summary>
		/// Clears the queued elements in the scripting buffer.
		/// </summary>
		public static void ClearQueue() 
		{
			if (!isRunning) 
			{
				queue.Clear();
			} 
			else 
			{
				throw new InvalidOperationException("Invalid operation: ClearQueue can't be called when the Script Recorder is active");
			}
		}

		/// <summary>
		/// Provides for the starting objects of a script recorder start using the language pack
		/// and generator instance provided.  This call will reset the generator to begin
		/// a clean scripting instance, and call the generation of the script body code elements.
		/// </summary>
		/// <param name="language">Specifies the language being used for auto generation of scripting
		/// code.</param>
		/// <param name="generatorRef">Specifies the ScriptGenerator object being used.</param>
		public static void StartRecorder(string language, ScriptGenerator generatorRef) 
		{
			if (!isRunning) 
			{
				// start the running process.
				languagePack = language;
				generator = generatorRef;
				// The generator is reset and given the shared queue before the body graph is
				// built, so a reused generator does not carry names from an earlier session.
				generator.ResetUniqueNameCounter();
				generator.QueueReference = queue;
				generator.GenerateBodyCodeGraph();
				isRunning = true;
			}
		}
		
		/// <summary>
		/// Provides for the starting objects of a script recorder start using the Visual Basic
		/// language pack and the generator instance provided.  This call will reset the generator
		/// to begin a clean scripting instance, and generate the script header lines.
		/// </summary>
		/// <param name="generatorRef">Specifies the ScriptGenerator object being used.</param>
		public static void StartRecorder(ScriptGenerator generatorRef) 
		{
			// A second start while running is ignored, so the language and generator of the first
			// call stay in effect.
			if (!isRunning) 
			{
				// start the running process.
				languagePack = "VB";
				generator = generatorRef;
				generator.ResetUniqueNameCounter();
				generator.QueueReference = queue;
				generator.GenerateHeaderLines(languagePack);
				isRunning = true;
			}
		}
		/// <summary>
		/// Completes the last of the output buffer process and stops the recording class from being
		/// active.  This method can not be called if the recorder object is not running.
		/// </summary>
		public static void StopRecorder() 
		{
			if (isRunning) 
			{
				// The queue is processed before isRunning is cleared, and cleared only after
				// processing, so all queued elements reach the generator.
				lock (queue)
				{
					generator.ProcessQueue();
					isRunning = false;
					queue.Clear();
				}
			}
		}

		/// <summary>
		/// This method is the centeral collector point for the RecorderProxy objects running in the
		/// system.  This method call will only succeed if the scripting object is enabled, and the
		/// scripting process is running.
		/// </summary>
		/// <param name="proxy">Specifies the RecorderProxy that is requesting the logging of a
		/// script element.</param>
		/// <param name="typeName">Specifies the type name of the object that the RecorderProxy
		/// is associated with.</param>
		/// <param name="methodMessage">Specifies the IMethodCallMessage of the message call that was
		/// sent to the object.</param>
		/// <param name="returnMessage">Specifies the returned method state information results.</param>
		public static void RecordScriptElement(RecorderProxy proxy, string typeName, 
			IMethodCallMessage methodMessage, IMethodReturnMessage returnMessage) 
		{
			if (isRunning) 
			{
				ScriptElement scriptElem = new ScriptElement();
				scriptElem.Proxy = proxy;
				scriptElem.TypeName = typeName;
				scriptElem.MethodName = methodMessage.MethodName;
				// Only the input arguments are copied, so the element keeps its own array after
				// the message goes away.
				scriptElem.InArgs = new object[methodMessage.InArgCount];
				methodMessage.InArgs.CopyTo(scriptElem.InArgs,0);
				scriptElem.IsSpecialName = methodMessage.MethodBase.IsSpecialName;
				scriptElem.ReturnValue = returnMessage.ReturnValue;
				// A pending output index applies to exactly one recorded call and is reset to zero
				// right after it is taken.
				scriptElem.NextInputParameterIndex = nextParamIndex;
				nextParamIndex = 0;

				// queue the scriptElement and return.
				lock (queue) 
				{
					queue.Enqueue(scriptElem);
				}
			}
		}

		/// <summary>
		/// This method is to be used by the caller when trying to make the ScriptRecorder fake out
		/// the instantiation of an object type.
		/// </summary>
		/// <param name="objectInstance">Specifies the corresponding RecorderProxy object for
		/// the object instance that is being instantiated with this call.</param>
		/// <param name="instanceName">Specifies the variable name that will be used for the
		/// object instance.</param>
		/// <param name="bypassRunningState">Specifies the bypass mode of the recorder, this
		/// operation will insert the script element in the Recorder queue if called with this
		/// value set to true.</param>
		/// <param name="parameterList">Specifies the optional parameter list that will be supplied
		/// to the object instance when it is instantiated.</param>
		public static void GenerateObjectInstantiation(RecorderProxy objectInstance,
			string instanceName, bool bypassRunningState, params object[] parameterList) 
		{
			// bypass the isRunning check for scripting support in objects used by the objects that can not
			// be instantiated by () constructors.
			if (isRunning || bypassRunningState) 
			{
				ScriptElement scriptElem = new ScriptElement(ScriptElementContext.Instantiation);
				scriptElem.Proxy = objectInstance;
				scriptElem.InstanceName = instanceName;
				// Explicit parameters win over a pending output index, and in that case the
				// pending index is left set for the next call.
				if (parameterList.Length > 0) 
				{
					// parameter passes for instantiation object.
					scriptElem.InArgs = new object[parameterList.Length];
					parameterList.CopyTo(scriptElem.InArgs,0);
				}
				else if (nextParamIndex > 0)
				{
					scriptElem.NextInputParameterIndex = nextParamIndex;
					nextParamIndex = 0;
				}
				
				// queue the scriptElement and return.
				lock (queue) 
				{
					queue.Enqueue(scriptElem);
				}
			}
		}
		
		/// <summary>
		/// This version of the objecte instantiation method call overload provides the ability to provide
		/// and optional paramList of objects that would be supplied to the instantiator method call.
		/// </summary>
		/// <param name="objectInstance">Specifies the corresponding RecorderProxy object for
		/// the object instance that is being instantiated with this call.</param>
		/// <param name="instanceName">Specifies the variable name that will be used for the
		/// object instance.</param>
		/// <param name="parameterList">Specifies the optional parameter list that will be supplied
		/// to the object instance when it is instantiated.</param>
		public static void GenerateObjectInstantiation(RecorderProxy objectInstance, 
			string instanceName, params object[] parameterList) 
		{
			GenerateObjectInstantiation(objectInstance, instanceName, false, parameterList);
		}
		
		/// <summary>
		/// This overloaded method is used for simulating member method calls on an object using assignment 
		/// arguments to construct the object types requested for use as an IndexAssignment member.
		/// </summary>
		/// <param name="assignedObject">Specifies the object in which the assignment will be applied to.</param>
		/// <param name="operandObject">Specifies the data member used in the assignment process.
		/// This can be for example, the script recorder RecorderProxy of an object in which is the
		/// operand provided as the index argument for the assigned object.</param>
		/// <param name="bypassRunningState">Specifies the bypass mode of the recorder, this
		/// operation will insert the script element in the Recorder queue if called with this
		/// value set to true.</param>
		/// <param name="methodName">Specifies the method name that is being called to support
		/// the assignment operation.</param>
		/// <param name="parameterList">Specifies the parameter list that is required by the
		/// method call.</param>
		public static void GenerateObjectAssignment(RecorderProxy assignedObject, 
			RecorderProxy operandObject, bool bypassRunningState, 
			string methodName, params object[] parameterList) 
		{
			// bypass the isRunning check for scripting support in objects used by the objects that can not
			// be instantiated by () constructors.
			if (isRunning || bypassRunningState) 
			{
				ScriptElement scriptElem = new ScriptElement(ScriptElementContext.Assignment);
				scriptElem.Proxy = assignedObject;
				scriptElem.Operand = operandObject;
				scriptElem.MethodName = methodName;
				if (parameterList.Length > 0) 
				{
					// parameter passes for instantiation object.
					scriptElem.InArgs = new object[parameterList.Length];
					parameterList.CopyTo(scriptElem.InArgs,0);
				}
				
				// queue the scriptElement and return.
				lock (queue) 
				{
					queue.Enqueue(scriptElem);
				}
			}
		}
		
		/// <summary>
		/// This is a simplier form of the assignment operation that can be used for InstantiationAssign
		/// code emission.  This method call provides the Script Recorder with the information
		/// necessary to call the required assignment method/operator overload for the objecte
		/// specified.
		/// </summary>
		/// <param name="assignedObject">Specifies the object in which the assignment will be applied to.</param>
		/// <param name="operandObject">Specifies the data member used in the assignment process.
		/// This can be for example, the script recorder RecorderProxy of an object in which is the
		/// operand provided as the index argument for the assigned object.</param>
		/// <param name="methodName">Specifies the method name that is being called to support
		/// the assignment operation.</param>
		/// <param name="parameterList">Specifies the parameter list that is required by the
		/// method call.</param>
		public static void GenerateObjectAssignment(RecorderProxy assignedObject, 
			RecorderProxy operandObject, string methodName, params object[] parameterList) 
		{
			// can use the bypass method call with the false flag to set into bypass state
			// normally as this is not a constructor call that would require a bypass mechanism.
			GenerateObjectAssignment(assignedObject, operandObject, false, methodName, parameterList);
		}
		
		/// <summary>
		/// This method provides for the scripting interface to insert code snippits into the 
		/// output buffer that would be posted to the call to ScriptCode property.  The bypass
		/// mode parameter set to true, allows the call to proceed even if the scripting
		/// interface is not actively running.
		/// </summary>
		/// <param name="code">Specifies the code snippit to insert into the code emission.</param>
		/// <param name="bypassRunningState">Specifies if the code will not be queued if the
		/// system is not actively running the ScriptRecorder interface.</param>
		public static void InsertCodeSnippet(string code, bool bypassRunningState) 
		{
			// bypass the isRunning check for scripting support in objects used by the objects that can not
			// be instantiated by () constructors.
			if (isRunning || bypassRunningState) 
			{
				ScriptElement scriptElem = new ScriptElement(ScriptElementContext.SnippetCode);
				scriptElem.CodeSnippet = code;
				
				// queue the scriptElement and return.
				lock (queue) 
				{
					queue.Enqueue(scriptElem);
				}
			}
		}

		/// <summary>
		/// This method is the single path overload method that can be used to write out a code snippit
		/// using the script recorder system.  This method is the recommended method to use in using
		/// the method for code emission in the script generator.
		/// </summary>
		/// <param name="code">Specifies the code snippit to insert into the code emission.</param>
		public static void InsertCodeSnippet(string code) 
		{
			InsertCodeSnippet(code, false);
		}
		
		/// <summary>
		/// This method is used to provide the index of the output object that needs to be placed
		/// in the next input parameter of a following method call as code is emited.
		/// Call this method before calling a method that has an object input the has a valid
		/// output already captured by a previous call of the method.
		/// </summary>
		/// <param name="parameterIndex">Specify the next parameter index to be used.</param>
		public static void UseOutputForNextInputParameter(int parameterIndex) 
		{
			// Calls made while the recorder is stopped are ignored, so an index cannot be set
			// ahead of StartRecorder.
			if (isRunning) 
			{
				nextParamIndex = parameterIndex;
			}
		}
		
		/// <summary>
		/// Returns the ScriptCode that was called from the SendRequest method of the RecorderProxy.
		/// This must be done after calling a method on a proxy to retrieve generated code.
		/// </summary>
		public static string ScriptCode 
		{
			get
			{
				// make sure that the generator has been initialized first.
				if (generator == null) 
				{
					// A message string is returned instead of throwing when no recorder has been
					// started.
					return ResourceHelper.GeneratorNotInitialized();
				}

				CodeDomProvider provider = null;
				string codegen = "";
				switch (languagePack)
				{
					case "VB":
						provider = new VBCodeProvider();
						break;
					case "C#":
						provider = new Microsoft.CSharp.CSharpCodeProvider();
						break;
					case "JScript":
						provider = new JScriptCodeProvider();
						break;
					case "C++":
					default:
						throw new CodeProviderNotFoundException(null,languagePack);
				}
				ICodeGenerator codeGenerator = provider.CreateGenerator();
				
				using (StringWriter writer = new StringWriter(CultureInfo.InvariantCulture))
				{
					using (IndentedTextWriter tw = new IndentedTextWriter(writer))
					{
						// Generate source code using the code generator.
						codeGenerator.GenerateCodeFromCompileUnit(
							generator.GetCodeCompileUnit(), tw, new CodeGeneratorOptions());
						codegen = writer.ToString().Trim();
						// Everything up to the first blank line of generated output is dropped and
						// the header lines are put in its place; output with no blank line, or one
						// at position zero, is kept whole.
						int pos = codegen.IndexOf("\r\n\r\n");
						if (pos > 0)
							codegen = codegen.Substring(pos+4);
						// insert new script header and footer tags.
						codegen = 			
							generator.GenerateHeaderLines(languagePack) 
							+ codegen + generator.GenerateFooterLines();
					}
				}
				return codegen;
			} // end of get
		}

	} // end of class
} // end of namespace
