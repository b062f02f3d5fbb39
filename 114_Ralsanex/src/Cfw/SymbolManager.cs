/*
 * Public entry point for symbol definitions, values and consumers within one context. Each
 * instance wraps the context's SymbolManagerConfig, which holds definitions and consumer links,
 * and its SymbolManagerValues, which holds registered container instances and their values.
 * Registration calls lock on the config object. Lookups resolve a path pattern to definitions
 * through the config, then read their values or accessors from the values object. A pattern that
 * matches nothing raises SymbolNotFound in the value getters but yields false in SymbolExists.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Cfw.Core;
using Ralsanex.Cfw.Properties;


namespace Ralsanex.Cfw
{
	public sealed class SymbolManager
	{
		private SymbolManagerConfig config;
		private SymbolManagerValues values;
		
		/// <summary>
		/// A new wrapper is made on every call; all state lives in the config and values objects it
		/// fetches from the context.
		/// </summary>
		public static SymbolManager Get(IContext context)
		{
			return new SymbolManager(context);
		}

		private SymbolManager(IContext context)
		{
			if( context == null )
			{
				throw new ArgumentNullException("context");
			}

			this.config = SymbolManagerConfig.Get(context);

			this.values = SymbolManagerValues.Get(context);
		}

		#region Container support

		public void RegisterSymbolContainer(Type type)
		{
			lock(this.config)
			{
				this.config.RegisterSymbolContainer(type);
			}
		}

		public void RegisterSymbolContainer(CfwSymbolProvider symbolProvider)
		{
			if (symbolProvider == null)
			{
				throw new ArgumentNullException("symbolProvider");
			}

			// Only providers whose output type is NamesValues are accepted; a provider already
			// present in ContainerIndex returns without registering again.
			if (symbolProvider.OutputType != SymbolProviderOutputType.NamesValues)
			{
				throw new ArgumentException(
					"symbolProvider.OutputType must == SelfContainer");
			}

			if (this.IsSymbolContainerRegistered(symbolProvider))
			{
				return;
			}

			lock(this.config)
			{
				// The definitions are created before the values object is given the provider and
				// its new container, both under the same lock.
				SymbolContainer container = 
					this.config.RegisterSymbolContainer(
						symbolProvider.Id, 
						symbolProvider.SymbolNames);

				this.values.RegisterSymbolContainer(symbolProvider, container);
			}
		}

		public void RegisterSymbolContainer(object containerInstance)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			lock(this.config)
			{
				this.values.RegisterSymbolContainer(containerInstance);
			}
		}

		public void RegisterSymbolContainer(
			object containerInstance, Type containerType)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			lock(this.config)
			{
				// The type's symbol tree is built before the instance is handed to the values
				// object, so the definitions already exist when it runs.
				this.config.RegisterSymbolContainer(containerType);
				this.values.RegisterSymbolContainer(containerInstance);
			}
		}

		public bool IsSymbolContainerRegistered(object container)
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}

			bool result;
			lock(this.config)
			{
				// An object counts as registered only once the values side holds it as a key;
				// definitions alone do not count.
				result = this.values.ContainerIndex.ContainsKey(container);
			}

			return result;
		}

		#endregion Container support

		#region Consumer support
		
		/// <summary>
		/// use it for attached instances of consumers.
		/// </summary>
		public void RegisterSymbolConsumer(object symbolConsumer)
		{
			lock(this.config)
			{
				this.config.RegisterSymbolConsumer(symbolConsumer);
			}
		}
		
		public void RegisterSymbolConsumer(
			CfwSymbolConsumer consumerDeclaration, 
			SymbolConsumerDelegate consumerDelegate, 
			object consumerOwner)
		{
			lock(this.config)
			{
				this.config.RegisterSymbolConsumer(
					consumerDeclaration,
					consumerDelegate, 
					consumerOwner);
			}
		}				

		public void RegisterSymbolConsumer(
			CfwSymbolProvider providerDeclaration, 
			SymbolConsumerDelegate consumerDelegate, 
			object consumerOwner,
			CfwRun runMethod,
			CfwConsumerTrigger trigger)
		{
			if( providerDeclaration == null )
			{
				throw new ArgumentNullException("providerDeclaration");
			}

			if (consumerDelegate == null)
			{
				throw new ArgumentNullException("consumerDelegate");			
			}

			if( consumerOwner == null)
			{
				throw new ArgumentNullException("consumerOwner");
			}

			lock(this.config)
			{
				string[] consumerNames = providerDeclaration.SymbolNames;
				// For NamesValues providers, the names are first made into a container if the
				// provider is not yet in ContainerIndex, and the consumer then watches the
				// SelfContainerSymbolNames patterns instead of the raw names; other providers'
				// names are used as given.
				if (providerDeclaration.OutputType == SymbolProviderOutputType.NamesValues)
				{
					// IsSymbolContainerRegistered locks the same object again; C# locks are
					// reentrant for the owning thread, so this does not block. Only definitions
					// are made here, so the provider stays outside ContainerIndex and later calls
					// reuse the existing definitions through GetSymbolElement.
					if (! this.IsSymbolContainerRegistered(providerDeclaration))
					{
						this.config.RegisterSymbolContainer(
							providerDeclaration.Id, 
							consumerNames);
					}
				
					consumerNames = providerDeclaration.SelfContainerSymbolNames;
				}

				CfwSymbolConsumer consumerDeclaration = new CfwSymbolConsumer(
					runMethod, trigger, consumerNames);
				
				this.config.RegisterSymbolConsumer(
					consumerDeclaration,
					consumerDelegate, 
					consumerOwner);
			}
		}				

		public bool IsSymbolConsumerRegistered(object consumer)
		{
			if( consumer == null )
			{
				throw new ArgumentNullException("consumer");
			}

			bool result;
			lock(this.config)
			{
				result = this.config.IsConsumerRegistered(consumer);
			}

			return result;
		}

		public bool IsSymbolConsumerRegistered(
			CfwSymbolConsumer consumerAtt, 
			SymbolConsumerDelegate consumerDelegate)
		{
			if( consumerAtt == null )
			{
				throw new ArgumentNullException("consumerAtt");
			}

			if( consumerDelegate == null )
			{
				throw new ArgumentNullException("consumerDelegate");
			}

			bool result;
			lock(this.config)
			{
				result = this.config.IsConsumerRegistered(
					consumerAtt, consumerDelegate);
			}

			return result;
		}

		#endregion Consumer support

		#region Values support

		/// <summary>
		/// Null or empty paths give false instead of an exception; otherwise the result is true
		/// when at least one definition matches. Only definitions are consulted, not values.
		/// </summary>
		public bool SymbolExists(string symbolPath)
		{			
			if (string.IsNullOrEmpty(symbolPath))
			{
				return false;
			}
			
			SymbolXPath xpath = new SymbolXPath(symbolPath);
			IList<SymbolElement> elements = this.config.FindSymbols(xpath);
			
			return elements != null && elements.Count > 0;

		}

		/// <summary>
		/// True only when every path matches something; a null, empty or unmatched entry stops with
		/// false, and an empty array gives true.
		/// </summary>
		public bool SymbolExists(string[] symbolPaths)
		{
			if (symbolPaths == null)
			{
				throw new ArgumentNullException("symbolPaths");
			}

			foreach (string symbolPath in symbolPaths)
			{
				if (string.IsNullOrEmpty(symbolPath))
				{
					return false;
				}
				
				SymbolXPath xpath = new SymbolXPath(symbolPath);
				IList<SymbolElement> elements = this.config.FindSymbols(xpath);
				
				if (elements == null || elements.Count == 0)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Takes the first match in the config's sorted order and the first of its values,
		/// returning null when that symbol has no values. A path with no match throws
		/// SymbolNotFound.
		/// </summary>
		public object GetSymbolValue(string symbolPath)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			SymbolXPath xpath = new SymbolXPath(symbolPath);

			IList<SymbolElement> elements = this.config.FindSymbols(xpath);

			if (elements == null || elements.Count == 0)
			{
				throw new CfwSymbolException(
					null, Resources.SymbolNotFound, symbolPath);
			}

			List<object> values = this.values.GetSymbolValues(elements[0]);

			if( values != null && values.Count > 0 )
			{
				return values[0];
			}

			return null;
		}

		
		public SymbolValues GetSymbolValues(string symbolPath)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}
						
			SymbolValues symbolValues = new SymbolValues();

			SymbolXPath xpath = new SymbolXPath(symbolPath);
			IList<SymbolElement> elements = this.config.FindSymbols(xpath);

			if (elements == null || elements.Count == 0)
			{
				throw new CfwSymbolException(
					null, Resources.SymbolNotFound, symbolPath);
			}

			// One entry per matched symbol, keyed by full name, holding all values the values
			// object lists for it.
			foreach( SymbolElement element in elements)
			{
				symbolValues.SymbolFullNames.Add(element.FullName);
				symbolValues.Values.Add(
					element.FullName, this.values.GetSymbolValues(element));
			}

			return symbolValues;
		}


		public SymbolValues GetSymbolValues(string[] symbolPaths)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			if (symbolPaths == null)
			{
				throw new ArgumentNullException("symbolPaths");
			}

			SymbolValues symbolValues = new SymbolValues();

			// Paths are resolved one by one; the first with no match throws, discarding what was
			// collected so far.
			foreach(string path in symbolPaths)
			{
				SymbolXPath xpath = new SymbolXPath(path);
				IList<SymbolElement> elements = this.config.FindSymbols(xpath);
			
				if (elements == null || elements.Count == 0)
				{
					throw new CfwSymbolException(
						null, Resources.SymbolNotFound, path);
				}

				foreach( SymbolElement element in elements)
				{
					symbolValues.SymbolFullNames.Add(element.FullName);
					symbolValues.Values.Add(
						element.FullName, this.values.GetSymbolValues(element));
				}
			}

			return symbolValues;
		}


		public Symbols GetSymbols(string symbolPath)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			Symbols symbols = new Symbols();

			SymbolXPath xpath = new SymbolXPath(symbolPath);
			IList<SymbolElement> elements = this.config.FindSymbols(xpath);

			if (elements == null || elements.Count == 0)
			{
				throw new CfwSymbolException(
					null, Resources.SymbolNotFound, symbolPath);
			}

			// Accessors are stored twice: under the full name, and under the short name, where
			// matches sharing a name are merged. Example: two matches with full names F1 and F2
			// and the same short name n give entries F1, F2, and n holding both lists combined.
			Dictionary<string, List<ISymbol>> accessors = symbols.Accessors;
			foreach( SymbolElement element in elements)
			{
				string fullName = element.FullName;
				string name = element.Name;
				List<ISymbol> value = this.values.GetSymbols(element);

				symbols.SymbolFullNames.Add(fullName);
				accessors.Add(fullName, value);
				if (accessors.ContainsKey(name))
				{
					accessors[name].AddRange(value);
				}
				else
				{
					// The short-name entry gets its own copy, so later AddRange calls on it leave
					// the full-name entry unchanged.
					accessors.Add(name, new List<ISymbol>(value));
				}
			}

			return symbols;
		}


		
		public Symbols GetSymbols(string[] symbolPaths)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			if (symbolPaths == null)
			{
				throw new ArgumentNullException("symbolPaths");
			}

			Symbols symbols = new Symbols();

			foreach(string path in symbolPaths)
			{
				SymbolXPath xpath = new SymbolXPath(path);
				IList<SymbolElement> elements = this.config.FindSymbols(xpath);
			
				if (elements == null || elements.Count == 0)
				{
					throw new CfwSymbolException(
						null, Resources.SymbolNotFound, path);
				}

				Dictionary<string, List<ISymbol>> accessors = symbols.Accessors;
				foreach( SymbolElement element in elements)
				{
					string fullName = element.FullName;
					string name = element.Name;
					List<ISymbol> value = this.values.GetSymbols(element);

					symbols.SymbolFullNames.Add(fullName);
					// Dictionary.Add throws ArgumentException when a full name is already present,
					// which happens if two paths match the same symbol.
					accessors.Add(fullName, value);
					if (accessors.ContainsKey(name))
					{
						accessors[name].AddRange(value);
					}
					else
					{
						accessors.Add(name, new List<ISymbol>(value));
					}
				}
			}

			return symbols;
		}

		/// <summary>
		/// Works from a registered instance rather than a pattern: it must be a key of
		/// ContainerIndex, and each child value of its entry becomes a one-item accessor list under
		/// its symbol's full and short names.
		/// </summary>
		public Symbols GetSymbols(object container)
		{
			if (this.values == null)
			{
				throw new CfwSymbolException(null, Resources.SymbolNotAttached);
			}

			if (container == null)
			{
				throw new ArgumentNullException("container");
			}

			if (!this.values.ContainerIndex.ContainsKey(container))
			{
				throw new ArgumentException("container is not registered");
			}

			SymbolValue containerData = this.values.ContainerIndex[container];

			Symbols symbols = new Symbols();

			Dictionary<string, List<ISymbol>> accessors = symbols.Accessors;
			foreach (SymbolValue value in containerData.Children)
			{
				List<ISymbol> list = new List<ISymbol>(1);
				list.Add(value);
				
				SymbolElement symbol = value.Symbol;

				string fullName = symbol.FullName;
				string name = symbol.Name;

				symbols.SymbolFullNames.Add(fullName);
				accessors.Add(fullName, list);
				if (accessors.ContainsKey(name))
				{
					accessors[name].Add(value);
				}
				else
				{
					accessors.Add(name, list);
				}
			}

			return symbols;
		}

		#endregion Values support
	}
}
