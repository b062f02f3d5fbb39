namespace Ralsanex.Protocol.Design.Instrument
{
    using System;
    using System.Collections;
    using System.Xml;
    using Ralsanex.Protocol.Design.Instrument;

    /// <summary>
    /// Base class for IQueryStringList
    /// </summary>
    public class QueryStringList : Query, IEnumerable
    {
        private readonly string [] data;

        /// <summary>
        /// Constructor for instantiation
        /// </summary>
        /// <param name="count">Number of items</param>
        protected QueryStringList(int count)
        {
            data = new string[count];
            // Count reads data.Length, so the array must be created before this loop runs.
            for (int i = 0; i < Count; i++)
                data[i] = "";                   // Initialize array to empty string
        }

        /// <summary>
        /// Constructor from xml query elements
        /// </summary>
        /// <param name="inputData">Xml document containing query</param>
        /// <param name="xPath">Path to query in input xml document</param>
        protected QueryStringList(
            XmlDocument inputData,
            string xPath) :
            base(inputData, xPath)
        {
            // Create data array with dimension based on query content
            int count = GetSingleXmlIntValue(xPath + "/Size");
            // A negative Size throws OverflowException; a Size of 0 gives an empty list.
            data = new string[count];

            // XML items are indexed from 1: array slot i reads Item[@Index='i+1'], so slot 0 reads
            // Index='1'.
            for (int i = 0; i < count; i++)
            {
                // Add each item from the query to the array
                SetValue(i, GetSingleXmlValue(
                    xPath + "/Item" + "[@Index='" + (i + 1) + "']" +
                    "/String" + "/Value"));
            }
        }


        /// <summary>
        /// Constructor from existing array
        /// </summary>
        /// <param name="changedObject"></param>
        protected QueryStringList(string[] changedObject)
        {
            // Cloning means later changes to the caller's array do not reach this list; a null
            // array throws.
            data = (string[])changedObject.Clone();     // Create a copy
        }


        /// <summary>
        /// Constructor from existing query
        /// </summary>
        protected QueryStringList(IEnumerator enumerator, int count)
        {
            // If the enumerator yields more than count items, SetValue throws
            // IndexOutOfRangeException; if it yields fewer, the remaining slots stay null rather
            // than "".
            data = new string[count];
            int i = 0;

            while (enumerator.MoveNext())
            {
                SetValue(i, (string)enumerator.Current);
                i++;
            }
        }

        /// <summary>
        /// Get the IEnumerator for this list
        /// </summary>
        /// <returns></returns>
        public IEnumerator GetEnumerator()
        {
            // Enumerates the array directly, so changing an item through the indexer during
            // enumeration changes what the enumerator sees.
            return data.GetEnumerator();
        }

        /// <summary>
        /// Get the number of Items in the list
        /// </summary>
        public int Count
        {
            get { return data.Length; }
        }

        /// <summary>
        /// Indexed getter for the list
        /// </summary>
        public string this[int index]
        {
            get { return data[index]; }
            set { data[index] = value; }
        }

        /// <summary>
        /// Indexed setter for the list
        /// </summary>
        /// <param name="index"></param>
        /// <param name="value"></param>
        protected void SetValue(int index, string value)
        {
            data[index] = value;
        }
    }
}
