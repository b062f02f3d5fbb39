/*
 * Builds and holds the per-context registry of symbol definitions. Container types are walked by
 * reflection, or provider name lists are read, to make a tree of SymbolElement and SymbolContainer
 * nodes. Each new node goes into a full-name dictionary and into a list kept in BinarySearch
 * order, and parentless non-collection containers are also kept as roots. Consumers name symbols
 * by patterns, which FindSymbols resolves against the sorted list before one SymbolConsumer is
 * attached to each match. No locks are taken here; SymbolManager locks on this instance around its
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;
using Ralsanex.Cfw.Properties;

namespace Ralsanex.Cfw.Core
{
	internal sealed class SymbolManagerConfig : ContextElement
	{
		private const string ContextElementKey = "__Ralsanex.Cfw.Core.SymbolManagerConfig";
		private const string CollectionNamespace = "System.Collections";
		/// <summary>
		/// Both indexes receive a node in the same step in GetSymbolElement, so they hold the same
		/// elements; the list also keeps BinarySearch order.
		/// </summary>
		private Dictionary<string, SymbolElement> symbolsByFullName = new Dictionary<string, SymbolElement>();
		private List<SymbolElement> symbolSortedByFullName = new List<SymbolElement>();
		private List<SymbolContainer> roots = new List<SymbolContainer>();

		private SymbolManagerConfig() { }

		/// <summary>
		/// Returns the instance kept in the context under ContextElementKey, with the delegate
		/// supplying a new one when GetOrInstall has none to return.
		/// </summary>
		internal static SymbolManagerConfig Get(IContext context)
		{
			return ContextElement.GetOrInstall<SymbolManagerConfig, FrameworkContext>(
				ContextElementKey,
				context,
				delegate() 
				{
					return new SymbolManagerConfig();
				});
		}

		internal Dictionary<string, SymbolElement> SymbolsByFullName
		{
			get
			{
				return this.symbolsByFullName;
			}
		}
	
		internal List<SymbolElement> SymbolsSortedByFullName
		{
			get
			{
				return this.symbolSortedByFullName;
			}
		}
	
		internal List<SymbolContainer> Roots
		{
			get
			{
				return this.roots;
			}
		}
		
		#region Container support

		/// <summary>
		/// The type must carry a CfwSymbolContainer attribute, otherwise ArgumentException is
		/// thrown; its node seeds the stack that RecurciveSearchSymbols uses to track the current
		/// container while it walks properties.
		/// </summary>
		internal void RegisterSymbolContainer(Type type)
		{
			MemberInfo memInfo;
			CfwSymbol symbolAtt = this.GetSymbolAttribute(
				type, out memInfo);

			if( symbolAtt != null && symbolAtt is CfwSymbolContainer )
			{
				Stack<SymbolElement> stack = new Stack<SymbolElement>();
				SymbolElement container = this.GetSymbolElement(
					type, null, symbolAtt, null);
				
				stack.Push(container);
				this.RecurciveSearchSymbols(type, stack);
			}
			else
			{
				throw new ArgumentException(
					"type does not represent a Symbol Container");
			}
		}

		/// <summary>
		/// With no MemberInfo, every name comes from the attribute Id, so a null or empty
		/// containerId or symbol name makes GetSymbolElement throw. A name repeated under the
		/// container returns the existing child rather than a new one.
		/// </summary>
		internal SymbolContainer RegisterSymbolContainer(string containerId, string[] symbols)
		{
			SymbolElement container = this.GetSymbolElement(
				null, null, new CfwSymbolContainer(containerId), null);

			foreach( string symbol in symbols )
			{
				this.GetSymbolElement(
					null, null, new CfwSymbol(symbol), container);
			}

			return (SymbolContainer)container;
		}

		#endregion Container support

		#region Consumer support

		internal void RegisterSymbolConsumer(object symbolConsumer)
		{
			SymbolConsumerDelegate del;
			CfwSymbolConsumer consumer;
			if( !this.GetConsumerMeta(symbolConsumer, out consumer, out del) )
			{
				throw new ArgumentException(
					"symbolConsumer is not a Symbol Consumer");
			}

			this.RegisterSymbolConsumer(consumer, del, symbolConsumer);
		}
		
		internal void UnregisterSymbolConsumer(object symbolConsumer)
		{
			SymbolConsumerDelegate del;
			CfwSymbolConsumer consumer;
			if( !this.GetConsumerMeta(symbolConsumer, out consumer, out del) )
			{
				throw new ArgumentException(
					"symbolConsumer is not a Symbol Consumer");
			}

			this.UnregisterSymbolConsumer(consumer, del, symbolConsumer);
		}

		/// <summary>
		/// Each name is a pattern, and all are resolved before anything is attached, so a pattern
		/// with no match throws SymbolNotFound and leaves no symbol holding the consumer. Matches
		/// from overlapping patterns are kept once, and a single SymbolConsumer is shared by every
		/// matched symbol.
		/// </summary>
		internal void RegisterSymbolConsumer(
			CfwSymbolConsumer consumerDeclaration, 
			SymbolConsumerDelegate consumerDelegate, 
			object consumerOwner)
		{
			if (consumerDeclaration == null)
			{
				throw new ArgumentNullException("consumerDeclaration");
			}

			if (consumerDelegate == null)
			{
				throw new ArgumentNullException("consumerDelegate");			
			}

			if( consumerOwner == null)
			{
				throw new ArgumentNullException("consumerOwner");
			}

			string[] consumerNames = consumerDeclaration.SymbolNames;
			CfwRun runMethod = consumerDeclaration.RunMethod;
			CfwConsumerTrigger trigger = consumerDeclaration.Trigger;

			List<SymbolElement> symbolsList = new List<SymbolElement>();
			foreach( string symName in consumerNames )
			{
				IList<SymbolElement> symbols = 
					this.FindSymbols(new SymbolXPath(symName));

				if (symbols == null || symbols.Count == 0)
				{
					throw new CfwSymbolException(null, 
						Resources.SymbolNotFound, symName);
				}

				foreach( SymbolElement symbol in symbols )
				{
					if (! symbolsList.Contains(symbol) )
					{
						symbolsList.Add(symbol);
					}
				}
			}

			SymbolConsumer consumer = new SymbolConsumer(
				consumerDelegate, 
				consumerOwner,
				symbolsList, 
				runMethod,
				trigger);

			foreach( SymbolElement symbol in symbolsList )
			{
				symbol.AddConsumer(consumer);
			}
		}

		/// <summary>
		/// Resolves the patterns the same way as registration, then builds a SymbolConsumer from
		/// the same arguments and passes it to RemoveConsumer on each matched symbol;
		/// RemoveConsumer decides which attached consumer that removes.
		/// </summary>
		internal void UnregisterSymbolConsumer(
			CfwSymbolConsumer consumerDeclaration, 
			SymbolConsumerDelegate consumerDelegate, 
			object consumerOwner)
		{
			if (consumerDeclaration == null)
			{
				throw new ArgumentNullException("consumerDeclaration");
			}

			if (consumerDelegate == null)
			{
				throw new ArgumentNullException("consumerDelegate");			
			}

			if( consumerOwner == null)
			{
				throw new ArgumentNullException("consumerOwner");
			}

			string[] consumerNames = consumerDeclaration.SymbolNames;
			CfwRun runMethod = consumerDeclaration.RunMethod;
			CfwConsumerTrigger trigger = consumerDeclaration.Trigger;

			List<SymbolElement> symbolsList = new List<SymbolElement>();
			foreach( string symName in consumerNames )
			{
				IList<SymbolElement> symbols = 
					this.FindSymbols(new SymbolXPath(symName));

				if (symbols == null || symbols.Count == 0)
				{
					throw new CfwSymbolException(null, 
						Resources.SymbolNotFound, symName);
				}

				foreach( SymbolElement symbol in symbols )
				{
					if (! symbolsList.Contains(symbol) )
					{
						symbolsList.Add(symbol);
					}
				}
			}

			SymbolConsumer consumer = new SymbolConsumer(
				consumerDelegate, 
				consumerOwner,
				symbolsList, 
				runMethod,
				trigger);

			foreach( SymbolElement symbol in symbolsList )
			{
				symbol.RemoveConsumer(consumer);
			}
		}

		internal bool IsConsumerRegistered(object symbolConsumer)
		{
			if (symbolConsumer == null)
			{
				throw new ArgumentNullException("symbolConsumer");			
			}

			SymbolConsumerDelegate del;
			CfwSymbolConsumer consumer;
			if( !this.GetConsumerMeta(symbolConsumer, out consumer, out del) )
			{
				throw new ArgumentException(
					"symbolConsumer is not a Symbol Consumer");
			}

			return this.IsConsumerRegistered(consumer, del);
		}

		internal bool IsConsumerRegistered(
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

			return false;
		}

		#endregion Consumer support

		/// <summary>
		/// Scans every symbol in sorted order, so results come out in that order; the list is
		/// empty, not null, when nothing matches.
		/// </summary>
		internal IList<SymbolElement> FindSymbols(SymbolXPath xpath)
		{
			List<SymbolElement> foundSymbols = new List<SymbolElement>();
			Regex re = xpath.Matcher;

			foreach (SymbolElement symbol in this.symbolSortedByFullName)
			{
				if( re.Match(symbol.FullName).Success )
				{
					foundSymbols.Add(symbol);
				}
			}

			return foundSymbols;
		}

		/// <summary>
		/// The attribute is looked for on the runtime type first, then on its interfaces, taking
		/// the first interface that has it; the method search then runs on whichever type held it.
		/// The first public method returning void with parameters (IContext, SymbolValues) is bound
		/// to the instance. Both outputs are set even on failure, and the result is true only when
		/// both the attribute and the method were found.
		/// </summary>
		private bool GetConsumerMeta(
			object symbolConsumer, 
			out CfwSymbolConsumer consumerAtt,
			out SymbolConsumerDelegate outDelegate)
		{
			SymbolConsumerDelegate del = null;
			Type type = symbolConsumer.GetType();
			CfwSymbolConsumer att = CfwSymbolConsumer.Get(type);

			if (att == null)
			{
				Type[] interfaces = type.GetInterfaces();

				foreach( Type iface in interfaces )
				{
					att = CfwSymbolConsumer.Get(iface);

					if( att != null )
					{
						type = iface;
						break;
					}
				}
			}

			if( att != null )
			{
				foreach( MethodInfo method in type.GetMethods() )
				{
					if( method.IsPublic )
					{
						Type returnParam = method.ReturnParameter.ParameterType;

						ParameterInfo[] parameters = method.GetParameters();
						if( returnParam == typeof(void) && 
							parameters.Length == 2 &&
							parameters[0].ParameterType == typeof(IContext) &&
							parameters[1].ParameterType == typeof(SymbolValues))
						{
							del = (SymbolConsumerDelegate)Delegate.CreateDelegate(
								typeof(SymbolConsumerDelegate), 
								symbolConsumer, 
								method);

							break;
						}
					}
				}
			}

			consumerAtt = att;
			outDelegate = del;
			
			return att != null && del != null;
		}

		/// <summary>
		/// The top of path is the container being filled; Peek is cast to SymbolContainer, so every
		/// node pushed before a recursive call has to be one.
		/// </summary>
		private void RecurciveSearchSymbols(Type type, Stack<SymbolElement> path)
		{
			SymbolContainer container = (SymbolContainer)path.Peek();

			// if the container is a collection - put the stored type on the
			// stack and recurcive call.
			if( container.IsCollection)
			{
				MemberInfo inCollectionMemberInfo;
				// Here type is the collection's element type, because callers pass
				// SymbolContainer.Type; the type's own attribute, with the type as MemberInfo,
				// yields the single child standing for one item, and the walk then continues into
				// that item's properties.
				CfwSymbol symbol = this.GetSymbolAttribute(
					type, out inCollectionMemberInfo);

				SymbolElement symbolElement = 
					this.GetSymbolElement(
						type, 
						null, 
						symbol, 
						container);

				path.Push(symbolElement);
				
				this.RecurciveSearchSymbols(type, path);
				
				path.Pop();
			}
			else
			{
				MemberInfo inCollectionMemberInfo;
				// GetProperties returns only public properties. Those without exactly one
				// CfwSymbol attribute are skipped, and only container nodes are descended into,
				// with push and pop keeping path equal to the chain of open containers.
				foreach( PropertyInfo property in type.GetProperties() )
				{
					CfwSymbol symbol = this.GetSymbolAttribute(
						property, out inCollectionMemberInfo);

					if( symbol != null )
					{
						SymbolElement symbolElement = this.GetSymbolElement(
							property, 
							inCollectionMemberInfo, 
							symbol, 
							container);
						
						if (symbolElement != null)
						{
							SymbolContainer symbolContainer = 
								symbolElement as SymbolContainer;

							if( symbolContainer != null )
							{
								path.Push(symbolContainer);
								this.RecurciveSearchSymbols(
									symbolContainer.Type, path);
								path.Pop();
							}
						}
					}
				}
			}
		}

		private SymbolElement GetSymbolElement(
			MemberInfo pMemberInfo, 
			MemberInfo pInCollectionMemberInfo,
			CfwSymbol pSymbolAtt,
			SymbolElement pParent)
		{
			SymbolElement symbol;

			// The attribute Id takes precedence over the member name; with neither,
			// SymbolNameUnknown is thrown.
			string name = pSymbolAtt.Id;
			if (string.IsNullOrEmpty(pSymbolAtt.Id))
			{
				if (pMemberInfo == null)
				{
					throw new CfwSymbolException(null, 
						Resources.SymbolNameUnknown);
				}

				name = pMemberInfo.Name;
			}

			// existing symbol check
			if (pParent != null && pParent.Children != null)
			{
				// A child with the same name is reused only when it came from the same MemberInfo;
				// the same name from a different member throws SymbolMismatchContainer.
				foreach( SymbolElement child in pParent.Children )
				{
					if( child.Name.Equals(name) )
					{
						if (child.MemberInfo != pMemberInfo)
						{
							throw new CfwSymbolException(
								null, 
								Resources.SymbolMismatchContainer);
						}

						return child;
					}
				}
			}
						
			// new symbol - create and store it.
			if( pSymbolAtt is CfwSymbolContainer )
			{
				symbol = new SymbolContainer(
					name, pMemberInfo, pInCollectionMemberInfo, pParent);
			}
			else
			{
				symbol = new SymbolElement(
					name, pMemberInfo, pParent);
			}

			// A negative result is the bitwise complement of the insertion point: -3 gives
			// position 2, so Insert keeps the order. A non-negative result means an equal node
			// already exists, and that instance is returned instead of the new one, which is then
			// not indexed.
			int index = this.symbolSortedByFullName.BinarySearch(symbol);

			if( index < 0 )
			{
				this.symbolsByFullName.Add(symbol.FullName, symbol);
				this.symbolSortedByFullName.Insert(-index - 1, symbol);

				SymbolContainer container = symbol as SymbolContainer;

				// Roots are containers with no parent that are not collections; the check runs
				// only for newly indexed nodes, so no root is added twice.
				if( container != null && 
					! container.IsCollection && 
					container.Parent == null )
				{
					this.roots.Add(container);
				}
			}
			else
			{
				symbol = this.symbolSortedByFullName[index];
			}

			return symbol;
		}

		/// <summary>
		/// Only a member with exactly one CfwSymbol attribute, subclasses included, yields a
		/// result; otherwise null is returned. For a property, the attribute is swapped for a
		/// CfwSymbolContainer with the same Id when the property type is itself a container. It is
		/// also swapped when the property type is a single-argument generic from a
		/// System.Collections namespace whose argument is a container; in that case the argument
		/// type is returned as pInCollectionMemberInfo.
		/// </summary>
		private CfwSymbol GetSymbolAttribute(
			MemberInfo pMemberInfo, out MemberInfo pInCollectionMemberInfo)
		{
			CfwSymbol symbol = null;
			pInCollectionMemberInfo = null;

			CfwSymbol[] attributes = (CfwSymbol[])pMemberInfo.GetCustomAttributes(
				typeof(CfwSymbol), 
				false);

			if (attributes.Length == 1)
			{
				symbol = attributes[0];
				PropertyInfo propertyInfo = pMemberInfo as PropertyInfo;

				if (propertyInfo != null)
				{
					CfwSymbolContainer[] containers = 
						(CfwSymbolContainer[])propertyInfo.PropertyType.GetCustomAttributes(
							typeof(CfwSymbolContainer),
							false);

					if( containers.Length == 1)
					{
						symbol = new CfwSymbolContainer(symbol.Id);
					}
					else if( propertyInfo.PropertyType.IsGenericType )
					{
						Type genType = propertyInfo.PropertyType;
						string nameSpace = genType.Namespace;

						if( nameSpace.StartsWith(CollectionNamespace) )
						{
							Type[] gentParams = genType.GetGenericArguments();
							// Example: a property of type List<T> with T marked as a container
							// becomes a collection container of T; a Dictionary<K,V> has two
							// arguments and stays a plain symbol.
							if( gentParams.Length == 1)
							{
								containers = 
									(CfwSymbolContainer[])gentParams[0].GetCustomAttributes(
										typeof(CfwSymbolContainer),
										false);

								if( containers.Length == 1)
								{
									pInCollectionMemberInfo = gentParams[0];
									symbol = new CfwSymbolContainer(symbol.Id);
								}
							}
						}
					}
				}
			}

			return symbol;
		}
	}
}
