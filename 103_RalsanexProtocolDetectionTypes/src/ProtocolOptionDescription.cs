using System;

namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// Description of an option supported by a module and/or product
    /// </summary>
    /// <remarks>
    /// <para>
    /// The primary purpose of a description is association with an 
    /// <see cref="IProtocolOption"/> instance and to provide the initial set of 
    /// properties. The program's view to the options is always via the instances
    /// (<see cref="IProtocolOption"/>), the descriptions are accessed only indirectly.
    /// </para>
    /// <para>
    /// Option descriptions should be immutable as they refer to an option (via <see cref="Index"/>),
    /// but the options can be moved about as long as their indices stay unique.
    /// </para>
    /// </remarks>
    [Serializable]
    public abstract class ProtocolOptionDescription : IProtocolOptionDescription
    {
        /// <summary>
        /// Values are stored exactly as given; nothing is checked here, so null or empty strings
        /// and any index pass through.
        /// </summary>
        protected ProtocolOptionDescription(string id, string name, string description, int index)
        {
            ID = id;
            Name = name;
            Description = description;
            // Index is the link to the option instance, so it must stay unique among a module's or
            // product's options.
            Index = index;
        }

        #region IProtocolOptionDescription Members

        public string Description
        {
            get; 
            // Private setters keep a description fixed after construction, which keeps its Index
            // tied to one option.
            private set;
        }

        public string Name
        {
            get; 
            private set;
        }

        public string ID
        {
            get;
            private set;
        }

        public int Index
        {
            get;
            private set;
        }

        #endregion

    }
}
