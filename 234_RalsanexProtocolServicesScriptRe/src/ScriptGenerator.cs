using System;
using System.Collections;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Reflection;
using System.Runtime.Remoting;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using Ralsanex.Protocol.Services.Script.Recorder.Resources;
using System.IO;

namespace Ralsanex.Protocol.Services.Script.Recorder
{
	/// <summary>
	/// The ScriptGenerator class is responsible to actually generate the script file,
	/// is is effectively a code graph builder.
	/// 
	/// If you need to create a custom ScriptGenerator, inherit this class.
	/// </summary>
	public abstract class ScriptGenerator
	{
		#region const

		private const string MainClassName = "MainBody";
		private const string MainMethodName = "Main";

		#endregion

		#region Variables

		private Queue			queue = null;
		private Hashtable		objectProxyList = null;
		private Hashtable		objectProxyUseCount = null;		
		private ArrayList		refAssemblyList = null;
		private ArrayList		varNameList = null;
		private Random			varGenerator = null;
		private CodeCompileUnit compileUnit = null;
		private CodeNamespace	scriptNamespace = null;

		private CodeTypeDeclaration		classWork = null;
		private CodeMemberMethod		scriptCommands = null;

		private string					nextParamInputName = string.Empty;
		private int						nextParamInputIndex = 0;
		private readonly string            ScriptNamespaceName = "Ralsanex.ScriptBody";
		private static long				m_uniqueVariableNumber = 0;

		#endregion

		#region Construcors

		/// <summary>
		/// Construct a new <see cref="ScriptGenerator"/>.
		/// </summary>
		protected ScriptGenerator() 
		{
			objectProxyList = new Hashtable();
            objectProxyUseCount = new Hashtable();
			varNameList = new ArrayList();
			refAssemblyList = new ArrayList();
			this.compileUnit = new CodeCompileUnit();
			varGenerator = new Random((int)DateTime.Now.Ticks);
		}

        protected ScriptGenerator(string namespaceName) : this() {
            this.ScriptNamespaceName = namespaceName;
        }

		#endregion

		#region Properties

		/// <summary>
		/// Access the ScriptGenerator working class that is built of proxy type members.
		/// </summary>
		protected CodeTypeDeclaration WorkingClass 
		{
			get { return this.classWork; }
		}

		protected CodeMemberMethod ScriptCommands 
		{
			get { return this.scriptCommands; }
		}

		protected Hashtable UsedProxyUseCount 
		{
			get { return this.objectProxyUseCount; }
		}

		protected Hashtable UsedProxyList 
		{
			get { return this.objectProxyList; }
		}

        internal System.Collections.Queue QueueReference {
            get { return queue; }
            set { queue = value; }
        }

		#endregion

		#region Methods

