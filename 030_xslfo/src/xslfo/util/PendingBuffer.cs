namespace xslfo.util {
    /// <summary>
    /// Output buffer of a deflater: compressed bytes wait here, up to the capacity given, until
    /// they are taken out.
    /// </summary>
    public class PendingBuffer {
        protected readonly byte[] buffer;

        public PendingBuffer(int bufferSize) {
            buffer = new byte[bufferSize];
        }
    }
}
