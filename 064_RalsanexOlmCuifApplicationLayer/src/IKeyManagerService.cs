namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    /// <summary>
    /// Holds the interface for the key manager service.
    /// </summary>
    internal interface IKeyManagerService
    {
        /// <summary>
        /// This method displays the logo in Faceplate, captures KeyUp event of specific keys
        /// and start calibration / start acquisition based on KeyUp event.
        /// </summary>
        void RegisterFunctionKeyEvents();
    }
}
