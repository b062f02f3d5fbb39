/*
 * Receives progress updates as a single Int32 value per change.
 */
using System;

namespace Ralsanex.Kernos.Framework.Core
{
    public interface IProgressListener
    {
        void OnProgressChanged(Int32 progressValue);
    }
}