		/// <summary>
		/// Proccess the <see cref="Queue"/> content and generate code graph for each element into it.
		/// </summary>
		internal void ProcessQueue()
		{
			if(queue == null)
				throw new NullReferenceException("Internal implementation error! No queue has been set for this generator. Verify that the 'ScriptRecorder' has initialized this generator correctly.");

			lock(queue)
			{
				int count = queue.Count;
				if(count>0)
				{
					for(int i=0; i<count; ++i)
					{
						// Every element must be a ScriptElement; any other object in the queue
						// throws InvalidCastException here.
						ScriptElement sce = (ScriptElement)queue.Dequeue();
						if(sce.Context==ScriptElementContext.SnippetCode)
						{
							//We're dealing with code snippet
							scriptCommands.Statements.Add(new CodeSnippetStatement(sce.CodeSnippet));
						}
						else if(sce.Context==ScriptElementContext.Instantiation)
						{
							//We're dealing with an object instantiation
                            GenerateObjectInstantiation(sce);
							// Adding object assembly to import into the generator.
							RecorderProxy proxy = (RecorderProxy)sce.Proxy;
							// Assemblies in the global assembly cache are listed by file name
							// only, others by full path, and each entry is added once.
							string refAssembly = proxy.GetProxiedType().Assembly.Location;
							if (proxy.GetProxiedType().Assembly.GlobalAssemblyCache == true)
								refAssembly = Path.GetFileName(refAssembly);
							
							if (!(refAssemblyList.Contains(refAssembly)))
								refAssemblyList.Add(refAssembly);
							
						}
						else if(sce.Context==ScriptElementContext.Assignment)
						{
							//Object assignment (From method)
							RecorderProxy assignedProxy = (RecorderProxy)sce.Proxy;
							RecorderProxy operandProxy = (RecorderProxy)sce.Operand;
							this.GenerateObjectAssignment(assignedProxy, operandProxy, sce.MethodName, sce.InArgs);

						}
						else
						{
							//Generate subbloc graph
							GenerateSubCodeGraph(sce);
						}
					}
				}
			}

			//Remove unused objects from script class
			IDictionaryEnumerator objectProxyUC = objectProxyUseCount.GetEnumerator();
			while(objectProxyUC.MoveNext())
			{
				UseCount uc = (UseCount)objectProxyUC.Value;
				//If a reference or value type object instancied does not have a use count
				if( uc.Count==0)
				{
					string hashCode = objectProxyUC.Key.ToString();
					RecorderProxy proxyToRemove = (RecorderProxy)this.objectProxyList[hashCode];
					//Remove its definition from the global class that will contain the objects
					for(int i=0; i<this.classWork.Members.Count; ++i)
					{
						CodeTypeMember m = this.classWork.Members[i];
						if(m.Name==hashCode)
						{
							this.classWork.Members.RemoveAt(i);
							//Remove their instanciation from the body code
							for(int j=0; j<this.ScriptCommands.Statements.Count; ++j)
							{
								CodeStatement stmt = this.ScriptCommands.Statements[j];
								// Statements without a "key" entry give null here and never match.
								string key = (string)stmt.UserData["key"];
								if(hashCode == key)
								{
									this.ScriptCommands.Statements.RemoveAt(j);
									break;
								}
							}
							break;
						}
					}
				}
			}
		}

		/// <summary>
		/// Generate the core script code graph skeleton part. The first part of 
		/// a script, this must be called before any call to ProcessQueue()
		/// </summary>
		internal void GenerateBodyCodeGraph()
		{	
			//Insert metadata
			this.compileUnit.UserData.Add("AllowLateBound",true);
			this.compileUnit.UserData.Add("RequireVariableDeclaration",false);

			//Construct a default namespace that is not affected by the AssemblyInfo
			CodeNamespace tmpNamespace = new CodeNamespace("");
			this.compileUnit.Namespaces.Add(tmpNamespace);
			tmpNamespace.Imports.Add(new CodeNamespaceImport("System"));
			 
			//The main code graph namespace
			this.scriptNamespace = new CodeNamespace(this.ScriptNamespaceName);
			this.compileUnit.Namespaces.Add(this.scriptNamespace);

			CodeTypeDeclaration classMain= new CodeTypeDeclaration(MainClassName);
			classMain.TypeAttributes= TypeAttributes.Class | TypeAttributes.Public;	
			classMain.Comments.Add(new CodeCommentStatement("<summary>",true));
			classMain.Comments.Add(new CodeCommentStatement("The main entry point for the application.",true));	
			classMain.Comments.Add(new CodeCommentStatement("</summary>",true));
			this.scriptNamespace.Types.Add(classMain);
	
			CodeMemberMethod mainEntryPoint= new CodeMemberMethod();
			mainEntryPoint.CustomAttributes.Add(new CodeAttributeDeclaration("STAThread"));
			mainEntryPoint.Name = MainMethodName;
			mainEntryPoint.Attributes = MemberAttributes.Public | MemberAttributes.Static;
			mainEntryPoint.ReturnType = new CodeTypeReference(typeof(void));
			classMain.Members.Add(mainEntryPoint);
			
			//Construct a script class that contain all defined proxy objects
			//Add the following code to the main code 
			//WorkingClass _class = new WorkingClass();
			//_class.ExecuteScriptCommands();
			
			CodeObjectCreateExpression createExp = new CodeObjectCreateExpression("WorkingClass");
			CodeVariableDeclarationStatement varDeclareStmt = new CodeVariableDeclarationStatement(
				new CodeTypeReference("WorkingClass"),"_class",createExp);
			mainEntryPoint.Statements.Add(varDeclareStmt);
			
			CodeVariableReferenceExpression variableRef = new CodeVariableReferenceExpression("_class");
			CodeMethodInvokeExpression methodInvoke = new CodeMethodInvokeExpression(variableRef,"ExecuteScriptCommands");
			mainEntryPoint.Statements.Add(methodInvoke);
			
			//We are now constructing the main class that actually contains
			//Objects definition that will be instancied in the Main() method
			this.classWork=new CodeTypeDeclaration("WorkingClass");
			this.classWork.TypeAttributes= TypeAttributes.Class | TypeAttributes.Public;
			this.scriptNamespace.Types.Add(classWork);
			
			this.scriptCommands= new CodeMemberMethod();
			this.scriptCommands.Name = "ExecuteScriptCommands";
			this.scriptCommands.Attributes = MemberAttributes.Public | MemberAttributes.Final;
			this.scriptCommands.ReturnType = new CodeTypeReference(typeof(void));
			this.classWork.Members.Add(scriptCommands);	
		}

