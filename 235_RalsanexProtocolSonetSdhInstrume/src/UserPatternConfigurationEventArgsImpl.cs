/*
 * Defines the event arguments for user pattern configuration updates, which satisfy the user
 * pattern interface only in form. It also defines a shim that forwards the update event to a
 * handler, switching threads when the handler's target asks for it.
 */
using System;

using RalsanexInterop = Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	[System.Serializable]
	public class UserPatternConfigurationEventArgs : BaseConfigurationEventArgs, RalsanexInterop.IUserPatternConfiguration
	{
		public UserPatternConfigurationEventArgs()
			: base()
		{
		}

		// These arguments carry no user pattern configuration object, so its members throw.
		public int GetUserPattern(int userPatternIndex)
		{
			throw new NotImplementedException();
		}

		public void SetUserPattern(int userPatternIndex, int userPattern)
		{
			throw new NotImplementedException();
		}
	}

	#region Event support

	public sealed class UserPatternConfigurationNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private UserPatternConfigurationNotifyUpdateEventHandler notifyUpdate;

		private UserPatternConfigurationNotifyUpdateEventHandlerShim(UserPatternConfigurationNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, UserPatternConfigurationEventArgs e)
		{
			// notifyUpdate.Target is the object whose method the handler calls; if that object is
			// an ISynchronizeInvoke needing marshalling, BeginInvoke posts the call to its thread
			// without waiting, and otherwise the handler is called directly.
			System.ComponentModel.ISynchronizeInvoke invokeTarget = notifyUpdate.Target as System.ComponentModel.ISynchronizeInvoke;

			if (invokeTarget != null && invokeTarget.InvokeRequired)
			{
				invokeTarget.BeginInvoke(this.notifyUpdate, new object[] { sender, e });
			}
			else
			{
				this.notifyUpdate(sender, e);
			}
		}

		/// <summary>
		/// The delegate returned here points at the new shim, not at the caller's target, so every
		/// update passes through the thread check above.
		/// </summary>
		public static UserPatternConfigurationNotifyUpdateEventHandler CreateEventHandler(UserPatternConfigurationNotifyUpdateEventHandler target)
		{
			UserPatternConfigurationNotifyUpdateEventHandlerShim shim = new UserPatternConfigurationNotifyUpdateEventHandlerShim(target);
			return new UserPatternConfigurationNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion Event support
}
