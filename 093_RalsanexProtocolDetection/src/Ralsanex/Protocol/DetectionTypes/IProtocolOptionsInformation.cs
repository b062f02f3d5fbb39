using System;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.DetectionTypes
{
    /// <summary>
    /// Describes a catalog of options.
    /// {Changes: An option is now defined soley by it's "Type", therefore no need for Strongly-Typed retrieval}
    /// </summary>
    internal interface IProtocolOptionsInformationConfiguration : IProtocolOptionsInformationCatalog
    {
        /// <summary>
        /// Gets an option with specified parameters.
        /// </summary>
        /// <param name="status">Include this option (place true), or not (place false).</param>
        /// <returns>The described option identifier</returns>
        IProtocolOption GetOption<E>(bool status)
            where E : ProtocolOptionDescription;

        /// <summary>
        /// Removes the option of the specified type.
        /// </summary>
        void RemoveOption<E>()
            where E : ProtocolOptionDescription;

        /// <summary>
        /// Sets the option status of the corresponding option
        /// </summary>
        /// <typeparam name="E">Specifies the type of option that we are intersted in accessing the status for</typeparam>
        /// <param name="status">Include this option (place true), or not (place false).</param>
        void SetOption<E>(bool status)
            where E : ProtocolOptionDescription;
    }

    /// <summary>
    /// String-keyed counterpart of the generic option configuration, for callers that do not know
    /// the option type at compile time.
    /// </summary>
    internal interface IProtocolOptionsInformationConfigurationGeneric : IProtocolOptionsInformationCatalogGeneric
    {
        void SetOption(string ID, bool status);

        /// <summary>
        /// Returns an option descriptor with the given status for the given ID.
        /// </summary>
        IProtocolOption GetOption(string ID, bool status);
    }

}
