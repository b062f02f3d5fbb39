/*
 * Wraps a remote test configuration object so clients can subscribe to its node added, changed and
 * removed notifications and receive them with this wrapper as sender. Each public event keeps its
 * own local delegate chain. The first subscriber hooks the matching event on m_interfaceInstance,
 * cast to TestConfiguration, and removing the last one unhooks it, so at most one remote
 * subscription exists per event. Incoming remote events go to a dispatcher that calls each local
 * handler, marshalling to its owning thread when needed. Instances come from the static Request
 * methods, which fill m_interfaceInstance through the base class.
 */
#region Using directives


using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	/// <summary>
	/// Implements the server part for the instrument public object 
	/// which allows for interface to the test configuration.
	/// </summary>
	public class InstrumentInterfaceTestConfiguration : InstrumentInterface
	{
		/// <summary>
		/// Local subscriber chain for NodeAdded; null means nobody is subscribed and the remote
		/// NodeAdded event is not hooked. The two fields below play the same role for NodeChanged
		/// and NodeRemoved.
		/// </summary>
		protected NodeEventHandler OnNodeAddedHandler = null;
		protected NodeEventHandler OnNodeChangedHandler = null;
		protected NodeEventHandler OnNodeRemovedHandler = null;

		/// <summary>
		/// Instrument object module containing test configuration properties (measurement parameters)
		/// </summary>
		public InstrumentInterfaceTestConfiguration()
		{
		}

		#region Events
		/// <summary>
		/// Event triggered when a node has been added by the instrument
		/// </summary>
		public event NodeEventHandler NodeAdded
		{
			// Needs m_interfaceInstance to be set and to be a TestConfiguration, otherwise the
			// cast or the subscription throws; unlike the base NotifyObjectChanged, no
			// notification manager binding is checked.
			add
			{
				if ( OnNodeAddedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeAdded += new NodeEventHandler(m_testConfigurationInstance_NodeAdded);
				}
				OnNodeAddedHandler += value;
			}
			// Removing the last local handler leaves the chain null, which unhooks the remote
			// event; a later add hooks it again.
			remove
			{
				OnNodeAddedHandler -= value;

				if(OnNodeAddedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeAdded -= new NodeEventHandler(m_testConfigurationInstance_NodeAdded);
				}
			}
		}


		/// <summary>
		/// Event triggered when a node properties has been updated by the instrument
		/// </summary>
		public event NodeEventHandler NodeChanged
		{
			add
			{
				if ( OnNodeChangedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeChanged += new NodeEventHandler(m_testConfigurationInstance_NodeChanged);
				}
				OnNodeChangedHandler += value;
			}
			remove
			{
				OnNodeChangedHandler -= value;
					
				if(OnNodeChangedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeChanged -= new NodeEventHandler(m_testConfigurationInstance_NodeChanged);
				}
			}
		}
	
		/// <summary>
		/// Event triggered when a node has been removed by the instrument
		/// </summary>
		public event NodeEventHandler NodeRemoved
		{			
			add
			{
				if ( OnNodeRemovedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeRemoved += new NodeEventHandler(m_testConfigurationInstance_NodeRemoved);
				}
				OnNodeRemovedHandler += value;
			}
			remove
			{
				OnNodeRemovedHandler -= value;
				
				if(OnNodeRemovedHandler == null)
				{
					((TestConfiguration)this.m_interfaceInstance).NodeRemoved -= new NodeEventHandler(m_testConfigurationInstance_NodeRemoved);
				}	
			}
		}


		/// <summary>
		/// Dispatches a node event per handler, with this wrapper as sender: marshalled to the owning
		/// thread if needed, skipped for disposed controls, otherwise called directly.
		/// </summary>
		private void m_testConfigurationInstance_NodeAdded(object sender, NodeEventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnNodeAddedHandler != null)
				eventHandlers = OnNodeAddedHandler.GetInvocationList();

			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;

				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						NodeEventHandler target = (NodeEventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch as NodeAdded: the invocation list is copied first, so handlers added or
		/// removed while it runs take effect on the next notification.
		/// </summary>
		private void m_testConfigurationInstance_NodeChanged(object sender, NodeEventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnNodeChangedHandler != null)
				eventHandlers = OnNodeChangedHandler.GetInvocationList();
			
			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;

				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						NodeEventHandler target = (NodeEventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}

		/// <summary>
		/// Same dispatch as NodeAdded; handlers queued with BeginInvoke run after this method
		/// returns.
		/// </summary>
		private void m_testConfigurationInstance_NodeRemoved(object sender, NodeEventArgs e)
		{
			Delegate[] eventHandlers = null;

			if (OnNodeRemovedHandler != null)
				eventHandlers = OnNodeRemovedHandler.GetInvocationList();
			
			if (eventHandlers != null)
			{
				object[] p = { this, e};
				ISynchronizeInvoke syncTarget;

				foreach (Delegate d in eventHandlers) 
				{
					syncTarget = d.Target as ISynchronizeInvoke;
					
					if ((syncTarget != null) && syncTarget.InvokeRequired)
					{
						syncTarget.BeginInvoke(d, p);
					}
					else
					{
						NodeEventHandler target = (NodeEventHandler) d;
						Control controlTarget = target.Target as Control;

						if (controlTarget != null)
						{
							if (!controlTarget.IsDisposed)
							{
								target(this,e);
							} 
						}
						else
						{
							target(this, e);
						}
					}
				}
			}
		}
		#endregion


        /// <summary>
        /// The base creates new instances with Activator from the type passed here, so the cast
        /// holds for them. If the path is already held by the notification manager as another
        /// InstrumentInterface type, the cast throws. Returns null when the instrument has no
        /// object at the path.
        /// </summary>
        public static InstrumentInterfaceTestConfiguration Request(Instrument instrumentInstance, string path, bool addToNotificationManager)
		{
			return (InstrumentInterfaceTestConfiguration)InstrumentInterface.Request(instrumentInstance, path, addToNotificationManager, typeof(InstrumentInterfaceTestConfiguration));
		}

		/// <summary>
		/// Hides the base two-argument Request so this type is created, bound to the notification
		/// manager.
		/// </summary>
		public static new InstrumentInterfaceTestConfiguration Request(Instrument instrumentInstance, string path)
		{
			return Request(instrumentInstance, path, true);
		}
	}
}
