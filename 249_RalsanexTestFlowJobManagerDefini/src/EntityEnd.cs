using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    #region EntityEnd class

    /// <summary>
    /// Defines the signal that indicates that the end of a set of entities is received
    /// </summary>
    public sealed class EntityEnd : IProtocolInformation
    {
        #region Constructors

        /// <summary>
        /// Prevent the default constructor from being used
        /// </summary>
        private EntityEnd() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityEnd"/> class.
        /// </summary>
        /// <param name="entityType">The type of the entity.</param>
        public EntityEnd(Type entityType)
        {
            // Only the short type name is sent, without namespace, so the receiver must match on
            // the name.
            EntityType = entityType.Name;
            // Set to "EntityEnd" so the receiver can tell this message apart from EntityStart.
            ProtocolType = GetType().Name;

        }
        #endregion

        #region Properties

        /// <summary>
        /// The entity type
        /// </summary>
        public string EntityType { get; private set; }

        /// <summary>
        /// Specify the type of message
        /// </summary>
        public string ProtocolType { get; private set; }

        #endregion
    }
    #endregion
}
