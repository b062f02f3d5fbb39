using Ralsanex.Protocol.Instrument.FrameworkTypes.TestSetup;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.Framework.TestSetup
{
    /// <summary>
    /// This class lets the test feature access the test setup ID of a test template. It is used when reading
    /// script definitions for the test feature, which may contain test setup ID references.
    /// </summary>
    public class TFSetupIDBrowser : TFBrowser, ITFSetupIDBrowser
	{
        /// <summary>
        /// Initializes a new instance of <see cref="TFSetupIDBrowser"/>.
        /// </summary>
        /// <param name="tfOutputId">The test feature identity</param>
        /// <param name="setupID">Identifying the outer test setup</param>
        protected TFSetupIDBrowser(TFOutputId tfOutputId, IDbObjectID setupID) 
            : 
            base(tfOutputId) 
        {
            m_setupID = setupID;
        }

        #region ITSIDBrowser Members

        IDbObjectID ITFSetupIDBrowser.SetupID
        {
            get { return m_setupID; }
        }

        #endregion
        private readonly IDbObjectID m_setupID;
	}//class
}
