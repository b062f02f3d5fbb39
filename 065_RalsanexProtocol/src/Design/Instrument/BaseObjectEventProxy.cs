/*
 * Intercepts every call made through the transparent proxy it builds for a wrapped
 * MarshalByRefObject. A call that adds or removes a NotifyObjectChangedEventHandler on either of
 * the two known events goes to the InstrumentInterface shim, so subscribers attach to the shim's
 * NotifyObjectChanged or NotifyObjectChanged2 and not to the wrapped object. Every other method
 * call is passed on unchanged, either through the wrapped object's own RealProxy or, when it has
 * none, run on the object directly.
 */
#region Using Directives

using System;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting;

#endregion

namespace Ralsanex.Protocol.Design.Instrument
{
    internal class BaseObjectEventProxy : RealProxy
    {
        #region Constants
        /// <summary>
        /// These are the names C# gives the add and remove accessors of the BaseNotifyUpdate event.
        /// Invoke compares the incoming method name to them with case-sensitive ordinal equality.
        /// </summary>
        private const string AddBaseNotifyUpdateMethodName = "add_BaseNotifyUpdate";
        private const string RemoveBaseNotifyUpdateMethodName = "remove_BaseNotifyUpdate";
            
        /// <summary>
        /// Accessors of the BaseObjectChanged event. They are sent to the shim's
        /// NotifyObjectChanged2, not NotifyObjectChanged.
        /// </summary>
        private const string AddBaseObjectChangedMethodName = "add_BaseObjectChanged";
        private const string RemoveBaseObjectChangedMethodName = "remove_BaseObjectChanged";
        #endregion
        
        #region Fields
        private RealProxy realProxy;
        private MarshalByRefObject realObject;
        private InstrumentInterface shim;
        #endregion

        public BaseObjectEventProxy(MarshalByRefObject realObject, Type realObjectType, InstrumentInterface eventShim)
            : base(realObjectType)
        {
            this.realObject = realObject;
            // Read once here. Invoke uses it to choose between forwarding through this proxy and
            // running the call on realObject itself.
            this.realProxy = RemotingServices.GetRealProxy(realObject);
            this.shim = eventShim;
        }

        public InstrumentInterface EventShim
        {
            get
            {
                return shim;
            }
        }

        public override IMessage Invoke(IMessage msg)
        {
            IMethodCallMessage methodCall = msg as IMethodCallMessage;
            IMethodReturnMessage returnMessage = null;
            
            if (methodCall != null)
            {
                // A call counts as a subscription only if it has exactly one input argument and
                // that argument is a NotifyObjectChangedEventHandler. Any other method with that
                // single argument and an unlisted name reaches the else branch and throws.
                if ((methodCall.InArgCount == 1) && (methodCall.InArgs[0] is NotifyObjectChangedEventHandler))
                {
                    // We got a call to add or remove an event handler
                    NotifyObjectChangedEventHandler eventHandler = methodCall.InArgs[0] as NotifyObjectChangedEventHandler;

                    if (methodCall.MethodName.Equals(AddBaseNotifyUpdateMethodName))
                    {
                        shim.NotifyObjectChanged += eventHandler;
                        // The response has a null return value and echoes the call. The caller
                        // sees a normal void completion, and the wrapped object never receives the
                        // subscription.
                        returnMessage = new MethodResponse(null, methodCall);
                    }
                    else if (methodCall.MethodName.Equals(AddBaseObjectChangedMethodName))
                    {
                        shim.NotifyObjectChanged2 += eventHandler;
                        returnMessage = new MethodResponse(null, methodCall);
                    }
                    else if (methodCall.MethodName.Equals(RemoveBaseNotifyUpdateMethodName))
                    {
                        shim.NotifyObjectChanged -= eventHandler;
                        returnMessage = new MethodResponse(null, methodCall);
                    }
                    else if (methodCall.MethodName.Equals(RemoveBaseObjectChangedMethodName))
                    {
                        shim.NotifyObjectChanged2 -= eventHandler;
                        returnMessage = new MethodResponse(null, methodCall);
                    }
                    else
                    {
                        string errorMessage = string.Format("The BaseObject event '{0}' is not recognized by BaseObjectEventProxy", methodCall.MethodName);
                        throw new NotImplementedException(errorMessage);
                    }
                }
                else
                {
                    if (realProxy != null)
                    {
                        returnMessage = realProxy.Invoke(methodCall) as IMethodReturnMessage;
                    }
                    else 
                    {
                        // Reached when realObject had no RealProxy; the message is dispatched on
                        // the object itself.
                        returnMessage = RemotingServices.ExecuteMessage(realObject, methodCall);
                    }
                }
            }

            // Stays null when msg is not a method call message.
            return returnMessage;
        }

        
    }
}
