/*
 * Supplies the extension descriptions that LoadRegisteredExtensions instantiates, orders and
 * loads.
 */
using System.Collections.Generic;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IApplicationExtensionSource
    {
        IList<ApplicationExtensionInfo> GetRegisteredExtensions();
    }
}
