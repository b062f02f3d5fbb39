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

        // 018's pattern organisers: two receive ports and electrical loopback are configurations of their own.
        DualPortsRx = 4,
        ELB = 5
    }

    public enum DeliveryRate
    {
        Instant = 0,
        OneTickDelayed = 1
    }
}
