namespace Ralsanex.Protocol.Client.Framework
{
    using Ralsanex.Kernos.Framework.Core;

    using Castle.DynamicProxy;
    using Castle.DynamicProxy.Generators;
    using Castle.Windsor.Proxy;
    
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Runtime.InteropServices;
    using System.IO;

    // This class was created to control which assembly contains the proxy types, because:
    // 1) assembly 'Ralsanex.Protocol.Client.Framework' is dynamically loaded
    // 2) by default, generated proxy types are bundled in an assembly ("CastleDynamicProxy2.dll") which name is not unique among processes using software which uses Castle
    // 3) an assembly stream cannot be serialized
    // Therefore, we must handle the persistence of the generated proxy types assembly

    public sealed class ProxyFactory : DefaultProxyFactory, IDisposable, IProxyGeneratorProvider
    {
        /// <summary>
        /// The module scope is created once per instance and is what Dispose later inspects for
        /// generated proxy types.
        /// </summary>
        private readonly ModuleScope m_proxyGeneratorModuleScope;
        private readonly string m_proxyAssemblyName;
        private readonly string m_productVersion;
        private readonly string m_productName;

        /// <summary>
        /// All four arguments are required; a null one throws before any file on disk is touched.
        /// </summary>
        public ProxyFactory(string proxyAssemblyName, string proxyAssemblyPath, string productVersion, string productName) : base()
        {
            Guard.ThrowIfParamNull(proxyAssemblyName, "proxyAssemblyName");
            Guard.ThrowIfParamNull(proxyAssemblyPath, "proxyAssemblyPath");
            Guard.ThrowIfParamNull(productVersion, "productVersion");
            Guard.ThrowIfParamNull(productName, "productName");

            m_proxyAssemblyName = proxyAssemblyName;
            m_productVersion = productVersion;
            m_productName = productName;

            Assembly proxyAssembly = null;
            // Matches every earlier proxy file, since each run saves under the base name followed
            // by a new GUID.
            string assemblyTemplateFileName = string.Format(CultureInfo.InvariantCulture, "{0}*.dll", proxyAssemblyName);
            // The GUID gives this run its own file name, so two processes never write to the same
            // proxy file.
            string currentAssemblyFileName = Path.Combine(proxyAssemblyPath, string.Format(CultureInfo.InvariantCulture, "{0}.{1}.dll", proxyAssemblyName, Guid.NewGuid()));
            try
            {
                string[] generatedAssemblyFilePaths = Directory.GetFiles(proxyAssemblyPath, assemblyTemplateFileName, SearchOption.TopDirectoryOnly);
                if (generatedAssemblyFilePaths.Length > 0)
                {
                    // Assume the more recent assembly has the latest version to use
                    string mostRecentlyGeneratedAssemblyPath = string.Empty;
                    DateTime currentMostRecentCreationTime = DateTime.MinValue;
                    // Uses creation time, not file name, to pick the candidate; on a tie the first
                    // file found wins, because the comparison is strict.
                    foreach (string filePath in generatedAssemblyFilePaths)
                    {
                        DateTime fileCreationtime = File.GetCreationTime(filePath);
                        if (fileCreationtime.CompareTo(currentMostRecentCreationTime) > 0)
                        {
                            currentMostRecentCreationTime = fileCreationtime;
                            mostRecentlyGeneratedAssemblyPath = filePath;
                        }
                    }

                    // Delete older assemblies
                    string[] olderAssemblies = Array.FindAll<string>(generatedAssemblyFilePaths, filePath => !filePath.Equals(mostRecentlyGeneratedAssemblyPath));
                    // Deleting the older files keeps the folder down to a single cached proxy
                    // assembly between runs; a file still locked by another process is kept.
                    foreach (string filePath in olderAssemblies)
                    {
                        try
                        {
                            File.Delete(filePath);
                        }
                        catch (IOException)
                        {
                        }
                        catch (UnauthorizedAccessException)
                        {
                        }
                    }

                    // Load only if its version is correct
                    if (File.Exists(mostRecentlyGeneratedAssemblyPath))
                    {
                        FileVersionInfo mostRecentlyGeneratedAssemblyVersionInfo = FileVersionInfo.GetVersionInfo(mostRecentlyGeneratedAssemblyPath);

                        // A file version that differs from the product version means the proxies
                        // came from another build, so the file is skipped and proxies are
                        // generated afresh.
                        if (mostRecentlyGeneratedAssemblyVersionInfo.FileVersion.Equals(m_productVersion))
                        {
                            // LoadFrom keeps the file locked for the life of the process, so this
                            // path cannot be deleted or overwritten until the process exits.
                            proxyAssembly = Assembly.LoadFrom(mostRecentlyGeneratedAssemblyPath);
                        }
                        else
                        {
                            // Delete the newly generated assembly so that it can be replaced with a newer version
                            // This situation occurs when a newer assembly is found on disk with an incorrect version, in which
                            // case the incorrect assembly is not loaded and the current operation will cause this assembly to be saved on disk.
                            // Since its path may be contained in the assembly list, the file will be locked by assembly loading and the saving will fail.
                            // To avoid this scenario, we try to delete our own assembly sitting on disk.
                            File.Delete(currentAssemblyFileName);
                        }
                    }
                }
            }
            catch (FileNotFoundException)
            {
                // Occurs because of a race condition among processes
            }
            catch (FileLoadException)
            {
                // Occurs if the assembly file cannot be loaded (e.g. incorrect format)
            }
            catch (BadImageFormatException)
            {
                // Assembly was currently saved to disk
            }

            // Any file-system or load exception caught above leaves proxyAssembly null, so the
            // scope simply starts empty.
            m_proxyGeneratorModuleScope = new ModuleScope(true, false, proxyAssemblyName, currentAssemblyFileName, ModuleScope.DEFAULT_ASSEMBLY_NAME, ModuleScope.DEFAULT_FILE_NAME);

            // Load the found assembly into the module scope cache so that type names will match
            if (null != proxyAssembly)
            {
                // Cached types are reused instead of being emitted again, which keeps generated
                // type names the same as in the saved assembly.
                m_proxyGeneratorModuleScope.LoadAssemblyIntoCache(proxyAssembly);
            }

            DefaultProxyBuilder pb = new DefaultProxyBuilder(m_proxyGeneratorModuleScope);
            // generator is the base class field; the ProxyGenerator property returns this same
            // instance.
            generator = new ProxyGenerator(pb);
        }


