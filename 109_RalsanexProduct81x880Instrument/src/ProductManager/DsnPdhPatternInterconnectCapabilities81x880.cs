/*
 * Reports that E2-to-pattern interconnect is never available on the 81x880; the value is constant
 * and reads no options.
 */
using Ralsanex.Protocol.Capability.Framework;
using Ralsanex.Protocol.Instrument.TFHelperDsnPattern;

namespace Ralsanex.Product81x880.Instrument.ProductManager
{
    public class DsnPdhPatternInterconnectCapabilities81x880 : Capabilities, IDsnPdhPatternInterconnectCapabilities
    {
        #region IDsnPdhPatternInterconnectCapabilities Members

        public bool E2ToPatternEnabled { get { return false; } }

        #endregion
    }
}
