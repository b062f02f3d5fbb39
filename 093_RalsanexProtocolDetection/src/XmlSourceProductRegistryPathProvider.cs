/*
 * Builds the two registry paths that ProtocolProductRegistry and ProtocolShellRegistry open, by
 * reading an XML file next to a given assembly. The constructor derives the file name from the
 * assembly name and reads the file immediately. A missing file, header or element throws, so a
 * constructed object has both paths set. The reader only moves forward, so element order in the
 * file matters.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using Ralsanex.Protocol.DetectionTypes;

namespace Ralsanex.Protocol.Detection
{
    public sealed class XmlSourceProductRegistryPathProvider : IProtocolProductRegistryPathProvider
    {
        #region Private constants

        private const string DocumentTag = "Document";
        private const string DocumentTitleAttribName = "Title";
        private const string DocumentVersionAttribName = "Version";
        private const string DocumentTitleValue = "Product Registry Path Definition";
        private const string DocumentVersionValue = "1.0";

        private const string RegistryKeyTag = "RegistryKey";
        private const string OemTag = "Oem";
        private const string ShellTag = "Shell";
        private const string SpsnTag = "Spsn";
        private const string VersionTag = "Version";

        #endregion

        #region Constructors

        public XmlSourceProductRegistryPathProvider( Assembly callingAssembly )
        {
            // For an assembly named "Foo" the file is "Foo.regpathdef.xml".
            string xmlFilename = string.Format("{0}.regpathdef.xml", callingAssembly.GetName().Name);
            // CodeBase is a URI, so the directory taken from it still carries a file: prefix. Both
            // replacements strip it to leave a plain directory for Path.Combine.
            string assemblyDirectory = Path.GetDirectoryName(callingAssembly.CodeBase)
                                            .Replace( "file:\\", string.Empty ).Replace( "file:", string.Empty );
            string xmlFilepath = Path.Combine(assemblyDirectory, xmlFilename);
            ReadXmlFile( xmlFilepath );
        }

        #endregion

        #region Initialization

        private void ReadXmlFile(string xmlFilepath)
        {
            if (!File.Exists(xmlFilepath))
            {
                throw new FileNotFoundException(string.Format("Could not find file: {0}", xmlFilepath));
            }

            using (var reader = XmlReader.Create(xmlFilepath))
            {
                // ReadToFollowing searches forward through the whole rest of the document, not
                // just child elements, and returns false at the end of the file.
                if (!reader.ReadToFollowing(DocumentTag))
                {
                    throw new ApplicationException("Unrecognized XML file format provided: No Document Tag Found!");
                }

                var title = reader.GetAttribute(DocumentTitleAttribName);
                var version = reader.GetAttribute(DocumentVersionAttribName);

                // A missing Title or Version attribute is rejected here, before the exact
                // comparison below, which is ordinal and case-sensitive.
                if( title == null || version == null)
                {
                    throw new ApplicationException("Unrecognized XML file format provided: Invalid Title!");
                }

                if (!title.Equals(DocumentTitleValue) || !version.Equals(DocumentVersionValue))
                {
                    throw new ApplicationException("Unrecognized XML file format provided: Invalid Version!");
                }

                if (!reader.ReadToFollowing(RegistryKeyTag))
                {
                    throw new ApplicationException("Unrecognized XML file format provided: RegistryKey Tag Not Found!");
                }

                string oem = string.Empty;
                string shell = string.Empty;
                string spsn = string.Empty;
                string version2 = string.Empty;

                // Oem, Shell, Spsn and Version must appear in this order after RegistryKey. An
                // element placed before the one it should follow is passed over by the forward
                // search and reported as not found.
                if (reader.ReadToFollowing(OemTag))
                {
                    // ReadElementContentAsString returns the text and moves past the end tag, so
                    // the next search starts after this element.
                    oem = reader.ReadElementContentAsString();
                }else
                {
                    throw new ApplicationException("Unrecognized XML file format provided: OEM Not Found!");
                }

                if (reader.ReadToFollowing(ShellTag))
                {
                    shell = reader.ReadElementContentAsString();
                }else
                {
                    throw new ApplicationException("Unrecognized XML file format provided: Shell Not Found!");
                }

                if (reader.ReadToFollowing(SpsnTag))
                {
                    spsn = reader.ReadElementContentAsString();
                }else
                {
                    throw new ApplicationException("Unrecognized XML file format provided: SPSN Not Found!");
                }

                // This Version element is separate from the Version attribute on Document checked
                // above.
                if (reader.ReadToFollowing(VersionTag))
                {
                    version2 = reader.ReadElementContentAsString();
                }else
                {
                    throw new ApplicationException("Unrecognized XML file format provided: Version Not Found!");
                }

                // e.g. oem "A", shell "B", spsn "C", version "1" give SOFTWARE\Ralsanex\Installed
                // Products\A\B\C\1.
                ProductRegistryPath = string.Format(@"SOFTWARE\Ralsanex\Installed Products\{0}\{1}\{2}\{3}",
                      oem, shell, spsn, version2);

                // The last segment is the literal "Shell", not a value from the file: oem "A" and
                // shell "B" give SOFTWARE\Ralsanex\Installed Products\A\B\Shell.
                ShellRegistryPath = string.Format(@"SOFTWARE\Ralsanex\Installed Products\{0}\{1}\{2}",
                                                  oem, shell, ShellTag);
            }
        }

        #endregion

        #region IProtocolProductRegistryPathProvider Members

        /// <summary>
        /// This path is relative to HKEY_LOCAL_MACHINE, where ProtocolProductRegistry opens it.
        /// </summary>
        public string ProductRegistryPath 
        { 
            get; 
            private set; 
        }

        public string ShellRegistryPath
        {
            get;
            private set;
        }

        #endregion
    }
}
