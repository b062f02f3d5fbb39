/*
 * Serializable event data reporting whether an OTDR graph was created, fixed at construction.
 */
using System;

namespace Ralsanex.Catalog.Olm
{
    [Serializable]
    public class OlmOtdrGraphEventArgs : EventArgs
    {
        public OlmOtdrGraphEventArgs(bool isGraphCreated)
        {
            IsOtdrGraphCreated = isGraphCreated;
        }

        public bool IsOtdrGraphCreated { get; private set;}
    }
}
