/*
 * Turns an assembly display name into an AssemblyName by handing the string to the AssemblyName
 * constructor, which parses it itself and throws on a malformed name.
 */
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class AssemblyNameCreator : IAssemblyNameCreator
    {
        #region Callback Methods

        #region IAssemblyNameCreator Members

        public AssemblyName CreateAssemblyName(string fullName)
        {
            // Construct the assembly name by passing in full name.
            return new AssemblyName(fullName);
        }

        #endregion IAssemblyNameCreator Members

        #endregion Callback Methods
    }
}
