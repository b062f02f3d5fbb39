/*
 * Defines the exception raised for remote call failures and a per-context registry mapping string
 * keys to RemoteCallDelegate handlers.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Cfw.UI;
using Ralsanex.Kernos;
using Ralsanex.Kernos.Reflection;

namespace Ralsanex.Cfw
{
    [Serializable]
    public class RemoteCallServiceException : Exception
    {
        public RemoteCallServiceException(string message) :
            base(message)
        {}

        /// <summary>
        /// Serialization constructor that lets the [Serializable] exception be rebuilt when it
        /// crosses a serialization boundary.
        /// </summary>
        protected RemoteCallServiceException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) :
            base(info, context)
        { }
    }

    public sealed class RemoteCallServiceDelegates : ContextElement
    {
        private const string ContextElementKey = "__Ralsanex.Cfw.RemoteCallServiceDeletages";

        private Dictionary<string, RemoteCallDelegate> actionDelegates = new Dictionary<string, RemoteCallDelegate>();

        private RemoteCallServiceDelegates()
        { }

        /// <summary>
        /// Returns the instance stored under ContextElementKey, creating and installing one on
        /// first use; with the constructor private this is the only way to obtain one, and the key
        /// must stay unchanged for existing lookups to keep finding it.
        /// </summary>
        public static RemoteCallServiceDelegates Get(IContext context)
        {
            return ContextElement.GetOrInstall<RemoteCallServiceDelegates, FrameworkContext>(ContextElementKey,
                context,
                delegate
                {
                    return new RemoteCallServiceDelegates();
                });
        }

        public Dictionary<string, RemoteCallDelegate> ActionDelegates
        {
            get { return actionDelegates; }
        }
    }
}
