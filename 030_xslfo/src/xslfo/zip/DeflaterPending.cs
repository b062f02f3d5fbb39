/*
 * Passes the fixed size 65536, that is 64 KiB, to the PendingBuffer base constructor.
 */
using xslfo.util;

namespace xslfo.zip {
    public class DeflaterPending : PendingBuffer {
        public DeflaterPending() : base(65536) {}
    }
}
