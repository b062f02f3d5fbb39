namespace Ralsanex.Protocol.Design.Instrument
{
    using System.Text;
    using System.Collections.Generic;
    using Ralsanex.Protocol.Instrument.Interop;

    /// <summary>
    /// Provides a way to pass a dynamic key to a datapath filter. A key is a subset of indexes composing a datapath.
    /// For example, a key could be:
    ///     ModuleList
    ///     Module[@ModuleId='0x800C079']
    /// Creating a key and passing it to a filter means:
    /// 1. This filter work is limited to what matches the key
    /// 2. If the key is limiting too much, then changes the filter configuration to:
    ///     m_intestToSat.ModuleList.Module.Port
    /// </summary>
    public class DatapathKey
    {
        private Dictionary<string, Dictionary<string,string>> namedParams ; // NodeName, (IndexName, Value)

        /// <summary>
        /// Constructor.
        /// </summary>
        public DatapathKey()
        {
            namedParams = new Dictionary<string, Dictionary<string, string>>();
        }

        public void AddDatapathIndex(string nodeName, string indexName, object indexValue)
        {
            // For example, ModuleId with 0x800C079 is stored as @ModuleId='0x800C079'. A null
            // indexValue throws here.
            string computedDatapathIndexValue = string.Format("@{0}='{1}'", indexName.ToString(), indexValue.ToString());

            if (namedParams.ContainsKey(nodeName))
            {
                Dictionary<string, string> currentParams = namedParams[nodeName];

                if (currentParams.ContainsKey(indexName)) // Edit
                {
                    currentParams[indexName] = computedDatapathIndexValue;
                }
                else // Add new pair
                {
                    currentParams.Add(indexName, computedDatapathIndexValue);
                }

            }
            else
            {
                namedParams.Add(nodeName, new Dictionary<string, string>());
                namedParams[nodeName].Add(indexName, computedDatapathIndexValue);
            }
        }

        public string GetDatapathIndex(string nodeName, string indexName)
        {
            string returnValue = string.Empty;
            if (namedParams.ContainsKey(nodeName))
            {
                Dictionary<string, string> currentParams = namedParams[nodeName];

                if (currentParams.ContainsKey(indexName)) // Fetch value
                {
                    returnValue= currentParams[indexName];
                }
            }
            return returnValue;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            foreach (string node in namedParams.Keys)
            {
                sb.Append("\n");
                sb.Append(node);

                foreach (string indexName in namedParams[node].Keys)
                {
                    sb.Append("[");
                    sb.Append(namedParams[node][indexName]);
                    sb.Append("]");
                }
            }

            return sb.ToString();
        }
    }
}
