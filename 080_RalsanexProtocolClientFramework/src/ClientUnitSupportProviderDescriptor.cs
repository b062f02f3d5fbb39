/*
 * Exposes a subclass's protected properties as IClientUnitSupportProviderDescriptor through
 * explicit interface members, so the values are public only through the interface. Subclasses must
 * supply the name, installer and unit presentation descriptors, while the feature installer list
 * defaults to empty.
 */
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	public abstract class ClientUnitSupportProviderDescriptor
		: IClientUnitSupportProviderDescriptor
	{
		#region IClientUnitSupportProviderDescriptor Members

		string IClientUnitSupportProviderDescriptor.Name
		{
			get { return Name; }
		}

		IClientInstaller IClientUnitSupportProviderDescriptor.Installer
		{
			get { return Installer; }
		}

		/// <summary>
		/// ClientUnitSupportProvider reads this list to build one unit presentation support
		/// provider per entry.
		/// </summary>
		IList<IUnitPresentationSupportProviderDescriptor> IClientUnitSupportProviderDescriptor.AssociatedUnitPresentationSupportProvider
		{
			get { return AssociatedUnitPresentationSupportProvider; }
		}

		IList<IFeatureInstaller> IClientUnitSupportProviderDescriptor.AssociatedFeatureInstaller
		{
			get { return AssociatedFeatureInstaller; }
		}

		#endregion

		protected abstract string Name { get; }

		protected abstract IClientInstaller Installer { get; }

		protected abstract IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider { get; }

		/// <summary>
		/// A new empty list is built on every get, so items added to a returned list are not kept;
		/// override this to supply installers.
		/// </summary>
		protected virtual IList<IFeatureInstaller> AssociatedFeatureInstaller { get { return new List<IFeatureInstaller>(); } }

		/// <summary>
		/// Feature presentation installers of the unit itself, beside those of its unit presentations; none by default
		/// (052's NI/CSU scenario manager overrides it with none).
		/// </summary>
		protected virtual IList<IFeaturePresentationInstaller> AssociatedFeaturePresentationInstaller { get { return new List<IFeaturePresentationInstaller>(); } }
	}
}
