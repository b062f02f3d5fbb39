using System;

namespace Ralsanex.Cfw
{
	using System.Collections.Generic;
	using System.IO;
	using System.Reflection;
	using Ralsanex.Kernos;

	/// <summary>
	/// Singleton responsible for dynamic creation and loading of Framework components
	/// </summary>
	public sealed class ComponentLoader: MarshalByRefObject
	{
		// Keep a List of loaded deteriorating Assemblies
		private static Dictionary<string, WeakReference<Assembly>> dynamicAssemblies = new Dictionary<string, WeakReference<Assembly>>(); 
		
		/// <summary>
		/// Created when the type is first used, so the AssemblyResolve handler is attached once per
		/// AppDomain.
		/// </summary>
		private static readonly ComponentLoader instance = new ComponentLoader();

		private ComponentLoader()
		{
			AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(ResolveDynamicAssembly);
		}
		
		/// <summary>
		/// Answers only names registered through this loader, matched on the full assembly name.
		/// Any other name returns null, so normal resolution carries on as if this handler were
		/// absent.
		/// </summary>
		private static Assembly ResolveDynamicAssembly(object sender, ResolveEventArgs args)
		{
			string assemblyName = args.Name;
			WeakReference<Assembly> weakRef;
			lock (dynamicAssemblies)
			{
				if (dynamicAssemblies.TryGetValue(assemblyName, out weakRef))
				{
					return weakRef.Target;
				}
			}
			return null;
		}

		///<summary>Instance of the singleton</summary>
		public static ComponentLoader Instance { get { return instance; } }
		
		///<summary>
		///Registers an assembly loaded from remoting
		///</summary>
		public void RegisterAssembly(Assembly pAssembly)
		{
			// A second registration under the same full name is ignored, and the first one stays.
			lock (dynamicAssemblies)
			{
				if (dynamicAssemblies.ContainsKey(pAssembly.FullName))
				{
					//skip - already registered
					return;
				}
				dynamicAssemblies.Add(pAssembly.FullName, WeakReference<Assembly>.Create(pAssembly));
			}
		}
		
		///<summary>
		///Loads services from XML configuration
		///</summary>
		public void LoadFromXml(IContext context, XmlElem pXmlNode)
		{
			//loop over each component and call LoadComponent
			ConfigVisitor visitor = new ConfigVisitor(context, this);
			visitor.Visit(pXmlNode);
		}
		
		///<summary>
		///Loads a component (a service, a projector, a path gatherer, etc) from a
		///byte array representing the DLL containing the code.
		///</summary>
		public Guid LoadComponent(IContext context, byte[] assemblyBytes, string className, string methodName)
		{
			return LoadComponent(context, assemblyBytes, className, methodName, null);
		}
		
		///<summary>
		///Loads a component (a service, a projector, a path gatherer, etc) from a
		///byte array representing the DLL containing the code.
		///</summary>
		public Guid LoadComponent(IContext context, byte[] assemblyBytes, string className, string methodName, params string[] parameters)
		{
			// An assembly loaded from bytes cannot be found again by name. AddAssembly registers
			// it so ResolveDynamicAssembly can return it when its types are resolved later.
			Assembly ass = Assembly.Load(assemblyBytes);
			return this.AddAssembly(ass, context, new ComponentRegistration(className, methodName, parameters));
		}
		
		///<summary>
		///Loads a component (a service, a projector, a path gatherer, etc) from a DLL file
		///</summary>
		public Guid LoadComponent(IContext context, string assemblyFile, string className, string methodName, params string[] parameters)
		{
			// An empty name skips the lookup by name, so only the file is used.
			Assembly ass = this.GetAssembly(string.Empty, assemblyFile);
			if (ass == null)
				return Guid.Empty;
			
			return this.AddAssembly(ass, context, new ComponentRegistration(className, methodName, parameters));
		}
		
		///<summary>
		///Loads a component (a service, a projector, a path gatherer, etc) from a
		///dynamic assembly or a DLL file
		///</summary>
		public Guid LoadComponent(IContext context, string assemblyName, string assemblyFile, string className, string methodName, params string[] parameters)
		{
			// The name is tried first and the file second. Guid.Empty is returned when neither
			// yields an assembly.
			Assembly ass = this.GetAssembly(assemblyName, assemblyFile);
			if (ass == null)
				return Guid.Empty;
			
			return this.AddAssembly(ass, context, new ComponentRegistration(className, methodName, parameters));
		}

		internal Guid LoadComponent(IContext context, string assemblyName, string assemblyFile, params ComponentRegistration[] registrations)
		{
			Assembly ass = this.GetAssembly(assemblyName, assemblyFile);
			if (ass == null)
				return Guid.Empty;

			return this.AddAssembly(ass, context, registrations);
		}

		private Assembly GetAssembly(string assemblyName, string assemblyFile)
		{
			Assembly ass = null;
			if (!string.IsNullOrEmpty(assemblyName))
			{
				// A failure to load by name is swallowed so the file fallback can still run.
				try
				{
					// First, try to find an existing loaded assembly
					ass = Assembly.Load(assemblyName);
				}
				catch (Exception)
				{
				}
			}
			
			if (ass == null && !string.IsNullOrEmpty(assemblyFile))
			{
				// Second, try to load the assembly from file
				if (string.IsNullOrEmpty(Path.GetDirectoryName(assemblyFile)))
					assemblyFile = Path.Combine(
						Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath),
						assemblyFile);
				
				// Loads through the name read from the file, not from the path itself. A missing
				// file or a file that is not an assembly throws here and reaches the caller.
				AssemblyName asmName = AssemblyName.GetAssemblyName(assemblyFile);
				ass = Assembly.Load(asmName);
			}

