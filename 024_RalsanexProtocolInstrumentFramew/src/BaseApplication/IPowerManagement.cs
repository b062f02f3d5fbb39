using System;

namespace Ralsanex.Protocol.Instrument.Framework.BaseApplication
{
    /// <summary>
    /// Follows the platform's power events for the instrument until it is disposed.
    /// </summary>
    internal interface IPowerManagement : IDisposable
    {
    }
}
