using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Implementation of the IDbTextFormatter interface that allows for saving and loading of a
    /// PositionContainer object from a text database.
    /// </summary>
    public class PositionContainerTextFormatter : IDbTextFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveTextFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveTextFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        /// <remarks>Required to load the "firmware" PositionContainer type</remarks>
        public PositionContainerTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than later inside a save or load
            // call.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }  

        #endregion

        #region IDbTextFormatter Implementation

        /// <see cref="IDbTextFormatter.Version"/>
        public uint Version
        {
            get
            {
                // This number is written in the serializer header by the parent formatter; change
                // it only together with a way to read files saved under the old value.
                return ms_CurrentVersion;
            }
        }

        /// <see cref="IDbTextFormatter.CreateObject"/>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new PositionContainer();
        }

        /// <see cref="IDbTextFormatter.Deserialize"/>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionContainer positionContainer = obj as PositionContainer;
            // The cast uses "as", so a wrong type arrives here as null and is turned into an
            // InvalidCastException naming the actual type; a null obj would instead fail on
            // GetType.
            if (null == positionContainer)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionContainer", obj.GetType())));
            }

            //create the sub-element formatter and read in the positionElements
            IDbTextFormatter positionElementContainerFormatter = new ListContainerTextFormatter<PositionElement>(m_primitiveFormatterFactory, polymorphicFormatter);
            AttributeReader.SerializerInfo positionElementInfo;
            // A missing "PositionElements" section is not an error: the container keeps whatever
            // list it was created with, empty for a new object.
            if (reader.FindSerializer("PositionElements", serializerInfo, out positionElementInfo))
            {
                // Elements are read into the existing PositionElements list, so the container must
                // already own that list; nothing new is assigned to it.
                positionElementContainerFormatter.Deserialize(positionContainer.PositionElements, reader, positionElementInfo, serializationConfiguration, polymorphicFormatter);
            }            
        }

        /// <see cref="IDbTextFormatter.Serialize"/>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionContainer positionContainer = obj as PositionContainer;
            if (null == positionContainer)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionContainer", obj.GetType())));
            }

            //create the sub-element formatter and to write the positionElements
            IDbTextFormatter positionElementFormatter = new ListContainerTextFormatter<PositionElement>(m_primitiveFormatterFactory, polymorphicFormatter);
            // Header, body and footer must stay in this order and be paired, or the reader's
            // FindSerializer lookup for "PositionElements" will not find the section.
            writer.AddSerializerHeader("PositionElements", positionElementFormatter.Version);
            positionElementFormatter.Serialize(positionContainer.PositionElements, writer, serializationConfiguration, polymorphicFormatter);
            writer.AddSerializerFooter();
        }

        #endregion

        #region Private members

        /// <summary>
        /// Factory object to that provides instances of the text formatter for the primitive types
        /// </summary>
        private readonly IPrimitiveTextFormatterFactory m_primitiveFormatterFactory;

        /// <summary>
        /// Constant for the current version of this serializer
        /// </summary>
        private const uint ms_CurrentVersion = 1;

        #endregion
    }
}
