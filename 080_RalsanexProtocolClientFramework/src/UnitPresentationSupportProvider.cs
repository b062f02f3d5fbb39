/*
 * Base unit presentation support provider in which the subclass decides support. The name,
 * installer and feature presentation installers are read from the descriptor on each access.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	public abstract class UnitPresentationSupportProvider
		: IUnitPresentationSupportProvider
	{
		private readonly IUnitPresentationSupportProviderDescriptor m_descriptor;
		
		public abstract bool DetermineIfSupported(IClientResources resources);

		protected UnitPresentationSupportProvider(IUnitPresentationSupportProviderDescriptor descriptor)
		{
			// Subclasses created through UnitPresentationSupportProviderSelector need a public
			// constructor taking only the descriptor, which they pass on here.
			m_descriptor = descriptor;
		}

		#region ISupportedUnitPresentation Members

		public string Name
		{
			get { return m_descriptor.Name; }
		}

		IClientInstaller ISupportedUnitPresentation.Installer
		{
			get { return m_descriptor.Installer; }
		}

		public IList<IFeaturePresentationInstaller> SupportedFeatures
		{
			get { return m_descriptor.AssociatedFeatureInstaller; }
		}

		#endregion
	}
}
