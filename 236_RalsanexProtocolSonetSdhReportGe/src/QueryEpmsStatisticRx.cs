/*
 * Reads performance counters and ratios from a report XML document. Each counter or ratio sits
 * under its own leaf name followed by VALUE, directly below the path passed in, with no extra node
 * added. Counts are returned as int or long, and ratio values as double. Bbe and Ec also return an
 * untyped object through their explicit interface members. GetObjectState is overridden so that a
 * missing state node reads as zero instead of being looked up by a helper.
 */
using System;
using System.Xml;
using Ralsanex.Protocol.SonetSdh.Instrument8100.Interop;

namespace Ralsanex.Protocol.SonetSdh.ReportGenerator8100
{
    public class QueryEpmsStatisticRx : QueryBaseObject, IEpmsStatisticRx
    {
        /// <summary>
        /// Leaf names appended directly to the constructor's path, each followed by VALUE.
        /// </summary>
        private static string EC = "/Ec";
        private static string ES = "/Es";
        private static string SES = "/Ses";
        private static string EFS = "/Efs";
        private static string AS = "/As";
        private static string UAS = "/Uas";
        private static string ESR = "/Esr";
        private static string SESR = "/Sesr";
        private static string BBE = "/Bbe";
        private static string BBER = "/Bber";
        private static string SEP = "/Sep";
        private static string SEPI = "/Sepi";
        private static string DM = "/Dm";

        /// <summary>
        /// Unlike the other statistic classes, no "/Statistic" suffix is added, so the caller's
        /// path must already point at the node that holds these leaves.
        /// </summary>
        internal QueryEpmsStatisticRx(XmlDocument inputData, string xPath) : base(inputData, xPath)
        { }


        /// <summary>
        /// Returns the object state.
        /// </summary>
        /// <returns>Object state.</returns>
        public override EObjectState GetObjectState()
        {
            // STATE is an inherited suffix; the object state is read from XPath + STATE.
            string formatString = XPath + STATE;
            int value;
            // SelectSingleNode returns null when nothing matches, and the code below turns that
            // case into the value 0.
            XmlNode node = InputData.SelectSingleNode(formatString);

            if (node != null)
            {
                // Convert.ToInt32 throws a FormatException if the node's text is not an integer,
                // so a non-numeric state never reaches the enum check below.
                value = Convert.ToInt32(node.InnerText);
            }
            else
            {
                value = 0;
            }
            // Example: if the text is "7" and EObjectState has no member with value 7, a
            // QueryException naming the path is thrown. If the node is missing, 0 is accepted only
            // when EObjectState defines it.
            if (false == Enum.IsDefined(typeof(EObjectState), value))
            {
                throw new QueryException("Query", "The specify value are not in a correct format : " + formatString);
            }
            return (EObjectState)value;
        }

        public int Uas
        {
            get
            {
                return GetSingleXmlIntValue(XPath + UAS + VALUE);
            }
        }

        public double Sepi
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + SEPI + VALUE);
            }
        }

        public int As
        {
            get
            {
                return GetSingleXmlIntValue(XPath + AS + VALUE);
            }
        }

        public int Ses
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SES + VALUE);
            }
        }

        public int Es
        {
            get
            {
                return GetSingleXmlIntValue(XPath + ES + VALUE);
            }
        }

        public int Efs
        {
            get
            {
                return GetSingleXmlIntValue(XPath + EFS + VALUE);
            }
        }

        public double Sesr
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + SESR + VALUE);
            }
        }

        /// <summary>
        /// Returns the raw value from GetSingleXmlValue for callers that hold the IEpmsStatisticRx
        /// interface; the Bbe property below reads the same node as a long.
        /// </summary>
        object IEpmsStatisticRx.Bbe
        {
            get
            {
                return GetSingleXmlValue(XPath + BBE + VALUE);
            }
        }
        
        /// <summary>
        /// Same BBE leaf as the interface member above, read through the long helper. Ec follows
        /// the same two-form pattern.
        /// </summary>
        public long Bbe
        {
            get
            {
                return GetSingleXmlLongValue(XPath + BBE + VALUE);
            }
        }

        public double Esr
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + ESR + VALUE);
            }
        }


        object IEpmsStatisticRx.Ec
        {
            get
            {
                return GetSingleXmlValue(XPath + EC + VALUE);
            }
        }

        public long Ec
        {
            get
            {
                return GetSingleXmlLongValue(XPath + EC + VALUE);
            }
        }
        public int Sep
        {
            get
            {
                return GetSingleXmlIntValue(XPath + SEP + VALUE);
            }
        }

        public int Dm
        {
            get
            {
                return GetSingleXmlIntValue(XPath + DM + VALUE);
            }
        }

        public double Bber
        {
            get
            {
                return GetSingleXmlDoubleValue(XPath + BBER + VALUE);
            }
        }

    }
}
