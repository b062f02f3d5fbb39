namespace Ralsanex.Protocol.Application.ModelServices
{
    //
    // This file contains all the enumeration string tanslation representations.
    //

    public enum FramesRateOrCount
    {
        /// <summary>
        /// These explicit numeric values may be stored or compared as numbers, so the existing
        /// values should not be renumbered.
        /// </summary>
        Rate = 0,
        Count = 1
    }

    /// <summary>
    /// Each format drops leading fields except YearMonthDay, which keeps the date and drops the
    /// time.
    /// </summary>
    public enum DateTimeFormat
    {
        YearMonthDayHourMinuteSecond = 0,
        MonthDayHourMinuteSecond = 1,
        DayHourMinuteSecond = 2,
        HourMinuteSecond = 3,
        YearMonthDay = 4,
        // The name 116's test status and test results presenters use for the full date and time.
        DateTime = YearMonthDayHourMinuteSecond,
    }

    /// <summary>
    /// Coupled and decoupled both mean both directions are active.
    /// </summary>
    public enum DirectionConfiguration
    {
        TxOnly = 0,
        RxOnly = 1,
        BothDecoupled = 2,
        BothCoupled = 3,

        // 019's alarm/error page: upstream only receives, so it injects nothing.
        Upstream = RxOnly,
        // 018's pattern organisers: both directions coupled; two receive ports and electrical loopback are configurations
        // of their own. The pattern publisher makes the round-trip delay IDs in half open loop, the configuration whose
        // report the pattern report organiser gives a round-trip delay section (both directions coupled).
        BothDirection = BothCoupled,
        DualPortsRx = 4,
        ELB = 5,
        HalfOpenLoop = BothCoupled
    }

    public enum DeliveryRate
    {
        Instant = 0,
        OneTickDelayed = 1,

        // The names 019's model distributions use for the two rates: immediate ones ship at once,
        // periodic ones with the next tick.
        Immediate = Instant,
        Imediately = Instant,
        As_Immediate = Instant,
        AsFastAsPossible = Instant,
        Fastest = Instant,
        At0 = Instant,
        None = Instant,
        SpecialRateNone = Instant,
        OnDemand = Instant,
        AsEquipmentStatus = Instant,
        Cyclic = OneTickDelayed,
        // Polling: the client database's drive detection model, which ships only at once.
        Polling = Instant,
        // Periodic: the error injection strip's global injection, a client database model.
        Periodic = Instant,
        // The names 095's report, save/load and selection presenters use; their client models
        // (drive detection, file management) ship at once, as the client database allows only that.
        Once = Instant,
        EveryChange = Instant,
        AlwaysAvailable = Instant,
        OnFrame = Instant,
        // 095's report logo and details presenters order client database models at it.
        Ft1PeriodTable = Instant,
        LowestPriority = Instant,
        // 116's presenters and controllers: statistics follow the tick; settings, the logger and
        // changes to the shown range ship at once (Normal, the default rate: the logger controller
        // orders the client database's logger settings at it).
        Normal = Instant,
        Specific = OneTickDelayed,
        SlowSpecific = OneTickDelayed,
        Frequent = OneTickDelayed,
        High = Instant,
        Cached = Instant,
        OnModification = Instant,
        // 112's criteria monitor: delivered before the models it registers next.
        AsFirst = Instant,
        // 018 pattern and 059 performance monitoring presenters: configurations, injections and alarms ship at once,
        // statistics with the tick.
        AsResolved = Instant,
        DataChange = Instant,
        EventDriven = Instant,
        OnChange = Instant,
        Realtime = Instant,
        Max = Instant,
        Manual = Instant,
        OnSystemIdle = Instant,
        UiSlow = OneTickDelayed,
        Period = OneTickDelayed,
        Slow = OneTickDelayed,
        Seconds_1 = OneTickDelayed,
        PerSecond = OneTickDelayed,
        Low = OneTickDelayed,
        FastSpeed = OneTickDelayed,
        // 018's pattern presenter: with the tick.
        PerSecond0 = OneTickDelayed,
        // 107 SONET/SDH presenters: settings, injections, alarms and changes ship at once; periodic refreshes with the tick.
        A = Instant,
        ASAP = Instant,
        Asynchronous = Instant,
        Busy = Instant,
        Configuration = Instant,
        Controlled = Instant,
        EveryTime = Instant,
        FirstTimeUiUpdate = Instant,
        FollowingRestartIdentification = Instant,
        InstantaneousChanges = Instant,
        OnAfterMeasurement = Instant,
        OnBeforeMeasurementForChange = Instant,
        OnUpdate = Instant,
        OnceAtStartup = Instant,
        OptionalTrigger = Instant,
        PerPresentation = Instant,
        PersistReference = Instant,
        Synchronous = Instant,
        Unlimited = Instant,
        // The BERT summary's rate, for its statistics and its client database frequency and bit error injection alike.
        Fast = Instant,
        // The trace label setup page's rate, for its instrument models and its client database padding settings alike.
        EVERY_VERTICAL_RETRACE = Instant,
        Constant = OneTickDelayed,
        Every1 = OneTickDelayed,
        Every1Cycle = OneTickDelayed,
        EveryUiUpdateInterval = OneTickDelayed,
        OnEveryInterval = OneTickDelayed,
        OnEveryInvalidationEvent = Instant,
        OneHz = OneTickDelayed,
        REFRESH = OneTickDelayed,
        Regular = OneTickDelayed,
        SldRate = OneTickDelayed,
        // 052 telecom presenters: setups, injections, verdict settings and changes ship at once; statistics and the
        // BERT summary counters with the tick.
        ALWAYS = Instant,
        Always = Instant,
        Any = Instant,
        Change = Instant,
        EveryDelivery = Instant,
        EveryShipment = Instant,
        EveryUpdate = Instant,
        ExceptionalTopPriority = Instant,
        FastCall = Instant,
        Faster = Instant,
        HIGH = Instant,
        Imediate = Instant,
        ImmediateSynchronous = Instant,
        Initially = Instant,
        ModelConnected = Instant,
        NeverSkip = Instant,
        NoDelivery = Instant,
        NoThrottle = Instant,
        OnConnect = Instant,
        OnEveryChange = Instant,
        OnceOnOperationCompletedAsync = Instant,
        RealTime = Instant,
        Reset = Instant,
        SameShipment = Instant,
        Targeted = Instant,
        WhenChanged = Instant,
        WhenReceiveNotifyReceived = Instant,
        WhenReceived = Instant,
        WheneverModelIsDistributed = Instant,
        WheneverReceived = Instant,
        Medium = Instant,
        Serial = Instant,
        // 052's test configuration report section orders a client database model (pass/fail verdict settings) at it.
        Deferred = Instant,
        DueNextDistributionCycle = OneTickDelayed,
        Pretty = OneTickDelayed,
        Slowest = OneTickDelayed,
        Statistics = OneTickDelayed
    }
}
