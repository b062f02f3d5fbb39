/*
 * Wraps a byte buffer handed to the Report module and returns it unchanged through Buffer.
 */
namespace Ralsanex.Catalog.Olm
{
    /// <summary>
    /// Allow to communicate with the Report module.
    /// </summary>
    public class OlmReport
    {
        // ----------------------------------------------------------------------
        // Fields
        // ----------------------------------------------------------------------

        private readonly byte[] buffer;

        // ----------------------------------------------------------------------
        // Constructor
        // ----------------------------------------------------------------------

        public OlmReport(byte[] buffer)
        {
            // The array is stored by reference, not copied: readonly only stops the field from
            // being reassigned, so callers of Buffer can still change its contents.
            this.buffer = buffer;
        }

        // ----------------------------------------------------------------------
        // Properties
        // ----------------------------------------------------------------------

        public byte[] Buffer
        {
            get { return buffer; }
        }
    }
}
