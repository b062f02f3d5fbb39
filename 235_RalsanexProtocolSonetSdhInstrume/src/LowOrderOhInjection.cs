/*
 * Controls the low-order Oh bytes on the injection side: LowOrderOhInjection forwards byte reads
 * and writes, the default restore and the path signal label to the wrapped ILowOrderOhInjection.
 * Values pass through unchanged, so any check on a byte value is left to the interop object.
 * Update notifications are raised as LowOrderOhInjectionEventArgs, whose members all throw
 * NotSupportedException. The shim runs a subscriber's handler on its own thread when needed.
 */
using System;
using System.ComponentModel;

using Ralsanex.Protocol.Services.Script.Recorder;

using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;
using System.Security.Permissions;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;

namespace Ralsanex.Protocol.SonetSdh.Instrument8100
{
	public class LowOrderOhInjection
	:
		BaseObject, ILowOrderOhInjection
	{

		/// <summary>
		/// Kept as ILowOrderOhInjection so the byte and label members can be called; set once in
		/// the constructor.
		/// </summary>
		private readonly ILowOrderOhInjection comObject;

		internal
		LowOrderOhInjection(ILowOrderOhInjection comObject)
		:
			base(comObject)
				// (IBaseObject)
		{
			this.comObject = comObject;
		}


		public
		EVtSignalLabelSdh
		PathSignalLabel
		{
			get	{
				return	comObject.PathSignalLabel;
			}
			set	{
				comObject.PathSignalLabel	=	value;
			}
		}


		[ Recordable(false) ]
		protected override void
		OnNotifyUpdate(
			String					updatedObjectXml)
		{
			LowOrderOhInjectionEventArgs e =
				new LowOrderOhInjectionEventArgs();

			OnBaseNotifyUpdate(e);
		}


		[ Recordable(false) ]
		public
		int
		GetOhByte(
			ELowOrderOhByte			ohByte)
		{
			return	comObject.GetOhByte(
				ohByte);
		}


		/// <summary>
		/// No range check happens here: ohByteValue goes to the interop object exactly as given.
		/// </summary>
		public
		void
		SetOhByte(
			ELowOrderOhByte			ohByte,
			int						ohByteValue)
		{
			comObject.SetOhByte(
				ohByte,
				ohByteValue);
		}


		/// <summary>
		/// The reset is left entirely to the interop object; this class keeps no copy of byte
		/// values that would need clearing.
		/// </summary>
		public
		void
		RestoreDefaultOhBytes()
		{
			comObject.RestoreDefaultOhBytes();
		}

		/// <summary>
		/// Like the receive-side variant, this query is not a script step.
		/// </summary>
		[ Recordable(false) ]
		public
		ComPathSignalLabelList
		GetAvailablePathSignalLabels()
		{
			// Returns a new PathSignalLabelList around the instrument's list on every call.
			return new	PathSignalLabelList(
				comObject.GetAvailablePathSignalLabels());
		}
	}


	/// <summary>
	/// Members throw NotSupportedException; handlers learn only the type of the object that
	/// changed.
	/// </summary>
	[Serializable]
	public class
	LowOrderOhInjectionEventArgs
	:
		BaseObjectEventArgs,
			ILowOrderOhInjection
	{

		public
		LowOrderOhInjectionEventArgs()
		{
		}


		public
		EVtSignalLabelSdh
		PathSignalLabel
		{
			get	{
				throw new NotSupportedException();
			}
			set	{
				throw new NotSupportedException();
			}
		}


		public
		int
		GetOhByte(
			ELowOrderOhByte			ohByte)
		{
			throw new NotSupportedException();
		}
		public
		void
		SetOhByte(
			ELowOrderOhByte			ohByte,
			int						ohByteValue)
		{
			throw new NotSupportedException();
		}


		public
		void
		RestoreDefaultOhBytes()
		{
			throw new NotSupportedException();
		}


		public
		ComPathSignalLabelList
		GetAvailablePathSignalLabels()
		{
			throw new NotSupportedException();
		}
	}


	#region LowOrderOhInjectionNotifyUpdate shim
	public delegate void LowOrderOhInjectionNotifyUpdateEventHandler(object sender, LowOrderOhInjectionEventArgs e);

	/// <summary>
	/// The same thread-moving shim as for the other objects: one stored handler and a private
	/// constructor, with the handler posted via BeginInvoke when its target reports InvokeRequired.
	/// </summary>
	public sealed class LowOrderOhInjectionNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private LowOrderOhInjectionNotifyUpdateEventHandler notifyUpdate;

		private LowOrderOhInjectionNotifyUpdateEventHandlerShim(LowOrderOhInjectionNotifyUpdateEventHandler target)
			: base()
		{
			notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, LowOrderOhInjectionEventArgs e)
		{
			ISynchronizeInvoke syncInvoke = notifyUpdate.Target as ISynchronizeInvoke;

			if ((syncInvoke != null) && (syncInvoke.InvokeRequired))
			{
				syncInvoke.BeginInvoke(notifyUpdate, new object[] { sender, e });
			}
			else
			{
				notifyUpdate(sender, e);
			}
		}

		public static LowOrderOhInjectionNotifyUpdateEventHandler CreateEventHandler(LowOrderOhInjectionNotifyUpdateEventHandler target)
		{
			LowOrderOhInjectionNotifyUpdateEventHandlerShim shim =
				new LowOrderOhInjectionNotifyUpdateEventHandlerShim(target);

			return new LowOrderOhInjectionNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
	#endregion
}
