using System;
using System.Runtime.CompilerServices;

namespace Ralsanex.Kernos
{
    /// <summary>
    /// Allow to be notified of specific HugeList problems. Not for standard usage.
    /// </summary>
    public static class HugeListManager
    {
        private static event EventHandler hugeStoreUpdateErrorEvent;

        public static event EventHandler HugeStoreUpdateErrorEvent
        {
            add { hugeStoreUpdateErrorEvent += value; }
            remove { hugeStoreUpdateErrorEvent -= value; }
        }

        internal static void OnHugeStoreUpdateError(object pList)
        {
            if (hugeStoreUpdateErrorEvent != null)
                hugeStoreUpdateErrorEvent(pList, EventArgs.Empty);
        }
    }
}
