/*
 * Keeps the scenario manager support providers in one list. The constructor creates one provider
 * per descriptor through the factory, in descriptor order, and Add appends more later. Enumeration
 * and Count read that same list directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class ScenarioManagerSupportProviderDatabase : IScenarioManagerSupportProviderBrowser
    {
        #region Private members

        private readonly IList<IScenarioManagerSupportProvider> m_scenarioManagerSupportProviders = new List<IScenarioManagerSupportProvider>();

        #endregion

        #region Construction

        /// <summary>
        /// When the container resolves this type, the descriptor list comes from the ListResolver
        /// registered by ShellRunnerInstaller, so an empty list yields an empty database.
        /// </summary>
        public ScenarioManagerSupportProviderDatabase(IList<IScenarioManagerSupportProviderDescriptor> supportProviderInfoList, IScenarioManagerSupportProviderFactory factory)
        {
            foreach (IScenarioManagerSupportProviderDescriptor info in supportProviderInfoList)
            {
                m_scenarioManagerSupportProviders.Add(factory.CreateScenarioManagerSupportProvider(info));
            }
        }

        #endregion

        #region IScenarioManagerSupportProviderStroage Workers

        public void Add(IScenarioManagerSupportProvider supportProvider)
        {
            m_scenarioManagerSupportProviders.Add(supportProvider);
        }

        #endregion

        #region IScenarioManagerSupportProviderBrowser Workers

        public IEnumerator<IScenarioManagerSupportProvider> GetEnumerator()
        {
            return m_scenarioManagerSupportProviders.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int Count
        {
            get { return m_scenarioManagerSupportProviders.Count; }
        }

        #endregion
    }
}
