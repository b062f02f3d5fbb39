namespace Ralsanex.Catalog
{
    /// <summary>
    /// Different Led's Id
    /// </summary>
    public enum LedId
    {
        /// <summary>
        ///  Led that light on alarm; connector A1
        /// </summary>
        A1Alarm,
        /// <summary>
        ///  Led that light executing test; connector A2
        /// </summary>
        A2Running,
        /// <summary>
        ///  Led that light on inject RF; connector A3
        /// </summary>
        A3Injection,
        /// <summary>
        ///  Led that light on external alarm
        /// </summary>
        Alarm,
        /// <summary>
        ///  Led that light when history need your attention
        /// </summary>
        History,
        /// <summary>
        ///  Led representing the final test result (Pass/Fail)
        /// </summary>
        PassFail
    }

    /// <summary>
    /// Different Led's Color
    /// </summary>
    public enum LedColor
    {
        /// <summary>
        /// Green Led
        /// </summary>
        Green,
        /// <summary>
        /// Yellow Led
        /// </summary>
        Yellow,
        /// <summary>
        /// Red Led
        /// </summary>
        Red
    }
    
    /// <summary>
    /// Different Led's State
    /// </summary>
    public enum LedState
    {
        /// <summary>
        /// Led is off
        /// </summary>
        Off,
        /// <summary>
        /// Led is on
        /// </summary>
        On,
        /// <summary>
        /// Led is blinking
        /// </summary>
        Blink
    };

    /// <summary>
    /// Led Service
    /// </summary>
    public interface ILedService
    {
        /// <summary>
        /// Gets the Led object at the given index.
        /// </summary>
        /// <param name="ledId">Led's id.</param>
        /// <returns>The Led object at the given index.</returns>
        Led GetLed(LedId ledId);
    }
}
