using System;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	#region Public shim classes.
	/// <summary>
	/// The caller provides a delegate to TestConfigurationNotifyUpdateEventHandler to receive the update event from the instrument.
	/// The QC tool accesses the object via COM not via SAO as it's transmitted through SAO.
	/// </summary>
	public sealed class TestConfigurationNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private fields.
		private TestConfigurationNotifyUpdateEventHandler notifyUpdate;
		#endregion Private fields.
		#region Private constructor.
		/// <summary>
		/// The constructor is private so that callers wrap a target only through
		/// CreateEventHandler.
		/// </summary>
		private TestConfigurationNotifyUpdateEventHandlerShim(TestConfigurationNotifyUpdateEventHandler target) 
		{
			notifyUpdate += target;
		}
		#endregion Private constructor.
		#region Public event handler.
		public void OnNotifyUpdate(object sender, TestConfigurationEventArgs e)
		{
			// Only the delegate's Target is checked: a receiver that implements ISynchronizeInvoke
			// and reports InvokeRequired takes the asynchronous path, and any other receiver runs
			// synchronously on the calling thread. A null target leaves notifyUpdate null, so this
			// line throws a NullReferenceException.
			if ((notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke) && ((System.ComponentModel.ISynchronizeInvoke)notifyUpdate.Target).InvokeRequired)
			{
				// The call does not wait for the handler, so the sender is not blocked while the
				// receiver handles the update. Exceptions from the handler do not reach the sender
				// here.
				((System.ComponentModel.ISynchronizeInvoke)notifyUpdate.Target).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}			
		}
		#endregion Public event handler.
		#region Public static factory method to create the COM wrapper around the target.
		public static TestConfigurationNotifyUpdateEventHandler CreateEventHandler(TestConfigurationNotifyUpdateEventHandler target)
		{
			TestConfigurationNotifyUpdateEventHandlerShim shim = new TestConfigurationNotifyUpdateEventHandlerShim(target);
			// The returned delegate points at the shim, a MarshalByRefObject. Across a remoting
			// boundary it travels as a proxy reference, so calls come back to this object instead
			// of the target being serialized.
			return new TestConfigurationNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
		#endregion Public static factory method to create the COM wrapper around the target.
	}
	#endregion Public shim classes.
	#region Public shim classes.
	/// <summary>
	/// The caller provides a delegate to TestInjectionNotifyUpdateEventHandler to receive the update event from the instrument.
	/// The QC tool accesses the object via COM not via SAO as it's transmitted through SAO.
	/// </summary>
	public sealed class TestInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		#region Private fields.
		private TestInjectionNotifyUpdateEventHandler notifyUpdate;
		#endregion Private fields.
		#region Private constructor.
		private TestInjectionNotifyUpdateEventHandlerShim(TestInjectionNotifyUpdateEventHandler target) 
		{
			notifyUpdate += target;
		}
		#endregion Private constructor.
		#region Public event handler.
		public void OnNotifyUpdate(object sender, TestInjectionEventArgs e)
		{
			// Same dispatch rule as the configuration shim: the asynchronous path is taken only
			// when the Target is an ISynchronizeInvoke that reports InvokeRequired.
			if ((notifyUpdate.Target is System.ComponentModel.ISynchronizeInvoke) && ((System.ComponentModel.ISynchronizeInvoke)notifyUpdate.Target).InvokeRequired)
			{
				((System.ComponentModel.ISynchronizeInvoke)notifyUpdate.Target).BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}			
		}
		#endregion Public event handler.
		#region Public static factory method to create the COM wrapper around the target.
		public static TestInjectionNotifyUpdateEventHandler CreateEventHandler(TestInjectionNotifyUpdateEventHandler target)
		{
			TestInjectionNotifyUpdateEventHandlerShim shim = new TestInjectionNotifyUpdateEventHandlerShim(target);
			// Returns a delegate bound to the MarshalByRefObject shim, so a remote sender calls
			// back through a proxy.
			return new TestInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
		#endregion Public static factory method to create the COM wrapper around the target.
	}
	#endregion Public shim classes.
	#region TestInjectionEventArgs class
	/// <summary>
	/// Provides data for the TestInjection object.
	/// </summary>
	[Serializable]
	public partial class TestInjectionEventArgs : BaseObjectEventArgs, ITestInjection
	{
		#region Constructor.
		/// <summary>
		/// Initializes a new instance of the <see cref="TestInjectionEventArgs"/> class.
		/// </summary>
		public TestInjectionEventArgs() : base()
		{
		}
		#endregion Constructor.

		#region ITestInjection
		// These arguments carry no test injection object, so its members throw.
		public void ResetHistories()
		{
			throw new NotImplementedException();
		}

		public void ResetStatistics()
		{
			throw new NotImplementedException();
		}

		public bool RunningStatus
		{
			get { throw new NotImplementedException(); }
			set { throw new NotImplementedException(); }
		}
		#endregion ITestInjection
	}
	#endregion TestInjectionEventArgs class
}
