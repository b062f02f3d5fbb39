namespace Ralsanex.Olts.Cidm.Olts
{

    /// <summary>
    /// Type of result.
    /// </summary>
    enum ResultsType
    {
        /// <summary>
        /// Result Type is AB.
        /// </summary>
        AB,
        /// <summary>
        /// Result Type is BA.
        /// </summary>
        BA,
        /// <summary>
        /// Result Type is result.
        /// </summary>
        Result
    }
}
