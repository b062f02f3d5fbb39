namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    /// <summary>
    /// Server-side state of a file.
    /// </summary>
    public enum ServerState
    {
        None,
        Checkout,
        Download,
        // The names the PPM/OPM plug-in (154) uses: state not known yet, checked out by this user.
        Unknown = None, CheckOutByMe = Checkout
    }
}
