namespace Ralsanex.Otdr.Simulation.Generator.Tags
{
    /// <summary>
    /// Represents a strongly typed port number value used by the optics tag collection.
    /// </summary>
    internal class OUTPUT_PORT_TAG : PORT_TAG
    {
        #region CONSTRUCTORS
        /// <summary>
        /// Constructs a OUTPUT_PORT_TAG
        /// </summary>
        /// <param name="value">Value to determine the a PORT_TAG instance.</param>
        private OUTPUT_PORT_TAG(int value) : base(value)
        {
        }
        #endregion
    }
}