		/// <summary>
		/// Generate the required headers for the script language provider.
		/// </summary>
		/// <param name="languagePack">The language provider to use.</param>
		/// <returns>Headers lines to add to the top of the file to save.</returns>
		public virtual string GenerateHeaderLines(string languagePack)
		{
			// Example with namespace "Ralsanex.ScriptBody", language "VB" and one assembly
			// "a.dll": "[languageName=VB]", "[referenceAssembly=a.dll]",
			// "[entryPoint=Ralsanex.ScriptBody.MainBody.Main]", then a blank line. The entry point
			// must match MainClassName and MainMethodName.
			string headers = "[languageName=" + languagePack + "]\r\n";
			foreach(string assembly in this.refAssemblyList)
				headers += "[referenceAssembly=" + assembly + "]\r\n";
			headers += "[entryPoint=" + ScriptNamespaceName + ".MainBody.Main]\r\n";
			headers += "\r\n";
			return headers;
		}

		/// <summary>
		/// Generate the core script code graph <see cref="ScriptElement"/> object instantiation context.
		/// </summary>
		/// <param name="element">The <see cref="ScriptElement"/> to transform into code graph language specific element.</param>
		public virtual void GenerateObjectInstantiation(ScriptElement element)
		{	
			//Add the object to the global list of scripted object.
			string objectInstanceName = element.InstanceName;
			// An empty instance name is replaced by a generated "returnValueN" name.
			if(objectInstanceName.Equals(string.Empty))
				objectInstanceName = GenerateUniqueVarName();
			
			RecorderProxy proxy = (RecorderProxy)element.Proxy;
			object[] objectArgs = element.InArgs;//Object construction arguments

			//1. Check if a proxy with the same instance exist.
			IDictionaryEnumerator dic = this.objectProxyList.GetEnumerator();
			// One proxy may be registered under only one name. Recording the same proxy again
			// throws, even under the same name.
			while (dic.MoveNext())
			{
				if(object.ReferenceEquals(dic.Value,proxy) )
					throw new ArgumentException(ResourceHelper.ObjectAlreadyExist(),"objectInstance");
			}
					
			//2. Check if instance name does not exist in the list.
			if (this.objectProxyList.ContainsKey(objectInstanceName) == false)
			{
				//Construct proper members into working class
				objectProxyList.Add(objectInstanceName, proxy);
				objectProxyUseCount.Add(objectInstanceName,new UseCount(1));

				CodeMemberField member = new CodeMemberField(
							proxy.GetProxiedType().FullName,
							objectInstanceName);
				this.classWork.Members.Add(member);
			}
			else
			{
				//We are probably recreating the object					
				objectProxyList.Remove(objectInstanceName);
				objectProxyList.Add(objectInstanceName,proxy);
				objectProxyUseCount[objectInstanceName] = new UseCount(((UseCount)objectProxyUseCount[objectInstanceName]).Count +1); 
			}
		
			//Construct the object instanciation 
			CodeExpression[] constructArgs=null;
			if(objectArgs!=null && objectArgs.Length>0)
				constructArgs= this.ConstructArgs(objectArgs);
			else if(element.NextInputParameterIndex>0)
			{
				this.nextParamInputIndex = element.NextInputParameterIndex;
				constructArgs = this.ConstructArgs(new object[] {
					this.nextParamInputName
				});
			}
			else
				constructArgs = new CodeExpression[0];

			CodeVariableReferenceExpression variableRef = new CodeVariableReferenceExpression(objectInstanceName);
			
			CodeAssignStatement asmtSmt = new CodeAssignStatement
				(variableRef, 
				new CodeObjectCreateExpression(proxy.GetProxiedType(),constructArgs));
			this.scriptCommands.Statements.Add(asmtSmt);		
		}

