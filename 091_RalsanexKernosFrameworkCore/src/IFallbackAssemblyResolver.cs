/*
 * Describes a disposable resolver that accepts additional resolution paths.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IFallbackAssemblyResolver : IDisposable
    {
        void AddResolutionPath(String path);
    }
}
