using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// Describes a class component for the configuration of this option. Here, it references a description of a option and acts as a proxy to the actual description.
    /// </summary>
    internal interface IProtocolOptionConfiguration : IProtocolOption
    {
        /// <summary>
        /// Sets the status of the corresponding option.
        /// </summary>
        void SetOption(bool status);

        /// <summary>
        /// Updates the status of the corresponding option in it's respective configuration(s)
        /// </summary>
        void UpdateStatus();
    }
}

namespace Ralsanex.Protocol.Detection
{
    /// <summary>
    /// Theoretically, this interface should only exist once in a specific assembly! (Hard to enforce this.)
    /// </summary>
    internal interface IProtocolOptionTypeDescription : DetectionTypes.IProtocolOptionConfiguration
    {
        /// <summary>
        /// Gets the type of the option as a means to uniquely identifyw this option
        /// </summary>
        Type TypeOptionDescription
        {
            // The type serves as the option's unique identity.
            get;
        }
    }
}
