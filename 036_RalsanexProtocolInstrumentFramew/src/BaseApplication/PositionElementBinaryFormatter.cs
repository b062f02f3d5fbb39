using System;
using System.Linq;

using Ralsanex.Kernos.Framework.Core;
using Ralsanex.Protocol.Instrument.DatabaseTypes;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    /// <summary>
    /// Implementation of the IDbBinaryFormatter interface that allows for saving and loading of a
    /// PositionElement object from a binary database.
    /// </summary>
    public class PositionElementBinaryFormatter : IDbBinaryFormatter
    {
        #region Constructors

        /// <summary>
        /// Constructor that takes the IPrimitiveBinaryFormatterFactory
        /// </summary>
        /// <param name="primitiveFormatterFactory">The IPrimitiveBinaryFormatterFactory implementation that
        /// this instance will use when performing IO operations</param>
        /// <remarks>Required to load the "firmware" PositionElement type</remarks>
        public PositionElementBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            // A null factory fails here at construction rather than later during IO.
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }  

        #endregion
        
        
        #region IDbBinaryFormatter Members

        /// <see cref="IDbBinaryFormatter.CreateObject"/>
        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            // The element carries no state, so creating it needs nothing from the reader.
            return new PositionElement();
        }

        /// <see cref="IDbBinaryFormatter.Deserialize"/>
        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionElement positionElement = obj as PositionElement;
            if (null == positionElement)
            {
                // Only the type is checked; nothing is read from the stream, so the binary form of
                // an element takes no bytes.
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionElement", obj.GetType())));
            }
        }

        /// <see cref="IDbBinaryFormatter.Serialize"/>
        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            // validate parameters
            PositionElement positionElement = obj as PositionElement;
            // Nothing is written after the type check; Deserialize must stay in step and read
            // nothing either, or every later field in the stream would shift.
            if (null == positionElement)
            {
                Guard.Throw(new InvalidCastException(String.Format("Could not cast {0} into PositionElement", obj.GetType())));
            }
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
