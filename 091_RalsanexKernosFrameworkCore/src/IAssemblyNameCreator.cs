/*
 * Abstracts turning an assembly's full name string into an AssemblyName.
 */
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
	public interface IAssemblyNameCreator
	{
        AssemblyName CreateAssemblyName(string fullName);
	}
}
