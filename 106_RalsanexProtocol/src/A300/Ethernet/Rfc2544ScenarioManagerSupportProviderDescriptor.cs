/*
 * Describes the RFC 2544 scenario manager to the client framework: its name, its installer, the
 * scenario support provider type it manages, and one Ftb1 UI presentation provider.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Client.Framework;
using Ralsanex.Protocol.Client.Framework.Types;
using Ralsanex.Protocol.Ethernet.Framework;
using System.Diagnostics.CodeAnalysis;

namespace Ralsanex.Protocol.A300.Ethernet
{
	internal sealed class Rfc2544ScenarioManagerSupportProviderDescriptor : ScenarioManagerSupportProviderDescriptor
	{		
		public Rfc2544ScenarioManagerSupportProviderDescriptor()
		{
		}

		protected override string Name
		{
			get { return "Rfc2544ScenarioManager"; }
		}

		protected override IClientInstaller Installer
		{
			get { return m_installer; }
		}

		protected override IList<Type> AssociatedScenarioSupportProviderTypes
		{
			// Builds a new list on every read, holding only the RFC 2544 scenario support provider
			// type.
			get { return new List<Type>() { typeof(Rfc2544ScenarioSupportProvider) }; }
		}

		protected override IList<IUnitPresentationSupportProviderDescriptor> AssociatedUnitPresentationSupportProvider
		{
			get
			{
				return new List<IUnitPresentationSupportProviderDescriptor>()
				{				
					new UnitPresentationSupportProviderDescriptor<Application.Framework.IFtb1UIUnitPresentationSupportProvider>
					(
						"Rfc2544ScenarioManagerFtb1UI",
						m_ftb1UIInstaller
					)
				};
			}
		}

		/// <summary>
		/// Created once with the descriptor, so every list the properties build refers to the same
		/// installer objects.
		/// </summary>
		private readonly IClientInstaller m_installer = new Rfc2544ScenarioManagerInstaller();
		private readonly IClientInstaller m_ftb1UIInstaller = new Rfc2544ScenarioManagerFtb1UIInstaller();
	}
}
