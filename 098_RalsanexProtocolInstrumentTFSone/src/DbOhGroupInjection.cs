using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.TFSonetSdhTypes
{
    /// <summary>
    /// The DbOhGroupInjection class defines the Overhead group that can be injected in the SDHTesterDb (injections group).
    /// </summary>
    [Serializable]
    public class DbOhGroupInjection : DbObject, IDbOhGroupInjection
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the OhGroupInjection class.
        /// </summary>
        public DbOhGroupInjection()
            : base()
        {
        }

        #endregion
    }
}
