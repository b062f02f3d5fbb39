/*
 * Puts directory and file existence checks and path-based assembly loading behind one interface.
 */
using System;
using System.Reflection;

namespace Ralsanex.Kernos.Framework.Core
{
	public interface IFallbackAssemblyResolverHelper
	{
        System.Boolean CheckIfDirectoryExists(String path);
        System.Boolean CheckIfFileExists(String path);
        Assembly Load(String path);
	}
}
