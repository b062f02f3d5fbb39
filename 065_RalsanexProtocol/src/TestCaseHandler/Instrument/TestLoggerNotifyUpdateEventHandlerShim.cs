/*
 * CreateEventHandler stores a target delegate in a new MarshalByRefObject shim and returns a fresh
 * delegate bound to the shim's OnNotifyUpdate, not to the target.
 */
using System;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public sealed class TestLoggerNotifyUpdateEventHandlerShim : MarshalByRefObject
	{
		private TestLoggerNotifyUpdateEventHandler notifyUpdate;

		/// <summary>
		/// Private, so shims are made only through CreateEventHandler.
		/// </summary>
		private TestLoggerNotifyUpdateEventHandlerShim(TestLoggerNotifyUpdateEventHandler target)
		{
			this.notifyUpdate += target;
		}

		public void OnNotifyUpdate(object sender, string updatedXmlObject)
		{
		}

		public static TestLoggerNotifyUpdateEventHandler CreateEventHandler(TestLoggerNotifyUpdateEventHandler target)
		{
			TestLoggerNotifyUpdateEventHandlerShim shim = new TestLoggerNotifyUpdateEventHandlerShim(target);
			return new TestLoggerNotifyUpdateEventHandler(shim.OnNotifyUpdate);
		}
	}
}
