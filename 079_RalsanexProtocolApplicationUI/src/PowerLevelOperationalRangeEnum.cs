namespace Ralsanex.Protocol.Application.UI
{
    /// <summary>
    /// Operational range of a power level
    /// </summary>
    public enum PowerLevelOperationalRangeEnum
    {
        /// <summary>
        /// No power level is available
        /// </summary>
        NotAvailable = 0,
        /// <summary>
        /// The power level is inside the operational range
        /// </summary>
        InRange = 1,
        /// <summary>
        /// The power level is outside the operational range
        /// </summary>
        OutsideRange = 2,
        /// <summary>
        /// The power level is close to the damage level
        /// </summary>
        CloseToDamage = 3
    }
}
