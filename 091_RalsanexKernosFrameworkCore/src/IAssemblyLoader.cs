/*
 * Abstracts loading an assembly from a code base or an AssemblyName.
 */
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
	public interface IAssemblyLoader
	{
        Assembly Load(string codeBase);
        Assembly Load(AssemblyName assemblyName);
	}
}
