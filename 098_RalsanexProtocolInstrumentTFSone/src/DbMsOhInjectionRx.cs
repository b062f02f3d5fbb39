using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// Describes a single measure of all enabled MS-OH injected bytes.
    /// It is mainly used to define the set of measured bytes that can be injected by an instrument.
    /// </summary>
    [Serializable]
    public class DbMsOhInjectionRx :DbObject, IDbMsOhInjectionRx
    {
        #region Private Fields

        /// <summary>
        /// The APS SwitchingMode.
        /// </summary>
        private DbDataValidList<ApsSwitchingMode> m_apsSwitchingMode;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the MsOhInjectionRx class.
        /// </summary>
        public DbMsOhInjectionRx()
        {
            // Created here so that the property never returns null; this is the only field this
            // class holds.
            m_apsSwitchingMode = new DbDataValidList<ApsSwitchingMode>();
        }

        #endregion

        #region Properties
        
        /// <summary>
        /// Gets the APS SwitchingMode in The Database.
        /// </summary>
        public DbDataValidList<ApsSwitchingMode> ApsSwitchingMode
        {
            get
            {
                // Both views return the same object, so a change made through the public property
                // is seen through the interface.
                return m_apsSwitchingMode;
            }
        }
 
        #endregion

        #region IDbMsOhInjectionRx methods

        /// <summary>
        /// Gets the APS SwitchingMode in The Database.
        /// </summary>
        IDbDataValidList<ApsSwitchingMode> IDbMsOhInjectionRx.ApsSwitchingMode
        {
            get
            {
                return m_apsSwitchingMode;
            }
        }

        #endregion
    }
}
