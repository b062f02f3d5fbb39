/*
 * Describes a unit presentation support provider; the type argument is recorded as
 * SupportProviderType, which UnitPresentationSupportProviderSelector uses to pick the component to
 * create.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework.Types;

namespace Ralsanex.Protocol.Client.Framework
{
	public class UnitPresentationSupportProviderDescriptor<TSupportProviderInterface>
		: IUnitPresentationSupportProviderDescriptor
		where TSupportProviderInterface : IUnitPresentationSupportProvider
	{
		public string Name { get; private set; }
		public IClientInstaller Installer { get; private set; }
		public Type SupportProviderType { get; private set; }
		public IList<IFeaturePresentationInstaller> AssociatedFeatureInstaller { get; private set; }

		public UnitPresentationSupportProviderDescriptor(string name, IClientInstaller installer, params IFeaturePresentationInstaller[] featurePresentationInstallers)
		{
			Name = name;
			Installer = installer;
			SupportProviderType = typeof(TSupportProviderInterface);
			AssociatedFeatureInstaller = new List<IFeaturePresentationInstaller>();
			// A null array, as from passing a literal null for the params argument, gives an empty
			// list; the cast holds because the property was just set to a List.
			if(featurePresentationInstallers != null)
			{
				((List<IFeaturePresentationInstaller>)AssociatedFeatureInstaller).AddRange(featurePresentationInstallers);
			}
		}
	}
}
