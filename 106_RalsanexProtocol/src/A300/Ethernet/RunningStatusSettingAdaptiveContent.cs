/*
 * Follows whether a test is running. It subscribes to the test injection model from the model
 * provider and keeps the last seen running flag in RunningStatus.
 */
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Application.FrameworkTypes;
using Ralsanex.Protocol.Ethernet.Framework;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.A300.Ethernet
{
	public sealed class RunningStatusSettingAdaptiveContent : BaseObjectAdaptiveContent<IRunningStatusSettingAdaptiveContent, IRunningStatusSettingAdaptiveContentModelProvider>,
																	IRunningStatusSettingAdaptiveContent
	{
		/// <summary>
		/// Stays false until an update reports a running test.
		/// </summary>
		public bool RunningStatus { get; private set; }

		public RunningStatusSettingAdaptiveContent(IInvokable invokable) : base(invokable)
		{
		}

		protected override void OnRegisterBaseObjectForNotification(IRunningStatusSettingAdaptiveContentModelProvider modelProvider)
		{
			RegisterBaseObjectForNotification(modelProvider.TestInjectionModel, OnRunningStatusSettingChanged);
		}

		private bool OnRunningStatusSettingChanged(IBaseObject baseObject)
		{
			ITestInjection testInjection = baseObject as ITestInjection;
			Guard.ThrowIfParamNull(testInjection, "testInjection");

			bool runningStatus = testInjection.RunningStatus;
			// Returns true only on a transition, such as false to true when a test starts.
			// Repeated updates with the same flag return false.
			if (RunningStatus != runningStatus)
			{
				RunningStatus = runningStatus;
				return true;
			}

			return false;
		}
	}
}
