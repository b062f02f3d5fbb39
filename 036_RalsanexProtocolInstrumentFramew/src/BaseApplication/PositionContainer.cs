/*
 * Holds a list of position elements and converts it to and from the database binary form.
 * PositionContainer keeps one list for its lifetime. It hands the mutable list to concrete callers
 * and the AsReadOnly result to callers that go through IPositionContainer.
 * PositionContainerBinaryFormatter creates an empty container in CreateObject and fills it in
 * Deserialize. In both directions it delegates the list's encoding to
 * ListContainerBinaryFormatter<PositionElement>.
 */
using System;
using System.Collections.Generic;

using Ralsanex.Protocol.Instrument.DatabaseTypes;

using Ralsanex.Kernos.Framework.Core;

namespace Ralsanex.Protocol.Instrument.FrameworkTypes.BaseApplication
{
    [Serializable]
    public class PositionContainer : IPositionContainer
    {
        /// <summary>
        /// Created once in the constructor and never replaced, since neither property has a setter;
        /// the formatter reads into and writes from this list.
        /// </summary>
        private ListContainer<PositionElement, IPositionElement> m_positionElements;

        public PositionContainer()
        {
            m_positionElements = new ListContainer<PositionElement, IPositionElement>();
        }

        public List<PositionElement> PositionElements
        {
            get { return m_positionElements; }
        }

        IList<IPositionElement> IPositionContainer.PositionElements
        {
            get { return m_positionElements.AsReadOnly(); }
        }
    }

    public class PositionContainerBinaryFormatter : IDbBinaryFormatter
    {
        private readonly IPrimitiveBinaryFormatterFactory m_primitiveFormatterFactory;

        public PositionContainerBinaryFormatter(IPrimitiveBinaryFormatterFactory primitiveFormatterFactory)
        {
            Guard.ThrowIfParamNull(primitiveFormatterFactory, "primitiveFormatterFactory");

            m_primitiveFormatterFactory = primitiveFormatterFactory;
        }

        #region IDbBinaryFormatter Members

        object IDbBinaryFormatter.CreateObject(IDbBinaryReader reader)
        {
            return new PositionContainer();
        }

        void IDbBinaryFormatter.Deserialize(object obj, IDbBinaryReader reader, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PositionContainer positionContainer = obj as PositionContainer;
            if (positionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into PositionContainer", obj.GetType())));
            }

            // Built on every call rather than in the constructor because it needs the
            // polymorphicFormatter, which is only passed per call.
            IDbBinaryFormatter serializationFormatter = new ListContainerBinaryFormatter<PositionElement>(m_primitiveFormatterFactory, polymorphicFormatter);

            // The elements are read into the existing list returned by PositionElements rather
            // than into a new one, as the container offers no way to swap its list.
            serializationFormatter.Deserialize(positionContainer.PositionElements, reader, serializationConfiguration, polymorphicFormatter);
        }

        void IDbBinaryFormatter.Serialize(object obj, IDbBinaryWriter writer, IDbSerializationConfiguration serializationConfiguration, IPolymorphicFormatter polymorphicFormatter)
        {
            PositionContainer positionContainer = obj as PositionContainer;
            if (positionContainer == null)
            {
                Guard.Throw(new System.InvalidCastException(string.Format("Could not cast {0} into PositionContainer", obj.GetType())));
            }

            IDbBinaryFormatter serializationFormatter = new ListContainerBinaryFormatter<PositionElement>(m_primitiveFormatterFactory, polymorphicFormatter);

            serializationFormatter.Serialize(positionContainer.PositionElements, writer, serializationConfiguration, polymorphicFormatter);
        }

        #endregion
    }
}
