/*
 * Binds the test timer settings screen to a timer control model in both directions. Registration
 * creates ten item presenters, one per view control. Each presenter gets a callback that writes
 * the user's edit straight to the matching property of the provider's TestTimerCtrl. Connecting
 * models subscribes to the timer model, so each update it receives is pushed into those same
 * presenters for display. The presenters must exist before a model update arrives, because the
 * handler dereferences them. Disconnecting the view drops all ten presenters.
 */
using System;

using Ralsanex.Protocol.Application.Core;
using Ralsanex.Protocol.Application.ModelServices;
using Ralsanex.Protocol.Client.TestCaseHandler.Properties;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication;
using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Kernos.UI.Framework.Controls;
using Ralsanex.Kernos.UI.Framework.TextInput;

namespace Ralsanex.Protocol.Client.TestCaseHandler
{
  public class TestTimerPresenter : DbModelApplicationViewPresenter
  {
    /// <summary>
    /// The view supplies the controls the presenters wrap. The provider supplies both the
    /// TestTimerCtrl that edits are written to and the model ID used to subscribe.
    /// </summary>
    private readonly ITestTimerView m_testOperationTimerView;
    private readonly ITestTimerModelProvider m_testTimerModelProvider;

    /// <summary>
    /// The delayed start date and start time are edited by separate presenters, each writing its
    /// own property; the stop date and stop time are split the same way.
    /// </summary>
    private IDbDataDateTimeViewItemPresenter m_delayedStartDatePresenter;
    private IDbDataValueTextViewItemPresenter m_delayedStartTimePresenter;
    private IDbDataDateTimeViewItemPresenter m_delayedStopDatePresenter;
    private IDbDataValueTextViewItemPresenter m_delayedStopTimePresenter;
    private IDbDataValueTextViewItemPresenter m_userDefinedDurationPresenter;
    private IDbDataValidListViewItemPresenter<TestTimerDurationPreset> m_durationPresenter;
    private IDbDataBoolBooleanViewItemPresenter m_startTimeEnabledPresenter;
    private IDbDataBoolBooleanViewItemPresenter m_stopTimeEnabledPresenter;
    private IDbDataBoolBooleanViewItemPresenter m_durationEnabledPresenter;
    private IDbDataBoolBooleanViewItemPresenter m_armEnabledPresenter;

    public TestTimerPresenter(ITestTimerView testOperationTimerView, ITestTimerModelProvider testTimerModelProvider, IModelDistributionManagerFactory modelDistributionManager, IViewItemPresenterFactory viewItemPresenterFactory)
      : base(testOperationTimerView, modelDistributionManager, viewItemPresenterFactory)
    {
      Guard.ThrowIfParamNull(testOperationTimerView, "testOperationTimerView");
      Guard.ThrowIfParamNull(testTimerModelProvider, "testTimerModelProvider");

      m_testOperationTimerView = testOperationTimerView;
      m_testTimerModelProvider = testTimerModelProvider;
    }

    /// <summary>
    /// The base class calls this hook; it builds and registers every presenter the model handler
    /// later uses.
    /// </summary>
    protected override void OnRegisterViewItemPresenter()
    {
      RegisterViewItemPresenters();
    }

    /// <summary>
    /// Left empty; every view control is bound during presenter registration.
    /// </summary>
    protected override void OnApplicationConnectView()
    {
    }

    protected override void OnApplicationConnectModels()
    {
      ConnectModels();
    }

    protected override void OnApplicationDisconnectModels()
    {
      DisconnectModels();
    }

    protected override void OnApplicationDisconnectView()
    {
      DisconnectView();
    }

