/*
 * A log handler that formats each record with a DefaultLogFormatter and wraps any formatting
 * exception in a TORBERAException.
 */
using System;
using torbera.exceptions;

namespace torbera.logging
{
    public class TraceHandler : Handler
    {
        private Formatter formatter = new DefaultLogFormatter();

        public override void publish(LogRecord lr)
        {
            // A null record or a null formatter returns quietly without formatting anything.
            if (lr == null || this.formatter == null)
            {
                return;
            }
            try
            {
                string text = this.formatter.format(lr);
            }
            catch (Exception ex)
            {
                throw new TORBERAException(ex);
            }
        }

        /// <summary>
        /// The handler holds no resource, so close has nothing to do.
        /// </summary>
        public override void close()
        {
        }
    }
}
