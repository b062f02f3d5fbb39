using System;
using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFSignalAutoDetectTypes;

namespace Ralsanex.Protocol.Instrument.TFConnectorTypes
{
    /// <summary>
    /// Database structure holding coupled optical receiver and transmitter common values.
    /// </summary>
    [Serializable]
    public class DbOpConnConfigurationCoupled : DbObject, IDbOpConnConfigurationCoupled
    {

        /// <summary>
        /// Contains the list of <see cref="OpticalFramingType"/> values available for this
        /// module.
        /// </summary>
        private DbDataValidList<OpticalFramingType> m_framingType;

        /// <summary>
        /// The framing list starts empty. The Rx and Tx subclasses both inherit this field and get
        /// it from this constructor.
        /// </summary>
        public DbOpConnConfigurationCoupled()
        {
            m_framingType = new DbDataValidList<OpticalFramingType>();
        }

        /// <summary>
        /// Accessor to the <see cref="FramingType"/> property.
        /// </summary>
        public DbDataValidList<OpticalFramingType> FramingType
        {
            get
            {
                return m_framingType;
            }
        }


        /// <summary>
        /// Explicitely implements the <see cref="IDbOpConnConfigurationCoupled.FramingType"/>
        /// </summary>
        IDbDataValidList<OpticalFramingType> IDbOpConnConfigurationCoupled.FramingType
        {
            // Returns the same field as the public FramingType property, so both views share one
            // list.
            get { return this.m_framingType; }
        }

    }

}
