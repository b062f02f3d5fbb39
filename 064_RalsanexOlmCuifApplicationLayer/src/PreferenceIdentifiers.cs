/*
 * Holds one identifier's name and value together with its auto-increment settings; each property
 * only stores and returns its own field, with no checks between the values.
 */
using System;
using System.Xml.Serialization;

namespace Ralsanex.Olm.Cuif.ApplicationLayer
{
    ///<summary>
    /// <para>
    /// This class represents the attributes of an identifier
    /// </para>
    ///</summary>
    public class PreferenceIdentifiers
    {
        private string identifierName;
        private string identifierValue;
        /// <summary>
        /// Setting this flag does not change IdentifierValue or any counter in this class.
        /// </summary>
        private bool autoIncrement;
        /// <summary>
        /// No rule here keeps Start below Stop or Step positive; any integer is accepted.
        /// </summary>
        private int start;
        private int stop;
        private int step;
        /// <summary>
        /// Stored on its own; this class does not compute it from Start, Stop and Step.
        /// </summary>
        private int rangeValue;


        public string IdentifierName
        {
            get { return identifierName; }
            set
            {
                identifierName = value;
            }
        }


        public string IdentifierValue
        {
            get { return identifierValue; }
            set
            {
                identifierValue = value;
            }
        }

        public bool AutoIncrement
        {
            get { return autoIncrement; }
            set
            {
                autoIncrement = value;
            }
        }

        //Starting Index Value
        public int Start
        {
            get { return start; }
            set
            {
                start = value;
            }
        }

        //End Index Value
        public int Stop
        {
            get { return stop; }
            set
            {
                stop = value;
            }
        }

        //Step Index Value
        public int Step
        {
            get { return step; }
            set
            {
                step = value;
            }
        }

        //Range Value
        public int RangeValue
        {
            get { return rangeValue; }
            set { rangeValue = value; }
        }

    }
}
