/*
 * Event data carrying a Fiber and a flag that says whether an existing file should be replaced;
 * the one-argument constructor leaves the flag false.
 */
using System;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Optical;
using Ralsanex.Otdr.SignalProcessing;
using static Ralsanex.Otdr.Trace;

namespace Ralsanex.Otdr.Seda.AppModel
{
    public class FiberEventArgs : EventArgs
    {
        public bool replaceFile;
        public Fiber fiber;

        public FiberEventArgs(Fiber inFiber) : this(inFiber, false)
        {
        }

        public FiberEventArgs(Fiber inFiber, bool inReplaceFile)
        {
            fiber = inFiber;
            replaceFile = inReplaceFile;
        }
    }
}