			return ass;
		}
		
		/// <summary>
		/// Registers the assembly for resolution before any registration method runs, so those
		/// methods can resolve its types by name.
		/// </summary>
		private Guid AddAssembly(Assembly ass, IContext context, params ComponentRegistration[] registrations)
		{
			//add to dictionary
			lock (dynamicAssemblies)
			{
				if (!dynamicAssemblies.ContainsKey(ass.FullName))
				{
					dynamicAssemblies.Add(ass.FullName, WeakReference<Assembly>.Create(ass));
				}
			}
			
			Guid componentId = Guid.Empty;
			// Every registration runs, but only the last one's Guid is returned. With no
			// registrations the result is Guid.Empty.
			foreach (ComponentRegistration registration in registrations)
			{
				componentId = registration.Register(ass, context);
			}
			return componentId;
		}

		/// <summary>
		/// Registration of a component
		/// </summary>
		internal class ComponentRegistration
		{
			private string className;
			private string methodName;
			private string[] parameters;
			
			internal ComponentRegistration(string className, string methodName, string[] parameters)
			{
				this.className = className;
				this.methodName = methodName;
				this.parameters = parameters;
			}
			
			internal Guid Register(Assembly assembly, IContext context)
			{
				// Throws if the class is missing; the class name is matched ignoring case.
				Type classType = assembly.GetType(this.className, true, true);
				MethodInfo mInfo = classType.GetMethod(this.methodName);
				// Arguments are the context followed by the string parameters. Two parameters give
				// { context, p1, p2 }. The target must be public and static, since it is invoked
				// with no instance.
				object[] parms = new object[1 + (this.parameters != null ? this.parameters.Length : 0)];
				parms[0] = context;
				if (this.parameters != null)
					for (int i=0; i < this.parameters.Length; i++)
						parms[i+1] = this.parameters[i];
				// A non-null return must be a boxed Guid, or the unboxing throws.
				object retVal = mInfo.Invoke(null, parms);
				if (retVal != null)
					return (Guid)retVal;
				else
					return Guid.Empty;
			}
		}
		
		/// <summary>
		/// Visitor for the XML configuration
		/// </summary>
		internal class ConfigVisitor: XmlElemVisitor
		{
			private const string NameElementName = "Name";
			private const string FileElementName = "FileName";
			private const string ComponentElementName = "Component";
			private const string ClassElementName = "RegisterClass";
			private const string MethodElementName = "RegisterMethod";
			private const string ParamElementName = "Param";
				
			private IContext context;
			private ComponentLoader loader;
			
			internal ConfigVisitor(IContext context, ComponentLoader pLoader)
			{
				// InitVisitor maps Visit_Assembly to the tag "Assembly", so every <Assembly>
				// element in the tree triggers one load.
				this.InitVisitor();
				this.context = context;
				this.loader = pLoader;
			}
			
			public void Visit_Assembly(XmlElem pAssembly)
			{
				string assemblyName = String.Empty;
				if (pAssembly[NameElementName] != null)
					assemblyName = pAssembly[NameElementName].Value;
				// FileName is required; Name is optional and stays empty, in which case only the
				// file is used.
				string assemblyFile = pAssembly[FileElementName].Value;

				List<ComponentRegistration> registrations = new List<ComponentRegistration>();
				// Class and method given directly under Assembly make one registration. Each
				// Component child adds another, and the direct one runs first.
				if (pAssembly[ClassElementName] != null && pAssembly[MethodElementName] != null)
				{
					string className = pAssembly[ClassElementName].Value;
					string methodName = pAssembly[MethodElementName].Value;
					string[] parameters = GetParameters(pAssembly);
					registrations.Add(new ComponentRegistration(className, methodName, parameters));
				}
				if (pAssembly[ComponentElementName] != null)
				{
					List<XmlElem> componentElems = pAssembly.FindAll(delegate(XmlElem e) { return e.Name == ComponentElementName; });
					foreach (XmlElem componentElem in componentElems)
					{
						string className = componentElem[ClassElementName].Value;
						string methodName = componentElem[MethodElementName].Value;
						string[] parameters = GetParameters(componentElem);
						registrations.Add(new ComponentRegistration(className, methodName, parameters));
					}
				}

				// The returned Guid is not used when loading from XML.
				this.loader.LoadComponent(this.context, assemblyName, assemblyFile, registrations.ToArray());
			}
			
			private static string[] GetParameters(XmlElem elem)
			{
				// With no Param elements this stays null rather than empty; Register accepts null.
				string[] parameters = null;
				List<XmlElem> parms = elem.FindAll(delegate(XmlElem e) { return e.Name == ParamElementName; });
				if (parms != null && parms.Count > 0)
				{
					parameters = new string[parms.Count];
					int idx = 0;
					foreach (XmlElem parm in parms)
					{
						parameters[idx++] = parm.Value;
					}
				}
				return parameters;
			}
		}
	}
}