    public void RegisterViewItemPresenters()
    {
      // Each enable checkbox writes its flag to the control. The arm checkbox instead goes through
      // OnTimerStatusChanged, where the control can reject the change.
      m_startTimeEnabledPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_testOperationTimerView.StartTimeEnabled, OnStartTimeStatusChanged);
      m_stopTimeEnabledPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_testOperationTimerView.StopTimeEnabled, OnStopTimeStatusChanged);
      m_durationEnabledPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_testOperationTimerView.DurationEnabled, OnDurationStatusChanged);
      m_armEnabledPresenter = ViewItemPresenterFactory.CreateDbDataBoolBooleanViewItemPresenter(m_testOperationTimerView.ArmEnabled, OnTimerStatusChanged);
      // Dates use a DateTime translator and times a TimeSpan translator. Both hand back Int64
      // values that are stored in separate date and time properties.
      m_delayedStartDatePresenter = ViewItemPresenterFactory.CreateDbDataDateTimeViewItemPresenter(m_testOperationTimerView.StartDate, new ValueTranslatorDateTime(), OnDelayedStartDateChanged);
      m_delayedStartTimePresenter = ViewItemPresenterFactory.CreateDbDataTimeSpanLongTextViewItemPresenter(m_testOperationTimerView.StartTime,
          OnDelayedStartTimeChanged,
          new ValueTranslatorTimeSpan(false),
          LanguageResources.EnterStartTime,
          TimeFormatType.HoursMinutesSeconds,
          InputManagerCreatorHelper.CreateTimeSpanLongTextInputManager);
      m_delayedStopDatePresenter = ViewItemPresenterFactory.CreateDbDataDateTimeViewItemPresenter(m_testOperationTimerView.StopDate, new ValueTranslatorDateTime(), OnDelayedStopDateChanged);
      m_delayedStopTimePresenter = ViewItemPresenterFactory.CreateDbDataTimeSpanLongTextViewItemPresenter(m_testOperationTimerView.StopTime,
        OnDelayedStopTimeChanged,
        new ValueTranslatorTimeSpan(false),
        LanguageResources.EnterStopTime,
        TimeFormatType.HoursMinutesSeconds,
        InputManagerCreatorHelper.CreateTimeSpanLongTextInputManager);
      // The user-defined duration reaches its callback as a UInt32, which is stored in the
      // control's duration-in-seconds property.
      m_userDefinedDurationPresenter = ViewItemPresenterFactory.CreateDbDataTimeSpanUintTextViewItemPresenter(m_testOperationTimerView.UserDefinedDuration,
        OnUserDefinedDurationChanged,
        new ValueTranslatorUintForTimeSpan(TimeDurationFormat.HoursMinutesSeconds),
        LanguageResources.EnterUserDefinedDuration,
        TimeFormatType.HoursMinutes,
        InputManagerCreatorHelper.CreateTimeSpanUintTextInputManager);
      // The choices come from the reference list of ValidListReferenceTestTimerDuration, and the
      // selected preset is passed on as a TestTimerDurationPreset.
      m_durationPresenter = ViewItemPresenterFactory.CreateDbDataValidListViewItemPresenter(m_testOperationTimerView.Duration,
        new ValidListReferenceTestTimerDuration(false).ReferenceList,
        OnDurationChanged);
      // Each enable checkbox is linked to the text item it governs, so that item's state is tied
      // to the checkbox.
      m_durationEnabledPresenter.LinkStateDependantViewItem(m_testOperationTimerView.DurationTextViewItem);
      m_startTimeEnabledPresenter.LinkStateDependantViewItem(m_testOperationTimerView.StartDateTimeTextViewItem);
      m_stopTimeEnabledPresenter.LinkStateDependantViewItem(m_testOperationTimerView.StopDateTimeTextViewItem);

      // The base class manages only the presenters registered here, and all ten created above are
      // registered.
      RegisterViewItemPresenter(m_startTimeEnabledPresenter);
      RegisterViewItemPresenter(m_stopTimeEnabledPresenter);
      RegisterViewItemPresenter(m_durationEnabledPresenter);
      RegisterViewItemPresenter(m_durationPresenter);
      RegisterViewItemPresenter(m_delayedStartDatePresenter);
      RegisterViewItemPresenter(m_delayedStartTimePresenter);
      RegisterViewItemPresenter(m_delayedStopDatePresenter);
      RegisterViewItemPresenter(m_delayedStopTimePresenter);
      RegisterViewItemPresenter(m_userDefinedDurationPresenter);
      RegisterViewItemPresenter(m_armEnabledPresenter);
    }

    /// <summary>
    /// After this, RegisterViewItemPresenters must run again before
    /// TestOperationTimerReceivedHandler can use the presenters without dereferencing null.
    /// </summary>
    public void DisconnectView()
    {
      m_startTimeEnabledPresenter = null;
      m_stopTimeEnabledPresenter = null;
      m_durationEnabledPresenter = null;
      m_durationPresenter = null;
      m_delayedStartDatePresenter = null;
      m_delayedStartTimePresenter = null;
      m_delayedStopDatePresenter = null;
      m_delayedStopTimePresenter = null;
      m_userDefinedDurationPresenter = null;
      m_armEnabledPresenter = null;
    }

    public void ConnectModels()
    {
      // Subscribes with instant delivery, so every update for the timer model ID goes to
      // TestOperationTimerReceivedHandler.
      ModelDistributionOrder.Add(
        Distribution.Of(m_testTimerModelProvider.TestTimerCtrlModelID).To(TestOperationTimerReceivedHandler).At(DeliveryRate.Instant));
    }

    private void TestOperationTimerReceivedHandler(IModelID modelid, IDbObject dataModel)
    {
      // A direct cast: if the distributed model does not implement IDbTestTimer, this throws
      // InvalidCastException.
      IDbTestTimer testTimer = (IDbTestTimer) dataModel;

      // Copies each model field into its presenter, in the opposite direction to the change
      // callbacks below, which write user edits to the control.
      m_armEnabledPresenter.SetDbData(testTimer.DelayedStartTimeArmEnable);
      m_startTimeEnabledPresenter.SetDbData(testTimer.DelayedStartTimeEnable);
      m_stopTimeEnabledPresenter.SetDbData(testTimer.DelayedStopTimeEnable);
      m_durationEnabledPresenter.SetDbData(testTimer.DelayedStopDurationEnable);
      m_durationPresenter.SetDbData(testTimer.DurationPreset);
      m_userDefinedDurationPresenter.SetDbData(testTimer.UserDefinedDelayedStopDurationInSeconds);
      m_delayedStartDatePresenter.SetDbData(testTimer.DelayedStartDateInUTCSeconds);
      m_delayedStartTimePresenter.SetDbData(testTimer.DelayedStartTimeInUTCSeconds);
      m_delayedStopDatePresenter.SetDbData(testTimer.DelayedStopDateInUTCSeconds);
      m_delayedStopTimePresenter.SetDbData(testTimer.DelayedStopTimeInUTCSeconds);
    }

    public void DisconnectModels()
    {
    }

    /// <summary>
    /// Each change handler writes the edited value straight to the control property. The presenter
    /// keeps no copy, so the model holds the only value.
    /// </summary>
    private void OnDurationChanged(TestTimerDurationPreset args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DurationPreset = args;
    }

    private void OnUserDefinedDurationChanged(UInt32 args)
    {
      m_testTimerModelProvider.TestTimerCtrl.UserDefinedDelayedStopDurationInSeconds = args;
    }

    /// <summary>
    /// The stop time and stop date reach the control as separate Int64 properties, just as they
    /// were split in the view.
    /// </summary>
    private void OnDelayedStopTimeChanged(Int64 args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStopTimeInUTCSeconds = args;
    }

    private void OnDelayedStopDateChanged(Int64 args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStopDateInUTCSeconds = args;
    }

    private void OnDelayedStartTimeChanged(Int64 args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStartTimeInUTCSeconds = args;
    }

    private void OnDelayedStartDateChanged(Int64 args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStartDateInUTCSeconds = args;
    }

    /// <summary>
    /// Enable flags are written without a try block, unlike the arm flag handled in
    /// OnTimerStatusChanged.
    /// </summary>
    private void OnStopTimeStatusChanged(bool args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStopTimeEnable = args;
    }

    private void OnStartTimeStatusChanged(bool args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStartTimeEnable = args;
    }

    private void OnDurationStatusChanged(bool args)
    {
      m_testTimerModelProvider.TestTimerCtrl.DelayedStopDurationEnable = args;
    }

    /// <summary>
    /// The arm value written is the value passed in, so the control receives the flag the
    /// presenter supplies.
    /// </summary>
    private void OnTimerStatusChanged(bool args)
    {
      // Setting the arm flag is where the control reports invalid timer settings. Each of the
      // seven listed exception types is shown as a validation message and goes no further; any
      // other exception propagates to the caller.
      try
      {
        m_testTimerModelProvider.TestTimerCtrl.DelayedStartTimeArmEnable = args;
      }
      catch (TestTimerStartTimeExpiredException)
      {
        MessageBox.ShowWithKeypadNavigation(LanguageResources.StartTimeExpired, LanguageResources.ValidationError);
      }
      catch (TestTimerStopTimeExpiredException)
      {
        MessageBox.ShowWithKeypadNavigation(LanguageResources.StopTimeExpired, LanguageResources.ValidationError);
      }
      catch (TestTimerStartGreaterThanStopTimeExpiredException)
      {
        // This type is reported with the message that the start is later than the stop time.
        MessageBox.ShowWithKeypadNavigation(LanguageResources.StartGreaterThanStopTime, LanguageResources.ValidationError);
      }
      catch (TestTimerDurationExceededException)
      {
        MessageBox.ShowWithKeypadNavigation(LanguageResources.DurationExceeded, LanguageResources.ValidationError);
      }
      catch (TestTimerStopTimeExceededLimitException)
      {
        MessageBox.ShowWithKeypadNavigation(LanguageResources.StopTimeExceededLimit, LanguageResources.ValidationError);
      }
      catch (TestTimerTimeSettingNotEnabledException)
      {
        // The arm is refused because a required time setting is not enabled, and the user is told
        // so instead of the change being applied.
        MessageBox.ShowWithKeypadNavigation(LanguageResources.TimeSettingNotEnabled, LanguageResources.ValidationError);
      }
      catch (TestTimerCannotEnableException)
      {
        MessageBox.ShowWithKeypadNavigation(LanguageResources.CannotEnable, LanguageResources.ValidationError);
      }
    }
  }
}
