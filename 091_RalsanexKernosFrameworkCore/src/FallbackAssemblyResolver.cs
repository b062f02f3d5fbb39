using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace Ralsanex.Kernos.Framework.Core
{
    /// <summary>
    /// Hooks AppDomain.AssemblyResolve for its whole lifetime and probes registered folders for
    /// assemblies the runtime could not find; Dispose must be called to unhook it.
    /// </summary>
    public class FallbackAssemblyResolver : IFallbackAssemblyResolver, IDisposable
    {
        #region Data Members

            // Represents a list of Paths to try to resolve assemblies in.
            protected readonly List<string> m_resolutionPaths;
            IFallbackAssemblyResolverHelper m_assemblyResolverHelper = null;

        #endregion // Data Members

        #region Constructors

            public FallbackAssemblyResolver(IFallbackAssemblyResolverHelper fallbackAssemblyResolverHelper)
            {
                Guard.ThrowIfParamNull(fallbackAssemblyResolverHelper, @"fallbackAssemblyResolverHelper");

                m_assemblyResolverHelper = fallbackAssemblyResolverHelper;

                // Create list of resolution paths
                m_resolutionPaths = new List<string>();

                // Add the OnAssemblyResolve to be called.
                AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            }

        #endregion // Constructors

        #region Public Methods

            /// <summary>
            /// Accepts a folder, or a file whose parent folder exists. Null or empty input is
            /// ignored and duplicates are added once; throws when neither the path nor its folder
            /// exists.
            /// </summary>
            public void AddResolutionPath(string path)
            {
                if (!string.IsNullOrEmpty(path))
                {
                    if (m_assemblyResolverHelper.CheckIfDirectoryExists(path))
                    {
                        if (!m_resolutionPaths.Contains(path))
                        {
                            m_resolutionPaths.Add(path);
                        }
                    }
                    else
                    {
                        // We were passed a File path instead of a directory path.
                        string directoryName = Path.GetDirectoryName(path);

                        if (m_assemblyResolverHelper.CheckIfDirectoryExists(directoryName))
                        {
                            if (!m_resolutionPaths.Contains(directoryName))
                            {
                                m_resolutionPaths.Add(directoryName);
                            }
                        }
                        else
                        {
                            // Neither the path nor its directory exists.
                            Guard.Throw(
                                new Exception(string.Format("Assembly Resolution Failed: The specified directory:\n{0}\ndoesn't exist", path)));
                        }
                    }
                }
            }

        #endregion // Public Methods

        #region IDisposable Members

            public void Dispose()
            {
                // Clear the List of Resolution Paths.
                m_resolutionPaths.Clear();

                // Remove the OnAssemblyResolve from the Resolution List.
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAssemblyResolve);
            }

        #endregion // IDisposable Members

        #region Private Methods

            /// <summary>
            /// Tries every folder with .dll first, then every folder again with .exe; returning
            /// null lets other handlers or the load failure proceed.
            /// </summary>
            protected Assembly OnAssemblyResolve(object sender, ResolveEventArgs args)
            {
                Assembly resolvedAssembly = resolveAssembly(args.Name, ".dll");
                if (resolvedAssembly == null)
                {
                    resolvedAssembly = resolveAssembly(args.Name, ".exe");
                }

                return resolvedAssembly;
            }

            private Assembly resolveAssembly(string requestedAssemblyName, string assemblyExtension)
            {
                Assembly resolvedAssembly = null;
                AssemblyName assemblyName = new AssemblyName(requestedAssemblyName);

                // We will go about traversing the list of ResolutionPaths, it is important to know that
                // Some new Paths could be added during the traversal which is perfectly OK.
                for (int resolutionPathIndex = 0; resolutionPathIndex < m_resolutionPaths.Count && resolvedAssembly == null; resolutionPathIndex++)
                {
                    string resolvedAssemblyPath = Path.Combine(m_resolutionPaths[resolutionPathIndex], assemblyName.Name + assemblyExtension);
                    resolvedAssembly = loadAssemblyFromPath(requestedAssemblyName, resolvedAssemblyPath);
                }

                return resolvedAssembly;
            }

            private Assembly loadAssemblyFromPath(string assemblyName, string resolvedAssemblyPath)
            {
                Assembly resolvedAssembly = null;

                // Only if such a path exists we will try to load the assembly.
                if (m_assemblyResolverHelper.CheckIfFileExists(resolvedAssemblyPath))
                {
                    // We are ready to assign the found assembly.
                    try
                    {
                        // Load the Assembly.
                        resolvedAssembly = m_assemblyResolverHelper.Load(resolvedAssemblyPath);

                        // Assembly.LoadFrom() doesn't throw an exception even if the
                        // requested assembly name and the one found in the resolved path differ.

                        // Ensure that the full names to the assemblies match.
                        if (!assemblyName.Equals(resolvedAssembly.FullName))
                        {
                            resolvedAssembly = null;
                        }
                    }
                    catch (Exception exception)
                    {
                        // Assembly load may fail for whatever reason?
                        string message =
                            string.Format("Assembly Resolution Failed: Unable to load assembly {0} from path {1}.\n{2}",
                                assemblyName,
                                resolvedAssemblyPath,
                                exception);

                        // Any load error stops the whole resolution with an exception instead of
                        // trying the remaining folders.
                        Guard.Throw(new Exception(message));
                    }
                }

                return resolvedAssembly;
            }

        #endregion // Private Methods
    }
}