		/// <summary>
		/// Generate the required footers for the script language provider.
		/// </summary>
		/// <returns>Footers line to add to the end of the file to save.</returns>
		public virtual string GenerateFooterLines()
		{
			return string.Empty;
		}

		/// <summary>
		/// Generate the core script code graph <see cref="ScriptElement"/> object assigment context by
		/// using a method invoke on referenced object.
		/// </summary>
		/// <param name="assignedObject">The object that must be instancied as the return object.</param>
		/// <param name="operandObject">The proxied object whose method will be invoked.</param>
		/// <param name="methodName">The method to be invoked.</param>
		/// <param name="parameterList">The method parameters.</param>
		public virtual void GenerateObjectAssignment(RecorderProxy assignedObject, RecorderProxy operandObject, string methodName, object[] parameterList)
		{
			//Test the existence of the assigned object
			bool bAssignedObjectExist=false;
			IDictionaryEnumerator dic = this.objectProxyList.GetEnumerator();
			// The loop has no break, so it always scans the whole list.
			while(dic.MoveNext())
			{
				if(object.ReferenceEquals(dic.Value,assignedObject))
					bAssignedObjectExist = true;
			}
			
			//If assigned object has not been found, assign it.
			if( bAssignedObjectExist==false )
			{
				//Get the operand proxy variable name
				string operandProxyName= "";

				//First get the key of the operand proxy
				dic = this.objectProxyList.GetEnumerator();

				bool operandObjectFound = false;
				while(dic.MoveNext())
				{
					//Get the object key
					if(object.ReferenceEquals(dic.Value,operandObject))
					{
						operandProxyName = dic.Key.ToString();
						operandObjectFound = true;
						break;
					}
				}

				if(!operandObjectFound)
					throw new Exception("Operand object not found! Use GenerateObjectInstanciation/GenerateObjectAssignment before calling a method on it.");

				//Add the object instanciated as a returned value to initialyse later
				string returnPropName = assignedObject.GetProxiedType().FullName + assignedObject.GetHashCode().ToString(CultureInfo.InvariantCulture);
				returnPropName = returnPropName.Replace('.','_');
				if (this.objectProxyList.ContainsKey(returnPropName) == true)
					throw new InternalHashcodeException();

				this.objectProxyList.Add(returnPropName,assignedObject);
				// The count starts at zero, so this field and its assignment are pruned unless a
				// later use raises the count.
				objectProxyUseCount.Add(returnPropName,new UseCount());
								
				//Add the object to the global context of the class graph
				string proxyOperandName = operandObject.GetProxiedType().FullName + operandObject.GetHashCode().ToString(CultureInfo.InvariantCulture);
				proxyOperandName = proxyOperandName.Replace('.','_');
				if(objectProxyUseCount.Contains(proxyOperandName))
				{
					//Get the use count
					UseCount usecount = (UseCount)objectProxyUseCount[proxyOperandName];
					//Add one more reference
					usecount.Count = usecount.Count+1;
				}

				CodeMemberField member =
					new CodeMemberField(
					assignedObject.GetProxiedType(),
					returnPropName);
				this.classWork.Members.Add(member);
		
		
				//Construct arguments for the call
				CodeExpression[] constructArgs=null;
				if(parameterList!=null && parameterList.Length > 0)
					constructArgs = this.ConstructArgs(parameterList);
				else
					constructArgs = new CodeExpression[0];

				CodeVariableReferenceExpression variableRef = 
					new CodeVariableReferenceExpression(operandProxyName);
				CodeMethodInvokeExpression methodCall = 
					new CodeMethodInvokeExpression(variableRef, methodName, constructArgs);
			
				CodeAssignStatement asmtSmt = new CodeAssignStatement();
			
				asmtSmt.Left = new CodeVariableReferenceExpression(returnPropName);
				asmtSmt.Right = new CodeCastExpression(assignedObject.GetProxiedType(),methodCall);
				// The "key" tag is what lets ProcessQueue remove this statement when the object
				// goes unused.
				asmtSmt.UserData.Add("key", returnPropName);
				this.ScriptCommands.Statements.Add(asmtSmt);
			}
		}

