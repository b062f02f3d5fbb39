/*
 * Server state of a file: none, checked out, or downloaded.
 */
namespace Ralsanex.FastReporter.ContractLayer.Enums
{
    public enum ServerState
    {
        None,
        Checkout,
        Download
    }
}
