using System.Linq;
using Ralsanex.TestFlow.Utility;

namespace Ralsanex.TestFlow.JobManager.Definitions
{
    /// <summary>
    /// IndexInAString is the position in an identifier where increment strings are substituted.
    /// </summary>
    internal interface IIdentifierPatterns
    {
        int IndexInAString { get; }
        string[] GetIncrementStrings(int maxPatternCount);
    }

    internal interface IIdentifierPatternGenerator
    {
        IIdentifierGeneratorInput IdentifierGeneratorInput { get; }
        string[] GetPatterns();
    }

    /// <summary>
    /// Used to decide whether a from/to pair can be sent to the server as one ranged request.
    /// </summary>
    internal interface IIdentifierPatternValidator<T>
    {
        /// <summary>
        /// Validator function to check if pattern of 1 identifier is similar with other identifier pattern for ranged operation
        /// </summary>
        /// <returns>true --> ranged operation is possible --> send scoped operation request to server</returns>
        bool Validate(T from, T to);
    }

    /// <summary>
    /// Validate returns nothing, so invalid input has to be signalled by throwing.
    /// </summary>
    internal interface IIdentifierInputValidator
    {
        void Validate();
    }
}
