/*
 * Relays events through a go-between subscriber: the DelegateToWire handler is attached to a
 * source event, and each call on it is forwarded to the subscribers of EventOccured, so the source
 * holds a delegate only to this object. Three flags fixed at construction decide how forwarding
 * happens. They choose whether to marshal onto a handler target's ISynchronizeInvoke when it
 * requires it, whether that marshalled call waits, and whether other handlers run inline or
 * through BeginInvoke. The static factories build a shim and return only its relay delegate.
 */
using System;
using System.ComponentModel;

namespace Ralsanex.Kernos {
	public sealed class EventHandlerShim<T> : MarshalByRefObject, IEventHandlerShim  where T : EventArgs {

		/// <summary>
		/// Bound once in the constructor, so DelegateToWire and every factory hand out this same
		/// delegate.
		/// </summary>
		private readonly EventHandler<T> delegateToWire;
		private readonly bool synchronousInvoke;
		private readonly bool synchronousDelegate;
		private readonly bool checkSynchronizeTarget;
		/// <summary>
		/// Guarded by syncRoot in the accessors and in OnEventHandler; constructors add to it
		/// directly because no other thread can see the object yet.
		/// </summary>
		private EventHandler<T> eventOccured;
		private readonly object syncRoot = new object();

	    /// <summary>
	    /// Defaults: asynchronous marshalled calls, inline direct calls, marshalling check on.
	    /// </summary>
	    public EventHandlerShim() : this(false, true, true) {}
		public EventHandlerShim(bool checkSynchronizeTarget) : this(false, true, checkSynchronizeTarget) {}
		public EventHandlerShim(bool synchronousInvoke, bool synchronousDelegate) : this(synchronousInvoke, synchronousDelegate, true) {}
		public EventHandlerShim(bool synchronousInvoke, bool synchronousDelegate, bool checkSynchronizeTarget) {
			delegateToWire = OnEventHandler;
			
			this.synchronousInvoke = synchronousInvoke;
			this.synchronousDelegate = synchronousDelegate;
			this.checkSynchronizeTarget = checkSynchronizeTarget;
		}

        public EventHandlerShim(EventHandler<T> target) : this(target, false, true, true) {}
        public EventHandlerShim(EventHandler<T> target, bool checkSynchronizeTarget) : this(target, false, true, checkSynchronizeTarget) {}
        /// <summary>
        /// Unlike the other overloads that take a target, this one always turns the marshalling
        /// check on.
        /// </summary>
        public EventHandlerShim(EventHandler<T> target, bool synchronousInvoke, bool synchronousDelegate) : this(synchronousInvoke, synchronousDelegate, true) {
			eventOccured += target;
		}
		public EventHandlerShim(EventHandler<T> target, bool synchronousInvoke, bool synchronousDelegate, bool checkSynchronizeTarget) : this(synchronousInvoke, synchronousDelegate, checkSynchronizeTarget) {
			eventOccured += target;
		}
	
		/// <summary>
		/// A null lease makes the remoting lifetime unlimited, so a remote source holding
		/// DelegateToWire does not lose the object when a lease expires.
		/// </summary>
		public override object InitializeLifetimeService() {
			return null;
		}

		public event EventHandler<T> EventOccured {
			add {
			    lock (syncRoot) {
			        eventOccured += value;
			    }
			}
			remove {
			    lock (syncRoot) {
				    eventOccured -= value;
			    }
			}

		}
		public EventHandler<T> DelegateToWire {
			get { return delegateToWire; }
		}

		/// <summary>
		/// The cast throws InvalidCastException when a non-null e is not a T.
		/// </summary>
		void IEventHandlerShim.OnEventHandler(object sender, EventArgs e) {
			OnEventHandler(sender, (T)e);
		}

		public void OnEventHandler(object sender, T e) {
		    EventHandler<T> eventHandler;
		    // The list is copied under the lock and invoked outside it, so handlers can subscribe
		    // or unsubscribe without deadlock, and a concurrent change does not alter this raise.
		    lock (syncRoot) {
		        eventHandler = eventOccured;
		    }
			
				if (eventHandler != null) {
					if (checkSynchronizeTarget) {
						// Each subscriber is handled on its own so it can be marshalled to its own
						// target's thread; a synchronous handler that throws stops the rest of the
						// list.
						Delegate[] invocationList = eventHandler.GetInvocationList();
						object[] args = new object[] {sender, e};
						foreach (Delegate eventDeleg in invocationList) {
							// If delegate target has been marked, for synch invokation of asynch invokation, then use it.
							ISynchronizeInvoke syncInvoker = eventDeleg.Target as ISynchronizeInvoke;
							// For example, a handler whose target needs its own thread, raised
							// from a worker thread, has InvokeRequired true and goes through
							// Invoke, which waits, or BeginInvoke, whose result is discarded.
							if ((syncInvoker != null) && (syncInvoker.InvokeRequired)) {
								if (synchronousInvoke) {
									syncInvoker.Invoke(eventDeleg, args);
								}
								else {
									syncInvoker.BeginInvoke(eventDeleg, args);
								}
							}
							else {
      						   EventHandler<T> l_eventDeleg = (EventHandler<T>)eventDeleg;
								if (synchronousDelegate) {
							       l_eventDeleg(sender, e);
								}
								else {
									l_eventDeleg.BeginInvoke(sender, e, null, null);
								}
							}
						}			
					}
					else {
						if (synchronousDelegate) {
						    eventHandler(sender, e);
						}
						else {
							eventHandler.BeginInvoke(sender, e, null, null);
						}
					}	
				}
		}


	    public static EventHandler<T> Create(EventHandler<T> target) {
		    // Handlers run inline on the raising thread, with no marshalling check.
		    return new EventHandlerShim<T>(target, true, true, false).delegateToWire;
	    }

        public static EventHandler<T> CreateEventHandler(EventHandler<T> target) {
            return new EventHandlerShim<T>(target).delegateToWire;
        }
        public static EventHandler<T> CreateEventHandler(EventHandler<T> target, bool checkSynchronizeTarget) {
            return new EventHandlerShim<T>(target, checkSynchronizeTarget).delegateToWire;
        }
        public static EventHandler<T> CreateEventHandler(EventHandler<T> target, bool synchronousInvoke, bool synchronousDelegate) {
            return new EventHandlerShim<T>(target, synchronousInvoke, synchronousDelegate).delegateToWire;
        }
        public static EventHandler<T> CreateEventHandler(EventHandler<T> target, bool synchronousInvoke, bool synchronousDelegate, bool checkSynchronizeTarget) {
            return new EventHandlerShim<T>(target, synchronousInvoke, synchronousDelegate, checkSynchronizeTarget).delegateToWire;
        }
    }
}
