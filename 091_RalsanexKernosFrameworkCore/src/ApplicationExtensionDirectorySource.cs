/*
 * Builds a list of extension descriptions once, at construction, by scanning a directory for XML
 * files that match a pattern (by default "*.info.xml", top directory only). Each matching file is
 * opened with an XmlReader and parsed. Every ApplicationExtensionInfo element after the file's
 * first ApplicationExtensions element becomes one entry, and its AssemblyPath is resolved against
 * the folder holding that file. Entries from all files go into one list, which
 * GetRegisteredExtensions hands out. A missing directory leaves the list empty, while malformed
 * XML throws out of the constructor.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Xml;

namespace Ralsanex.Kernos.Framework.Core
{
    public sealed class ApplicationExtensionDirectorySource : IApplicationExtensionSource
    {
        #region Data Members

            /// <summary>
            /// Filled only by ReadDirectory during construction. GetRegisteredExtensions returns
            /// this same instance, so callers share it and any change they make to it is seen by
            /// everyone.
            /// </summary>
            private readonly List<ApplicationExtensionInfo> m_registeredExtensions;
            private readonly bool m_searchSubDirectories;
            private readonly string m_fileSearchPattern;

        #endregion // Data Members

        #region Constants

            // XML Elements and Attributes.
            private const string ApplicationExtensions = @"ApplicationExtensions";
            private const string ApplicationExtensionInfo = @"ApplicationExtensionInfo";
            private const string AssemblyPath = @"AssemblyPath";
            private const string ExtensionClassName = @"ExtensionClassName";
            private const string AssemblyFullName = @"AssemblyFullName";

            // Default File Search Pattern
            private const string DefaultFileSearchPattern = "*.info.xml";

        #endregion // Constants

        #region Constructors

            public ApplicationExtensionDirectorySource(string path)
                : this(path, DefaultFileSearchPattern, false)
            {
            }

            public ApplicationExtensionDirectorySource(string path, bool searchSubDirectories)
                : this(path, DefaultFileSearchPattern, searchSubDirectories)
            {
            }

            public ApplicationExtensionDirectorySource(string path, string fileSearchPattern)
                : this(path, fileSearchPattern, false)
            {
            }

            /// <summary>
            /// All the other constructors delegate here. Both fields must be set before
            /// ReadDirectory runs, because GetApplicationExtensionInfoFiles reads the pattern and
            /// the subdirectory flag.
            /// </summary>
            public ApplicationExtensionDirectorySource(string path, string fileSearchPattern, bool searchSubDirectories)
            {
                m_registeredExtensions = new List<ApplicationExtensionInfo>();
                m_searchSubDirectories = searchSubDirectories;
                m_fileSearchPattern = fileSearchPattern;

                ReadDirectory(path);
            }

        #endregion // Constructors

        #region Private Methods

            private void ReadDirectory(string path)
            {
                // A nonexistent path is not an error; the source simply reports no extensions.
                if (Directory.Exists(path))
                {
                    IList<string> files = GetApplicationExtensionInfoFiles(path);
                    foreach (string file in files)
                    {
                        // The using block disposes the reader, and the file it opened, even if
                        // parsing throws partway through a file.
                        using (XmlReader xmlReader = XmlReader.Create(file))
                        {
                            // Passes the descriptor file's own folder, so relative paths resolve
                            // next to it. For example, file C:\ext\a.info.xml with AssemblyPath
                            // "A.dll" gives C:\ext\A.dll.
                            m_registeredExtensions.AddRange(
                                ReadRegisteredExtensionsFromXml(xmlReader, Path.GetDirectoryName(file))
                            );
                        }
                    }
                }
            }

            /// <summary>
            /// Returns an empty collection when either the ApplicationExtensions element or its
            /// first ApplicationExtensionInfo child is absent.
            /// </summary>
            private static ReadOnlyCollection<ApplicationExtensionInfo> ReadRegisteredExtensionsFromXml(XmlReader xmlReader, string assemblyDirectory)
            {
                IList<ApplicationExtensionInfo> extensions = new List<ApplicationExtensionInfo>();

                if (xmlReader.ReadToFollowing(ApplicationExtensions) && xmlReader.ReadToDescendant(ApplicationExtensionInfo))
                {
                    do
                    {
                        ApplicationExtensionInfo extensionInfo = new ApplicationExtensionInfo();
                        // ReadSubtree limits the inner reader to the current element. Disposing it
                        // leaves the outer reader on that element's end tag, so the following
                        // ReadToFollowing moves on to the next ApplicationExtensionInfo.
                        using (XmlReader extensionInfoReader = xmlReader.ReadSubtree())
                        {
                            // We need to know about the parent directory
                            // to set the AssemblyPath correctly. We cannot simply assume
                            // that the AssemblyPath given in the file to be the location
                            // that is relative to the Current Directory. assemblyDirectory
                            // will have the full path to the directory from which to read
                            // the file.

                            while (extensionInfoReader.Read())
                            {
                                // Matches on local name only, so namespace prefixes are ignored.
                                // Text nodes, end tags and unknown elements fall through, and
                                // fields with no element keep whatever the new object started
                                // with.
                                switch (extensionInfoReader.LocalName)
                                {
                                    case AssemblyPath:
                                        // Path.Combine returns the file's value unchanged when it
                                        // is already rooted, so absolute paths are kept as
                                        // written.
                                        extensionInfo.AssemblyPath = Path.Combine(assemblyDirectory, extensionInfoReader.ReadString());
                                        break;
                                    case ExtensionClassName:
                                        extensionInfo.ExtensionClassName = extensionInfoReader.ReadString();
                                        break;
                                    case AssemblyFullName:
                                        extensionInfo.AssemblyFullName = extensionInfoReader.ReadString();
                                        break;
                                }
                            }
                        }

                        // Added even when no known child was found, so an empty element still
                        // yields an entry with no path or class name.
                        extensions.Add(extensionInfo);
                    }
                    while (xmlReader.ReadToFollowing(ApplicationExtensionInfo));
                }

                return new ReadOnlyCollection<ApplicationExtensionInfo>(extensions);
            }
            /// <summary>
            /// Directory.GetFiles applies its usual wildcard matching. AllDirectories recurses into
            /// every subfolder, and TopDirectoryOnly looks only in the given folder.
            /// </summary>
            private IList<string> GetApplicationExtensionInfoFiles(string path)
            {
                /*
                 * By Default we won't search sub-directory.
                 * Only the current directory will be searched for files with pattern.
                 */
                SearchOption searchOption = m_searchSubDirectories ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;

                return new List<string>(Directory.GetFiles(path, m_fileSearchPattern, searchOption));
            }

        #endregion // Private Methods

        #region IApplicationExtensionSource Members

            /// <summary>
            /// Returns the live internal list, not a copy.
            /// </summary>
            public IList<ApplicationExtensionInfo> GetRegisteredExtensions()
            {
                return m_registeredExtensions;
            }

        #endregion // IApplicationExtensionSource Members
    }
}
