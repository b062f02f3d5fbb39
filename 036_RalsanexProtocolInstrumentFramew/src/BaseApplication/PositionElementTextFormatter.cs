using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Implementation of the IDbTextFormatter interface that allows for saving and loading of a
    /// PositionElement object from a text database.
    /// </summary>
    public class PositionElementTextFormatter : IDbTextFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveTextFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveTextFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        /// <remarks>Required to load the "firmware" PositionElement type</remarks>
        public PositionElementTextFormatter(IPrimitiveTextFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than later during IO.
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
                // Written in this element's serializer header by the parent; keep it in step with
                // what Deserialize can read.
                return ms_CurrentVersion;
            }
        }

        /// <see cref="IDbTextFormatter.CreateObject"/>
        object IDbTextFormatter.CreateObject(AttributeReader reader, AttributeReader.SerializerInfo serializerInfo)
        {
            return new PositionElement();
        }

        /// <see cref="IDbTextFormatter.Deserialize"/>
        void IDbTextFormatter.Deserialize(object obj, AttributeReader reader, AttributeReader.SerializerInfo serializerInfo, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionElement positionElement = obj as PositionElement;
            if (null == positionElement)
            {
                // Only the type is checked; an element has no attributes to read from the text
                // database.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionElement", obj.GetType())));
            }
        }

        /// <see cref="IDbTextFormatter.Serialize"/>
        void IDbTextFormatter.Serialize(object obj, AttributeWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionElement positionElement = obj as PositionElement;
            if (null == positionElement)
            {
                // Nothing is written after the type check, so an element's text section holds only
                // the header and footer that the parent adds.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionElement", obj.GetType())));
            }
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
