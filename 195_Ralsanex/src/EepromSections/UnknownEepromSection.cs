/*
 * Acts as a catch-all section for headers that no specific factory handles. Its factory accepts
 * every header and reads the section through the base class, with no parsing of its own.
 * BindToFactory can later hand the stored core data (AdditionalCoreSectionData) to a real factory
 * and keep the resulting section. Once bound, WriteToStream writes through that implementation
 * instead of the base class.
 */
using System;
using System.IO;
using Ralsanex.Kernos.SoftwareOptions.Tools;
using System.Runtime.Serialization;

namespace Ralsanex.EepromSections
{
    [Serializable()]
    class UnknownEepromSection : BaseEepromSection
    {
        /// <summary>
        /// Null until BindToFactory succeeds; after that it never changes.
        /// </summary>
        private IEepromSection bindedImplementation;

        public class AlreadyBindedToFactoryException : Exception
        {
            public AlreadyBindedToFactoryException()
                : base() { }
            public AlreadyBindedToFactoryException(String message)
                : base(message) { }
            public AlreadyBindedToFactoryException(String message, Exception innerException)
                : base(message, innerException) { }
            protected AlreadyBindedToFactoryException(SerializationInfo info, StreamingContext context) 
                : base(info, context) { }

            [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
            public override void GetObjectData(SerializationInfo info, StreamingContext context)
            {
                base.GetObjectData(info, context);
            }
        }

        public IEepromSection BindedImplementation
        {
            get { return bindedImplementation; }
        }

        protected UnknownEepromSection(EepromSectionHeader headerEepromSection)
            : base(headerEepromSection)
        {
        }

        public static IEepromSectionFactory GetFactory()
        {
            return factory;
        }

        [Obsolete("Incompatible StyleCop, use GetFactory.")]
        public static IEepromSectionFactory getFactory()
        {
            return factory;
        }

        /// <summary>
        /// Can be called until one call succeeds. When the factory does not support the header, it
        /// returns null and the section stays unbound, so another factory can be tried. The new
        /// section is built with the same header from a fresh MemoryStream over
        /// AdditionalCoreSectionData.
        /// </summary>
        public IEepromSection BindToFactory(IEepromSectionFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException();
            }

            // A second bind after a successful one throws AlreadyBindedToFactoryException.
            if (bindedImplementation != null)
            {
                throw new AlreadyBindedToFactoryException();
            }

            // This local hides the field of the same name; the field is assigned only on the next
            // lines, when the factory accepts the header.
            IEepromSection bindedImplementation = null;

            if (factory.IsSectionSupported(this.HeaderSection))
            {
                bindedImplementation = factory.CreateNewInstanceFromStream(this.HeaderSection, new MemoryStream(this.AdditionalCoreSectionData));
                this.bindedImplementation = bindedImplementation;
            }

            return bindedImplementation;
        }

        public override void WriteToStream(Stream outputStream)
        {
            // When the section is bound, output comes entirely from the concrete section and the
            // base write is skipped.
            if (bindedImplementation != null)
            {
                this.bindedImplementation.WriteToStream(outputStream);
                return;
            }

            base.WriteToStream(outputStream);
        }

        [Obsolete("Incompatible StyleCop")]
        public override void writeToStream(Stream outputStream)
        {
            WriteToStream(outputStream);
        }


        private static IEepromSectionFactory factory = new Factory();
        private class Factory : IEepromSectionFactory
        {
            /// <summary>
            /// Always true, which makes this factory accept any section header.
            /// </summary>
            public bool IsSectionSupported(EepromSectionHeader headerEepromSection)
            {
                return true;
            }

            [Obsolete("Incompatible StyleCop, use IsSectionSupported.")]
            public bool isSectionSupported(EepromSectionHeader headerEepromSection)
            {
                return true;
            }

            /// <summary>
            /// Builds the instance and lets the base ReadCoreSectionFromStream consume the stream;
            /// the two Internal methods below are empty, so this class adds no parsing of its own.
            /// </summary>
            public IEepromSection CreateNewInstanceFromStream(EepromSectionHeader headerEepromSection, Stream stream)
            {
                UnknownEepromSection eepromSection = new UnknownEepromSection(headerEepromSection);
                eepromSection.ReadCoreSectionFromStream(stream);
                return eepromSection;
            }

            /// <summary>
            /// Throws because an unknown section needs a header and data from a stream.
            /// </summary>
            public IEepromSection CreateNewInstance()
            {
                throw new NotSupportedException("Cannot create an empty UnknownEepromSection.");
            }
        }

        protected override void InternalReadCoreSectionFromStream(Stream inputStream)
        {
        }

        protected override void InternalWriteCoreSectionToStream(Stream outputStream)
        {
        }
    }
}
