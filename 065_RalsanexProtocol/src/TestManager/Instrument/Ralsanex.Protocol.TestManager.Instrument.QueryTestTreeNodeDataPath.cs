/*
 * Takes a snapshot of a test tree node's data path and direction at construction, then serves both
 * values from readonly fields.
 */
namespace Ralsanex.Protocol.TestManager.Instrument
{
    using Ralsanex.Protocol.Design.Instrument;
    using Ralsanex.Protocol.Instrument.Interop;

    public class QueryTestTreeNodeDataPath : Ralsanex.Protocol.Design.Instrument.Query, Ralsanex.Protocol.Instrument.Interop.ComTestTreeNodeDataPath
    {
        private readonly string m_dataPath;
        private readonly Ralsanex.Protocol.Instrument.Interop.ETestTreeNodeDirection m_direction;

        /// <summary>
        /// Both values are read only once here, so later changes in the source are not seen.
        /// Nothing in this class releases dataPath.
        /// </summary>
        public QueryTestTreeNodeDataPath(Ralsanex.Protocol.Instrument.Interop.ITestTreeNodeDataPath dataPath) : base(true)
        {
            this.m_dataPath = dataPath.DataPath;
            this.m_direction = dataPath.Direction;
        }

        public string DataPath
        {
            get
            {
                return this.m_dataPath;
            }
        }

        public Ralsanex.Protocol.Instrument.Interop.ETestTreeNodeDirection Direction
        {
            get
            {
                return this.m_direction;
            }
        }
    }
}
