/*
 * Describes a disposable context exposing a parent context and a services registry.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IWorkContext : IDisposable
    {
        IWorkContext Parent { get; }
        IServices Services { get; }
    }
}
