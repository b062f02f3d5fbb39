namespace Ralsanex.Protocol.Instrument.DatabaseTypes
{
    using System;

    /// <summary>
    /// Equality is by identity value through IEquatable, not by reference.
    /// </summary>
    public interface IDbObjectID : IEquatable<IDbObjectID>
    {
        #region --- Public Properties ---

        /// <summary>
        /// Gets the full name of the DB Data Object 
        /// </summary>
        string FullSystemName { get; }

        /// <summary>
        /// Gets the name of the DB Data Object relative to the test path
        /// </summary>
        string TestRelativeName { get; }

        /// <summary>
        /// Gets the name of the DB Data Object in the current directory
        /// </summary>
        string ObjectName { get; }

        /// <summary>
        /// Gets the context of the DB Data Object in the current Test
        /// </summary>
        string InTestContext { get; }
        
        /// <summary>
        /// Gets the global context of the DB Data Object
        /// </summary>
        string GlobalContext { get; }

        #endregion
    }
}
