/*
 * Loads an application from a path with arguments, exposes its application manager, and signals
 * when initialization completes.
 */
using System;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Kernos.UI.Framework
{
    public interface IAvsApplicationLoader
    {
        IAvsApplicationManager ApplicationManager { get; }

        void LoadApplication( string applicationPath, string[] args );

        event EventHandler InitializationCompleted;
    }
}
