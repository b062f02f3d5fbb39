/*
 * Read-only lookup of scenario support providers keyed by each provider's runtime type, filled
 * once from the list passed to the constructor and enumerated over the stored providers.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
	internal sealed class ScenarioSupportProviderDatabase
		: IScenarioSupportProviderBrowser
	{
		public ScenarioSupportProviderDatabase(IList<IScenarioSupportProvider> availableSupportProvider)
		{
			foreach (var supportProvider in availableSupportProvider)
			{
				// The field initializer has already created the dictionary when this body runs;
				// two providers of the same concrete type make Add throw an ArgumentException.
				m_availableSupportProvider.Add(supportProvider.GetType(), supportProvider);
			}
		}

		#region IScenarioSupportProviderBrowser Members

		public int Count
		{
			get { return m_availableSupportProvider.Count; }
		}

		public IScenarioSupportProvider this[Type supportProviderType]
		{
			// An unregistered type throws KeyNotFoundException.
			get { return m_availableSupportProvider[supportProviderType]; }
		}

		#endregion

		#region IEnumerable<IScenarioSupportProvider> Members

		public IEnumerator<IScenarioSupportProvider> GetEnumerator()
		{
			return m_availableSupportProvider.Values.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
		
		private readonly IDictionary<Type, IScenarioSupportProvider> m_availableSupportProvider = new Dictionary<Type, IScenarioSupportProvider>();
	}
}