        #region IDisposable

        public void Dispose()
        {
            // Dispose does not save the assembly itself; it only stamps attributes and version
            // info onto the dynamic assembly before it is saved.
            ModuleBuilder proxyModule = (ModuleBuilder)typeof(ModuleScope).GetMethod("ObtainDynamicModuleWithStrongName", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_proxyGeneratorModuleScope, null);
            Type[] proxyTypes = proxyModule.GetTypes();
            if (proxyTypes.Length > 0) // optimization: if no meta types were generated, the framework does not require to save them on disk for later recovery.
            {
                AssemblyBuilder aBuilder = proxyModule.Assembly as AssemblyBuilder;
                if (null != aBuilder)
                {
                    // Create a file version attribute
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyFileVersionAttribute).GetConstructor(new[] { typeof(string)}), new object[] { m_productVersion }));

                    // Create assembly info attributes
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTitleAttribute).GetConstructor(new[] { typeof(string) }), new object[] { m_proxyAssemblyName }));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyDescriptionAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "Generated assembly for saving runtime proxies." }));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyConfigurationAttribute).GetConstructor(new[] { typeof(string) }), new object[] { string.Empty }));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCompanyAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "DORLEREX Inc." }));

                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyProductAttribute).GetConstructor(new[] { typeof(string) }), new object[]{m_productName}));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCopyrightAttribute).GetConstructor(new[] { typeof(string) }), new object[] { "Copyright © DORLEREX Inc. 2011" }));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyTrademarkAttribute).GetConstructor(new[] { typeof(string) }), new object[] { string.Empty }));
                    aBuilder.SetCustomAttribute(new CustomAttributeBuilder(typeof(AssemblyCultureAttribute).GetConstructor(new[] { typeof(string) }), new object[] { string.Empty }));

                    // Add meta data like attributes
                    ((AssemblyBuilder)proxyModule.Assembly).DefineVersionInfoResource();
                }
            }
        }


        #endregion IDisposable


        #region Properties

        public ProxyGenerator ProxyGenerator
        {
            get { return this.generator; }
        }

        #endregion
    }
}
