namespace Ralsanex.Kernos.Trial
{
    /// <summary>
    /// State of a named trial as the application sees it. No member is 0: callers keep 0 as "not read yet".
    /// </summary>
    public enum TrialState
    {
        /// <summary>The licensing service holds no trial under this name.</summary>
        NotExisting = 1,

        /// <summary>The unit runs without licence protection.</summary>
        ProtectionOff = 2,

        /// <summary>The licensing service refuses the trial to this unit.</summary>
        OptionNotLicensed = 3,

        /// <summary>The trial exists and has not been started.</summary>
        Starting = 4,

        /// <summary>The trial has been started and its days are counting.</summary>
        DaysCounting = 5,

        /// <summary>The trial period is over (or the system date was set back).</summary>
        Expired = 6
    }
}
