/*
 * Declares two database objects, TestOperation and TestActivation, that hold the settings and
 * state for running a test, plus the exceptions used to reject test timer settings. Each class
 * creates all of its fields once in its constructor. Each field is exposed through a get-only
 * property twice: once as the concrete DbData type and once, by explicit interface implementation,
 * as the IDbData type its interface expects. Both views return the same field, so a change made
 * through one view is seen through the other. The exception classes add no members and only pass
 * the usual four constructors through to NonFatalArgumentOutOfRangeException.
 */
using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
	//
	// Contains all data related to starting a TestOperation
	//
	[Serializable]
	public class TestOperation : DbObject, ITestOperation
	{
		/// <summary>
		/// Allowed clock modes for the test, held in a DbDataValidList rather than a plain DbData.
		/// </summary>
		private DbDataValidList<TestClockMode> m_clockMode;
		/// <summary>
		/// This and the next four fields hold OperationState values. Each field is declared as a
		/// DbDataContainer so that one object can be returned both as DbData&lt;OperationState&gt;
		/// and as IDbData&lt;IOperationState&gt;.
		/// </summary>
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_saveTestOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_loadTestOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_takeSnapshotOfCurrentTestOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_tryRestoreSnapshotInCurrentTestOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_deleteSnapshotFromCurrentTestOperation;

		/// <summary>
		/// Every field is created here, and no property has a setter, so each property returns the
		/// same non-null instance for the whole life of the object. Callers change values inside
		/// these instances and never replace them.
		/// </summary>
		public TestOperation()
		{
			m_clockMode = new DbDataValidList<TestClockMode>();

			m_saveTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_loadTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_takeSnapshotOfCurrentTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_tryRestoreSnapshotInCurrentTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_deleteSnapshotFromCurrentTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();
		}
		
		/// <summary>
		/// Class-level view of the clock mode list. The ITestOperation view further down returns
		/// this same field as an IDbDataValidList.
		/// </summary>
		public DbDataValidList<TestClockMode> ClockMode
		{
			get { return m_clockMode; }
		}

		/// <summary>
		/// Exposed with the concrete OperationState type. The ITestOperation view of the same field
		/// uses IOperationState.
		/// </summary>
		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> SaveTestOperation
		{
			get { return m_saveTestOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> LoadTestOperation
		{
			get { return m_loadTestOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> TakeSnapshotOfCurrentTestOperation
		{
			get { return m_takeSnapshotOfCurrentTestOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> TryRestoreSnapshotInCurrentTestOperation
		{
			get { return m_tryRestoreSnapshotInCurrentTestOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> DeleteSnapshotFromCurrentTestOperation
		{
			get { return m_deleteSnapshotFromCurrentTestOperation; }
		}

		/// <summary>
		/// Explicit interface implementations start here. They can be reached only through an
		/// ITestOperation reference, and they return the same fields as the public properties
		/// above, retyped to the interface forms.
		/// </summary>
		IDbDataValidList<TestClockMode> ITestOperation.ClockMode
		{
			get { return m_clockMode; }
		}

		/// <summary>
		/// The container field satisfies IDbData&lt;IOperationState&gt; directly, so no copy or
		/// wrapper is made here.
		/// </summary>
		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestOperation.SaveTestOperation
		{
			get { return m_saveTestOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestOperation.LoadTestOperation
		{
			get { return m_loadTestOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestOperation.TakeSnapshotOfCurrentTestOperation
		{
			get { return m_takeSnapshotOfCurrentTestOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestOperation.TryRestoreSnapshotInCurrentTestOperation
		{
			get { return m_tryRestoreSnapshotInCurrentTestOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestOperation.DeleteSnapshotFromCurrentTestOperation
		{
			get { return m_deleteSnapshotFromCurrentTestOperation; }
		}
	};

	//
	// Contains all data related to starting a TestActivation
	//
	[Serializable]
	public class TestActivation : DbObject, ITestActivation
	{
		/// <summary>
		/// This field and the next two hold the reset, start and stop operation states, using the
		/// same dual-typed container as TestOperation.
		/// </summary>
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_resetStatisticsOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_startTestOperation;
		private DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> m_stopTestOperation;
		/// <summary>
		/// Running flag and test status. Both are plain DbData values with no list or range checks.
		/// </summary>
		private DbData<bool> m_runningStatus;
		private DbData<TestStatus> m_testStatus;
		/// <summary>
		/// Delayed start settings: an enable flag, the start time stored as a long count of UTC
		/// seconds, and a separate arm flag.
		/// </summary>
		private DbData<bool> m_delayedStartTimeEnable;
		private DbData<long> m_delayedStartTimeInUTCSeconds;
		private DbData<bool> m_delayedStartTimeArmEnable;
		/// <summary>
		/// Delayed stop can be set either as an absolute UTC-seconds time or as a duration. Each
		/// has its own enable flag.
		/// </summary>
		private DbData<bool> m_delayedStopTimeEnable;
		private DbData<long> m_delayedStopTimeInUTCSeconds;
		private DbData<bool> m_delayedStopDurationEnable;
		/// <summary>
		/// The only range-checked field in this class. The duration is an unsigned count of
		/// seconds, so it cannot be negative.
		/// </summary>
		private DbDataValidRange<uint> m_delayedStopDurationInSeconds;
		/// <summary>
		/// Current state of the delayed activation timer, held as a DelayedTestActivationTimerState
		/// value.
		/// </summary>
		private DbData<DelayedTestActivationTimerState> m_timerState;

		/// <summary>
		/// Creates all thirteen fields, so every property below returns a non-null instance from
		/// construction on.
		/// </summary>
		public TestActivation()
		{
			m_resetStatisticsOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_startTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_stopTestOperation = new DbDataContainer<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState, global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState>();

			m_runningStatus = new DbData<bool>();

			m_testStatus = new DbData<TestStatus>();

			m_delayedStartTimeEnable = new DbData<bool>();

			m_delayedStartTimeInUTCSeconds = new DbData<long>();

			m_delayedStartTimeArmEnable = new DbData<bool>();

			m_delayedStopTimeEnable = new DbData<bool>();

			m_delayedStopTimeInUTCSeconds = new DbData<long>();

			m_delayedStopDurationEnable = new DbData<bool>();

			m_delayedStopDurationInSeconds = new DbDataValidRange<uint>();

			m_timerState = new DbData<DelayedTestActivationTimerState>();
		}
		
		/// <summary>
		/// The three operation properties expose OperationState. ITestActivation sees the same
		/// fields as IOperationState.
		/// </summary>
		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> ResetStatisticsOperation
		{
			get { return m_resetStatisticsOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> StartTestOperation
		{
			get { return m_startTestOperation; }
		}

		public DbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.OperationState> StopTestOperation
		{
			get { return m_stopTestOperation; }
		}

		/// <summary>
		/// RunningStatus and TestStatus are separate fields, so each can be read or written without
		/// touching the other.
		/// </summary>
		public DbData<bool> RunningStatus
		{
			get { return m_runningStatus; }
		}

		public DbData<TestStatus> TestStatus
		{
			get { return m_testStatus; }
		}

		public DbData<bool> DelayedStartTimeEnable
		{
			get { return m_delayedStartTimeEnable; }
		}

		/// <summary>
		/// Seconds are counted in UTC, so the stored value does not depend on the instrument's
		/// local time zone.
		/// </summary>
		public DbData<long> DelayedStartTimeInUTCSeconds
		{
			get { return m_delayedStartTimeInUTCSeconds; }
		}

		/// <summary>
		/// Kept apart from DelayedStartTimeEnable, so arming and enabling are two separate
		/// switches.
		/// </summary>
		public DbData<bool> DelayedStartTimeArmEnable
		{
			get { return m_delayedStartTimeArmEnable; }
		}

		public DbData<bool> DelayedStopTimeEnable
		{
			get { return m_delayedStopTimeEnable; }
		}

		/// <summary>
		/// Uses the same UTC-seconds unit as DelayedStartTimeInUTCSeconds, so the two values can be
		/// compared directly.
		/// </summary>
		public DbData<long> DelayedStopTimeInUTCSeconds
		{
			get { return m_delayedStopTimeInUTCSeconds; }
		}

		public DbData<bool> DelayedStopDurationEnable
		{
			get { return m_delayedStopDurationEnable; }
		}

		/// <summary>
		/// Returned as DbDataValidRange&lt;uint&gt;, not DbData, so callers can reach the
		/// range-checking type.
		/// </summary>
		public DbDataValidRange<uint> DelayedStopDurationInSeconds
		{
			get { return m_delayedStopDurationInSeconds; }
		}

		/// <summary>
		/// Timer state is exposed in the same way as the other values and is not derived from the
		/// delayed settings in this class.
		/// </summary>
		public DbData<DelayedTestActivationTimerState> TimerState
		{
			get { return m_timerState; }
		}

		/// <summary>
		/// Explicit ITestActivation implementations from here to the end of the class. Each returns
		/// the same field as the matching public property above.
		/// </summary>
		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestActivation.ResetStatisticsOperation
		{
			get { return m_resetStatisticsOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestActivation.StartTestOperation
		{
			get { return m_startTestOperation; }
		}

		IDbData<global::Ralsanex.Protocol.Instrument.FrameworkTypes.Database.IOperationState> ITestActivation.StopTestOperation
		{
			get { return m_stopTestOperation; }
		}

		IDbData<bool> ITestActivation.RunningStatus
		{
			get { return m_runningStatus; }
		}

		IDbData<TestStatus> ITestActivation.TestStatus
		{
			get { return m_testStatus; }
		}

		IDbData<bool> ITestActivation.DelayedStartTimeEnable
		{
			get { return m_delayedStartTimeEnable; }
		}

		IDbData<long> ITestActivation.DelayedStartTimeInUTCSeconds
		{
			get { return m_delayedStartTimeInUTCSeconds; }
		}

		IDbData<bool> ITestActivation.DelayedStartTimeArmEnable
		{
			get { return m_delayedStartTimeArmEnable; }
		}

		IDbData<bool> ITestActivation.DelayedStopTimeEnable
		{
			get { return m_delayedStopTimeEnable; }
		}

		IDbData<long> ITestActivation.DelayedStopTimeInUTCSeconds
		{
			get { return m_delayedStopTimeInUTCSeconds; }
		}

		IDbData<bool> ITestActivation.DelayedStopDurationEnable
		{
			get { return m_delayedStopDurationEnable; }
		}

		/// <summary>
		/// The interface keeps the range-checked type, as IDbDataValidRange&lt;uint&gt;.
		/// </summary>
		IDbDataValidRange<uint> ITestActivation.DelayedStopDurationInSeconds
		{
			get { return m_delayedStopDurationInSeconds; }
		}

		/// <summary>
		/// Last interface member. It returns the same timer state field as TimerState.
		/// </summary>
		IDbData<DelayedTestActivationTimerState> ITestActivation.TimerState
		{
			get { return m_timerState; }
		}
	};

	/// <summary>
	/// Exception thrown when Start Time is expired when Delayed Arm Time is enabled
	/// </summary>
	[Serializable]
	public class TestTimerStartTimeExpiredException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// Parameterless constructor with no message, for callers that only need the exception
		/// type.
		/// </summary>
		public TestTimerStartTimeExpiredException()
		{
		}

		/// <summary>
		/// The message is passed unchanged to the base class.
		/// </summary>
		public TestTimerStartTimeExpiredException(string message)
			: base(message)
		{
		}

		/// <summary>
		/// Keeps the underlying exception as InnerException, so the original failure stays
		/// available.
		/// </summary>
		public TestTimerStartTimeExpiredException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Protected serialization constructor that .NET serialization uses to rebuild a
		/// [Serializable] exception. It is needed so this type can cross serialization boundaries.
		/// </summary>
		protected TestTimerStartTimeExpiredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when Stop Time is expired when Delayed Arm Time is enabled or Delayed Stop Time is enabled
	/// </summary>
	[Serializable]
	public class TestTimerStopTimeExpiredException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// Like the other timer exceptions, this one derives from
		/// NonFatalArgumentOutOfRangeException, so a handler for that base type also catches it.
		/// </summary>
		public TestTimerStopTimeExpiredException()
		{
		}

		public TestTimerStopTimeExpiredException(string message)
			: base(message)
		{
		}

		public TestTimerStopTimeExpiredException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, with the same role as in TestTimerStartTimeExpiredException.
		/// </summary>
		protected TestTimerStopTimeExpiredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when Start Time is greater than Stop Time when Delayed Start Time is enabled and Delayed Stop Time is enabled
	/// </summary>
	[Serializable]
	public class TestTimerStartGreaterThanStopTimeExpiredException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// No members beyond the constructors. The exception type itself identifies the
		/// start-after-stop case.
		/// </summary>
		public TestTimerStartGreaterThanStopTimeExpiredException()
		{
		}

		public TestTimerStartGreaterThanStopTimeExpiredException(string message)
			: base(message)
		{
		}

		public TestTimerStartGreaterThanStopTimeExpiredException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, needed for the [Serializable] attribute to work for this
		/// exception.
		/// </summary>
		protected TestTimerStartGreaterThanStopTimeExpiredException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when Duration exceeds 2 hours, currently 7200 seconds when Delayed Stop Duration is enabled
	/// </summary>
	[Serializable]
	public class TestTimerDurationExceededException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// The duration limit is not enforced in this class. It only reports a failed check.
		/// </summary>
		public TestTimerDurationExceededException()
		{
		}

		public TestTimerDurationExceededException(string message)
			: base(message)
		{
		}

		public TestTimerDurationExceededException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, passed straight to the base class.
		/// </summary>
		protected TestTimerDurationExceededException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when total Time between the current time and Stop Time exceeds 2 hours, currently 7200 seconds when Delayed Stop Time is enabled or Delayed Stop Duration is enabled
	/// </summary>
	[Serializable]
	public class TestTimerStopTimeExceededLimitException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// Like every timer exception here, this one carries only a message and an optional inner
		/// exception, with no extra data.
		/// </summary>
		public TestTimerStopTimeExceededLimitException()
		{
		}

		public TestTimerStopTimeExceededLimitException(string message)
			: base(message)
		{
		}

		public TestTimerStopTimeExceededLimitException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, passed straight to the base class.
		/// </summary>
		protected TestTimerStopTimeExceededLimitException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when a timer is enabled in GUI, but not in instrument
	/// </summary>
	[Serializable]
	public class TestTimerTimeSettingNotEnabledException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// Reports a mismatch in enable state. The constructors carry no details about which timer
		/// was affected.
		/// </summary>
		public TestTimerTimeSettingNotEnabledException()
		{
		}

		public TestTimerTimeSettingNotEnabledException(string message)
			: base(message)
		{
		}

		public TestTimerTimeSettingNotEnabledException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, passed straight to the base class.
		/// </summary>
		protected TestTimerTimeSettingNotEnabledException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}

	/// <summary>
	/// Exception thrown when an attempt to enable a delayed start, delayed stop or duration timer fails
	/// </summary>
	[Serializable]
	public class TestTimerCannotEnableException : NonFatalArgumentOutOfRangeException
	{
		/// <summary>
		/// Last of the timer exceptions, with the same four constructors as the others.
		/// </summary>
		public TestTimerCannotEnableException()
		{
		}

		public TestTimerCannotEnableException(string message)
			: base(message)
		{
		}

		public TestTimerCannotEnableException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// Serialization constructor, passed straight to the base class.
		/// </summary>
		protected TestTimerCannotEnableException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
		}
	}
}
