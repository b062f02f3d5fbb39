/*
 * An ExclusiveDatapathFilter built with an empty string that filters nothing: index retrieval is
 * skipped and the datapath list passes through.
 */
using System;
using System.Collections.Generic;
using Ralsanex.Protocol.Instrument.Interop;

namespace Ralsanex.Protocol.Design.Instrument
{
    public class EmptyExclusiveDatapathFilter : ExclusiveDatapathFilter
    {
        public EmptyExclusiveDatapathFilter ()
            : base (String.Empty)
        {
        }
        protected override void RetrieveIndexes (DatapathKey key)
        {
            //ignore
        }
        protected override IList<string> IdentifyDataPaths (IList<string> datapaths)
        {
            // Returns the same list instance, not a copy.
            return datapaths;
        }
    }
}
