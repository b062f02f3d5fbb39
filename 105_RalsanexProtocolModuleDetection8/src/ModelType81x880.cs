namespace Ralsanex.Protocol.ModuleDetection81x880
{
    /// <summary>
    /// Order follows the model constants. Ftb880 is the fallback value.
    /// </summary>
    public enum ModelType81x880
    {
        Ftb810,
        Ftb810G,
        Ftb880,

        /// <summary>
        /// The 8830 variant, without the 9953M rates (InterfaceCapabilities81x880).
        /// </summary>
        Ftb8830
    }
}
