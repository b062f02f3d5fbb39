using System;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IDisposablePawService : IPrimaryApplicationWorkspaceService, IDisposable
    {
    }
}
