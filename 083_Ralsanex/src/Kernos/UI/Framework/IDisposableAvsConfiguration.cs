using System;
using Ralsanex.Kernos.UI.Automation;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IDisposableAvsConfiguration : IAvsConfiguration, IDisposable
    {
    }
}
