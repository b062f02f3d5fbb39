namespace Ralsanex.Protocol.Client.TestCaseHandler
{
	using System;
	using System.Collections.Generic;
	using Ralsanex.Protocol.Application.FrameworkTypes;
	using Ralsanex.Protocol.Application.ModelServices;
	using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;

	/// <summary>
	/// Implementation of <see cref="IDbTestTimerCtrl" />.
	/// </summary>
	public class DbTestTimerCtrl : DbModelObjectController<IDbTestTimerDependencyProvider, IDbTestTimer, DbTestTimer>, IDbTestTimerCtrl
	{
		/// <summary>
		/// Seconds in one hour, the base for every preset. FifteenMinutes is 3600 / 4 = 900 and
		/// SevenDays is 3600 * 168 = 604800.
		/// </summary>
		const uint Hour = 3600;
		readonly bool m_includeDisabledInDurationPresets;
		IDbTestTimerDependencyProvider m_testTimerDependencyProvider;
		ITestActivation m_lastTestActivation;

		/// <summary>
		/// Each preset maps to its stop duration in seconds. SetStopDuration reads this map in
		/// reverse to find the preset for an incoming duration, so every value here must stay
		/// distinct. The DurationPreset setter reads it forward.
		/// </summary>
		Dictionary<TestTimerDurationPreset, uint> m_presetSecondValues = new Dictionary<TestTimerDurationPreset, uint>
		                                                                 {
		                                                                 	{TestTimerDurationPreset.FifteenMinutes, Hour / 4},
		                                                                 	{TestTimerDurationPreset.OneHour, Hour},
		                                                                 	{TestTimerDurationPreset.TwoHours, Hour * 2},
		                                                                 	{TestTimerDurationPreset.FourHours, Hour * 4},
		                                                                 	{TestTimerDurationPreset.SixHours, Hour * 6},
		                                                                 	{TestTimerDurationPreset.TwelveHours, Hour * 12},
		                                                                 	{TestTimerDurationPreset.TwentyFourHours, Hour * 24},
		                                                                 	{TestTimerDurationPreset.SeventyTwoHours, Hour * 72},
		                                                                 	{TestTimerDurationPreset.SevenDays, Hour * 168}
		                                                                 };

		/// <summary>
		/// Initializes a new instance of the <see cref="DbTestTimerCtrl"/> class.
		/// </summary>
		/// <param name="modelDistributionManager">The model distribution manager.</param>
		/// <param name="modelID">The model ID.</param>
		/// <param name="binaryFormatter">The binary formatter.</param>
		/// <param name="persistencyDescription">The persistency description.</param>
		/// <param name="clientDbManager">The client db manager.</param>
		/// <param name="includeDisabledInDurationPresets">Determines whether or not to include the Disabled state as a Duration Preset.
		/// If not included, it must be dealt with via the DelayedStopDurationEnable setter/getter properties.</param>
		public DbTestTimerCtrl(IModelDistributionManagerFactory modelDistributionManager, Instrument.DatabaseTypes.IDbObjectID modelID, Instrument.DatabaseTypes.IDbObjectBinaryFormatter<DbTestTimer> binaryFormatter, IDbObjectPersistencyDescription persistencyDescription, IClientDbManager clientDbManager, bool includeDisabledInDurationPresets)
			: base(modelDistributionManager, modelID, binaryFormatter, persistencyDescription, clientDbManager)
		{
			// When this is false, Disabled is never offered as a preset. A switched-off duration
			// is then shown by setting the preset field's state to Unavailable.
			m_includeDisabledInDurationPresets = includeDisabledInDurationPresets;
		}

		/// <summary>
		/// Called when [application connect models].
		/// </summary>
		/// <param name="dependenciesProvider">The dependencies provider.</param>
		protected override void OnApplicationConnectModels(IDbTestTimerDependencyProvider dependenciesProvider)
		{
			m_testTimerDependencyProvider = dependenciesProvider;
			// Every change to the test activation is delivered immediately to
			// TestActivationReceivedHandler, which copies it into this model.
			ModelDistributionOrder.Add(Distribution.Of(m_testTimerDependencyProvider.TestActivationID).To(TestActivationReceivedHandler).At(DeliveryRate.Instant));
		}

		/// <summary>
		/// Called when [application disconnect models].
		/// </summary>
		protected override void OnApplicationDisconnectModels()
		{
			// Every setter checks for null here, so user changes made after disconnect are
			// dropped.
			m_testTimerDependencyProvider = null;
		}

		/// <summary>
		/// Initialize the model to some default values
		/// </summary>
		protected override void InitializeModelToDefault()
		{
		}

		#region Distributed Model Handlers

		/// <summary>
		/// Indicates some data was received from another application's distribution.
		/// </summary>
		/// <param name="modelID">Identifier indicating which data model has received some data.</param>
		/// <param name="dataModel">Object being distributed, i.e. the structure of this application's own data model whose some instance values were received from another application.</param>
		void TestActivationReceivedHandler(IModelID modelID, Instrument.DatabaseTypes.IDbObject dataModel)
		{
			// The last activation is kept so the date and time setters can rebuild a full
			// timestamp by changing only one half of it.
			ITestActivation activation = dataModel as ITestActivation;
			m_lastTestActivation = activation;

			Model.ResetStatisticsOperation.State = activation.ResetStatisticsOperation.State;
			Model.ResetStatisticsOperation.Value.CloneFrom(activation.ResetStatisticsOperation.Value);

			Model.StartTestOperation.State = activation.StartTestOperation.State;
			Model.StartTestOperation.Value.CloneFrom(activation.StartTestOperation.Value);

			Model.StopTestOperation.State = activation.StopTestOperation.State;
			Model.StopTestOperation.Value.CloneFrom(activation.StopTestOperation.Value);

			Model.RunningStatus.State = activation.RunningStatus.State;
			Model.RunningStatus.Value = activation.RunningStatus.Value;

			Model.TestStatus.State = activation.TestStatus.State;
			Model.TestStatus.Value = activation.TestStatus.Value;

			Model.DelayedStartTimeEnable.State = activation.DelayedStartTimeEnable.State;
			Model.DelayedStartTimeEnable.Value = activation.DelayedStartTimeEnable.Value;

			Model.DelayedStartTimeInUTCSeconds.State = activation.DelayedStartTimeInUTCSeconds.State;
			// The time field holds only the seconds since local midnight. For example, 14:30:05
			// local becomes 52205.
			Model.DelayedStartTimeInUTCSeconds.Value = (long)activation.DelayedStartTimeInUTCSeconds.Value.ToInstrumentDateTime().ToLocalTime().TimeOfDay.TotalSeconds;

			Model.DelayedStartDateInUTCSeconds.State = activation.DelayedStartTimeInUTCSeconds.State;
			// The date field holds the whole local timestamp. It comes from the same source as the
			// time field and takes the same state.
			Model.DelayedStartDateInUTCSeconds.Value = activation.DelayedStartTimeInUTCSeconds.Value.ToInstrumentDateTime().ToLocalTime().ToInstrumentTimestamp();

			Model.DelayedStartTimeArmEnable.State = activation.DelayedStartTimeArmEnable.State;
			Model.DelayedStartTimeArmEnable.Value = activation.DelayedStartTimeArmEnable.Value;

			Model.DelayedStopTimeEnable.State = activation.DelayedStopTimeEnable.State;
			Model.DelayedStopTimeEnable.Value = activation.DelayedStopTimeEnable.Value;

			Model.DelayedStopTimeInUTCSeconds.State = activation.DelayedStopTimeInUTCSeconds.State;
			Model.DelayedStopTimeInUTCSeconds.Value = (long)activation.DelayedStopTimeInUTCSeconds.Value.ToInstrumentDateTime().ToLocalTime().TimeOfDay.TotalSeconds;

			Model.DelayedStopDateInUTCSeconds.State = activation.DelayedStopTimeInUTCSeconds.State;
			Model.DelayedStopDateInUTCSeconds.Value = activation.DelayedStopTimeInUTCSeconds.Value.ToInstrumentDateTime().ToLocalTime().ToInstrumentTimestamp();

			Model.TimerState.State = activation.TimerState.State;
			Model.TimerState.Value = activation.TimerState.Value;

			// The available presets are filled in only while the available list is still empty.
			if (Model.DurationPreset.AvailableList.Count == 0)
			{
				if (m_includeDisabledInDurationPresets)
				{
					Model.DurationPreset.AvailableList.Add(TestTimerDurationPreset.Disabled);
				}

				// This order is the order the presets are offered in, with UserDefined last.
				Model.DurationPreset.AvailableList.AddRange(new[]
				                                            {
				                                            	TestTimerDurationPreset.FifteenMinutes, TestTimerDurationPreset.OneHour,
				                                            	TestTimerDurationPreset.TwoHours, TestTimerDurationPreset.FourHours,
				                                            	TestTimerDurationPreset.SixHours, TestTimerDurationPreset.TwelveHours,
				                                            	TestTimerDurationPreset.TwentyFourHours, TestTimerDurationPreset.SeventyTwoHours,
				                                            	TestTimerDurationPreset.SevenDays, TestTimerDurationPreset.UserDefined
				                                            }
				                                  );
			}

			// This runs after the available list is filled, so the preset it picks is one the list
			// offers.
			SetStopDuration(activation.DelayedStopDurationEnable, activation.DelayedStopDurationInSeconds);

			// The change is raised once, after every field has been copied.
			RaiseObjectChanged();
		}

		void SetStopDuration(Instrument.DatabaseTypes.IDbData<bool> durationEnabled, Instrument.DatabaseTypes.IDbDataValidRange<uint> durationInSeconds)
		{
			// The current preset is read before any field changes. If the user chose UserDefined,
			// that choice is kept even when an incoming duration matches a preset.
			TestTimerDurationPreset presetValue = Model.DurationPreset.Value == default(TestTimerDurationPreset) ? TestTimerDurationPreset.Disabled : Model.DurationPreset.Value;

			Model.DelayedStopDurationEnable.State = durationEnabled.State; //need the state here
			Model.DelayedStopDurationEnable.Value = durationEnabled.Value;

			// Only NotAvailable and Available carry a usable value. Any other state resets the
			// preset and the user-defined value.
			if (durationEnabled.State == Instrument.DatabaseTypes.DataState.Unavailable || durationEnabled.State == Instrument.DatabaseTypes.DataState.Editable)
			{
				if (!durationEnabled.Value)
				{
					// When Disabled is not a preset, the whole field is disabled and the preset is
					// set back to its default.
					Model.DurationPreset.State = m_includeDisabledInDurationPresets ? durationEnabled.State : Instrument.DatabaseTypes.DataState.Unavailable;
					Model.DurationPreset.Value = m_includeDisabledInDurationPresets ? TestTimerDurationPreset.Disabled : default(TestTimerDurationPreset);
					Model.UserDefinedDelayedStopDurationInSeconds.State = Instrument.DatabaseTypes.DataState.Unavailable; //ensure to disable the disabled items
					Model.UserDefinedDelayedStopDurationInSeconds.Value = 0; //ensure to disable the disabled items
				}
				else
				{
					Model.DurationPreset.State = durationInSeconds.State;

					if (durationInSeconds.State == Instrument.DatabaseTypes.DataState.Unavailable || durationInSeconds.State == Instrument.DatabaseTypes.DataState.Editable)
					{
						TestTimerDurationPreset foundPreset;

						// For example, 3600 seconds shows as OneHour, unless UserDefined is
						// already selected. A value with no preset, such as 5400, shows as
						// UserDefined.
						if (m_presetSecondValues.TryGetKey(durationInSeconds.Value, out foundPreset) && presetValue != TestTimerDurationPreset.UserDefined)
						{
							//this is a pre-defined preset value
							Model.DurationPreset.Value = foundPreset;
							Model.UserDefinedDelayedStopDurationInSeconds.State = Instrument.DatabaseTypes.DataState.Unavailable; //ensure to disable the disabled items
							Model.UserDefinedDelayedStopDurationInSeconds.Value = 0; //ensure to disable the disabled items
						}
						else
						{
							//this is a user defined value
							Model.DurationPreset.Value = TestTimerDurationPreset.UserDefined;
							Model.UserDefinedDelayedStopDurationInSeconds.State = durationInSeconds.State;
							Model.UserDefinedDelayedStopDurationInSeconds.Value = durationInSeconds.Value;
						}
					}
					else //default values
					{
						// No usable duration is available, so the user-defined field just takes
						// the preset's state.
						Model.UserDefinedDelayedStopDurationInSeconds.State = Model.DurationPreset.State;
					}
				}
			}
			else //default values
			{
				// Any other enable state clears the preset and zeroes the user-defined value, and
				// both take the duration's state.
				Model.DurationPreset.Value = default(TestTimerDurationPreset);
				Model.DurationPreset.State = durationInSeconds.State;
				Model.UserDefinedDelayedStopDurationInSeconds.State = durationInSeconds.State;
				Model.UserDefinedDelayedStopDurationInSeconds.Value = 0;
			}
		}
		#endregion Distributed Model Handlers

		#region IDbTestTimerCtrl

		/// <summary>
		/// Sets the delayed start time enable.
		/// </summary>
		/// <value>The delayed start time enable.</value>
		public bool DelayedStartTimeEnable
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStartTimeEnable = value;
				}
			}
		}

		/// <summary>
		/// Sets the delayed start time in UTC seconds.
		/// </summary>
		/// <value>The delayed start time in UTC seconds.</value>
		public long DelayedStartTimeInUTCSeconds
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					// Keeps the date from the last activation and replaces only the time of day.
					// Only hours, minutes and seconds are used, so 90000 seconds gives 01:00:00 on
					// the same date.
					DateTime currDate = m_lastTestActivation.DelayedStartTimeInUTCSeconds.Value.ToInstrumentDateTime().Date;
					TimeSpan interval = TimeSpan.FromSeconds(value);
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStartTimeInUTCSeconds = currDate.Add(new TimeSpan(interval.Hours, interval.Minutes, interval.Seconds)).ToInstrumentTimestamp();
				}
			}
		}

		/// <summary>
		/// Sets the delayed start date in UTC seconds.
		/// </summary>
		/// <value>The delayed start date in UTC seconds.</value>
		public long DelayedStartDateInUTCSeconds
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					// Keeps the time of day from the last activation and replaces only the date.
					DateTime currDate = value.ToInstrumentDateTime().Date;
					TimeSpan currTime = m_lastTestActivation.DelayedStartTimeInUTCSeconds.Value.ToInstrumentDateTime().TimeOfDay;
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStartTimeInUTCSeconds = currDate.Add(new TimeSpan(currTime.Hours, currTime.Minutes, currTime.Seconds)).ToInstrumentTimestamp();
				}
			}
		}

		/// <summary>
		/// Sets the delayed start time arm enable.
		/// </summary>
		/// <value>The delayed start time arm enable.</value>
		public bool DelayedStartTimeArmEnable
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStartTimeArmEnable = value;
				}
			}
		}

		/// <summary>
		/// Sets the delayed stop time enable.
		/// </summary>
		/// <value>The delayed stop time enable.</value>
		public bool DelayedStopTimeEnable
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopTimeEnable = value;
				}
			}
		}

		/// <summary>
		/// Sets the delayed stop time in UTC seconds.
		/// </summary>
		/// <value>The delayed stop time in UTC seconds.</value>
		public long DelayedStopTimeInUTCSeconds
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					// Keeps the stop date from the last activation and replaces only the time of
					// day. Whole days in the value are dropped in the same way as for the start
					// time.
					DateTime currDate = m_lastTestActivation.DelayedStopTimeInUTCSeconds.Value.ToInstrumentDateTime().Date;
					TimeSpan interval = TimeSpan.FromSeconds(value);
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopTimeInUTCSeconds = currDate.Add(new TimeSpan(interval.Hours, interval.Minutes, interval.Seconds)).ToInstrumentTimestamp();
				}
			}
		}

		/// <summary>
		/// Sets the delayed stop date in UTC seconds.
		/// </summary>
		/// <value>The delayed stop date in UTC seconds.</value>
		public long DelayedStopDateInUTCSeconds
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					// Keeps the stop time of day from the last activation and replaces only the
					// date.
					DateTime currDate = value.ToInstrumentDateTime().Date;
					TimeSpan currTime = m_lastTestActivation.DelayedStopTimeInUTCSeconds.Value.ToInstrumentDateTime().TimeOfDay;
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopTimeInUTCSeconds = currDate.Add(new TimeSpan(currTime.Hours, currTime.Minutes, currTime.Seconds)).ToInstrumentTimestamp();
				}
			}
		}

		/// <summary>
		/// Sets the delayed stop duration enable.
		/// </summary>
		/// <value>The delayed stop duration enable.</value>
		public bool DelayedStopDurationEnable
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationEnable = value;
				}
			}
		}

		/// <summary>
		/// Sets the user defined delayed stop duration in seconds.
		/// </summary>
		/// <value>The user defined delayed stop duration in seconds.</value>
		public uint UserDefinedDelayedStopDurationInSeconds
		{
			set
			{
				if (m_testTimerDependencyProvider != null)
				{
					m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationInSeconds = value;
				}
			}
		}

		/// <summary>
		/// Sets the Duration Preset.
		/// </summary>
		/// <value>The Duration Preset.</value>
		public TestTimerDurationPreset DurationPreset
		{
			set
			{
				// Choosing the preset that is already set sends nothing to the test activation.
				if (Model.DurationPreset.Value != value)
				{
					// The model is updated even when no provider is connected. In that case
					// nothing is sent.
					Model.DurationPreset.Value = value;

					if (m_testTimerDependencyProvider != null)
					{
						#region Set the duration enable and desired value based on the selected preset
						switch (value)
						{
							case TestTimerDurationPreset.Disabled:
								m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationEnable = false;
								break;
							case TestTimerDurationPreset.UserDefined:
								m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationEnable = true;
								// UserDefined starts at 1 second until the user enters their own
								// value.
								m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationInSeconds = 1;
								break;
							case TestTimerDurationPreset.FifteenMinutes:
							case TestTimerDurationPreset.OneHour:
							case TestTimerDurationPreset.TwoHours:
							case TestTimerDurationPreset.FourHours:
							case TestTimerDurationPreset.SixHours:
							case TestTimerDurationPreset.TwelveHours:
							case TestTimerDurationPreset.TwentyFourHours:
							case TestTimerDurationPreset.SeventyTwoHours:
							case TestTimerDurationPreset.SevenDays:
								m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationEnable = true;
								m_testTimerDependencyProvider.TestActivationCtrl.DelayedStopDurationInSeconds = m_presetSecondValues[value];
								break;
							default:
								// Any preset not listed above is rejected after the model has
								// already taken it.
								throw new InvalidOperationException(string.Format("Specified value '{0}' is not a valid Test Activation Duration Preset", value));
						}
						#endregion Set the duration enable and desired value based on the selected preset
					}
				}
			}
		}
		#endregion IDbTestTimerCtrl
	}
}