		/// <summary>
		/// Get the contextual code graph less element from a <see cref="ScriptElement"/> object.
		/// </summary>
		/// <param name="element">The <see cref="ScriptElement"/> to transform into code graph language specific element.</param>
		public virtual void GenerateSubCodeGraph(ScriptElement element)
		{
			RecorderProxy proxy = (RecorderProxy)element.Proxy;
			// The derived name is used only when the proxy is not registered yet; a registered
			// proxy keeps its existing key.
			string proxyTypeName = proxy.GetProxiedType().FullName + proxy.GetHashCode().ToString(CultureInfo.InvariantCulture);
			proxyTypeName = proxyTypeName.Replace('.','_');
			//Find the reference for the object to call if the object to invoke is not a static. 
			bool objectFound;
			IDictionaryEnumerator proxyEnum = null;
			proxyEnum = objectProxyList.GetEnumerator();
			objectFound=false;

			while(proxyEnum.MoveNext())
			{
				if(object.ReferenceEquals(proxyEnum.Value,element.Proxy))
				{
					proxyTypeName = proxyEnum.Key.ToString();
					objectFound = true;
					break;
				}
			}

			if(objectFound==false)
			{
				//Add the missing proxy to the class				
				if(objectProxyList.ContainsKey(proxyTypeName)==true)
					throw new InternalHashcodeException();
				objectProxyList.Add(proxyTypeName,proxy);
				objectProxyUseCount.Add(proxyTypeName,new UseCount(1));
				CodeMemberField member =
					new CodeMemberField(
					proxy.GetProxiedType(),
					proxyTypeName);
				this.classWork.Members.Add(member);
			}
			else //Increment its reference count
			{
				UseCount usecount = (UseCount)this.objectProxyUseCount[proxyTypeName];
				usecount.Count = usecount.Count+1;
			}

			//Is it a special method.
			if(element.IsSpecialName)
			{
				// Property accessors are emitted as property syntax by stripping the
				// four-character "get_" or "set_" prefix.
				if(element.MethodName.StartsWith("get_"))
				{
					CodeVariableReferenceExpression variableRef = 
						new CodeVariableReferenceExpression(proxyTypeName);
					CodePropertyReferenceExpression methodCall = 
						new CodePropertyReferenceExpression(variableRef, element.MethodName.Substring(4));

					//Test if a return variable is required for later processing
					if(element.NextInputParameterIndex>0)
					{
						this.nextParamInputIndex = element.NextInputParameterIndex;
						this.nextParamInputName = this.GenerateUniqueVarName();
						CodeVariableDeclarationStatement returnDec = 
							new CodeVariableDeclarationStatement(element.ReturnValue.GetType(),this.nextParamInputName,methodCall);
						this.scriptCommands.Statements.Add(returnDec);
					}
					else// Must just add the property
					{
						this.scriptCommands.Statements.Add(methodCall);
					}
				}
				else if(element.MethodName.StartsWith("set_"))
				{
					//Get the proper argument for the set property
					CodeExpression[] constructArgs = this.ConstructArgs(element.InArgs);
					CodeAssignStatement assignStmt = new CodeAssignStatement();
					// The target is built as a single variable name containing a dot, so the
					// member access exists only as text.
					assignStmt.Left = new CodeVariableReferenceExpression(proxyTypeName + "." + element.MethodName.Substring(4));
					// A setter takes one value, so only the first argument is used.
					assignStmt.Right = constructArgs[0];//Should get the first argument only
					this.scriptCommands.Statements.Add(assignStmt);
				}
				else
				{
					throw new SpecialCallException();
				}
			}
			else
			{
				CodeVariableReferenceExpression variableRef = new CodeVariableReferenceExpression(proxyTypeName);
				CodeExpression[] constructArgs = this.ConstructArgs(element.InArgs);
				CodeMethodInvokeExpression methodCall = new CodeMethodInvokeExpression(variableRef, element.MethodName, constructArgs);

				// A name is generated on every ordinary call, even when no variable is declared,
				// so the counter advances.
				this.nextParamInputName = this.GenerateUniqueVarName();
				//Test if a return variable is required for later processing
				if(element.NextInputParameterIndex>0)
				{
					this.nextParamInputIndex = element.NextInputParameterIndex;
					CodeVariableDeclarationStatement returnDec = 
						new CodeVariableDeclarationStatement(element.ReturnValue.GetType(),this.nextParamInputName,methodCall);
					this.scriptCommands.Statements.Add(returnDec);
				}
				else
				{
					RecorderProxy rp = element.Proxy as RecorderProxy;
					// A void call returns null and gets no variable.
					if(rp != null && element.ReturnValue != null && rp.IsGenerationOfReturnVariableRequired(element.MethodName) == true)
					{
						CodeVariableDeclarationStatement returnDec = 
							new CodeVariableDeclarationStatement(element.ReturnValue.GetType(),this.nextParamInputName,methodCall);
						this.scriptCommands.Statements.Add(returnDec);						
					}
					else// Must just add the method
					{
						this.scriptCommands.Statements.Add(methodCall);	
					}
				}
			}
		}

