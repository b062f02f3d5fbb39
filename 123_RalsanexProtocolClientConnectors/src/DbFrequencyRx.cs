/*
 * Holds the receive frequency data as eight fields: the frequency and live frequency as doubles,
 * and six frequency offset containers for the current, live, negative and positive offsets and for
 * the above and below thresholds. The constructor creates each field holder once, and nothing
 * replaces it afterwards, so a reference taken from a property stays in use for the object's
 * lifetime. Every field is exposed twice: a public property with the concrete type, which
 * DbElectFrequencyRxCtrl writes through, and an explicit IDbFrequencyRx member with the interface
 * type. Both return the same instance, so writes through one are seen through the other.
 */
using System;

using Ralsanex.Protocol.Instrument.DatabaseTypes;
using Ralsanex.Protocol.Instrument.TFConnectorTypes;

#region Using

#endregion

namespace Ralsanex.Protocol.Client.Connectors {
	/// <summary>
	/// The runtime serializer includes every instance field of a [Serializable] type, so any field
	/// added here needs a serializable type as well.
	/// </summary>
	[Serializable]
	public class DbFrequencyRx
		:	DbObject,
            IDbFrequencyRx {

        #region Private Fields

        /// <summary>
        /// Assigned only in the constructor; the properties return these instances and never
        /// replace them.
        /// </summary>
        private DbData<double>                                                          m_frequencyRx;
        private DbData<double>                                                          m_liveFrequencyRx;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_frequencyOffsetRx;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_liveFrequencyOffsetRx;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_frequencyNegativeOffsetRx;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_frequencyPositiveOffsetRx;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_frequencyOffsetAboveThreshold;
        private DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>    m_frequencyOffsetBelowThreshold;

        #endregion

        /// <summary>
        /// The holders start empty. DbElectFrequencyRxCtrl.InitializeModelToDefault then marks
        /// their states Unavailable.
        /// </summary>
        public DbFrequencyRx() {

            m_frequencyRx                   = new DbData<double>();
            m_liveFrequencyRx               = new DbData<double>();
            m_frequencyOffsetRx             = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_liveFrequencyOffsetRx         = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_frequencyNegativeOffsetRx     = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_frequencyPositiveOffsetRx     = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_frequencyOffsetAboveThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
            m_frequencyOffsetBelowThreshold = new DbDataContainer<FrequencyOffsetContainer, IFrequencyOffsetContainer>();
        }

        #region IDbFrequencyRx Members

        public DbData<double> FrequencyRx {
            get { return m_frequencyRx; }
        }

        public DbData<double> LiveFrequencyRx {
            get { return m_liveFrequencyRx; }
        }

        /// <summary>
        /// The DbDataContainer field is returned as DbData&lt;FrequencyOffsetContainer&gt;, which
        /// gives writers a concrete container value.
        /// </summary>
        public DbData<FrequencyOffsetContainer> FrequencyOffsetRx {
            get { return m_frequencyOffsetRx; }
        }

        public DbData<FrequencyOffsetContainer> LiveFrequencyOffsetRx {
            get { return m_liveFrequencyOffsetRx; }
        }

        public DbData<FrequencyOffsetContainer> FrequencyNegativeOffsetRx {
            get { return m_frequencyNegativeOffsetRx; }
        }

        public DbData<FrequencyOffsetContainer> FrequencyPositiveOffsetRx {
            get { return m_frequencyPositiveOffsetRx; }
        }

        public DbData<FrequencyOffsetContainer> FrequencyOffsetAboveThreshold {
            get { return m_frequencyOffsetAboveThreshold; }
        }

        public DbData<FrequencyOffsetContainer> FrequencyOffsetBelowThreshold {
            get { return m_frequencyOffsetBelowThreshold; }
        }


        /// <summary>
        /// Reached only through an IDbFrequencyRx reference. It hands out the read interface of the
        /// same object the public FrequencyRx property returns.
        /// </summary>
        IDbData<double> IDbFrequencyRx.FrequencyRx {
            get { return m_frequencyRx; }
        }

        IDbData<double> IDbFrequencyRx.LiveFrequencyRx {
            get { return m_liveFrequencyRx; }
        }

        /// <summary>
        /// Readers see the container through IFrequencyOffsetContainer, while the controller writes
        /// FrequencyOffsetContainer values through the public property. Both views share one field.
        /// </summary>
        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.FrequencyOffsetRx {
            get { return m_frequencyOffsetRx; }
        }

        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.LiveFrequencyOffsetRx {
            get { return m_liveFrequencyOffsetRx; }
        }

        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.FrequencyNegativeOffsetRx {
            get { return m_frequencyNegativeOffsetRx; }
        }

        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.FrequencyPositiveOffsetRx {
            get { return m_frequencyPositiveOffsetRx; }
        }

        /// <summary>
        /// The threshold pair is exposed the same way as the measured offsets, so readers get the
        /// limits and the values as the same IDbData interface type.
        /// </summary>
        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.FrequencyOffsetAboveThreshold {
            get { return m_frequencyOffsetAboveThreshold; }
        }

        IDbData<IFrequencyOffsetContainer> IDbFrequencyRx.FrequencyOffsetBelowThreshold {
            get { return m_frequencyOffsetBelowThreshold; }
        }

        #endregion
    }
}
