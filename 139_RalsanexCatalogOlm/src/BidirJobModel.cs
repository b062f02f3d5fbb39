/*
 * Groups a bidirectional job's general information with its list of test points. The constructor
 * creates both, so a new model starts with an empty header and no test points rather than null
 * members.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;
    using System.Collections.Generic;

    [Serializable]
    [System.CLSCompliant(true)]
    public class BidirJobModel
    {
        public BidirJobModel()
        {
            this.BidirJobGeneralInformation = new BidirJobGeneralInformationModel();
            this.TestPoints = new List<BidirJobTestPoint>();
        }

        public BidirJobGeneralInformationModel BidirJobGeneralInformation
        {
            get;
            set;
        }

        public List<BidirJobTestPoint> TestPoints
        {
            get;
            set;
        }
    }
}
