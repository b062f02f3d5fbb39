using System;
using System.Collections.Generic;

namespace Ralsanex.Fip.Serialization.CmaxV2
{
    /// <summary>
    /// Binds the types of a .cmax2 file (and of a saved configuration) to this assembly's models. The file names its
    /// types under this library's own names, so no type is rebound; the older "Ralsanex.Fip2" assembly name of earlier
    /// files maps to this one, and the Kernos and mscorlib versions are mended by <see cref="BinderBase"/>.
    /// </summary>
    internal class CmaxV2Binder : BinderBase
    {
        public CmaxV2Binder()
            : base(new Dictionary<string, Type>(), new Dictionary<string, string> { { "Ralsanex.Fip2,", "Ralsanex.Fip," } })
        {
        }
    }
}