		/// <summary>
		/// Check if the specified <see cref="RecorderProxy"/> object is currently on
		/// the queue of the code generator object we are interacting to.
		/// </summary>
		/// <param name="objectToVerify">The object to verify in the <see cref="Queue"/> not processed yet.</param>
		/// <returns>True if the object is in queue otherwise false.</returns>
		public bool IsProxyInQueue(RecorderProxy objectToVerify)
		{
			bool isObjectInQueue = false;

			lock(queue)
			{
				IEnumerator queueEnums=queue.GetEnumerator();
				// Only Assignment elements count; other contexts for the same proxy give false.
				while(queueEnums.MoveNext() && !isObjectInQueue)
				{
					ScriptElement element = (ScriptElement)queueEnums.Current;
					if(element.Proxy.Equals(objectToVerify) && element.Context==ScriptElementContext.Assignment)
						isObjectInQueue = true;
				}
			}
			return isObjectInQueue;
		} 
		
		/// <summary>
		/// Construct an array of expression input parameters which can be dotnet types in 
		/// value of variable or simple code for <see cref="ObjectInstantiationParameter"/> class
		/// </summary>
		/// <param name="inArgs">An array of objects passed in as input args.</param>
		/// <returns>An array of <see cref="CodeExpression"/> derived class objet.</returns>
		protected CodeExpression[] ConstructArgs(object[] inArgs)
		{
			// inArgs must not be null. Null entries become primitive null expressions.
			int argsLen = inArgs.Length;
			CodeExpression[] constExpression = new CodeExpression[argsLen];
			for(int i = 0; i<argsLen;++i)
			{
				// nextParamInputIndex is 1-based and is used once. It is cleared after
				// substitution, so only one argument gets the pending variable.
				if(i + 1  == this.nextParamInputIndex)
				{
					constExpression[i] = new CodeVariableReferenceExpression(this.nextParamInputName);
					this.nextParamInputIndex = 0;
					this.nextParamInputName = "";//Reset it
				}
				else if( inArgs[i] is ValueType || inArgs[i] is String || inArgs[i] == null) //Valuetype core data
				{					
					Type typeConverter = inArgs[i] == null ? null : inArgs[i].GetType();
					// Enum values are written as Type.Member text, because a primitive expression
					// would emit the underlying number.
					if(typeConverter != null && typeConverter.BaseType.FullName == typeof(System.Enum).FullName)
					{
						constExpression[i] = new CodeTypeReferenceExpression(typeConverter.FullName + "." + inArgs[i].ToString());
					}
					else
					{
						constExpression[i] = new CodePrimitiveExpression(inArgs[i]);
					}
				}
				else //This element is an object
				{
					//Test if this is already an initialized object?
					string hashCode = "";
					// Only recorder transparent proxies are matched to known variables; matching
					// one raises its use count.
					if(RemotingServices.IsTransparentProxy(inArgs[i]) && (RemotingServices.GetRealProxy(inArgs[i]) as RecorderProxy)!= null)
					{
						RecorderProxy rp = (RemotingServices.GetRealProxy(inArgs[i]) as RecorderProxy);
						IDictionaryEnumerator proxyEnum = objectProxyList.GetEnumerator();
						while(proxyEnum.MoveNext())
						{
							if(object.ReferenceEquals(proxyEnum.Value,rp))
							{
								hashCode = proxyEnum.Key.ToString();
								break;
							}
						}
					}

					if(hashCode.Length>0)
					{
						constExpression[i] = new CodeVariableReferenceExpression(hashCode);
						UseCount count = (UseCount)objectProxyUseCount[hashCode];
						count.Count = count.Count+1;
					}
					else
					{
						if(inArgs[i] is ObjectInstantiationParameter)
							constExpression[i] = new CodeVariableReferenceExpression(((ObjectInstantiationParameter)inArgs[i]).LiteralName);
						else
							constExpression[i] = new CodeVariableReferenceExpression(inArgs[i].ToString());
					}
				}
			}
			return constExpression;
		}

