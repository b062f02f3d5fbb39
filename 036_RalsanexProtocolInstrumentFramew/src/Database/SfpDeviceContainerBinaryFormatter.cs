/*
 * Writes and reads an SfpDeviceContainer on a binary database stream as a fixed sequence. First
 * come twelve strings, handled by one string formatter taken from the primitive factory. Then
 * comes the CdrSupport list, handled by a ListBinaryFormatter built over that same string
 * formatter. This class writes no field names or tags, so Deserialize can recover the values only
 * by reading them in exactly the order Serialize wrote them. CreateObject supplies an empty
 * container, and Deserialize fills that container in place.
 */
using System;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.Database
{
    /// <summary>
    /// Implementation of the IDbBinaryFormatter interface that provides an implementation for the ISfpDeviceContainer type
    /// </summary>
    /// <seealso cref="ISfpDeviceContainer"/>
    public class SfpDeviceContainerBinaryFormatter : IDbBinaryFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveBinaryFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        public SfpDeviceContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // Both Serialize and Deserialize take their string formatter from this factory, so a
            // null factory fails here rather than at first use.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }  

        #endregion

        #region IDbBinaryFormatter implementation
        
        /// <see cref="IDbBinaryFormatter.CreateObject"/>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // Returns a container with empty strings and an empty list. The reader is not
            // consulted, so nothing is consumed from the stream at this point.
            return new SfpDeviceContainer();
        }

        /// <see cref="IDbBinaryFormatter.Deserialize"/>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            SfpDeviceContainer sfpDeviceContainer = obj as SfpDeviceContainer;
            // An object that is neither an SfpDeviceContainer nor a type derived from it fails
            // here, before anything is read from the stream.
            if (null == sfpDeviceContainer)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into SfpDeviceContainer", obj.GetType())));
            }

            // read strings
            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // The read order must match the write order in Serialize, from HostingModuleShortName
            // first to FiberMode twelfth. Swapping the DeviceName and Vendor reads without
            // swapping the matching writes would put the vendor text into DeviceName.
            sfpDeviceContainer.HostingModuleShortName = stringFormatter.Read(reader);
            sfpDeviceContainer.DeviceName = stringFormatter.Read(reader);
            sfpDeviceContainer.PortNumber = stringFormatter.Read(reader);
            sfpDeviceContainer.Vendor = stringFormatter.Read(reader);
            sfpDeviceContainer.PartNumber = stringFormatter.Read(reader);
            sfpDeviceContainer.SerialNumber = stringFormatter.Read(reader);
            sfpDeviceContainer.Revision = stringFormatter.Read(reader);
            sfpDeviceContainer.ConnectorType = stringFormatter.Read(reader);
            sfpDeviceContainer.Speed = stringFormatter.Read(reader);
            sfpDeviceContainer.ReachType = stringFormatter.Read(reader);
            sfpDeviceContainer.Wavelength = stringFormatter.Read(reader);
            sfpDeviceContainer.FiberMode = stringFormatter.Read(reader);

            // read cdr support
            IDbBinaryFormatter cdrSupportFormatter = new ListBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // The list is read after all twelve strings, because Serialize writes it last. The
            // entries go into the existing CdrSupport instance created by the constructor.
            cdrSupportFormatter.Deserialize(sfpDeviceContainer.CdrSupport, reader, serializationConfiguration, polymorphicFormatter);
        }

        /// <see cref="IDbBinaryFormatter.Serialize"/>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            SfpDeviceContainer sfpDeviceContainer = obj as SfpDeviceContainer;
            // The same cast rule as Deserialize applies, and it is checked before anything is
            // written, so a wrong object leaves the writer untouched.
            if (null == sfpDeviceContainer)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into SfpDeviceContainer", obj.GetType())));
            }

            // data shall be serialized as follows:
            IPrimitiveBinaryFormatter<string> stringFormatter = m_primitiveFormatterFactory.CreateStringBinaryFormatter();
            // Deserialize mirrors this order exactly. A new field needs its write and its read
            // placed at the same position in both methods, and data written before such a change
            // would then read out of step.
            stringFormatter.Write(sfpDeviceContainer.HostingModuleShortName, writer);
            stringFormatter.Write(sfpDeviceContainer.DeviceName, writer);
            stringFormatter.Write(sfpDeviceContainer.PortNumber, writer);
            stringFormatter.Write(sfpDeviceContainer.Vendor, writer);
            stringFormatter.Write(sfpDeviceContainer.PartNumber, writer);
            stringFormatter.Write(sfpDeviceContainer.SerialNumber, writer);
            stringFormatter.Write(sfpDeviceContainer.Revision, writer);
            stringFormatter.Write(sfpDeviceContainer.ConnectorType, writer);
            stringFormatter.Write(sfpDeviceContainer.Speed, writer);
            stringFormatter.Write(sfpDeviceContainer.ReachType, writer);
            stringFormatter.Write(sfpDeviceContainer.Wavelength, writer);
            stringFormatter.Write(sfpDeviceContainer.FiberMode, writer);

            // write cdr support
            IDbBinaryFormatter cdrSupportFormatter = new ListBinaryFormatter<string>(m_primitiveFormatterFactory, stringFormatter);
            // The list goes last, after FiberMode. ListBinaryFormatter is given the same string
            // formatter, so each entry is encoded the same way as the twelve fields above it.
            cdrSupportFormatter.Serialize(sfpDeviceContainer.CdrSupport, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion

        #region Private members

        /// <summary>
        /// Factory object to that provides instances of the binary formatter for the primitive types
        /// </summary>
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;
        
        #endregion
    }
}
