/*
 * Holds the free-text header of a bidirectional job: the job, company and customer, an operator
 * and a location for each end A and B, and comments, all kept as plain serializable strings.
 */
namespace Ralsanex.Catalog.Olm
{
    using System;

    [Serializable]
    public class BidirJobGeneralInformationModel
    {
        /// <summary>
        /// Each property is an auto-property with no default, so it stays null until something sets
        /// it.
        /// </summary>
        public string Job
        {
            get;
            set;
        }

        public string Company
        {
            get;
            set;
        }

        public string Customer
        {
            get;
            set;
        }

        public string OperatorA
        {
            get;
            set;
        }

        public string OperatorB
        {
            get;
            set;
        }

        public string LocationA
        {
            get;
            set;
        }

        public string LocationB
        {
            get;
            set;
        }

        public string Comments
        {
            get;
            set;
        }
    }
}
