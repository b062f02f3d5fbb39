/*
 * Stores one default configuration page ID, read and written through a single property that serves
 * both the setter and getter interfaces.
 */
using Ralsanex.Kernos.UI.Framework;

namespace Ralsanex.Protocol.Ethernet.Framework
{
    public class DefaultConfigPageIDProviderParam : IDefaultConfigPageIDSetter, IDefaultConfigPageIDGetter
    {
        #region IDefaultConfigPageIDSetter members

        public ViewID DefaultConfigPageID { get; set; }

        #endregion
    }
}
