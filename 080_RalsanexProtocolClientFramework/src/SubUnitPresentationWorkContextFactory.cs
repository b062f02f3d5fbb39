/*
 * Supplies work contexts to unit presentations through a chain of factories. Each factory must be
 * set up exactly once, with either a parent factory or a default parent work context, before any
 * lookup or creation. A parent context is found by the runtime type of the presentation's support
 * provider. The search looks first in this factory's own map, which AddUnitPresentationWorkContext
 * fills, then up the parent chain, and ends at a default context. CreateWorkContext builds a new
 * Windsor-backed context beneath whichever parent that search returns.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Kernos.Framework.Core;

using Ralsanex.Protocol.CastleWindsorIntegration;

namespace Ralsanex.Protocol.Client.Framework
{
	/// <summary>
	/// 
	/// </summary>
	internal sealed class SubUnitPresentationWorkContextFactory : ISubUnitPresentationWorkContextFactory, IContextualUnitPresentationPublisher
	{
		//
		#region IContextualUnitPresentationPublisher Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		void IContextualUnitPresentationPublisher.AddUnitPresentationWorkContext (ISupportedUnitPresentation unitPresentationSupportProvider, IWorkContext workContext)
		{
			// Keyed by runtime type, so all instances of one support provider type share one
			// entry; adding the same type twice makes Dictionary.Add throw ArgumentException.
			m_unitPresentationWorkContext.Add (unitPresentationSupportProvider.GetType (), workContext);
		}

		#endregion


		//
		#region ISubUnitPresentationWorkContextFactory Implementation(s)

		/// <summary>
		/// 
		/// </summary>
		void ISubUnitPresentationWorkContextFactory.SetupParent (ISubUnitPresentationWorkContextFactory parentFactory)
		{
			// One flag covers both SetupParent overloads, so mixing them or calling either one
			// twice throws.
			Guard.ThrowIfTrue (m_parentIsSetup, new ApplicationException ("Can only setup once with either a ParentFactory or a DefaultParentWorkContext !!!"));
			Guard.ThrowIfParamNull (parentFactory, "parentFactory");
			m_parentFactory = parentFactory;
			m_parentIsSetup = true;
		}

		/// <summary>
		/// 
		/// </summary>
		void ISubUnitPresentationWorkContextFactory.SetupParent (IWorkContext defaultParentWorkContext)
		{
			Guard.ThrowIfTrue (m_parentIsSetup, new ApplicationException ("Can only setup once with either a ParentFactory or a DefaultParentWorkContext !!!"));
			Guard.ThrowIfParamNull (defaultParentWorkContext, "defaultParentWorkContext");
			m_defaultParentWorkContext = defaultParentWorkContext;
			m_parentIsSetup = true;
		}

		/// <summary>
		/// 
		/// </summary>
		IWorkContext ISubUnitPresentationWorkContextFactory.CreateWorkContext (ISupportedUnitPresentation unitPresentationSupportProvider)
		{
			Guard.ThrowIfFalse (m_parentIsSetup, new ApplicationException ("Factory must be setup first, with either a ParentFactory or a DefaultParentWorkContext !!!"));

			// The parent is resolved through the chain, so a type registered only in an ancestor
			// factory still finds its context.
			IWorkContext parentWorkContext = ((ISubUnitPresentationWorkContextFactory) this).GetParentWorkContext (unitPresentationSupportProvider);

			// Each new context gets its own Windsor container under the parent, with the
			// typed-factory facility (Windsor 6 has no factory-support facility).
			WindsorWorkContext workContext = new WindsorWorkContext (new WindsorWorkContextFactory (), parentWorkContext, new Castle.MicroKernel.IFacility[] { new Castle.Facilities.TypedFactory.TypedFactoryFacility () });
			// The child container reuses the parent kernel's proxy factory in place of the one it
			// was built with.
			workContext.Container.Kernel.ProxyFactory = parentWorkContext.Container ().Kernel.ProxyFactory;

			// The new context is not added to the map; only AddUnitPresentationWorkContext
			// registers contexts for later lookups.
			return workContext;
		}

		/// <summary>
		/// 
		/// </summary>
		IWorkContext ISubUnitPresentationWorkContextFactory.GetParentWorkContext (ISupportedUnitPresentation unitPresentationSupportProvider)
		{
			Guard.ThrowIfFalse (m_parentIsSetup, new ApplicationException ("Factory must be setup first, with either a ParentFactory or a DefaultParentWorkContext !!!"));

			IWorkContext parentWorkContext;
			if (m_unitPresentationWorkContext.TryGetValue (unitPresentationSupportProvider.GetType (), out parentWorkContext) == false)
			{
				// If the parent factory is not null,
				// it means that this is a sub-factory.
				if (m_parentFactory != null)
				{
					// It then chains.
					return m_parentFactory.GetParentWorkContext (unitPresentationSupportProvider);
				}

				// A root factory with no entry for this type falls back to the default context
				// given at setup.
				return m_defaultParentWorkContext;
			}

			return parentWorkContext;
		}

		#endregion


		//
		#region Private Field(s)

		private Dictionary<Type, IWorkContext> m_unitPresentationWorkContext = new Dictionary<Type, IWorkContext> ();

		private bool m_parentIsSetup;
		/// <summary>
		/// After setup exactly one of these two fields is set; a non-null parent factory marks this
		/// factory as a sub-factory.
		/// </summary>
		private ISubUnitPresentationWorkContextFactory m_parentFactory;
		private IWorkContext m_defaultParentWorkContext;

		#endregion
	}
}
