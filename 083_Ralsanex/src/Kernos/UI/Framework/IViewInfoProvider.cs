/*
 * Returns view info of the runtime type requested by a Type argument.
 */
using System;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IViewInfoProvider
    {
        IViewInfo GetViewInfo( Type viewInfoType );
    }
}