		/// <summary>
		/// Reset the variable name number, used to reset the generator before starting generating the
		/// script.
		/// </summary>
		public void ResetUniqueNameCounter()
		{
			// The counter is static, so a reset affects every generator in the process.
			m_uniqueVariableNumber = 0;
		}

		/// <summary>
		/// Generate a unique variable name, this variable name is used into the ScriptGenerator to save 
		/// object reference that have been instantiated in the script class member.
		/// </summary>
		/// <returns>A unique variable name.</returns>
		[SuppressMessage("Microsoft.Security","CA2105")]
		protected string GenerateUniqueVarName()
		{
			// The counter is static and shared, but varNameList is per instance. The exception
			// fires only when this instance already produced the same name, for example after
			// ResetUniqueNameCounter.
			++m_uniqueVariableNumber;
			string varName = "returnValue" + m_uniqueVariableNumber.ToString(CultureInfo.InvariantCulture);
			if(!this.varNameList.Contains(varName))
				this.varNameList.Add(varName);
			else
				throw new ArithmeticException("Can't generate unique Variable number.");
			return varName;
		}
		/// <summary>
		/// Add a reference assembly to the script file. This reference assembly
		/// will be included into the file so that the CLR knows where to locate the dependency.
		/// </summary>
		/// <param name="referenceAssembly">The assembly to be resolved by the CLR.</param>
		public void AddReferenceAssembly(string referenceAssembly)
		{
			bool assemblyFound = false;
			for(int i = 0;i<this.refAssemblyList.Count && assemblyFound == false;++i)
			{
				// The comparison ignores case and uses the invariant culture, unlike the exact
				// Contains check in ProcessQueue.
				if(string.Compare((string)this.refAssemblyList[i],referenceAssembly,true,CultureInfo.InvariantCulture)==0)
					assemblyFound = true;
			}
			//not found, add it
			if(!assemblyFound)
				this.refAssemblyList.Add(referenceAssembly);
		}

		/// <summary>
		/// Obtain the current code graph as handled by the code graph builder.
		/// </summary>
		/// <returns>The compile unit that represent the code graph.</returns>
		internal CodeCompileUnit GetCodeCompileUnit()
		{
			return this.compileUnit;
		}
		#endregion
	}	
}
