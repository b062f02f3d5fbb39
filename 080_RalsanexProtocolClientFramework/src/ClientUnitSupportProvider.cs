/*
 * Decides whether a client unit can run with the given client resources. The subclass check comes
 * first. Only if it passes is each unit presentation descriptor turned into a support provider
 * through the factory, and each provider that reports support is kept. The unit counts as
 * supported only when at least one unit presentation is supported, and the collected list is what
 * SupportedUnitPresentation exposes afterwards.
 */
using System.Collections.Generic;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	public abstract class ClientUnitSupportProvider
		: IClientUnitSupportProvider
	{
		private readonly IClientUnitSupportProviderDescriptor m_descriptor;
		private readonly IUnitPresentationSupportProviderFactory m_unitPresentationSupportProviderFactory;
		/// <summary>
		/// Stays unassigned until DetermineIfSupported gets past the subclass check, so
		/// SupportedUnitPresentation returns null before then.
		/// </summary>
		private ISupportedUnitDatabase<ISupportedUnitPresentation> m_supportedUnitPresentations;
		
		protected abstract bool OnDetermineIfSupported(IClientResources resources);

		protected ClientUnitSupportProvider(IClientUnitSupportProviderDescriptor descriptor, IUnitPresentationSupportProviderFactory unitPresentationSupportProviderFactory)
		{
			m_descriptor = descriptor;
			m_unitPresentationSupportProviderFactory = unitPresentationSupportProviderFactory;
		}

		#region ISupportedClientUnit Members

		string ISupportedClientUnit.Name
		{
			get { return m_descriptor.Name; }
		}

		IClientInstaller ISupportedClientUnit.Installer
		{
			get { return m_descriptor.Installer; }
		}

		ISupportedUnitBrowser<ISupportedUnitPresentation> ISupportedClientUnit.SupportedUnitPresentation
		{
			get { return m_supportedUnitPresentations; }
		}

		public IList<IFeatureInstaller> SupportedFeatures
		{
			get { return m_descriptor.AssociatedFeatureInstaller; }
		}

		#endregion

		#region IClientUnitSupportProvider Members

		bool IClientUnitSupportProvider.DetermineIfSupported(IClientResources resources)
		{
			// Returning early keeps the presentation list from any earlier call, or null if there
			// was none.
			if(OnDetermineIfSupported(resources) == false)
			{
				return false;
			}

			FillSupportedUnitPresentation(resources);

			return m_supportedUnitPresentations.Count > 0;
		}

		#endregion

		private void FillSupportedUnitPresentation(IClientResources resources)
		{
			// A fresh database on every call, so repeated checks never accumulate entries from
			// earlier resources.
			m_supportedUnitPresentations = new SupportedUnitDatabase<ISupportedUnitPresentation>();

			IList<IUnitPresentationSupportProviderDescriptor> unitPresentationSupportDescriptors = m_descriptor.AssociatedUnitPresentationSupportProvider;
			foreach (IUnitPresentationSupportProviderDescriptor unitPresentationDescriptor in unitPresentationSupportDescriptors)
			{
				IUnitPresentationSupportProvider unitPresentationSupportProvider = m_unitPresentationSupportProviderFactory.Create(unitPresentationDescriptor);
				if(unitPresentationSupportProvider.DetermineIfSupported(resources))
				{
					m_supportedUnitPresentations.Add(unitPresentationSupportProvider);
				}
			}
		}
	}
}
