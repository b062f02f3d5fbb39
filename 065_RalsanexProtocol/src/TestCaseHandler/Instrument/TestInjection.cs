/*
 * Wraps an ITestInjection object for test case handling and implements the same interface by
 * forwarding. GetInstance gets the object from the interface factory, either by default or for one
 * FilterTestNumber, and hands it with the instrument to WrapBaseObjectInEventProxy. ToolSelection
 * and RunningStatus read and write straight through to comObject, so nothing is cached here.
 * MemberIdsTestCaseHandler holds string member identifiers.
 */
using Ralsanex.Protocol.Design.Instrument;

using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.TestCaseHandler.Instrument
{
	public class TestInjection : BaseObject, ITestInjection
	{
		private readonly ITestInjection comObject;

		/// <summary>
		/// The inner cast to ITestInjection means a non-matching object throws InvalidCastException
		/// before the base constructor sees it.
		/// </summary>
		internal TestInjection(object comObject)
			: base((IBaseObject)(ITestInjection)comObject)
		{
			this.comObject = (ITestInjection)comObject;
		}

		internal TestInjection(ITestInjection comObject)
			: base(comObject)
		{
			this.comObject = comObject;
		}
		public static TestInjection GetInstance(IInterfaceFactoryProvider factoryProvider)
		{
			// The as cast leaves null if the factory returns another type.
			TestInjection newInstance =
			   factoryProvider.InterfaceFactory.GetTestInjection() as TestInjection;
			return WrapBaseObjectInEventProxy<TestInjection>(newInstance,
			   factoryProvider.InterfaceFactory.Instrument);
		}


		public static TestInjection GetInstance(FilterTestNumber testNumber,
			IInterfaceFactoryProvider factoryProvider)
		{
			TestInjection newInstance =
			   factoryProvider.InterfaceFactory.GetTestInjection(testNumber) as TestInjection;
			return WrapBaseObjectInEventProxy<TestInjection>(newInstance,
			   factoryProvider.InterfaceFactory.Instrument);
		}

		/// <summary>
		/// Getter and setter both go to comObject on every access.
		/// </summary>
		public EToolSelection ToolSelection
		{
			get
			{
				return comObject.ToolSelection;
			}
			set
			{
				comObject.ToolSelection = value;
			}
		}

		/// <summary>
		/// Setting this forwards the value as is; what the change does is decided by comObject.
		/// </summary>
		public bool RunningStatus
		{
			get
			{
				return comObject.RunningStatus;
			}
			set
			{
				comObject.RunningStatus = value;
			}
		}

		/// <summary>
		/// Histories and statistics are reset by separate calls, and calling one here does not call
		/// the other.
		/// </summary>
		public void ResetHistories()
		{
			comObject.ResetHistories();
		}

		public void ResetStatistics()
		{
			comObject.ResetStatistics();
		}
	}

	/// <summary>
	/// Member identifier strings, each equal to its constant's name except FramingMode, whose value
	/// is "Framing". Code that matches on text must use the value, not the name.
	/// </summary>
	public class MemberIdsTestCaseHandler
	{
		public const string Mount = "Mount";
		public const string TestMode = "TestMode";
		public const string TestMode2 = "TestMode2";
		public const string ThroughModeStatus = "ThroughModeStatus";
		public const string IntrusiveThroughModeStatus = "IntrusiveThroughModeStatus";
		public const string CoupledStatus = "CoupledStatus";
		public const string TestName = "TestName";
		public const string TestDescription = "TestDescription";
		public const string StartTime = "StartTime";
		public const string ElapsedTime = "ElapsedTime";
		public const string GlobalAlarm = "GlobalAlarm";
		public const string SdtAlarm = "SdtAlarm";
		public const string LogFullAlarm = "LogFullAlarm";
		public const string PhysicalLos = "PhysicalLos";
		public const string PhysicalErrors = "PhysicalErrors";
		public const string PatternBer = "PatternBer";
		public const string PatternLss = "PatternLss";
		public const string LinkLoss = "LinkLoss";
		public const string LinkFault = "LinkFault";
		public const string ProtocolType = "ProtocolType";
		public const string ApplicationType = "ApplicationType";
		public const string Topology = "Topology";
		public const string PortId = "PortId";
		public const string FramingMode = "Framing";
		public const string RestoreFromDataModel = "RestoreFromDataModel";
		public const string StartEvent = "StartEvent";
		public const string StopEvent = "StopEvent";
		public const string ResetHistoryEvent = "ResetHistoryEvent";
		public const string ResetStatsEvent = "ResetStatsEvent";
		public const string Stm64ReiComputationMethod = "Stm64ReiComputationMethod";
		public const string RunningTimer = "RunningTimer";
		public const string TestState = "TestState";
		public const string LinkStatus = "LinkStatus";
		public const string TestIndicatorList = "TestIndicatorList";
		public const string TestConditionStatistic = "TestConditionStatistic";
		public const string IsMounted = "IsMounted";
		public const string IsRunning = "IsRunning";
		public const string StatsResetCount = "StatsResetCount";
		public const string TestMessage = "TestMessage";
	}
}
