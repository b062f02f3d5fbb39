using System;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Framework
{
    /// <summary>
    /// Where views register their automation controls, and where they are browsed from.
    /// </summary>
    public interface IAvsControlDatabase : IAvsControlRegistration, IAvsControlBrowser, IDisposable
    {
    }
}
