/*
 * Extends the power-meter Result with an optical return loss entry and an optional reference to
 * the Ralsanex.Olm link result it was built from. LinkInformation checks both the Loss and the Orl
 * status of each such result.
 */
using Ralsanex.Olm;
using System;

namespace Ralsanex.Olm.UI.LinkView.LinkViewData
{
    /// <summary> An information class in which olm result is held. </summary>
    public class LinkResult : Result
    {
        /// <summary>
        /// Uses a Double.MinValue wavelength and empty entities, matching Result's defaults.
        /// </summary>
        public LinkResult()
               : this(Double.MinValue, new DataEntity(), new DataEntity())
        {
        }
        
        public LinkResult(double waveLength, DataEntity loss, DataEntity orl)
               : base(waveLength, loss)
        {
            this.orl = orl;
        }

        public LinkResult(double waveLength, DataEntity loss, DataEntity orl, Ralsanex.Olm.LinkResult olmLinkResult)
               : base(waveLength, loss)
        {
            this.orl = orl;
            // The source object is reachable through OriginalLinkResult; it stays null when the
            // three-argument constructor is used.
            OriginalLinkResult = olmLinkResult;
        }
        
        private DataEntity orl;
        private Ralsanex.Olm.LinkResult originalLinkResult;

        public DataEntity Orl
        {
            get { return orl; }
            internal set { orl = value; }
        }

        public Ralsanex.Olm.LinkResult OriginalLinkResult
        {
            get { return originalLinkResult; }
            internal set { originalLinkResult = value; }
        }
    }
}
