/*
 * Builds a fixed collection of director support providers at construction, creating one provider
 * per descriptor through the factory in list order. After that the providers are only enumerated
 * and counted.
 */
using System.Collections;
using System.Collections.Generic;
namespace Ralsanex.Protocol.Client.Framework
{
    internal sealed class DirectorSupportProviderDatabase : IDirectorSupportProviderBrowser
    {
        readonly IList<IDirectorSupportProvider> m_browser = new List<IDirectorSupportProvider>();

        /// <summary>
        /// Providers are created eagerly here. An empty descriptor list gives an empty browser
        /// whose Count is 0.
        /// </summary>
        public DirectorSupportProviderDatabase( IList<IDirectorSupportProviderDescriptor> supportProviderInfoList, IDirectorSupportProviderFactory factory )
        {
            foreach( var directorSupportProviderInfo in supportProviderInfoList )
            {
                m_browser.Add( factory.CreateDirectorSupportProvider( directorSupportProviderInfo ) );
            }
        }

        public IEnumerator<IDirectorSupportProvider> GetEnumerator()
        {
            return m_browser.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        int IDirectorSupportProviderBrowser.Count
        {
            get { return m_browser.Count; }
        }
    }
}
