/*
 * Base for browsers that carry the TFOutputId of the test feature output they belong to, fixed at
 * construction.
 */
using System.Diagnostics;

using Ralsanex.Protocol.Instrument.FrameworkTypes.Database;
using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    public class TFBrowser : ITFBrowser
    {
        protected TFBrowser(TFOutputId tfOutputId)
        {
            Debug.Assert(tfOutputId != null);

            TFOutputId = tfOutputId;
        }

        public TFOutputId TFOutputId { get; private set; }
    }
}
