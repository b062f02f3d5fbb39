/*
 * Caches, for each context and runnable, the replacement runnable that registered proxy delegates
 * produce. Validate asks every delegate once per context and runnable pair and stores the outcome
 * in a Proxies table for that context. Later calls for the same pair return the stored result.
 * Registering or unregistering a delegate empties the whole cache, so the delegates are asked
 * again afterwards.
 */
namespace Ralsanex.Cfw
{
	using System.Collections.Generic;
	using Ralsanex.Cfw.UI;
	using Ralsanex.Kernos;

	/// <summary>
	/// Store info about external runnables being registered.
	/// </summary>
	public sealed class ExternalProxyInfo: ContextElement
	{
		private object syncRoot = new object();
		
		private const string ContextElementKey = "__Ralsanex.Cfw.ExternalProxyInfo";
		
		private IList<RunnableProxyDelegate> proxyDelegates = new List<RunnableProxyDelegate>();
		
		private WeakDictionary<IContext, Proxies> proxies = new WeakDictionary<IContext, Proxies>();
		
		private ExternalProxyInfo()
		{ 
			// Do not hold up the collection of the contexts
			this.proxies.AutoCollect = WeakDictionnaryAutoCollectRule.Add;
		}

		///<summary>Return the element from the context provided</summary>
		public static ExternalProxyInfo Get(IContext context)
		{
			return ContextElement.GetOrInstall<ExternalProxyInfo,FrameworkContext>(
				ContextElementKey, context, delegate
				{ 
					return new ExternalProxyInfo(); 
				}
			);
		}
		
		/// <summary>
		/// Registers a proxy delegate.
		/// </summary>
		public void RegisterProxyDelegate(RunnableProxyDelegate outDelegate)
		{
			lock (this.syncRoot)
			{
				this.proxyDelegates.Add(outDelegate);
				// Cached results were computed with the old delegate list, so they are dropped.
				this.proxies.Clear();
			}
		}

		/// <summary>
		/// Unregisters a proxy delegate.
		/// </summary>
		public void UnregisterProxyDelegate(RunnableProxyDelegate outDelegate)
		{
			lock (this.syncRoot)
			{
				this.proxyDelegates.Remove(outDelegate);
				this.proxies.Clear();
			}
		}

		/// <summary>
		/// Validates an external runnable.
		/// </summary>
		public IRunnableComponent Validate(IContext context, IRunnableComponent runnable)
		{
			if (this.proxyDelegates.Count == 0)
			{
				return runnable;
			}

			IRunnableComponent proxyRunnable = null;
			Proxies proxies = null;
			lock (this.syncRoot)
			{
				// A cached null means the delegates were already asked and none of them replaced
				// this runnable.
				if (this.proxies.TryGetValue(context, out proxies)
					&& proxies.Runnables.TryGetValue(runnable, out proxyRunnable))
				{
					if (proxyRunnable == null)
						return runnable;
						
					return proxyRunnable;
				}
			}

			// These lookups run outside the lock, so the second locked block checks the cache
			// again before computing a proxy.
			CfwRunnableComponent cfwRunnable = CfwRunnableComponent.Get(runnable);
			IComponent component = runnable.Parent;
			CfwComponent cfwComponent = (component != null) ? CfwComponent.Get(component) : null;
			
			lock (this.syncRoot)
			{
				if (!this.proxies.TryGetValue(context, out proxies))
				{
					proxies = new Proxies();
					this.proxies.Add(context, proxies);
				}
				else if (proxies.Runnables.TryGetValue(runnable, out proxyRunnable))
				{
					// Another thread cached this runnable since the first look-up.
					return proxyRunnable ?? runnable;
				}

				proxyRunnable = runnable;


				// Every delegate receives the original runnable, and the last one that returns a
				// different non-null value wins. For example, A returning P1 and B returning null
				// gives P1, while A returning P1 and B returning P2 gives P2.
				foreach (RunnableProxyDelegate d in this.proxyDelegates)
				{
					IRunnableComponent newProxy =
						d(context, runnable, cfwRunnable, cfwComponent);
					if (newProxy != null && newProxy != runnable)
					{
						proxyRunnable = newProxy;
					}
				}

				if (runnable != proxyRunnable)
				{
					proxies.Runnables.Add(runnable, proxyRunnable);
				}
				else
				{
					// Storing null records that no delegate replaced this runnable, so the
					// delegates are not asked again for this pair.
					proxies.Runnables.Add(runnable, null);
				}
				
				return proxyRunnable;
			}
		}
	}
	
	/// <summary>
	/// Per-context table from a runnable to its proxy, or to null when it has none.
	/// </summary>
	internal class Proxies
	{
		private WeakDictionary<IRunnableComponent,IRunnableComponent> runnableProxies = 
			new WeakDictionary<IRunnableComponent,IRunnableComponent>();
		
		internal Proxies()
		{
			this.runnableProxies.AutoCollect = WeakDictionnaryAutoCollectRule.Add;
		}
		
		internal IDictionary<IRunnableComponent,IRunnableComponent> Runnables
		{
			get { return this.runnableProxies; }
		}
	}
}
