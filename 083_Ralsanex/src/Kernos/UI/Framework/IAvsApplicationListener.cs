/*
 * Internal callback through which listeners learn that an application has loaded.
 */
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    internal interface IAvsApplicationListener
    {
        void ApplicationLoaded();
    }
}
