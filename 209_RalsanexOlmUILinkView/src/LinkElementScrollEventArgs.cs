/*
 * Event data carrying one integer movement delta, set at construction, for link element scrolling.
 */
using System;

namespace Ralsanex.Olm.UI.LinkView
{
    public class LinkElementScrollEventArgs : EventArgs
    {
        public int MovementDelta { get; }

        public LinkElementScrollEventArgs(int movementDelta)
        {
            MovementDelta = movementDelta;
        }
    }
}
