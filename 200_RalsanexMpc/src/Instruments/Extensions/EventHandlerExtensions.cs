/*
 * Raises plain and generic events, returning at once when nothing is subscribed and swallowing any
 * exception a subscriber throws.
 */
using System;

namespace Ralsanex.Mpc.Instruments.Extensions
{
    public static class EventHandlerExtensions 
    {
        public static void Raise(this EventHandler handler, Object sender, EventArgs args)
        {
            if (handler is null)
            {
                return;
            }

            // An exception from one subscriber stops the rest of the invocation list and is
            // discarded by the empty catch.
            try
            {
                handler(sender, args);
            }
            catch
            {
            }
        }


        public static void Raise<TArgs>(this EventHandler<TArgs> handler, Object sender, TArgs args) where TArgs : EventArgs
        {
            if (handler is null)
            {
                return;
            }

            try
            {
                handler(sender, args);
            }
            catch
            {
            }
        }
    }
}
