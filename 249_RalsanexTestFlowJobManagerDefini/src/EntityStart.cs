using System;

namespace Ralsanex.TestFlow.JobManager.Definitions
{


    #region Entity start class

    /// <summary>
    /// Defines the signal that indicates that start of a set of entities is sent/received
    /// </summary>
    public sealed class EntityStart : IProtocolInformation
    {
        #region Constructors
        /// <summary>
        /// Prevent the default constructor from being used
        /// </summary>
        private EntityStart() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="EntityStart"/> class.
        /// </summary>
        /// <param name="entityType">The type of the entity.</param>
        /// <param name="numberOfEntities">The number of entities.</param>
        public EntityStart(Type entityType, int numberOfEntities)
        {
            // Short type name only; it must match the EntityEnd sent for the same set.
            EntityType = entityType.Name;
            // Announced count of entities that follow before the matching EntityEnd.
            TotalCount = numberOfEntities;
            // Set to "EntityStart" to identify the message kind.
            ProtocolType = GetType().Name;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The entity type
        /// </summary>
        public string EntityType { get; private set; }

        /// <summary>
        /// The number of entities
        /// </summary>
        public int TotalCount { get; private set; }

        /// <summary>
        /// Specify the type of message
        /// </summary>
        public string ProtocolType { get; private set; }

        #endregion
    }
    #endregion
}
